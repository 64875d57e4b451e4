/*
 * Holds the start URLs in insertion order and stores them as one record container, with one
 * "initurlsingle" record per URL whose value is that URL's own madetobyte. init reads them back in
 * the same order.
 */
using System.Collections.Generic;

namespace dalridor
{
    /// <summary>
    /// 起始网址的列表,首页和一层层找到的栏目
    /// </summary>
    public class belnelix_initurllist
    {
        public List<belnelix_initurlsingle> initurllist = new List<belnelix_initurlsingle>();

        /// <summary>
        /// 增加一个起始网址,已经有的网址不再增加
        /// </summary>
        public void addiniturllist(string url, string urlmark, int layernum)
        {
            // The duplicate check compares the url string only, so the same url under another
            // urlmark or layernum is still ignored.
            foreach (belnelix_initurlsingle single in initurllist)
            {
                if (single.url == url) return;
            }
            initurllist.Add(new belnelix_initurlsingle(url, urlmark, layernum));
        }

        public byte[] madetobyte()
        {
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            foreach (belnelix_initurlsingle single in initurllist)
                savefunc.addsingle("initurlsingle", single.madetobyte());
            return savefunc.makebyte();
        }
        public void init(byte[] con)
        {
            // init replaces the list rather than appending to it, and every "initurlsingle" record
            // is kept, because belnelix_initurlsingle.init fills defaults for missing fields.
            initurllist.Clear();
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            int pos = initfunc.find("initurlsingle", 0);
            while (pos != -1)
            {
                belnelix_initurlsingle single = new belnelix_initurlsingle();
                single.init(initfunc.savelist[pos].con);
                initurllist.Add(single);
                pos = initfunc.find("initurlsingle", pos + 1);
            }
        }
    }
}
