/*
 * Holds one naming character or word with its reading, score level, per-user flag and explanation,
 * and converts it to and from a keyed binary record built with
 * dalridor.belnelix_classsave_function. madetobyte writes five named entries. init reads them back
 * by name and rebuilds similarsound from wordsound through a soundlist, because similarsound
 * itself is not stored. wordlist uses both methods, with one record per entry.
 */
using System;
using System.Text;
using System.Linq;

namespace babygetname
{
    /// <summary>
    /// 单个字的数据结构
    /// </summary>
    public class singleword
    {
        /// <summary>
        /// 分数等级
        /// </summary>
        public int level = 0;

        /// <summary>
        /// 个性化修改
        /// </summary>
        public int personchange = 0;

        /// <summary>
        /// 相似音加密处理
        /// </summary>
        public string similarsound = "";

        /// <summary>
        /// 字的解释
        /// </summary>
        public string wordinfo = "";

        /// <summary>
        /// 字的读音
        /// </summary>
        public string wordsound = "";

        /// <summary>
        /// 仅存的变量 字 
        /// </summary>
        public string word;

        /// <summary>
        /// 构造函数
        /// </summary>
        public singleword(string iword)
        {
            word = iword;
        }

        /// <summary>
        /// 导出为字符数组 2020.7.8
        /// </summary>
        /// <returns></returns>
        public Byte[] madetobyte()
        {
            // Strings are stored as code page 936 bytes, and the two ints as the four bytes from
            // BitConverter in the machine's byte order. init must decode with the same encoding
            // and BitConverter.ToInt32 for the values to round-trip.
            dalridor.belnelix_classsave_function hcf = new dalridor.belnelix_classsave_function();
            hcf.addsingle("word", Encoding.GetEncoding(936).GetBytes(word));
            hcf.addsingle("wordsound", Encoding.GetEncoding(936).GetBytes(wordsound));
            hcf.addsingle("level", System.BitConverter.GetBytes(level));
            hcf.addsingle("personchange", System.BitConverter.GetBytes(personchange));
            hcf.addsingle("wordinfo", Encoding.GetEncoding(936).GetBytes(wordinfo));
            return hcf.makebyte();
        }

        /// <summary>
        /// 从导出了都具体二进制文件中进行数据还原 包含情况判断 2020.6.13
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public bool init(byte[] con,soundlist yinbiao)
        {
            dalridor.belnelix_classsave_function hcf = new dalridor.belnelix_classsave_function();
            hcf.initfrombyte(con);

            // Only word, level and personchange decide the result: if any of them is missing the
            // method returns false, but the other fields are still read. A missing int entry
            // leaves that field at its current value.
            bool bhaveread = true;
            int inumber = hcf.find("word", 0);
            if (inumber == -1)
            {
                bhaveread = false;
            }
            else
            {
                word = Encoding.GetEncoding(936).GetString(hcf.savelist[inumber].con);
            }
            inumber = hcf.find("wordinfo", 0);
            if (inumber == -1)
            {
                wordinfo = "";
            }
            else
            {
                wordinfo = Encoding.GetEncoding(936).GetString(hcf.savelist[inumber].con);
            }
            inumber = hcf.find("wordsound", 0);
            if (inumber == -1)
            {
                wordsound = "";
            }
            else
            {
                wordsound = Encoding.GetEncoding(936).GetString(hcf.savelist[inumber].con);
            }
            //从读音转换声调显示
            StringBuilder soundtemp = new StringBuilder(36);
            // Each character of wordsound maps to exactly one character through yinbiao.change, so
            // similarsound has the same length as wordsound, and an empty reading gives an empty
            // similarsound.
            foreach(char item in wordsound)
            {
                //加密读音声调进行初始化
                char ablechar = yinbiao.change(item);
                soundtemp.Append(ablechar);
            }
            similarsound = soundtemp.ToString();


            inumber = hcf.find("level", 0);
            if (inumber == -1)
            {
                bhaveread = false;
            }
            else
            {
                // ToInt32 reads the first four bytes of the entry, which matches what madetobyte
                // wrote for level.
                level = BitConverter.ToInt32(hcf.savelist[inumber].con, 0);
            }
            inumber = hcf.find("personchange", 0);
            if (inumber == -1)
            {
                bhaveread = false;
            }
            else
            {
                personchange = BitConverter.ToInt32(hcf.savelist[inumber].con, 0);
            }
            return bhaveread;
        }
    }
}
