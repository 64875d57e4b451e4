/*
 * Scores how much two fixed-length byte signatures overlap bit by bit. The constructor builds a
 * 256-entry table that holds the number of set bits in each byte value. comparesimilar uses that
 * table to count bits shared by both signatures and bits unique to each over the first 864 bytes.
 * It then averages the shared fraction as seen from each side.
 */
using System;

namespace dalridor
{
    /// <summary>
    /// belnelix_compare_content可以对两个符合要求的contentwithindex系统对象进行比较。
    /// </summary>
    public class belnelix_compare_content
    {
        /// <summary>
        /// Indexed by byte value, each entry holds that value's count of one bits. For example,
        /// charlist[0x0B] is 3.
        /// </summary>
        byte[] charlist = new byte[256];
        public belnelix_compare_content()
        {
            Array.Clear(charlist, 0, 256);
            byte j;
            byte[] listb = new byte[8];
            listb[0] = 1;
            listb[1] = 2;
            listb[2] = 4;
            listb[3] = 8;
            listb[4] = 16;
            listb[5] = 32;
            listb[6] = 64;
            listb[7] = 128;
            byte jj = 0;
            // The byte counter wraps from 255 back to 0, which ends the do-while after exactly 256
            // values.
            do
            {
                j = 0;
                for (int i = 0; i < 8; i++)
                {
                    if ((jj & (listb[i])) != 0)
                    {
                        j++;
                    }
                }
                charlist[jj] = j;
                jj++;
            } while (jj != 0);
        }
        /// <summary>
        /// comparesimilar比较两个符合要求的完整的contentwithindex系统对象结构的相似度。
        /// 当结果大于某个值（例如0.8）则可认为此二文本相似。
        /// </summary>
        /// <param name="characteristic1"></param>
        /// <param name="characteristic2"></param>
        /// <returns></returns>
        public double comparesimilar(byte[] characteristic1, byte[] characteristic2)
        {
            double ret1 = 0;
            double sub1 = 0;
            double sub2 = 0;
            byte res;
            byte j;
            // Both arrays must hold at least 864 bytes, or indexing throws.
            for (int i = 0; i < 864; i++)
            {
                res = (byte)(characteristic1[i] & characteristic2[i]);
                ret1 += charlist[res];
                j = (byte)(res ^ characteristic1[i]);
                sub1 += charlist[j];
                j = (byte)(res ^ characteristic2[i]);
                sub2 += charlist[j];
            }
            // Returns 0 when either signature has no set bits, avoiding division by zero.
            if ((ret1 + sub1 == 0) || (ret1 + sub2 == 0))
            {
                return 0;
            }
            // Example: 6 shared bits, 2 only in the first signature and 4 only in the second give
            // (6/8 + 6/10)/2 = 0.675. Identical non-empty signatures give 1.
            double ret2 = ((ret1 / (sub1 + ret1)) + (ret1 / (sub2 + ret1))) / 2;
            return ret2;
        }
    }
}
