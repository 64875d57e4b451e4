/*
 * Keeps the set of links seen from one start URL so that each link is reported as new only once.
 * The set is saved as one "url" record per link in GBK, and init rebuilds it from those records.
 */
using System.Collections.Generic;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// 一个起始网址已经见过的链接，每个只记一次
    /// </summary>
    public class belnelix_url_gather
    {
        private HashSet<string> urllist = new HashSet<string>();

        public int gathercount()
        {
            return urllist.Count;
        }
        /// <summary>
        /// 新链接返回true，见过的返回false
        /// </summary>
        public bool addurl(string url)
        {
            // HashSet.Add returns false for a link already present, so callers can use the result
            // to tell new links; the comparison is exact and case-sensitive.
            return urllist.Add(url);
        }
        public void clear()
        {
            urllist.Clear();
        }

        public byte[] madetobyte()
        {
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            // HashSet order is not guaranteed, so the saved order of links may differ from the
            // order in which they were added.
            foreach (string url in urllist)
                savefunc.addsingle("url", Encoding.GetEncoding(936).GetBytes(url));
            return savefunc.makebyte();
        }
        public void init(byte[] con)
        {
            urllist.Clear();
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            int pos = initfunc.find("url", 0);
            while (pos != -1)
            {
                urllist.Add(Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con));
                pos = initfunc.find("url", pos + 1);
            }
        }
    }
}
