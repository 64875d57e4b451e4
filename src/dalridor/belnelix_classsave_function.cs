using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// Tagged record container: a list of (sign, bytes) pairs kept in order, keys may repeat,
    /// and a value may itself be the bytes of another container. Each record is written as
    /// sign length, sign (GBK), value length, value.
    /// </summary>
    public class belnelix_classsave_function
    {
        public List<savesingle> savelist = new List<savesingle>();

        public void addsingle(string sign, byte[] con)
        {
            savelist.Add(new savesingle(sign, con ?? new byte[0]));
        }

        public byte[] makebyte()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            foreach (savesingle s in savelist)
            {
                byte[] sign = Encoding.GetEncoding(936).GetBytes(s.sign ?? "");
                byte[] con = s.con ?? new byte[0];
                w.Write(sign.Length);
                w.Write(sign);
                w.Write(con.Length);
                w.Write(con);
            }
            w.Flush();
            return ms.ToArray();
        }

        /// <summary>
        /// Reads the records of con into savelist; stops at the first record that does not fit.
        /// </summary>
        public bool initfrombyte(byte[] con)
        {
            savelist.Clear();
            if (con == null)
                return false;
            int pos = 0;
            while (pos + 4 <= con.Length)
            {
                int signlen = BitConverter.ToInt32(con, pos);
                if (signlen < 0 || pos + 8 + (long)signlen > con.Length)
                    return false;
                string sign = Encoding.GetEncoding(936).GetString(con, pos + 4, signlen);
                pos += 4 + signlen;
                int conlen = BitConverter.ToInt32(con, pos);
                if (conlen < 0 || pos + 4 + (long)conlen > con.Length)
                    return false;
                byte[] value = new byte[conlen];
                Array.Copy(con, pos + 4, value, 0, conlen);
                savelist.Add(new savesingle(sign, value));
                pos += 4 + conlen;
            }
            return pos == con.Length;
        }

        /// <summary>
        /// Index of the first record named sign at or after start, else -1.
        /// </summary>
        public int find(string sign, int start = 0)
        {
            for (int i = Math.Max(start, 0); i < savelist.Count; i++)
            {
                if (savelist[i].sign == sign)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The GZip-compressed file's bytes, or null when it is missing or damaged.
        /// </summary>
        public static byte[] loadtofile_Compress(string filename)
        {
            byte[] con = belnelix_file_operate.readfile(filename);
            if (con == null)
                return null;
            try
            {
                using (GZipStream zip = new GZipStream(new MemoryStream(con), CompressionMode.Decompress))
                using (MemoryStream output = new MemoryStream())
                {
                    zip.CopyTo(output);
                    return output.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes con compressed with GZip; mode 1 packs fast, a higher mode packs smallest.
        /// </summary>
        public static bool savefile_Compress(string filename, byte[] con, int mode)
        {
            MemoryStream output = new MemoryStream();
            using (GZipStream zip = new GZipStream(output, mode > 1 ? CompressionLevel.Optimal : CompressionLevel.Fastest))
            {
                zip.Write(con, 0, con.Length);
            }
            return belnelix_file_operate.savefile(filename, output.ToArray());
        }

        public static byte[] loadtofile(string filename)
        {
            return belnelix_file_operate.readfile(filename);
        }

        public static bool savetofile(string filename, byte[] con)
        {
            return belnelix_file_operate.savefile(filename, con);
        }

        public static byte[] loadtofileB(string filename)
        {
            return belnelix_file_operate.readfile(filename);
        }

        public static bool savetofileB(string filename, byte[] con)
        {
            return belnelix_file_operate.savefile(filename, con);
        }
    }

    /// <summary>
    /// The older name of belnelix_classsave_function, still used by some classes.
    /// </summary>
    public class hkw_classsave_function : belnelix_classsave_function
    {
    }
}
