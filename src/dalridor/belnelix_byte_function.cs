/*
 * Compares, searches, copies and rewrites byte arrays holding single-byte or code page 936 text,
 * where a zero byte marks the end of the text. The methods are independent static helpers.
 * bytes_repalce uses byteifsame to find each match and byte_charlen to trim its output. The icmp
 * overloads fold case through byte_tolower. Most methods return false, 0, -1 or null rather than
 * throwing when a bound or argument fails.
 */
using System;
using System.Text;
using System.Windows;


namespace dalridor
{
    public class belnelix_byte_function
    {
        //compare again substr begin baben compare b,and bben the share all length is len
        public static bool byteifsame(byte[] a, int aben, byte[] b, int bben, int len)
        {
            if ((a == null) || (b == null)) return false;
            // Fails when either range would run past its array. A len of 0 passes this check and
            // skips the loop, so it returns true.
            if (a.Length < (aben + len) || b.Length < (bben + len)) return false;
            for (int i = 0; i < len; i++)
            {
                if (a[aben + i] != b[bben + i])
                    return false;
            }
            return true;
        }

        //get the first int value after check beb
        public static int bytetoint(byte[] con, int ben)
        {
            try
            {
                // ben is pushed forward over every non-digit before the first digit, so after the
                // loop ben is the start of the digit run and count is its length. For "ab123x"
                // from 0, ben becomes 2 and count 3, giving 123.
                int count = 0;
                for (int i = ben; i < con.Length; i++)
                {
                    if ((con[i] >= '0') && (con[i] <= '9'))
                        count++;
                    else
                    {
                        if (count > 0) break;
                        else ben++;
                    }
                }
                if (count == 0) return 0;//not a int value

                // Only ASCII digits reach this decode, and code page 936 keeps their byte values.
                string value = System.Text.Encoding.GetEncoding(936).GetString(con, ben, count);
                try
                {
                    // A run too long for Int32, such as eleven nines, makes Convert.ToInt32 throw.
                    // The method then returns 0, the same value as for no digits.
                    return Convert.ToInt32(value);
                }
                catch
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        //find all str
        public static int bytestr(byte[] source,byte[] find)
        {
            try
            {
                int count = 0;
                // Scanning stops at the first zero byte or once fewer than find.Length bytes
                // remain, and in both cases -1 is returned.
                while (source[count] != 0)
                {
                    if ((source.Length - count) < find.Length) break;
                    bool same = true;
                    for (int i = 0; i < find.Length; i++)
                    {
                        if (!(source[count + i] == find[i]))
                        {
                            same = false;
                            break;
                        }
                    }
                    // An empty find matches at once, giving 0 unless the source starts with a zero
                    // byte.
                    if (same) return count;
                    count++;
                }
                return -1;
            }
            catch
            {
                // A null argument or an empty source throws on first access and ends up here.
                return -1;
            }
        }
        //把去除空格和0的字符复制到con里面
        public static void byte_upblankcopy(byte[] sor,int ben, int end, byte[] con)
        {
            // i is the write position in con. con is never cleared, so any bytes past the last one
            // written keep their earlier values. end is exclusive.
            int i = 0;
            for (int j = ben; j < end; j++)
            {
                // Bytes of 32 or below are skipped and do not advance i, so the kept bytes are
                // packed together at the start of con. Copying stops once con is full.
                if (sor[j] > 32)
                {
                    if (i >= con.Length) return;
                    con[i] = sor[j];
                    i++;
                }
                else
                {
                    continue;
                }
            }
        }
        //计算到0为止的长度
        public static int byte_charlen(byte[] con)
        {
            // With no zero byte the whole array length is returned.
            int count = 0;
            for (int i = 0; i < con.Length; i++)
            {
                if (con[i] == 0)
                    break;
                count++;
            }
            return count;
        }
        //相同长度，进行比较
        public static bool byte_cmp(byte[] buf1,byte[] buf2,int count)
        {
            // A zero or negative count counts as a mismatch, so two empty prefixes do not compare
            // equal.
            if (count<=0) return false ;
            if ((buf1.Length < count) || (buf2.Length < count)) return false;
            for (int i = 0; i < count; i++)
            {
                if (buf1[i] != buf2[i]) return false;
            }
            return true;
        }
        //相同长度，进行比较
        public static bool byte_cmp(byte[] buf1,int buf1ben, byte[] buf2,  int count)
        {
            if (count <= 0) return false;
            // Only buf1 is offset; buf2 is always read from index 0.
            if ((buf1.Length < buf1ben+count ) || (buf2.Length < count)) return false;
            for (int i = 0; i < count; i++)
            {
                if (buf1[i+buf1ben] != buf2[i]) return false;
            }
            return true;
        }
        //转小写
        public static byte byte_tolower(byte ch)
        {
            // Only ASCII A to Z are folded, by adding 0x20: 'Q' (0x51) becomes 'q' (0x71). Every
            // other byte value is returned unchanged.
            if ((ch >= 'A') && (ch <= 'Z')) return (byte)(ch + 0x20);
            return ch;
        }
        //相同长度，进行比较,ignore general
        public static bool byte_icmp(byte[] buf1,byte[] buf2, int count)
        {
            // Same rules as byte_cmp, but each pair is compared after byte_tolower, so "ABC" and
            // "abc" match.
            if (count <= 0) return false;
            if ((buf1.Length < count) || (buf2.Length < count)) return false;
            byte lch, mch;
            for (int i = 0; i < count; i++)
            {
                lch = byte_tolower(buf1[i]);
                mch = byte_tolower(buf2[i]);
                if (lch != mch)
                {
                    return false;
                }
            }
            return true;
        }
        //相同长度，进行比较,ignore general
        public static bool byte_icmp(byte[] buf1,int buf1ben ,byte[] buf2,int count)
        {
            if (count <= 0) return false;
            // As in the matching byte_cmp overload, only buf1 carries an offset.
            if ((buf1.Length < count+ buf1ben) || (buf2.Length < count)) return false;
            byte lch, mch;
            for (int i = 0; i < count; i++)
            {
                lch = byte_tolower(buf1[i+ buf1ben]);
                mch = byte_tolower(buf2[i]);
                if (lch != mch)
                {
                    return false;
                }
            }
            return true;
        }

        //count byte num
        public static int bytes_findnum(byte[] con,char f)
        {
            int count = 0;
            for (int i = 0; i < con.Length; i++)
            {
                // The byte is widened and compared with the char's code, so an f above 255 never
                // matches.
                if (con[i] == f) count++;
            }
            return count;
        }

        //find the beninde with find byte,return the byte index
        public static int bytes_findbyte(byte[] con, char f,int benindex)
        {
            // benindex is a 1-based occurrence number. For "a,b,c" with f ',' and benindex 2, the
            // second comma is found at index 3. A benindex of 0, below 0 or above the number of
            // matches returns -1.
            int count = 0;
            for (int i = 0; i < con.Length; i++)
            {
                if(con[i] == f)
                {
                    count++;
                    if (benindex == count) return i;
                }
            }
            return -1;
        }
        //repalce string pSrc with pDst in pInput
        public static byte[] bytes_repalce(byte[] pInput,byte[] pSrc,byte[] pDst)
        {
            try
            {
                int j = pInput.Length;
                // Output room is the input length times the larger of 2 and the replacement
                // length, enough even when every input byte starts a match.
                byte[] ret = new byte[j * Math.Max(2, pDst.Length)];
                Array.Clear(ret, 0, ret.Length);
                int i = 0;
                int num = 0;
                while (i < j)
                {
                    // Matches are taken left to right without overlap, because the input is
                    // advanced past the whole match. With pSrc "aa", the input "aaa" replaces only
                    // its first two bytes.
                    if (byteifsame(pInput, i, pSrc, 0, pSrc.Length))
                    {
                        Array.Copy(pDst, 0, ret, num, pDst.Length);
                        i += pSrc.Length;
                        num = num + pDst.Length;
                    }
                    else
                    {
                        ret[num] = pInput[i];
                        i++;
                        num++;
                    }
                }
                // ret was zero-filled, so the text ends at the first zero. A zero byte inside
                // pInput or pDst therefore also cuts the result short at that point.
                int num2 = belnelix_byte_function.byte_charlen(ret);
                byte[] result = new byte[num2];
                Array.Copy(ret, result, num2);
                return result;
            }
            catch
            {
                // A null argument lands here and yields null.
                return null;
            }
        }

        public static bool byte_if_char(byte example)
        {
            // Only ASCII letters count; digits, punctuation and any byte above 'z' return false.
            if ((example >= 'a') && (example <= 'z')) return true;
            if ((example <= 'Z') && (example >= 'A')) return true;
            return false;
        }

    }
}
