/*
 * Stores one start URL with its link window, column name, depth and search counters, plus the set
 * of links already seen there. madetobyte writes each field as a named record, with text in GBK
 * and ints as 4-byte BitConverter values, and nests the url_gather bytes. init reads the fields
 * back by name, so record order does not matter and a missing record takes its default.
 */
using System;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// 一个起始网址(栏目)和它的搜索状态
    /// </summary>
    public class belnelix_initurlsingle
    {
        public string url = "";
        public string prefix = "";                          //只在前缀和后缀之间找链接,都不为空时有效
        public string prostfix = "";
        public string urlmark = "";                         //栏目名,抓到的文章带着它
        public int layernum = 0;                            //深度,首页为0
        public int circlesearch = 1;                        //0 不参加循环下载
        public int today_update_num = 0;                    //找到的新文章数
        public string last_update_time = "";                //最后找到新文章的时间
        public belnelix_url_gather url_gather = new belnelix_url_gather();     //已经见过的链接

        public belnelix_initurlsingle()
        {
        }
        public belnelix_initurlsingle(string url, string urlmark, int layernum)
        {
            this.url = url;
            this.urlmark = urlmark;
            this.layernum = layernum;
        }

        public byte[] madetobyte()
        {
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            savefunc.addsingle("url", Encoding.GetEncoding(936).GetBytes(this.url));
            savefunc.addsingle("prefix", Encoding.GetEncoding(936).GetBytes(this.prefix));
            savefunc.addsingle("prostfix", Encoding.GetEncoding(936).GetBytes(this.prostfix));
            savefunc.addsingle("urlmark", Encoding.GetEncoding(936).GetBytes(this.urlmark));
            // Ints are written as 4 bytes in machine byte order, matching the BitConverter.ToInt32
            // in getint.
            savefunc.addsingle("layernum", BitConverter.GetBytes(this.layernum));
            savefunc.addsingle("circlesearch", BitConverter.GetBytes(this.circlesearch));
            savefunc.addsingle("today_update_num", BitConverter.GetBytes(this.today_update_num));
            savefunc.addsingle("last_update_time", Encoding.GetEncoding(936).GetBytes(this.last_update_time));
            savefunc.addsingle("url_gather", this.url_gather.madetobyte());
            return savefunc.makebyte();
        }
        /// <summary>
        /// 缺少的项目用默认值
        /// </summary>
        public void init(byte[] con)
        {
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            this.url = getstring(initfunc, "url");
            this.prefix = getstring(initfunc, "prefix");
            this.prostfix = getstring(initfunc, "prostfix");
            this.urlmark = getstring(initfunc, "urlmark");
            this.last_update_time = getstring(initfunc, "last_update_time");
            this.layernum = getint(initfunc, "layernum", 0);
            // circlesearch defaults to 1, the same as the field's initial value, so data without
            // it still takes part in cycle downloads.
            this.circlesearch = getint(initfunc, "circlesearch", 1);
            this.today_update_num = getint(initfunc, "today_update_num", 0);
            int pos = initfunc.find("url_gather", 0);
            // Without a url_gather record the set is cleared, so calling init on a reused object
            // never keeps links from its earlier contents.
            if (pos == -1)
                this.url_gather.clear();
            else
                this.url_gather.init(initfunc.savelist[pos].con);
        }
        private static string getstring(belnelix_classsave_function initfunc, string sign)
        {
            int pos = initfunc.find(sign, 0);
            // A missing text field becomes an empty string, never null.
            if (pos == -1) return "";
            return Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
        }
        private static int getint(belnelix_classsave_function initfunc, string sign, int def)
        {
            int pos = initfunc.find(sign, 0);
            if (pos == -1) return def;
            // The value's first 4 bytes are the int, as written by BitConverter.GetBytes in
            // madetobyte.
            return BitConverter.ToInt32(initfunc.savelist[pos].con, 0);
        }
    }
}
