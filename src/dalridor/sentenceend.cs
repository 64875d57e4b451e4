/*
 * Tells whether the character at a given byte offset of code-page 936 text is one of six
 * sentence-ending marks: the full-width and ASCII forms of the period, question mark and
 * exclamation mark. The marks are encoded to bytes once, in the constructor.
 */
using System.Collections.Generic;
using System.Text;
using dalridor;

namespace dalridor
{
    /// <summary>
    /// 句子尾
    /// </summary>
    class sentenceend
    {
        List<byte[]> list; 
        public sentenceend()
        {
            list = new List<byte[]>();
            list.Add(System.Text.Encoding.GetEncoding(936).GetBytes("。"));
            list.Add(System.Text.Encoding.GetEncoding(936).GetBytes("？"));
            list.Add(System.Text.Encoding.GetEncoding(936).GetBytes("！"));
            list.Add(System.Text.Encoding.GetEncoding(936).GetBytes("."));
            list.Add(System.Text.Encoding.GetEncoding(936).GetBytes("?"));
            list.Add(System.Text.Encoding.GetEncoding(936).GetBytes("!"));
        }

        public bool ifsentenceend(byte[] con,int finger)
        {
            int length;
            // A first byte above 128 is taken as the lead of a two-byte character, so only marks
            // with the same byte length are compared. finger must point at a character's first
            // byte.
            if (con[finger] > 128)
            {
                length = 2;
            }
            else
            {
                length = 1;
            }
            foreach(byte[] item in list)
            {
                if (item.Length != length) continue;
                if (belnelix_byte_function.byte_cmp(con, finger, item, length)) return true;
            }

            return false;
        }
    }
}
