/*
 * Filters domains or URLs against a word list that is kept in insertion order and saved as one
 * "screen" record per word. checkdomain and checkinit both run the same test in check.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// 筛选域名或URL的词表。普通的词是排除词:含有它就不通过;
    /// 以"!"开头的词是必须词:有必须词时,至少要含有其中一个。不分大小写,空词表全部通过。
    /// </summary>
    public class belnelix_url_screengather
    {
        private List<string> screenlist = new List<string>();

        public void addscreen(string word)
        {
            // Empty words and a lone "!" are refused, which keeps word[0] valid and keeps an empty
            // must-word out of check; duplicates are ignored.
            if (word != "" && word != "!" && !screenlist.Contains(word))
                screenlist.Add(word);
        }
        public void clear()
        {
            screenlist.Clear();
        }
        private bool check(string con)
        {
            bool havemust = false;
            bool findmust = false;
            foreach (string word in screenlist)
            {
                if (word[0] == '!')
                {
                    havemust = true;
                    if (con.IndexOf(word.Substring(1), StringComparison.OrdinalIgnoreCase) >= 0)
                        findmust = true;
                }
                else if (con.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                    return false;
            }
            // Any exclusion hit returns false at once, whatever the order of the words; otherwise
            // a must-word match is needed only if a must-word exists. Example: with {"ad",
            // "!news"}, "abc-news" gives true, "ad-news" gives false and "blog" gives false.
            return findmust || !havemust;
        }
        /// <summary>
        /// 域名(或整个URL)是否通过
        /// </summary>
        public bool checkdomain(string domain)
        {
            return check(domain);
        }
        /// <summary>
        /// 作为下一层起始网址的URL是否通过
        /// </summary>
        public bool checkinit(string url)
        {
            return check(url);
        }

        public byte[] madetobyte()
        {
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            foreach (string word in screenlist)
                savefunc.addsingle("screen", Encoding.GetEncoding(936).GetBytes(word));
            return savefunc.makebyte();
        }
        public void init(byte[] con)
        {
            screenlist.Clear();
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            int pos = initfunc.find("screen", 0);
            while (pos != -1)
            {
                screenlist.Add(Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con));
                pos = initfunc.find("screen", pos + 1);
            }
        }
    }
}
