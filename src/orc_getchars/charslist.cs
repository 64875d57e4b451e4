/*
 * Stores recognised text as rows of character positions, plus per-character match results, and
 * converts each object to and from bytes through belnelix_classsave_function. Each class writes
 * its fields as named entries with addsingle and makebyte, and reads them back by loading a
 * classsave with initfrombyte and looking entries up by name with find. Nesting works by storing a
 * child's own madetobyte output as one entry, so charslist holds one "chars" entry per row and
 * each row holds one "rowchars" entry per position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dalridor;
namespace orc_getchars
{
    public class rowcharslist
    {
        /*一行文字的所有可能，然后转成的图片编号*/
        public List<singlecharposition> rowchars;
        public int suc;/*成功识别的个数*/
        public bool delrow;
        public rowcharslist()
        {
            rowchars = new List<singlecharposition>();
            suc = 0;
            delrow = false;
        }
        /// <summary>
        /// Empties the positions and resets delrow, while suc keeps its value.
        /// </summary>
        public void clear()
        {
            this.rowchars.Clear();
            delrow = false;
        }
        /// <summary>
        /// Each position is serialized by its own madetobyte and added as a separate "rowchars"
        /// entry, and suc and delrow come after all of them.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            for (int i = 0; i < this.rowchars.Count; i++)
            {
                /*一行文字的所有可能，然后转成的图片编号*/
                classsave.addsingle("rowchars", this.rowchars[i].madetobyte());
            }
            // BitConverter writes suc as 4 bytes and delrow as 1 byte in the machine's byte order,
            // and init reads them back with ToInt32 and ToBoolean.
            classsave.addsingle("suc", BitConverter.GetBytes(suc));
            classsave.addsingle("delrow", BitConverter.GetBytes(this.delrow));
            return classsave.makebyte();
        }
        public bool init(byte[] con)
        {
            bool re = true;
            this.rowchars.Clear();
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.initfrombyte(con);

            // j is where the next search starts, and moving it to k+1 after each match finds the
            // following "rowchars" entry, so positions come back in the order madetobyte added
            // them. A position whose init returns false is skipped and does not make the result
            // false.
            int j = 0;
            int k = classsave.find("rowchars", j);
            while (k >= 0)
            {
                singlecharposition myrowchars = new singlecharposition();
                if (myrowchars.init(classsave.savelist[k].con) == true)
                {
                    /*一行文字的所有可能，然后转成的图片编号*/
                    this.rowchars.Add(myrowchars);
                }
                j = k + 1;
                k = classsave.find("rowchars", j);
            }

            // A missing suc or delrow makes init return false but leaves that field at its earlier
            // value, and the positions already read stay loaded.
            k = classsave.find("suc", 0);
            if (k == -1)
            {
                re = false;
            }
            else
            {
                suc = BitConverter.ToInt32(classsave.savelist[k].con, 0);
            }

            k = classsave.find("delrow", 0);
            if (k == -1)
            {
                re = false;
            }
            else
            {
                delrow = BitConverter.ToBoolean(classsave.savelist[k].con, 0);
            }

            return re;
        }

    }
    public class charslist
    {
        /*按行从上到下*/
        public List<rowcharslist> chars;
        public charslist()
        {
            chars = new List<rowcharslist>();
        }
        public void clear()
        {
            chars.Clear();
        }
        public int show_rownum()
        {
            return chars.Count;
        }
        /// <summary>
        /// A row outside 0..Count-1 makes the list indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public int show_colnum(int row)
        {
            return chars[row].rowchars.Count;
        }
        public byte[] madetobyte()
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            for (int i = 0; i < this.chars.Count; i++)
            {
                /*按行从上到下*/
                classsave.addsingle("chars", this.chars[i].madetobyte());
            }
            return classsave.makebyte();
        }
        /// <summary>
        /// re is never set to false, so this returns true even when the bytes hold no rows. A row
        /// whose init returns false is dropped, and later rows move up one place.
        /// </summary>
        public bool init(byte[] con)
        {
            bool re = true;
            this.chars.Clear();
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.initfrombyte(con);
            int j = 0;
            int k = classsave.find("chars", j);
            while (k >= 0)
            {
                rowcharslist charlist = new rowcharslist();
                if (charlist.init(classsave.savelist[k].con) == true)
                {
                    /*按行从上到下*/
                    this.chars.Add(charlist);
                }
                j = k + 1;
                k = classsave.find("chars", j);
            }
            return re;
        }


    }
    public class singleresult
    {
        /*文字分离的结果可能和目标文字各种相似情况*/
        public byte[] lattice = new byte[128];/*当前位图情况*/
        public int usenum = 0;//使用过多少次了
        public string chars = "";//字符
        public int wordwidth = 0;
        public double similarnum = 0;//每个文字相似度。
        /// <summary>
        /// Array.Copy takes exactly 128 bytes, so an in_lattice shorter than that throws
        /// ArgumentException, and bytes past index 127 are ignored.
        /// </summary>
        public singleresult(byte[] in_lattice, string in_chars, double in_similarnum, int width)
        {
            Array.Copy(in_lattice, lattice, 128);
            this.chars = in_chars;
            this.similarnum = in_similarnum;
            this.wordwidth = width;
        }
        public singleresult()
        {

        }
        public byte[] madetobyte()
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.addsingle("lattice", this.lattice);
            // chars is encoded with code page 936 and decoded with the same code page in init, so
            // the text only survives the round trip if that encoding can represent it.
            classsave.addsingle("chars", Encoding.GetEncoding(936).GetBytes(this.chars));
            classsave.addsingle("wordwidth", System.BitConverter.GetBytes(this.wordwidth));
            classsave.addsingle("similarnum", System.BitConverter.GetBytes(this.similarnum));
            classsave.addsingle("usenum", System.BitConverter.GetBytes(this.usenum));
            return classsave.makebyte();
        }
        /// <summary>
        /// Fields are looked up by name, so entry order does not matter. A missing lattice,
        /// wordwidth or similarnum makes the result false and keeps the old value, while a missing
        /// chars or usenum falls back to an empty string or 0 without changing the result.
        /// </summary>
        public bool init(byte[] con)
        {
            bool re = true;
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.initfrombyte(con);
            int j = classsave.find("lattice", 0);
            if (j == -1)
            {
                re = false;
            }
            else
            {
                // The lattice takes the stored length, which may differ from the 128 bytes the
                // constructor uses.
                this.lattice = new byte[classsave.savelist[j].con.Length];
                Array.Copy(classsave.savelist[j].con, this.lattice, classsave.savelist[j].con.Length);
            }
            j = classsave.find("chars", 0);
            if (j == -1)
            {
                this.chars = "";
            }
            else
            {
                this.chars = Encoding.GetEncoding(936).GetString(classsave.savelist[j].con);
            }
            j = classsave.find("wordwidth", 0);
            if (j == -1)
            {
                re = false;
            }
            else
            {
                this.wordwidth = BitConverter.ToInt32(classsave.savelist[j].con, 0);
            }
            j = classsave.find("similarnum", 0);
            if (j == -1)
            {
                re = false;
            }
            else
            {
                this.similarnum = BitConverter.ToDouble(classsave.savelist[j].con, 0);
            }
            j = classsave.find("usenum", 0);
            if (j == -1)
            {
                this.usenum = 0;
            }
            else
            {
                this.usenum = BitConverter.ToInt32(classsave.savelist[j].con, 0);
            }
            return re;
        }
    }
}
