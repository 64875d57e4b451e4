/*
 * Holds one site's crawl rule: seed pages, known domains with their states, three URL filters and
 * the links collected so far. The rule is saved and restored as named binary entries through
 * belnelix_classsave_function, and loadfromfile, savetofile and coveroldrule tie it to a file
 * path. download fetches a seed page through the shared belnelix_http and decodes it according to
 * char_utf8. It then extracts links with catchurllist, registers new domains and seeds from
 * layer-0 pages, and gathers links in domains of state 1 into urlgather; circledownload runs it
 * over the seed list. getchangehtml returns a page with each link rewritten as a coloured anchor
 * by similar tests.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// 保存各个源网站规则，和如何解析的类
    /// </summary>
    public class belnelix_news_initurl
    {
        public string rulename;                               //规则名
        public belnelix_initurllist initurllist;                   //初始化的URL和广度搜索的列表
        /// <summary>
        /// Domains with a state; only links whose domain state is 1 are gathered by download or
        /// shown green or purple by getchangehtml.
        /// </summary>
        public domain_name_list domainlist;                   //域名列表
        /// <summary>
        /// Checked against a link's domain on layer-0 pages to decide whether that domain is passed
        /// to domainlist.adddomain.
        /// </summary>
        public belnelix_url_screengather screengather;             //筛选接收URL的条件,此每个录所具有的属性
        /// <summary>
        /// Tested with checkinit on the full URL before a short-labelled link from a layer-0 page
        /// becomes a new seed at layer 1.
        /// </summary>
        public belnelix_url_screengather initscrean;               //筛选接收URL的条件,为了获取下一个层次目录的属性                     
        /// <summary>
        /// Tested with checkdomain on the full URL to decide whether a link is gathered into
        /// urlgather or shown green.
        /// </summary>
        public belnelix_url_screengather screenurl;                //符合本方式的URL
        /// <summary>
        /// Keyed by URL; adding a URL already present throws and the exception is swallowed, so the
        /// first entry stays. Cleared by clear and loadfromfile, not by download.
        /// </summary>
        public Dictionary<string, urlinfo> urlgather;          //存放符合规则的URL
        /// <summary>
        /// 0 decodes pages as code page 936. 1 uses UTF-8 when belnelix_encode.IsUTF8 returns 1. 2
        /// uses UTF-8 only when a meta tag declares charset utf-8. 3 and any other value always
        /// decode as UTF-8.
        /// </summary>
        public int char_utf8;                                 //0 为GB2312 1 为自动识别 2 为UTF-8 3 使用UTF-8
        /// <summary>
        /// Only the value 1 has an effect: download then calls selfdel on every caught link before
        /// testing it. getchangehtml does not consult it.
        /// </summary>
        public int del_url_add = 0;                           //使用additem方式  需要删除URL最后的斜线
        public string loadfrom;                               //从什么文件加载的
        /// <summary>
        /// Every method in this class sets it only to false.
        /// </summary>
        public bool changerule;                               //该文件是否修改过
        /// <summary>
        /// Words that stop a link label from becoming a new seed; filled by the constructor and
        /// left unchanged by clear and init.
        /// </summary>
        private deletewordlist init_title_del;
        /// <summary>
        /// Shared by getchangehtml and download; each call re-targets it with initurl and then
        /// reads htmlcontent and sourceurl, so those belong to the most recent call.
        /// </summary>
        private belnelix_http htmldown;                            //html文件的下载用类
        /// <summary>
        /// Holds the links from the last download call; its urllist also refills url_gather once
        /// that reaches 1000 entries.
        /// </summary>
        private catchurllist catchurl;                         //摘取的URL
        /// <summary>
        /// Text from DateTime.ToString in the current culture; this class only carries it through
        /// madetobyte and init.
        /// </summary>
        public string lastupdatetime = Convert.ToDateTime("1970-1-1").ToString();             //最后规则文件更新的时间
        /// <summary>
        /// download keeps a link only when statisticsgb2312 of its trimmed label is strictly
        /// greater than this: with 4, a count of 4 is dropped and 5 is kept.
        /// </summary>
        public int mintitlelen = 4;                            //抓来新闻标题的时候的标题最短的长度 ，如果小于这个长度不计，
        //中文1个或者2个字的长度都算4
        public static int maxlayernum=2;                 //要到达深度

        /// <summary>
        /// 清空所有信息
        /// </summary>
        public void clear()
        {
            // Resets the rule lists and name but leaves mintitlelen, del_url_add, lastupdatetime
            // and the barred title words as they are.
            rulename = "";
            this.char_utf8 = 0;
            this.initurllist.initurllist.Clear();
            domainlist.list.Clear();
            this.screengather.clear();
            this.initscrean.clear();
            this.screenurl.clear();
            this.urlgather.Clear();
            this.loadfrom = "";
            this.changerule = false;
        }

        //存盘
        /// <summary>
        /// 把该类所有信息转成二进制数据,如果错误会返回NULL
        /// </summary>
        public byte[] madetobyte()
        {
            // Stores only the rule settings; urlgather, loadfrom and changerule are not written.
            // rulename and lastupdatetime must be non-null, since Encoding.GetBytes throws on a
            // null string.
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            savefunc.addsingle("initurllist", this.initurllist.madetobyte());
            savefunc.addsingle("domainlist", this.domainlist.madetobyte());
            savefunc.addsingle("rulename", Encoding.GetEncoding(936).GetBytes(this.rulename));
            savefunc.addsingle("char_utf8", BitConverter.GetBytes(this.char_utf8));
            savefunc.addsingle("screengather", this.screengather.madetobyte());
            savefunc.addsingle("initscrean", this.initscrean.madetobyte());
            savefunc.addsingle("screenurl", this.screenurl.madetobyte());
            savefunc.addsingle("mintitlelen", BitConverter.GetBytes(this.mintitlelen));
            savefunc.addsingle("del_url_add", BitConverter.GetBytes(this.del_url_add));
            savefunc.addsingle("lastupdatetime", Encoding.GetEncoding(936).GetBytes(this.lastupdatetime));
            return savefunc.makebyte();
        }

        /// <summary>
        /// 从二进制数据初始化该类
        /// </summary>
        public void init(byte[] con)
        {
            // Entries are looked up by name: a missing list or filter is cleared, a missing
            // rulename becomes a fixed placeholder, and missing mintitlelen, del_url_add and
            // lastupdatetime return to their constructor defaults.
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            int pos;
            pos=initfunc.find("initurllist",0);
            if (pos == -1)
            {
                this.initurllist.initurllist.Clear();
            }
            else
            {
                this.initurllist.init(initfunc.savelist[pos].con);
            }
            pos = initfunc.find("domainlist", 0);
            if (pos == -1)
            {
                this.domainlist.list.Clear();
            }
            else
            {
                this.domainlist.init(initfunc.savelist[pos].con);
            }
            pos = initfunc.find("screengather", 0);
            if (pos == -1)
            {
                this.screengather.clear();
            }
            else
            {
                this.screengather.init(initfunc.savelist[pos].con);
            }

            pos = initfunc.find("initscrean", 0);
            if (pos == -1)
            {
                this.initscrean.clear();
            }
            else
            {
                this.initscrean.init(initfunc.savelist[pos].con);
            }
            pos = initfunc.find("screenurl", 0);
            if (pos == -1)
            {
                this.screenurl.clear();
            }
            else
            {
                this.screenurl.init(initfunc.savelist[pos].con);
            }

            pos = initfunc.find("rulename", 0);
            if (pos == -1)
            {
                this.rulename = "加载失败";
            }
            else
            {
                this.rulename = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
            }
            pos = initfunc.find("char_utf8", 0);
            // A missing char_utf8 entry keeps the value the object already had, unlike the fields
            // around it.
            if (pos != -1)
            {
                this.char_utf8 = BitConverter.ToInt32(initfunc.savelist[pos].con, 0);
            }

            pos = initfunc.find("mintitlelen", 0);
            if (pos != -1)
            {
                this.mintitlelen = BitConverter.ToInt32(initfunc.savelist[pos].con, 0);
            }
            else
            {
                this.mintitlelen = 4;
            }

            pos = initfunc.find("del_url_add", 0);
            if (pos != -1)
            {
                this.del_url_add = BitConverter.ToInt32(initfunc.savelist[pos].con, 0);
            }
            else
            {
                this.del_url_add = 0;
            }

            pos = initfunc.find("lastupdatetime", 0);
            if (pos == -1)
                this.lastupdatetime = Convert.ToDateTime("1970-1-1").ToString();             //最后规则文件更新的时间
            else
                this.lastupdatetime = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
        }
        /// <summary>
        /// 从磁盘文件里面初始化,  如果失败返回false
        /// </summary>
        public bool loadfromfile(string filename)
        {
            // A null result from loadtofileB returns false with the object unchanged; otherwise
            // urlgather is emptied and loadfrom recorded before init replaces the rule.
            byte[] rulecon = belnelix_classsave_function.loadtofileB(filename);
            if (rulecon == null) return false;
            this.loadfrom = filename;
            this.changerule = false;
            this.urlgather.Clear();
            this.init(rulecon);
            return true;
        }
        /// <summary>
        /// 保存到磁盘文件里面, 如果失败返回false
        /// </summary>
        public bool savetofile(string filename)
        {
            // loadfrom is cleared before writing, so after a failed save it stays empty and
            // coveroldrule returns false until a later load or save succeeds.
            this.loadfrom = "";
            this.changerule = false;
            bool ret = belnelix_classsave_function.savetofileB(filename, this.madetobyte());
            if (ret)
                this.loadfrom = filename;
            return ret;
        }
        /// <summary>
        /// 覆盖以前加载的文件
        /// </summary>
        public bool coveroldrule()
        {
            // Writes back to the file recorded by the last successful load or save; changerule is
            // reset before the write even if savetofileB then fails.
            if (this.loadfrom != "")
            {
                this.changerule = false;
                return belnelix_classsave_function.savetofileB(this.loadfrom, this.madetobyte());
            }
            else
                return false;
        }

        /// <summary>
        /// Creates every member so clear and init can run at once; the barred words are added only
        /// here.
        /// </summary>
        public belnelix_news_initurl()
        {
            rulename = "";
            this.initurllist = new belnelix_initurllist();
            this.domainlist = new domain_name_list();
            htmldown = new belnelix_http();
            catchurl = new catchurllist();
            screengather = new belnelix_url_screengather();
            initscrean = new belnelix_url_screengather();
            screenurl = new belnelix_url_screengather();
            urlgather = new Dictionary<string, urlinfo>();
            char_utf8 = 0;                                                  //0 为GB2312 1 为自动识别 2 为UTF-8 3 使用UTF-8
            this.loadfrom = "";                               //从什么文件加载的
            this.changerule = false;

            init_title_del = new deletewordlist();
            init_title_del.clear();
            init_title_del.addword("进入");
            init_title_del.addword("详细");
            init_title_del.addword("下一页");
            init_title_del.addword("上一页");
            init_title_del.addword("论坛");
            init_title_del.addword("博客");
            init_title_del.addword("更多");
            init_title_del.addword("网站");
            init_title_del.addword("首页");
            init_title_del.addword("版权");
            init_title_del.addword("RSS");
            init_title_del.addword("rss");
            init_title_del.addword("我们");
            init_title_del.addword("评论");
            init_title_del.addword("电话");
            init_title_del.addword("手机");
            init_title_del.addword("地图");
            init_title_del.addword("广告");
            init_title_del.addword("投诉");
            init_title_del.addword("本网");





        }
        
        /// <summary>
        /// Grows buf to the larger of need and twice its size, keeping its contents: a 100-byte
        /// buffer grows to 200 for need 150 and to 300 for need 300. Because buf is passed by ref,
        /// the caller's variable points to the new array.
        /// </summary>
        private static void ensurespace(ref byte[] buf, int need)
        {
            if (need > buf.Length)
                Array.Resize(ref buf, Math.Max(need, buf.Length * 2));
        }

        /// <summary>
        /// 获取一个网页，并完成修改该网页（主要是修改URL）
        /// 返回null表示 无法使用指定方式获取网页
        /// </summary>
        public byte[] getchangehtml(string url)
        {
            // Returns null when the download fails. Otherwise the page is decoded by char_utf8 and
            // re-encoded to code page 936, so the scan below always walks 936 bytes; text read as
            // UTF-8 is converted back to UTF-8 at the end.
            bool iscatchutf8 = false;
            byte[] ret = null;
            this.htmldown.initurl(url);
            if (this.htmldown.autodownload() == false)
                return ret;
            string strhtml;
            byte[] tb = this.htmldown.htmlcontent;
            if (this.char_utf8 == 0)
                strhtml = System.Text.Encoding.GetEncoding(936).GetString(tb);
            else if (this.char_utf8 == 1)
            {
                if (belnelix_encode.IsUTF8(tb, tb.Length) == 1)
                {
                    strhtml = System.Text.Encoding.UTF8.GetString(tb);
                    iscatchutf8 = true;
                }
                else
                    strhtml = System.Text.Encoding.GetEncoding(936).GetString(tb);
            }
            else if (this.char_utf8 == 2)
            {
                string utf8text = Encoding.UTF8.GetString(tb);
                System.Text.RegularExpressions.Regex charutf8reg;
                System.Text.RegularExpressions.Match charutf8match;
                charutf8reg = new System.Text.RegularExpressions.Regex("<meta[^>]*?charset[ ]*=[\"']*utf-8",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                charutf8match = charutf8reg.Match(utf8text);
                if (charutf8match.Success)
                {
                    strhtml = System.Text.Encoding.UTF8.GetString(tb);
                    iscatchutf8 = true;
                }
                else
                {
                    strhtml = System.Text.Encoding.GetEncoding(936).GetString(tb);
                }
            }
            else
            {
                strhtml = System.Text.Encoding.UTF8.GetString(tb);
                iscatchutf8 = true;
            }
            byte[] thismyurl;
            // The base URL is read from the raw downloaded bytes and falls back to the requested
            // URL; it is passed to both link parsers below.
            thismyurl = belnelix_distill_function.getbaseurl(tb, Encoding.GetEncoding(936).GetBytes(url));
            if (thismyurl == null)
                thismyurl = System.Text.Encoding.GetEncoding(936).GetBytes(url);
            byte[] htmldatat = System.Text.Encoding.GetEncoding(936).GetBytes(strhtml);
            // Starts at twice the input length and grows when the rewritten output needs more.
            byte[] outtempbyte = new byte[htmldatat.Length * 2];
            int j, k;
            j = 0;
            k = 0;
            string tempstring;
            int tint = 0;
            byte[] tempinfo;
            // j walks the input and k the output; ifurl and ifoptionurl advance j past a link when
            // they recognize one, and each recognized link is replaced by a new anchor carrying
            // its URL and label.
            while (j < htmldatat.Length)
            {
                urlinfo linkinfo;
                linkinfo = catchurllist.ifurl(htmldatat, ref j, thismyurl);
                if (linkinfo != null)
                {
                    string domain;
                    domain = belnelix_http.getdomain(linkinfo.showurl());
                    // Red marks a link whose domain cannot be read or whose domain state is not 1,
                    // green one that passes screenurl with a label count above 4, and purple one
                    // in an accepted domain that fails either test. The green test matches
                    // download's gathering test only when mintitlelen is 4.
                    if (domain == null)
                    {
                        tempstring = string.Format("<a href=\"{0}\"><font color=\"red\">{1}</font></a>",
                            linkinfo.showurl(), linkinfo.showlabel());
                        tempinfo = Encoding.GetEncoding(936).GetBytes(tempstring);
                        ensurespace(ref outtempbyte, k + tempinfo.Length);
                        Array.Copy(tempinfo, 0, outtempbyte, k, tempinfo.Length);
                        k = k + tempinfo.Length;
                    }
                    else 
                    {
                        int thislablelen = catchsinglecon.statisticsgb2312(linkinfo.showlabel());
                        if (this.domainlist.getdomainstate(domain) != 1)
                        {
                            tempstring = string.Format("<a href=\"{0}\"><font color=\"red\">{1}</font></a>",
                            linkinfo.showurl(), linkinfo.showlabel());
                        }
                        else if (this.screenurl.checkdomain(linkinfo.showurl()) && thislablelen > 4)
                        {
                            tempstring = string.Format("<a href=\"{0}\"><font color=\"green\">{1}</font></a>",
                                linkinfo.showurl(), linkinfo.showlabel());
                            tint++;
                        }
                        else
                        {
                            tempstring = string.Format("<a href=\"{0}\"><font color=\"purple\">{1}</font></a>",
                                linkinfo.showurl(), linkinfo.showlabel());
                        }
                        tempinfo = Encoding.GetEncoding(936).GetBytes(tempstring);
                        ensurespace(ref outtempbyte, k + tempinfo.Length);
                        Array.Copy(tempinfo, 0, outtempbyte, k, tempinfo.Length);
                        k = k + tempinfo.Length;
                    }
                }
                else
                {
                    // A link found by ifoptionurl is always shown red, with no domain test.
                    linkinfo = catchurllist.ifoptionurl(htmldatat, ref j, thismyurl);
                    if (linkinfo != null)
                    {
                        
                        {
                            tempstring = string.Format("<a href=\"{0}\"><font color=\"red\">{1}</font></a>",
                                linkinfo.showurl(), linkinfo.showlabel());
                        }
                        tempinfo = Encoding.GetEncoding(936).GetBytes(tempstring);
                        ensurespace(ref outtempbyte, k + tempinfo.Length);
                        Array.Copy(tempinfo, 0, outtempbyte, k, tempinfo.Length);
                        k = k + tempinfo.Length;
                    }
                    else
                    {
                        // Room for two bytes is reserved because a byte above 128 is copied
                        // together with the byte after it, keeping a two-byte character whole; a
                        // byte of 128 or less is copied alone.
                        ensurespace(ref outtempbyte, k + 2);
                        if (htmldatat[j] <= 128)
                        {
                            outtempbyte[k] = htmldatat[j];
                            k++;
                            j++;
                        }
                        else
                        {
                            outtempbyte[k] = htmldatat[j];
                            k++;
                            j++;
                            outtempbyte[k] = htmldatat[j];
                            k++;
                            j++;
                        }
                    }//else得到单URL
                }//else没有得到标准URL格式
            }
            //输出到文件
            ret = new byte[k];
            Array.Copy(outtempbyte, 0, ret, 0, k);
            // Text decoded as UTF-8 was carried through the scan as 936 bytes, so it is decoded
            // from 936 and encoded as UTF-8 again.
            if (iscatchutf8)
            {
                string utf8string = Encoding.GetEncoding(936).GetString(ret);
                ret = Encoding.UTF8.GetBytes(utf8string);
            }
            return ret;
        }
        /// <summary>
        /// 下载某个URL
        /// </summary>
        /// <param name="initurl">要下载的网页</param>
        /// <param name="checkurl">是否检查URL重复</param>
        public int download(belnelix_initurlsingle initurl, bool checkurl)
        {
            // Returns -1 when the page cannot be fetched, otherwise the number of new links
            // counted, which can exceed 0 only when checkurl is true. Decoding follows the same
            // char_utf8 cases as getchangehtml.
            int ret = -1;
            this.htmldown.initurl(initurl.url);
            if (this.htmldown.autodownload() == false)
                return ret;
            ret = 0;
            string strhtml;

            byte[] tb = this.htmldown.htmlcontent;
            if (this.char_utf8 == 0)
                strhtml = System.Text.Encoding.GetEncoding(936).GetString(tb);
            else if (this.char_utf8 == 1)
            {
                if (belnelix_encode.IsUTF8(tb, tb.Length) == 1)
                    strhtml = System.Text.Encoding.UTF8.GetString(tb);
                else
                    strhtml = System.Text.Encoding.GetEncoding(936).GetString(tb);
            }
            else if (this.char_utf8 == 2)
            {
                string utf8text = Encoding.UTF8.GetString(tb);
                System.Text.RegularExpressions.Regex charutf8reg;
                System.Text.RegularExpressions.Match charutf8match;
                charutf8reg = new System.Text.RegularExpressions.Regex("<meta[^>]*?charset[ ]*=[\"']*utf-8",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                charutf8match = charutf8reg.Match(utf8text);
                if (charutf8match.Success)
                {
                    strhtml = System.Text.Encoding.UTF8.GetString(tb);
                }
                else
                {
                    strhtml = System.Text.Encoding.GetEncoding(936).GetString(tb);
                }
            }
            else
            {
                strhtml = System.Text.Encoding.UTF8.GetString(tb);
            }

            // When both prefix and prostfix are set, links are taken only from the text between
            // them, provided catchcontent reports success; otherwise the whole page is used.
            if (initurl.prefix.Length != 0 && initurl.prostfix.Length != 0)
            {
                ret_stringoperate t1 = belnelix_distill_function.catchcontent(strhtml, 0, 
                    initurl.prefix, initurl.prostfix, false, false, false);
                if (t1.ret == 1)
                {
                    strhtml = t1.result;
                }
            }

            byte[] thismyurl;
            // The downloader's sourceurl, not initurl.url, is used both for the base URL lookup
            // and as its fallback.
            thismyurl = belnelix_distill_function.getbaseurl(tb, Encoding.GetEncoding(936).GetBytes(this.htmldown.sourceurl));
            if (thismyurl == null)
                thismyurl = Encoding.GetEncoding(936).GetBytes(this.htmldown.sourceurl);
            int ct = this.catchurl.catchurl(strhtml,thismyurl);
            // A page with no links returns 0 and skips both the history trimming and the update
            // time.
            if (ct == 0)
                return ret;
            // Read before the loop: when url_gather was empty at the start, every link is only
            // recorded and none is counted, so the first checked run builds the history and later
            // runs report only links added since.
            int oldgathercount = initurl.url_gather.gathercount();
            if (this.del_url_add == 1)
            {
                foreach (urlinfo info in this.catchurl.urllist)
                {
                    info.selfdel();
                }
            }
            foreach (urlinfo info in this.catchurl.urllist)
            {
                string domain = belnelix_http.getdomain(info.showurl());
                if (domain == null)
                    continue;
                if (domain.Length == 0)
                {
                    continue;
                }
                // Only layer-0 pages add domains and seeds. A seed needs adddomain to return 1, a
                // non-empty label with a statisticsgb2312 count of 4 or less, no barred word and a
                // pass from initscrean; it is added one layer deeper.
                if (initurl.layernum == 0 && this.screengather.checkdomain(domain))
                {
                    int added;
                    added = this.domainlist.adddomain(domain, info.showurl());
                    if (added == 1)
                    {
                        string label = info.showlabel();
                        int chinesenum = catchsinglecon.statisticsgb2312(label);
                        if (label.Length > 0 && chinesenum <= 4 && initurl.layernum < maxlayernum)
                        {
                            if (this.init_title_del.ifdeletecontainword(label) == false)
                            {
                                if (this.initscrean.checkinit(info.showurl()))
                                    this.initurllist.addiniturllist(info.showurl(), label, initurl.layernum + 1);
                            }
                        }
                    }
                }
                if (this.domainlist.getdomainstate(domain) == 1)
                {
                    // The count uses the trimmed label, while the stored urlinfo keeps the
                    // untrimmed one.
                    string thislabel = info.showlabel().Trim();
                    int thislablenum = catchsinglecon.statisticsgb2312(thislabel);
                    if (checkurl == false)
                    {
                        // Without checkurl the history is ignored: every link that passes
                        // screenurl with a long enough label goes into urlgather and the result
                        // stays 0.
                        if (this.screenurl.checkdomain(info.showurl()) && thislablenum > this.mintitlelen)
                        {
                            urlinfo newinfo = new urlinfo(info.showurl(), info.showlabel(), initurl.urlmark);
                            try
                            {
                                this.urlgather.Add(info.showurl(), newinfo);
                            }
                            catch
                            { }
                        }
                    }
                    else
                    {
                        // Links with a label count at or below mintitlelen are neither recorded
                        // nor counted; those failing screenurl are only recorded in url_gather.
                        if (oldgathercount > 0)
                        {
                            if (thislablenum > this.mintitlelen)
                            {
                                if (this.screenurl.checkdomain(info.showurl()))
                                {
                                    if (initurl.url_gather.addurl(info.showurl()))
                                    {
                                        initurl.today_update_num++;
                                        ret++;
                                        urlinfo newinfo = new urlinfo(info.showurl(), info.showlabel(), initurl.urlmark);
                                        try
                                        {
                                            this.urlgather.Add(info.showurl(), newinfo);
                                        }
                                        catch
                                        { }
                                    }
                                }
                                else
                                {
                                    initurl.url_gather.addurl(info.showurl());
                                }
                            }
                        }
                        else
                        {
                            initurl.url_gather.addurl(info.showurl());
                        }

                    }
                }
            }
            //这里增加一个,看看url_gather个数
            if (checkurl)
            {
                // At 1000 or more stored URLs the history is rebuilt from this page's links alone,
                // bounding its size while keeping links still on the page from counting as new
                // next time; 1000 stored URLs and 80 links on the page leave 80.
                if (initurl.url_gather.gathercount() >= 1000)
                {
                    //如果urlgather超过1000个,把他开始空掉,重新放进来原来搜索到的Url
                    initurl.url_gather.clear();
                    foreach (urlinfo info in this.catchurl.urllist)
                    {
                        initurl.url_gather.addurl(info.showurl());
                    }
                }
            }
            //这里检查一下,如果ret结果至少是1,这时候应该把最近更新的设置一下时间
            if (ret != 0)
            {
                // Stamped in the sortable 'u' pattern, and only when this call counted at least
                // one new link.
                DateTime tss;
                tss = DateTime.Now;
                initurl.last_update_time = tss.ToString("u");
            }
            return ret;
        }
        /// <summary>
        /// 按照列表进行循环下载
        /// </summary>
        public void circledownload()
        {
            // Clears url_gather for each entry with circlesearch 0 and downloads, with checking,
            // each entry with a non-zero value. Example: values 0,1,1 clear entry 0 and download
            // entries 1 and 2.
            int all;
            all = this.initurllist.initurllist.Count;
            // The count is read once, so entries beyond it are not visited in this pass.
            for (int i = 0; i < all; i++)
            {
                belnelix_initurlsingle single;
                single = this.initurllist.initurllist[i];
                if (single.circlesearch == 0)
                {
                    single.url_gather.clear();
                }
                else
                {
                    this.download(single, true);
                }
            }

        }

        /// <summary>
        /// 初始化为一个新的空白网站
        /// </summary>
        public void initnewurl(string rulename,string indexurl)
        {
            // Starts from clear, so mintitlelen, del_url_add and lastupdatetime keep their values.
            // The index page becomes the only seed, at layer 0, and its domain is added and set to
            // state 1. Both filters get blog, club, bbs, video and photo; screengather also gets
            // '!' plus rulename and screenurl also gets index.
            this.clear();            
            this.rulename = rulename;
            this.initurllist.addiniturllist(indexurl, "网站首页", 0);
            this.domainlist.adddomain(belnelix_http.getdomain(indexurl), indexurl);
            this.domainlist.changedomainstate(belnelix_http.getdomain(indexurl), 1);
            this.screengather.addscreen("!"+rulename);
            this.screengather.addscreen("blog");
            this.screengather.addscreen("club");
            this.screengather.addscreen("bbs");
            this.screengather.addscreen("video");
            this.screengather.addscreen("photo");
            this.screenurl.addscreen("blog");
            this.screenurl.addscreen("club");
            this.screenurl.addscreen("bbs");
            this.screenurl.addscreen("video");
            this.screenurl.addscreen("photo");
            this.screenurl.addscreen("index");
        }



    }
}
