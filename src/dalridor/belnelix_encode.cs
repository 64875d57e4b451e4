/*
 * Byte-level text helpers used on downloaded pages. IsUTF8 checks whether a buffer is made of
 * well-shaped UTF-8 sequences. ToChangeCode replaces numeric character references, written as &#x
 * hex or &# decimal, with their UTF-8 bytes. UTF8ToUnicode turns UTF-8 into two-byte code units.
 * The methods share no state and can be called in any order.
 */
using System;
using System.Text;

namespace dalridor
{
    public class belnelix_encode
    {
        /// <summary>
        /// Walks len bytes using the lead-byte patterns for one-, two-, three- and four-byte
        /// sequences and checks only that the right number of 10xxxxxx continuation bytes follow.
        /// It returns 1 when every sequence fits, 1 for len 0, and 0 at the first mismatch. A lead
        /// byte whose continuation would lie past the end of the array throws, and the catch turns
        /// that into 0.
        /// </summary>
        public static UInt64 IsUTF8(Byte[] src, Int64 len)   //1 yes 0 no
        {
            try
            {
                Int64 p = 0;
                while (p < len)
                {
                    if ((src[p] & 0x80) == 0) p++;
                    else if ((src[p] & 0xE0) == 0xC0)
                    {
                        p++;
                        if ((src[p] & 0xC0) == 0x80) p++;
                        else return 0;
                    }
                    else if ((src[p] & 0xF0) == 0xE0)
                    {
                        p++;
                        if ((src[p] & 0xC0) == 0x80)
                        {
                            p++;
                            if ((src[p] & 0xC0) == 0x80) p++;
                            else return 0;
                        }
                        else return 0;
                    }
                    else if ((src[p] & 0xF8) == 0xF0)
                    {
                        p++;
                        if ((src[p] & 0xC0) == 0x80)
                        {
                            p++;
                            if ((src[p] & 0xC0) == 0x80)
                            {
                                p++;
                                if ((src[p] & 0xC0) == 0x80) p++;
                                else return 0;
                            }
                            else return 0;
                        }
                        else return 0;
                    }
                    else
                        return 0;
                }
                return 1;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns false only for values from 0x80 to 0xFF.
        /// </summary>
        private static Boolean ifgbk(UInt16 unicode)
        {
            if (unicode >= 0x80 && unicode <= 0xff) return false;
            else return true;
        }
        public static Boolean IsChineseLetter(String input)
        {
            return true;
        }
        /// <summary>
        /// Writes each decoded value as two BitConverter bytes, so utf8len * 2 is always enough
        /// room. A decoded value from 0x80 to 0xFF is written but i2 does not advance, so the next
        /// value overwrites it and it is left out of the result. Bytes that match no handled lead
        /// pattern, including four-byte sequences and stray continuation bytes, are skipped one at
        /// a time.
        /// </summary>
        public static Byte[] UTF8ToUnicode(Byte[] utf8, Int32 utf8len)
        {
            Byte[] result = new Byte[utf8len * 2];
            Int32 i1 = 0, i2 = 0;
            UInt16 unicode;
            while (i1 < utf8len)
            {
                if ((utf8[i1] & 0x80) == 0)
                {
                    unicode = utf8[i1++];
                    Array.Copy(BitConverter.GetBytes(unicode), 0, result, i2, 2);
                    i2 += 2;
                }
                else if ((utf8[i1] & 0xE0) == 0xC0)
                {
                    unicode = (UInt16)(utf8[i1++] & 0x1F);
                    unicode <<= 6;
                    unicode |= (UInt16)(utf8[i1++] & 0x3F);
                    Array.Copy(BitConverter.GetBytes(unicode), 0, result, i2, 2);
                    if (ifgbk(unicode)) i2 += 2;
                }
                else if ((utf8[i1] & 0xF0) == 0xE0)
                {
                    // For the bytes E4 B8 AD, this gives 0x4 shifted by 12, 0x38 shifted by 6 and
                    // 0x2D, which combine to 0x4E2D.
                    unicode = (UInt16)(utf8[i1++] & 0xF);
                    unicode <<= 6;
                    unicode |= (UInt16)(utf8[i1++] & 0x3F);
                    unicode <<= 6;
                    unicode |= (UInt16)(utf8[i1++] & 0x3F);
                    Array.Copy(BitConverter.GetBytes(unicode), 0, result, i2, 2);
                    if (ifgbk(unicode)) i2 += 2;
                }
                else i1++;
            }
            Byte[] cutresult = new Byte[i2];
            Array.Copy(result, 0, cutresult, 0, i2);
            return cutresult;
        }
        /// <summary>
        /// Copies input bytes into result one at a time. At each &amp; followed by #, it reads the
        /// reference's digits, converts the value to a single char and appends that char's UTF-8
        /// bytes in place of the reference text. The output buffer has the input length and is
        /// trimmed to resultLength at the end. If the inner loop throws, the bytes gathered so far
        /// are still returned.
        /// </summary>
        public static Byte[] ToChangeCode(Byte[] sup) //把&#x或&#形式的字符引用转换为utf-8编码
        {
            try
            {
                Int32 supLen = sup.Length;
                Byte[] tempcharacter = new Byte[100];  //定义放入long的数组
                Int32 tempLength = 0;  //初始为从汉字中解析出来的&#x或&#代表的汉字连续的个数
                char[] aResult = new char[1];        //转换后无符号整型（一个汉字）
                Byte[] result = new Byte[supLen];
                Int32 resultLength = 0;
                Byte[] temp = new Byte[10];
                Int32 k = 0;
                try
                {
                    for (Int32 i = 0; i < supLen; i++)
                    {
                        if (sup[i] == '&' && sup[i + 1] == '#') //寻找&#x，将16进制数转换为10进制数，用temp保存
                        {
                            Array.Clear(tempcharacter, 0, tempcharacter.Length);//将个数最初控制在100以下
                            tempLength = 0;
                            int p;
                            // Digits of a hex reference start after &#x, and digits of a decimal
                            // one start after &#.
                            if (sup[i + 2] == 'x' || sup[i + 2] == 'X')
                                p = i + 3; //如果是&#x就前移3位
                            else p = i + 2;
                            for (int j = p; j < supLen; j++)
                            {
                                // When the scan reaches the last input byte, k is set there, so a
                                // reference that runs to the end consumes the rest of the input.
                                if (j == supLen - 1)
                                    k = j;
                                // Decimal digits stop at the first non-digit. A terminating ; is
                                // consumed with the reference, and any other byte is left for the
                                // outer loop; &#65; reads 65 and sets k on the ;.
                                if (sup[i + 2] != 'x' && sup[i + 2] != 'X' && (sup[j] > '9' || sup[j] < '0'))  //对于&#d的汉字
                                {
                                    if (sup[j] == ';') k = j;
                                    else k = j - 1;   //如果既结束而且又是10进制的汉字转换的话，就可以添加上一个汉字了
                                    break;
                                }
                                // Hex digits stop at ; or after four digits. With four digits and
                                // no ;, k steps back one so the following byte is processed
                                // normally; &#x4E2D; reads 4E2D and ends on the ;.
                                if ((sup[i + 2] == 'x' || sup[i + 2] == 'X') && (sup[j] == ';' || tempLength == 4)) //如果是&#x直接寻找就可以了
                                {     //就可以得到数值了
                                    k = j;
                                    if (tempLength == 4 && sup[j] != ';') k = j - 1;
                                    break;
                                }
                                tempcharacter[tempLength] = sup[j];  //保存最初的编码
                                tempLength++;
                            }
                            // With no digits, as in &#; or &#x;, only the & is copied, and
                            // scanning resumes at the #.
                            if (tempLength > 0)
                            {
                                String temp1 = System.Text.Encoding.ASCII.GetString(tempcharacter, 0, tempLength);
                                int tempTen = 0;
                                // A failed conversion leaves tempTen at 0, so the reference text
                                // is still consumed and a single zero byte is written in its
                                // place.
                                try
                                {
                                    if (sup[i + 2] == 'x' || sup[i + 2] == 'X')
                                        tempTen = Convert.ToInt32(temp1, 16);
                                    else
                                        tempTen = Convert.ToInt32(temp1);
                                }
                                catch (Exception e)
                                {

                                    System.Console.WriteLine("编码函数中的Convert.ToInt32 出错：{0}", e);
                                }
                                // Setting i to k makes the loop increment resume just after the
                                // reference. For &#x4E2D;, the value 0x4E2D becomes the three
                                // UTF-8 bytes E4 B8 AD.
                                i = k;  //将汉字的继续搜索的点移动，可以结束了
                                // The cast to char keeps only the low 16 bits of the parsed value.
                                aResult[0] = (char)tempTen;
                                Array.Clear(temp, 0, temp.Length);
                                temp = Encoding.UTF8.GetBytes(aResult);  //这两句就需要注意了
                                Array.Copy(temp, 0, result, resultLength, temp.Length);//这两句体现的就是将类型保存在新地址上
                                resultLength = resultLength + temp.Length;  //添加新的索引
                            }
                            else
                            {
                                result[resultLength] = sup[i];
                                resultLength++;
                            }
                        }
                        else
                        {
                            result[resultLength] = sup[i];
                            resultLength++;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("编码 出错：{0}", e);
                }
                Byte[] results = new Byte[resultLength];
                if (resultLength > 0)
                {
                    try
                    {
                        Array.Copy(result, 0, results, 0, resultLength);
                    }
                    catch (Exception e)
                    {
                        System.Console.WriteLine("编码函数中的Array.copy出错：{0}", e);
                    }
                }
                return results;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("出错：{0}", e);
                return null;
            }
        }
    }
}
