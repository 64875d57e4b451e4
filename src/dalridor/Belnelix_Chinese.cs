/*
 * Converts one character to a single capital letter by encoding it in code page 936 and testing
 * the resulting two-byte value against a fixed ascending table of ranges. The only method is
 * static and keeps no state, so calls need no setup and may come in any order. Any character the
 * table does not cover comes back as an empty string.
 */
using System.Text;

namespace dalridor
{
    public class Belnelix_Chinese
    {
        /// <summary>
        /// Encodes one character in code page 936 and maps its two-byte value to a capital letter
        /// by range. Single-byte results, values outside every range and any exception give "".
        /// </summary>
        public static string ChineseCap(char a)
        {
            // Starting empty means every path that sets no letter, the catch included, returns "".
            string str = "";
            try
            {
                // If the runtime cannot supply code page 936, this call throws and the catch below
                // turns that into "".
                byte[] tarr = System.Text.Encoding.GetEncoding(936).GetBytes(a.ToString());
                // ASCII letters, digits and punctuation encode to one byte in this code page, so
                // they skip the table entirely.
                if (tarr.Length == 2)
                {
                    // Byte values are unsigned, 0 to 255, so the largest total is 255*256+255 =
                    // 65535.
                    int a1 = tarr[0];
                    int a2 = tarr[1];
                    // The lead byte is the high part. Bytes 0xB0, 0xA1 give 176*256+161 = 45217,
                    // the lower bound of the "A" range.
                    long total = a1 * 256 + a2;
                    // The ranges are contiguous and ascending: each lower bound is the previous
                    // upper bound plus one. They partition 45217..55289 with no gaps or overlaps,
                    // so at most one branch can match.
                    if (total >= 45217 && total <= 45252)
                    {
                        str = "A";
                    }
                    else if (total >= 45253 && total <= 45760)
                    {
                        str = "B";
                    }
                    else if (total >= 45761 && total <= 46317)
                    {
                        str = "C";
                    }
                    else if (total >= 46318 && total <= 46825)
                    {
                        str = "D";
                    }
                    else if (total >= 46826 && total <= 47009)
                    {
                        str = "E";
                    }
                    else if (total >= 47010 && total <= 47296)
                    {
                        str = "F";
                    }
                    else if (total >= 47297 && total <= 47613)
                    {
                        str = "G";
                    }
                    else if (total >= 47614 && total <= 48118)
                    {
                        str = "H";
                    }
                    else if (total >= 48119 && total <= 49061)
                    {
                        str = "J";
                    }
                    else if (total >= 49062 && total <= 49323)
                    {
                        str = "K";
                    }
                    else if (total >= 49324 && total <= 49895)
                    {
                        str = "L";
                    }
                    else if (total >= 49896 && total <= 50370)
                    {
                        str = "M";
                    }
                    else if (total >= 50371 && total <= 50613)
                    {
                        str = "N";
                    }
                    else if (total >= 50614 && total <= 50621)
                    {
                        // This range is only eight values wide, 50614 through 50621.
                        str = "O";
                    }
                    else if (total >= 50622 && total <= 50905)
                    {
                        str = "P";
                    }
                    else if (total >= 50906 && total <= 51386)
                    {
                        str = "Q";
                    }
                    else if (total >= 51387 && total <= 51445)
                    {
                        str = "R";
                    }
                    else if (total >= 51446 && total <= 52217)
                    {
                        str = "S";
                    }
                    else if (total >= 52218 && total <= 52697)
                    {
                        str = "T";
                    }
                    else if (total >= 52698 && total <= 52979)
                    {
                        str = "W";
                    }
                    else if (total >= 52980 && total <= 53688)
                    {
                        str = "X";
                    }
                    else if (total >= 53689 && total <= 54480)
                    {
                        // No range yields I, U or V.
                        str = "Y";
                    }
                    else if (total >= 54481 && total <= 55289)
                    {
                        // Totals outside 45217..55289 match nothing. Bytes 0xA1, 0xA1 give
                        // 161*256+161 = 41377, which is below the first bound, so str stays empty.
                        str = "Z";
                    }
                }
            }
            catch
            {
            }

            // The catch swallows every exception, so a failure looks the same to callers as a
            // character the table does not cover.
            return str;
        }

    }
}
