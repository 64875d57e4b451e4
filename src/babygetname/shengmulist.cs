/*
 * Splits a pinyin syllable into a leading initial and the remainder. It tests a fixed list of
 * initials in order and takes the first one that the string starts with.
 */
using System;
using System.Collections.Generic;

namespace babygetname
{
    public class shengmulist
    {
        private List<string> shengmu = new List<string>();
        public shengmulist()
        {
            shengmu.Add("b");
            shengmu.Add("p");
            shengmu.Add("m");
            shengmu.Add("f");
            shengmu.Add("d");
            shengmu.Add("t");
            shengmu.Add("n");
            shengmu.Add("l");
            shengmu.Add("g");
            shengmu.Add("k");
            shengmu.Add("h");
            shengmu.Add("j");
            shengmu.Add("q");
            shengmu.Add("x");
            // The two-letter initials sit before "z", "c" and "s" because the first prefix match
            // wins. Placed after them, "zhang" would split as "z" and "hang".
            shengmu.Add("zh");
            shengmu.Add("ch");
            shengmu.Add("sh");
            shengmu.Add("r");
            shengmu.Add("z");
            shengmu.Add("c");
            shengmu.Add("s");
            shengmu.Add("y");
            shengmu.Add("w");
        }
        /// <summary>
        /// Returns the matched initial and writes the rest to yunmu. For example, "zhang" gives
        /// "zh" and "ang". When nothing matches, as with "an", it returns "" and yunmu receives the
        /// whole input.
        /// </summary>
        public string getshengmu(string pingyin, ref string yunmu)
        {
            foreach (string ini in shengmu)
            {
                if (pingyin.IndexOf(ini) == 0)
                {
                    yunmu = pingyin.Remove(0, ini.Length);
                    return ini;
                }
            }
            yunmu = pingyin;
            return "";
        }
    }
}
