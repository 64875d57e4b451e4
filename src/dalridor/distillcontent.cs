/*
 * Holds one page-extraction rule set and runs it over downloaded HTML. distillcontent owns an
 * ordered list of catchsinglecon rules and a multi-page gatherer. getcontent(string, …) takes a
 * page from the htmlcontentlist cache or downloads it with belnelix_http, decodes it according to
 * char_utf8, and passes the text to each rule in turn. When multirun is 1 it then asks the
 * gatherer for further page URLs and feeds those pages to the last rule only, round after round.
 * The persisted types here serialise as named fields through belnelix_classsave_function, with
 * strings in code page 936.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dalridor
{
    public class distillcontent
    {
        public string exampleurl;

        public List<catchsinglecon> catchlist;

        public static string editionstring = "版本为20110906";

        //数据展示
        public catchsinglecon showcatchlist(string sign)
        {
            // Linear search returning the first rule whose sign equals the argument, or null when
            // none does.
            catchsinglecon temp = null;
            foreach (catchsinglecon s in catchlist)
            {
                if (s.sign.Equals(sign))
                {
                    temp = s;
                    break;
                }
            }
            return temp;
        }


        public htmlcontentlist htmltemp;

        /// <summary>
        /// A single downloader reused for every fetch. Its sourceurl and htmlcontent are read right
        /// after each autodownload call.
        /// </summary>
        private belnelix_http httpdown;

        /// <summary>
        /// 1 enables the multi-page rounds in getcontent(string, …); other values leave them off.
        /// </summary>
        public int multirun;

        public operate_gather multigather;

        /// <summary>
        /// Decoding mode. 0 means code page 936, 1 means choose by belnelix_encode.IsUTF8, 2 means
        /// choose by a meta charset=utf-8 tag, and any other value means UTF-8.
        /// </summary>
        public int char_utf8;

        public string rulename;

        public string loadfrom;

        public string inherit;

        /// <summary>
        /// Set by setfistposion; cleared by init, loadfromfile, savetofile and coveroldrule.
        /// </summary>
        public bool changerule;

        /// <summary>
        /// Kept as text. Both the parse and the ToString of the default follow the current culture.
        /// </summary>
        public string lastupdatetime = Convert.ToDateTime("1970-1-1").ToString();

        /// <summary>
        /// Passed unchanged to every rule and to the gatherer.
        /// </summary>
        public bool ifchangetime = true;

        public bingurllist bingurllists = new bingurllist();


        /// <summary>
        /// URLs already handled in the current getcontent(string, …) call. The multi-page loop uses
        /// it to stop instead of revisiting a page.
        /// </summary>
        public multicatchsift urlhash = new multicatchsift();


        public distillcontent()
        {
            catchlist = new List<catchsinglecon>();
            char_utf8 = 0;
            loadfrom = "";
            rulename = "";
            inherit = "";
            multirun = 0;
            multigather = new operate_gather(3);
            htmltemp = new htmlcontentlist();
            httpdown = new belnelix_http();
            exampleurl = "";
        }

        //添加显示规则
        public void addcatchlist()
        {
            // Appends a rule named by its constructor argument, preloaded with five type-1
            // operate_single entries. Their start and end markers are < >, <!-- -->, <option
            // </option>, <style </style> and <script </script>. addcatchrule is then called on the
            // rule.
            catchsinglecon temp;
            temp = new catchsinglecon("默认");

            operate_single tempoperate;
            tempoperate = new operate_single(1,System.Text.Encoding.GetEncoding(936).GetBytes("<"),System.Text.Encoding.GetEncoding(936).GetBytes(">"));
            temp.dealwithrule.add_operate(tempoperate);

            tempoperate = new operate_single(1, System.Text.Encoding.GetEncoding(936).GetBytes("<!--"), System.Text.Encoding.GetEncoding(936).GetBytes("-->"));
            temp.dealwithrule.add_operate(tempoperate);

            tempoperate = new operate_single(1, System.Text.Encoding.GetEncoding(936).GetBytes("<option"), System.Text.Encoding.GetEncoding(936).GetBytes("</option>"));
            temp.dealwithrule.add_operate(tempoperate);

            tempoperate = new operate_single(1, System.Text.Encoding.GetEncoding(936).GetBytes("<style"), System.Text.Encoding.GetEncoding(936).GetBytes("</style>"));
            temp.dealwithrule.add_operate(tempoperate);

            tempoperate = new operate_single(1, System.Text.Encoding.GetEncoding(936).GetBytes("<script"), System.Text.Encoding.GetEncoding(936).GetBytes("</script>"));
            temp.dealwithrule.add_operate(tempoperate);

            temp.addcatchrule();
            catchlist.Add(temp);
        }

        //打包规则
        public byte[] madetobyte()
        {
            // Every rule is stored under the same name, catchlist, in list order, which is the
            // order init rebuilds them in. loadfrom, changerule, htmltemp and urlhash are not
            // stored.
            belnelix_classsave_function tempsave;
            tempsave = new belnelix_classsave_function();
            for (int i = 0; i < catchlist.Count; i++)
            {
                tempsave.addsingle("catchlist", catchlist[i].madetobyte());
            }
            tempsave.addsingle("char_utf8", BitConverter.GetBytes(char_utf8));
            tempsave.addsingle("rulename", System.Text.Encoding.GetEncoding(936).GetBytes(rulename));
            tempsave.addsingle("inherit", System.Text.Encoding.GetEncoding(936).GetBytes(inherit));
            tempsave.addsingle("multirun", BitConverter.GetBytes(multirun));
            tempsave.addsingle("multigather", this.multigather.madetobyte());
            tempsave.addsingle("exampleurl", System.Text.Encoding.GetEncoding(936).GetBytes(exampleurl));
            tempsave.addsingle("lastupdatetime", System.Text.Encoding.GetEncoding(936).GetBytes(lastupdatetime));
            return tempsave.makebyte();
        }

        //解析规则
        public void init(byte[] con)
        {

            // Clears the rule list first, so loading replaces rules rather than merging them. A
            // missing field falls back to a default: rulename and inherit get fixed placeholder
            // texts, multigather is cleared, and lastupdatetime gets the same value the field
            // starts with.
            catchlist.Clear();
            changerule = false;
            char_utf8 = 0;
            belnelix_classsave_function tempsave;
            tempsave = new belnelix_classsave_function();
            tempsave.initfrombyte(con);
            int off = 0;
            int findnum = tempsave.find("catchlist", off);
            while (findnum >= 0)
            {
                catchsinglecon temp = new catchsinglecon("");
                temp.init(tempsave.savelist[findnum].con);
                catchlist.Add(temp);
                off = findnum + 1;
                // Restarts the search one entry past the last hit to collect repeated catchlist
                // entries. The loop stops when find returns a negative value.
                findnum = tempsave.find("catchlist", off);
            }
            findnum = tempsave.find("char_utf8", 0);
            if (findnum == -1)
            {
                char_utf8 = 0;
            }
            else
            {
                char_utf8 = BitConverter.ToInt32(tempsave.savelist[findnum].con, 0);
            }
            findnum = tempsave.find("rulename", 0);
            if (findnum == -1) rulename = "未知规则";
            else rulename=System.Text.Encoding.GetEncoding(936).GetString(tempsave.savelist[findnum].con);
            findnum = tempsave.find("inherit", 0);
            if (findnum == -1) inherit = "模版规则";
            else inherit = System.Text.Encoding.GetEncoding(936).GetString(tempsave.savelist[findnum].con);

            findnum = tempsave.find("multirun", 0);
            if (findnum == -1) multirun = 0;
            else multirun= BitConverter.ToInt32(tempsave.savelist[findnum].con,0);

            findnum = tempsave.find("multigather", 0);
            if (findnum == -1) multigather.clear();
            else multigather.init(tempsave.savelist[findnum].con);

            findnum = tempsave.find("exampleurl", 0);
            if (findnum == -1) exampleurl = "";
            else exampleurl = System.Text.Encoding.GetEncoding(936).GetString(tempsave.savelist[findnum].con);

            findnum = tempsave.find("lastupdatetime", 0);
            if (findnum == -1) lastupdatetime = Convert.ToDateTime("1970-1-1").ToString();
            else lastupdatetime = System.Text.Encoding.GetEncoding(936).GetString(tempsave.savelist[findnum].con);

        }

        //文件加载
        public bool loadfromfile(string filename)
        {
            byte[] rulecon;
            rulecon = belnelix_classsave_function.loadtofileB(filename);
            // On a read failure nothing is changed. On success the rules are replaced and filename
            // is remembered for coveroldrule.
            if (rulecon == null) return false;
            init(rulecon);
            loadfrom = filename;
             changerule = false;
            return true;
        }

        //文件保存
        public bool savetofile(string filename)
        {
            // loadfrom is cleared before writing, so after a failed write coveroldrule has no
            // target and returns false.
            loadfrom = "";
            changerule = false;
            bool re = belnelix_classsave_function.savetofileB(filename, madetobyte());
            if (re) loadfrom = filename;
            return re;
        }

        //覆盖原有规则
        public bool coveroldrule()
        {
            // Rewrites the file last loaded or saved successfully, and returns false when there is
            // none.
            if (loadfrom != "")
            {
                changerule = false;
                return belnelix_classsave_function.savetofileB(loadfrom, madetobyte());
            }
            return false;
        }

        //得到网页内容 byte[]content 有可能是utf-8
        public bool getcontent(byte[] content, byte[] parenturl)
        {
            //字符串转换
            if (content == null) return false;
            string contentstring;
            // With mode 2 the whole buffer is first decoded as UTF-8 only so the regex can search
            // for the tag, and then decoded again. Example: a page containing <meta
            // charset="utf-8"> is read as UTF-8, and a page without that tag as code page 936.
            if (char_utf8 == 0)//GB2312
                contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
            else if (char_utf8 == 1)//自动识别
            {
                if (belnelix_encode.IsUTF8(content, content.Length) == 1)
                    contentstring = System.Text.Encoding.UTF8.GetString(content);
                else
                    contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
            }
            else if (char_utf8 == 2)
            {
                string tcontent = System.Text.Encoding.UTF8.GetString(content);
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<meta[^>]*?charset[ ]*=[\"']*utf-8", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match match;
                match = regex.Match(tcontent);
                if (match.Success)
                {
                    contentstring = System.Text.Encoding.UTF8.GetString(content);
                }
                else
                {
                    contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
                }
                
            }
            else//utf-8
                contentstring = System.Text.Encoding.UTF8.GetString(content);

            int off = 0;
            byte[] newurl;
            // getbaseurl builds a base from content and parenturl. When it returns null a copy of
            // parenturl is used, so parenturl must not be null.
            newurl = belnelix_distill_function.getbaseurl(content, parenturl);
            if (newurl == null)
            {
                newurl = new byte[parenturl.Length];
                Array.Copy(parenturl, newurl, parenturl.Length);
            }
            bool re = true;
            // Rules run in list order over the same text. A positive return becomes the start
            // offset for the next rule. The result is false if any rule leaves checkresult false,
            // but all rules still run.
            foreach (catchsinglecon temp in catchlist)
            {

                int offr;
                offr = temp.catchanddealwith(contentstring, off, newurl,ifchangetime);
                if (offr > 0)
                    off = offr;
                if (temp.checkresult == false) re = false;

            }

            return re;
        }

        /// <summary>
        /// Decodes and picks a base exactly as getcontent(byte[], byte[]) does, but runs only the
        /// last rule, through catchanddealwith_addresult. catchlist must not be empty.
        /// getcontent(string, …) uses it for the extra pages.
        /// </summary>
        public bool getcontentaddresult(byte[] content, byte[] parenturl)
        {
            //字符串转换
            if (content == null) return false;
            string contentstring;
            if (char_utf8 == 0)//GB2312
                contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
            else if (char_utf8 == 1)//自动识别
            {
                if (belnelix_encode.IsUTF8(content, content.Length) == 1)
                    contentstring = System.Text.Encoding.UTF8.GetString(content);
                else
                    contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
            }
            else if (char_utf8 == 2)
            {
                string tcontent = System.Text.Encoding.UTF8.GetString(content);
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<meta[^>]*?charset[ ]*=[\"']*utf-8", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match match;
                match = regex.Match(tcontent);
                if (match.Success)
                {
                    contentstring = System.Text.Encoding.UTF8.GetString(content);
                }
                else
                {
                    contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
                }                
            }
            else//utf-8
                contentstring = System.Text.Encoding.UTF8.GetString(content);

            int off = 0;
            byte[] newurl;
            newurl = belnelix_distill_function.getbaseurl(content, parenturl);
            if (newurl == null)
            {
                newurl = new byte[parenturl.Length];
                Array.Copy(parenturl, newurl, parenturl.Length);
            }
            bool re = true;
            catchsinglecon temp = catchlist[catchlist.Count - 1];
            off += temp.catchanddealwith_addresult(contentstring, off, newurl,ifchangetime);
            if (temp.checkresult == false) re = false;


            return re;
        }
        //得到内容 string.url 对应网页 返回抓取个数 如果multi抓取则为true
        public bool getcontent(string url, ref int catchnum, bool multi)
        {
            // Clears the visited set and calls multigather.clearnum so state from an earlier call
            // does not carry over.
            urlhash.clear();
            catchnum = 0;
            //先清空一遍多页操作的界面
            multigather.clearnum();
            //先搜寻临时池
            byte[] newcon;
            bool down;

            // A cached entry with nonzero length is used without downloading. Otherwise up to two
            // download attempts are made, and a successful page is cached under the requested URL.
            newcon = htmltemp.findurl(url);
            if (newcon == null)
            {
                httpdown.initurl(url);
                down = false;
                for (int i = 0; i < 2; i++)
                {
                    down = httpdown.autodownload();
                    if (down == true) break;
                }
                if (down == true)
                {
                    htmltemp.add(url, httpdown.sourceurl, httpdown.htmlcontent, httpdown.htmlcontent.Length);
                    // From here on the address the page came from replaces the requested one, both
                    // as the parent for parsing and in urlhash.
                    url = httpdown.sourceurl;
                }
                else
                {
                    return false;
                }
                newcon = httpdown.htmlcontent;
            }

            // catchnum counts pages processed, this first page included.
            catchnum = 1;
            bool re=true;
            re = getcontent(newcon, System.Text.Encoding.GetEncoding(936).GetBytes(url));
            
            // ifagain is set only when getmultiurl returns 2. Each round passes the last page
            // fetched in the previous round to getmultiurl, so pages are followed one after
            // another. againcircle numbers the rounds and caps them at 101.
            bool ifagain = true;
            int againcircle = 0;
            urlhash.addurl(url);
            while (ifagain&&re)
            {
                ifagain = false;
                if (multirun == 1 && multi)
                {
                    ret_stringoperate newresult = getmultiurl(newcon, System.Text.Encoding.GetEncoding(936).GetBytes(url),againcircle);
                    if (newresult.ret<0) return false;
                    if (newresult.ret == 2) ifagain = true;
                    // A negative ret aborts with false. ret 0 or an empty result ends the call
                    // with the current re.
                    if (newresult.ret == 0 || newresult.result.Length == 0) return re;
                    else
                    {
                       
                        char[] tabsplit = { '\t' };
                        // The gatherer's result holds URLs separated by tabs.
                        string[] everyurl = newresult.result.Split(tabsplit);
                        foreach (string a in everyurl)
                        {
                            // The first URL already seen, or an earlier failure, ends the whole
                            // call, including any further rounds.
                            if (urlhash.checkurl(a)||re==false) return re;
                            urlhash.addurl(a);
                            url = a;
                            newcon = htmltemp.findurl(a);
                            if (newcon == null)
                            {
                                httpdown.initurl(a);
                                if (re==true&&httpdown.autodownload())
                                {
                                    htmltemp.add(a, httpdown.sourceurl, httpdown.htmlcontent, httpdown.htmlcontent.Length);
                                    url = httpdown.sourceurl;
                                }
                                else
                                {
                                    // A failed download is cached with length 0. findurl never
                                    // returns such an entry, so the URL is tried again on a later
                                    // call. The failure counts against re only when no further
                                    // round is pending.
                                    htmltemp.add(a, "", null, 0);
                                    if (!ifagain) re = false;
                                }
                                newcon = httpdown.htmlcontent;
                            }
                            // Each follow-on page adds one to catchnum. When its rule fails and
                            // another round is pending, the call returns at once. Otherwise re
                            // becomes false and the next URL's check returns.
                            if(getcontentaddresult(newcon, System.Text.Encoding.GetEncoding(936).GetBytes(a))==false)
                            {
                                if (ifagain) return re;
                                catchnum = catchnum + 1;
                                re = false;
                            }
                            else
                            {
                                catchnum = catchnum + 1;
                            }

                        }
                    }

                    againcircle++;
                    if (againcircle > 100) break;
                }

            }


            return re;
        }

        //采用线程多页抓取的第一步 获取所有页面
        public ret_stringoperate getmultiurl(byte[] content, byte[] parent,int circlenum)
        {
            // null content gives a freshly constructed ret_stringoperate. Otherwise the text is
            // decoded as in getcontent, and the text, base URL, raw parent and round number go to
            // multigather.operaterun, whose ret and result drive the loop in getcontent.
            if (content == null)
            {
                return new ret_stringoperate();
            }
            //字符串转换
            string contentstring;
            if (char_utf8 == 0)//GB2312
                contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
            else if (char_utf8 == 1)//自动识别
            {
                if (belnelix_encode.IsUTF8(content, content.Length) == 1)
                    contentstring = System.Text.Encoding.UTF8.GetString(content);
                else
                    contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
            }
            else if (char_utf8 == 2)
            {
                string tcontent = System.Text.Encoding.UTF8.GetString(content);
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<meta[^>]*?charset[ ]*=[\"']*utf-8", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match match;
                match = regex.Match(tcontent);
                if (match.Success)
                {
                    contentstring = System.Text.Encoding.UTF8.GetString(content);
                }
                else
                {
                    contentstring = System.Text.Encoding.GetEncoding(936).GetString(content);
                }
                
            }
            else//utf-8
                contentstring = System.Text.Encoding.UTF8.GetString(content);

            byte[] newurl;
            newurl = belnelix_distill_function.getbaseurl(content, parent);
            if (newurl == null)
            {
                newurl = new byte[parent.Length];
                Array.Copy(parent, newurl, parent.Length);
            }
            return multigather.operaterun(contentstring, 0, newurl, parent,circlenum,ifchangetime);
        }

        //加载临时池
        public void loadhissave(his_url_save his_html)
        {
            // The saved cache object is shared, not copied, so later downloads are added to
            // his_html's list as well.
            htmltemp = his_html.content;
        }


        //分析界面接口！
        public void addbingurl(string url)
        {
            // Passes the URL to every rule.
            foreach (catchsinglecon temp in catchlist)
            {
                temp.addbingingurl(url);
            }
        }

        public void showbingurl()
        {
            // Rebuilds bingurllists from empty, with each rule appending in rule order.
            bingurllists.list.Clear();
            foreach (catchsinglecon temp in catchlist)
            {
                temp.showbingurl(bingurllists);
            }
        }

        public void setfistposion(int i)
        {
            // Moves rule i to the front and keeps the rest in order by removing it, reversing,
            // appending and reversing again. Example: with [A,B,C] and i 2 the steps give [A,B],
            // [B,A], [B,A,C] and finally [C,A,B]. An out-of-range i is ignored.
            if (catchlist.Count <= i || i < 0) return;
            catchsinglecon temp = catchlist[i];
            catchlist.Remove(temp);
            catchlist.Reverse();
            catchlist.Add(temp);
            catchlist.Reverse();
            changerule = true;
        }
    }

    /// <summary>
    /// One cached page: the requested url, the address it was actually fetched from, the raw bytes,
    /// and a length that findurl checks before returning content.
    /// </summary>
    public class htmlcontent
    {
        public string url;
        public string realurl;
        public byte[] content;
        public int contentlen;

        public htmlcontent()
        {
            url = "";
            realurl = "";
            content = null;
            contentlen = 0;
        }

        public byte[] madetobyte()
        {
            belnelix_classsave_function temp = new belnelix_classsave_function();
            temp.addsingle("url", System.Text.Encoding.GetEncoding(936).GetBytes(url));
            temp.addsingle("realurl", System.Text.Encoding.GetEncoding(936).GetBytes(realurl));
            temp.addsingle("content", content);
            temp.addsingle("contentlen", BitConverter.GetBytes(contentlen));
            return temp.makebyte();
        }

        /// <summary>
        /// content is copied into a new array. Each missing field resets its member and makes the
        /// result false.
        /// </summary>
        public bool initfrombyte(byte[] con)
        {
            belnelix_classsave_function temp = new belnelix_classsave_function();
            temp.initfrombyte(con);
            bool re = true;
            int off = temp.find("url", 0);
            if (off == -1)
            {
                url = "";
                re = false;
            }
            else
            {
                url = System.Text.Encoding.GetEncoding(936).GetString(temp.savelist[off].con);
            }
            off = temp.find("realurl", 0);
            if (off == -1)
            {
                realurl = "";
                re = false;
            }
            else
            {
                realurl = System.Text.Encoding.GetEncoding(936).GetString(temp.savelist[off].con);
            }
            off = temp.find("content", 0);
            if (off == -1)
            {
                content = null;
                re = false;
            }
            else
            {
                content = new byte[temp.savelist[off].con.Length];
                Array.Copy(temp.savelist[off].con, content, temp.savelist[off].con.Length);
            }
            off = temp.find("contentlen", 0);
            if (off == -1)
            {
                contentlen = 0;
                re = false;
            }
            else
            {
                contentlen = BitConverter.ToInt32(temp.savelist[off].con, 0);
            }
            return re;
        }
    }

    /// <summary>
    /// In-memory page cache keyed by requested URL. add keeps at most one entry per URL.
    /// </summary>
    public class htmlcontentlist
    {
        public List<htmlcontent> list;

        public void clear()
        {
            list.Clear();
        }
                
        public htmlcontentlist()
        {
            list = new List<htmlcontent>();
        }

        public byte[] madetobyte()
        {
            belnelix_classsave_function tempsave = new belnelix_classsave_function();
            for (int i = 0; i < list.Count; i++)
            {
                tempsave.addsingle("htmlcontent", list[i].madetobyte());
            }
            return tempsave.makebyte();
        }

        /// <summary>
        /// Replaces the list with the entries read from con, in stored order, and returns how many
        /// were read.
        /// </summary>
        public int init(byte[] con)
        {
            list.Clear();
            belnelix_classsave_function tempsave = new belnelix_classsave_function();
            tempsave.initfrombyte(con);
            int off = 0;
            int findnum;
            findnum = tempsave.find("htmlcontent", off);
            int i = 0;
            while (findnum >= 0)
            {
                htmlcontent temp = new htmlcontent();

                temp.initfrombyte(tempsave.savelist[findnum].con);
                list.Add(temp);
                off = findnum + 1;
                findnum = tempsave.find("htmlcontent", off);
                i++;
            }
            return i;
        }

        /// <summary>
        /// Returns the stored array itself for the first entry with this url and contentlen above
        /// 0. Zero-length entries, such as failed downloads, give null.
        /// </summary>
        public byte[] findurl(string url)
        {
            foreach (htmlcontent temp in list)
            {
                if (temp.url == url)
                {
                    if (temp.contentlen > 0)
                        return temp.content;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies content so later changes to the caller's buffer do not reach the cache. It then
        /// removes any existing entry for the same url, so the new one ends up last.
        /// </summary>
        public void add(string url, string source, byte[] content, int contentlen)
        {
            htmlcontent temp = new htmlcontent();
            temp.url = url;
            temp.realurl = source;
            temp.contentlen = contentlen;
            if (content != null)
            {
                temp.content = new byte[content.Length];
                Array.Copy(content, temp.content, content.Length);
            }
            foreach (htmlcontent buff in list)
            {
                if (buff.url == url)
                {
                    list.Remove(buff);
                    break;
                }
            }
            list.Add(temp);
        }

    }

    /// <summary>
    /// Pairs a page cache with a URL so both can be written to and read from one file.
    /// </summary>
    public class his_url_save
    {
        public htmlcontentlist content;
        public string url;


        public his_url_save()
        {
            content = new htmlcontentlist();
            url = "";
        }

        public byte[] madetobyte()
        {
            belnelix_classsave_function tempsave = new belnelix_classsave_function();
            tempsave.addsingle("content", content.madetobyte());
            tempsave.addsingle("url", System.Text.Encoding.GetEncoding(936).GetBytes(url));
            return tempsave.makebyte();
        }

        public bool init(byte[] con)
        {
            belnelix_classsave_function tempsave = new belnelix_classsave_function();
            tempsave.initfrombyte(con);
            bool re = true;
            int off = tempsave.find("url", 0);
            if (off == -1)
            {
                url = "";
                re = false;
            }
            else
            {
                url = System.Text.Encoding.GetEncoding(936).GetString(tempsave.savelist[off].con);
            }
            off = tempsave.find("content", 0);
            if (off == -1)
            {
                content.clear();
                re = false;
            }
            else
            {
                // content.init replaces the entries of the existing list in place.
                content.init(tempsave.savelist[off].con);
            }
            return re;
        }

        //文件加载
        public bool loadfromfile(string filename)
        {
            byte[] rulecon;
            rulecon = belnelix_classsave_function.loadtofileB(filename);
            if (rulecon == null)
                return false;
            return init(rulecon);
        }

        //文件保存
        public bool savetofile(string filename)
        {
            bool re = belnelix_classsave_function.savetofileB(filename, madetobyte());
            return re;
        }

        //从临时池保存
        public void savehtmlfromstore(string htmlurl, htmlcontentlist hisstore)
        {
            // Keeps a reference to hisstore, so a later savetofile writes whatever the store holds
            // at that time.
            url = htmlurl;
            content = hisstore;
        }
    }
}
