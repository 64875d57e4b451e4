/*
 * Keeps crawled pages and decides whether a new page repeats one already stored.
 * wap_analyse_single downloads one address, keeps its bytes in the form later read as code page
 * 936, strips markup and derives a feature array. single_wap_page stores a page's address, title,
 * sizes and a 27-byte feature summary. wap_page_list holds those pages and rejects a new one whose
 * address matches or whose features fall within the similarity threshold. Both page types
 * serialise their fields as named entries through belnelix_classsave_function and rebuild
 * themselves from those entries. wap_page_list also builds the bit-count table that change864to27
 * expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// 存储一个Wap文章的信息，主要是url 标题，网页大小，正文大小，byte 0,1,32的32进制字符数量表
    /// </summary>
    public class single_wap_page
    {
        private String url;
        private String title;
        private int wapsize;
        private int contentsize;
        /// <summary>
        /// The 27-byte summary, built by change864to27 or read back by init and compared element by
        /// element in compare_character.
        /// </summary>
        private Byte[] contentcharacter;
        public single_wap_page()
        {

        }
        /// <summary>
        /// Only this path reduces a raw feature array; init restores a summary that was already
        /// reduced.
        /// </summary>
        public void initsingle(String i_url, String i_title, int i_wapsize, int i_contentsize, Byte[] i_contentcharacter, Byte[] suoying)
        {
            url = i_url;
            title = i_title;
            wapsize = i_wapsize;
            contentsize = i_contentsize;
            contentcharacter = change864to27(i_contentcharacter, suoying);
        }
        /// <summary>
        /// Reads the first 864 bytes of character as 27 blocks of 32 and stores, for each block,
        /// the total of set bits, found by looking up each byte in suoying. For example, a block of
        /// 32 bytes that each equal 3 gives 32 times 2, which is 64. character must hold at least
        /// 864 bytes, or the index runs past its end.
        /// </summary>
        public Byte[] change864to27(Byte[] character, Byte[] suoying)  //864个字符得到27个为单位的字符
        {
            Byte[] result = new Byte[27];
            Array.Clear(result, 0, result.Length);
            for (int i = 0; i < 27; i++)
            {
                Byte temp = 0;
                for (int j = 0; j < 32; j++)
                {
                    temp += suoying[character[i * 32 + j]];
                }
                result[i] = temp;
            }
            return result;
        }
        public String show_url()
        {
            return url;
        }
        public String show_title()
        {
            return title;
        }
        public int show_wapsize()
        {
            return wapsize;
        }
        public int show_contentsize()
        {
            return contentsize;
        }
        public Byte[] show_contentcharacter()
        {
            return contentcharacter;
        }
        /// <summary>
        /// 比较两个文章是相似文章
        /// </summary>
        /// <param name="aim">比较目标</param>
        /// <returns>是否相似</returns>
        public Boolean compare(single_wap_page aim)
        {
            // Two pages count as the same when their addresses are equal as strings or when their
            // summaries pass compare_character.
            if (url == aim.url) return true;
            if (compare_character(contentcharacter, aim.show_contentcharacter())) return true;
            return false;
        }
        /// <summary>
        /// chazhi collects the sum of absolute differences and sum collects the total of both
        /// arrays; temp2 must be at least as long as temp. After the rewrite, sum equals the total
        /// of the per-element maxima, and t is half the difference as a percentage of that total,
        /// raised by sum/2000 so that larger texts need closer features. Example: totals of 100 and
        /// 100 with differences of 10 give sum 105 and chazhi 5, and 500/105 is 4, times 1.0525 is
        /// about 4.2, so the pages are similar; differences of 20 give 9 times 1.055, about 9.5, so
        /// they are not.
        /// </summary>
        public static Boolean compare_character(Byte[] temp, Byte[] temp2)
        {
            int chazhi = 0;
            int sum = 0;
            for (int i = 0; i < temp.Length; i++)
            {
                chazhi += Math.Abs(temp[i] - temp2[i]);
                sum += temp[i];
                sum += temp2[i];
            }
            // Two all-zero arrays are treated as identical, which also avoids dividing by zero.
            if (sum == 0) return true;
            sum = (sum - chazhi) / 2 + chazhi;
            chazhi = chazhi / 2;
            // chazhi * 100 / sum is integer division, so the percentage is truncated before the
            // float factor applies.
            float t = (chazhi * 100) / sum * ((float)(1 + ((float)sum / 2000)));
            if (t > 5) return false;
            return true; //小于要求特征差值 就可以断定为两篇文章相同
        }
        /// <summary>
        /// Uses the same arithmetic as compare_character but returns the score itself, or 0 for two
        /// all-zero arrays, so callers can apply their own threshold.
        /// </summary>
        public static float compare_character_num(Byte[] temp, Byte[] temp2)
        {
            int chazhi = 0;
            int sum = 0;
            for (int i = 0; i < temp.Length; i++)
            {
                chazhi += Math.Abs(temp[i] - temp2[i]);
                sum += temp[i];
                sum += temp2[i];
            }
            if (sum == 0) return 0;
            sum = (sum - chazhi) / 2 + chazhi;
            chazhi = chazhi / 2;
            float t = (chazhi * 100) / sum * ((float)(1 + ((float)sum / 2000)));
            return t;
        }
        /// <summary>
        /// Text fields are stored as code page 936 bytes and integers as BitConverter bytes under
        /// fixed key names; init reads the same keys back, so the two methods must change together.
        /// </summary>
        public Byte[] madetobyte()
        {
            belnelix_classsave_function aa = new belnelix_classsave_function();
            aa.addsingle("url", Encoding.GetEncoding(936).GetBytes(url));
            aa.addsingle("title", Encoding.GetEncoding(936).GetBytes(title));
            aa.addsingle("wapsize", BitConverter.GetBytes(wapsize));
            aa.addsingle("contentsize", BitConverter.GetBytes(contentsize));
            aa.addsingle("contentcharacter", contentcharacter);
            return aa.makebyte();

        }
        /// <summary>
        /// Each missing key sets the result to false, but the remaining keys are still read, so a
        /// partly filled page can come back together with false.
        /// </summary>
        public Boolean init(Byte[] con, Byte[] suoying)
        {
            belnelix_classsave_function init_from = new belnelix_classsave_function();
            init_from.initfrombyte(con);
            Boolean res = true;
            int temp = init_from.find("url", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                url = Encoding.GetEncoding(936).GetString(init_from.savelist[temp].con);
            }
            temp = init_from.find("title", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                title = Encoding.GetEncoding(936).GetString(init_from.savelist[temp].con);
            }
            temp = init_from.find("wapsize", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                wapsize = BitConverter.ToInt32(init_from.savelist[temp].con, 0);
            }
            temp = init_from.find("contentsize", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                contentsize = BitConverter.ToInt32(init_from.savelist[temp].con, 0);
            }
            temp = init_from.find("contentcharacter", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                contentcharacter = new Byte[init_from.savelist[temp].con.Length];
                Array.Copy(init_from.savelist[temp].con, contentcharacter, init_from.savelist[temp].con.Length);
            }
            return res;
        }
    }
     /// <summary>
    ///  存储wap文章列表，包括重复判定和打印方式，用于存储网页特征
    /// </summary>
    public  class wap_page_list
     {
        List<single_wap_page> wappagelist;
        /// <summary>
        /// Entry n holds the number of set bits in byte value n; the constructor fills all 256
        /// entries.
        /// </summary>
        public Byte[] suoying;
        public  wap_page_list()
        {
            wappagelist = new List<single_wap_page>();
            suoying = new Byte[256];
            System.Array.Clear(suoying, 0, suoying.Length);
            //先计算一个0 1 32状态的字符数量表，用于计算特征码中的字符数量
            Byte i;
            Byte[] temp1 = new Byte[8]; //8个2的整次幂
            temp1[0] = 1;
            temp1[1] = 2;
            temp1[2] = 4;
            temp1[3] = 8;
            temp1[4] = 16;
            temp1[5] = 32;
            temp1[6] = 64;
            temp1[7] = 128;
            // j is a byte, so incrementing it past 255 wraps to 0 and ends the loop after 256
            // entries. For j = 6, which is binary 110, two bits match and suoying[6] becomes 2.
            Byte j = 0;
            do
            {
                i = 0;
                for (int l = 0; l < 8; l++)
                {
                    if ((j & temp1[l]) != 0)
                    {
                        i++;
                    }
                }
                suoying[j] = i;
                ++j;
            }
            while (j != 0);
            //生成初始数组结束
        }
        /// <summary>
        /// 显示是否网页的函数
        /// </summary>
        /// <returns>返回：false=已存在相同的内容 true=成功保存</returns>
        public Boolean checkwap_and_addsingle(single_wap_page wappage)
        {
            // The new page is compared with every stored page in list order, and the loop stops at
            // the first match, so each call is linear in the list length. Only a page with no
            // match is added.
            try
            {
                if (wappage == null) return false;  //传入的参数为空
                Boolean flag = false;
                foreach (single_wap_page w in wappagelist)  //循环调用单个wap网页的特征进行比较，来判断网址是否相似
                {
                    if (w.compare(wappage))
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    return false; //此时已经存在
                }

                wappagelist.Add(wappage);
                return true;
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("error,checkwap_and_addsingle");
                return false;
            }
        }
        public bool addsingle(single_wap_page wappage)   //功能上只比上面的函数少至少特征的比较
        {
            try
            {
                if (wappage == null) return false;  //传入的参数为空
                wappagelist.Add(wappage);
                return true;
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("error,checkwap_and_addsingle");
                return false;
            }

        }
        public void clear()  //清空整个list
        {
            wappagelist.Clear();
        }
        public int getnum()   //找到当前list的初始list个数
        {
            return wappagelist.Count;
        }
        /// <summary>
        /// Each page becomes its own nested entry under the repeated key wappagelist, and init
        /// walks those entries in order.
        /// </summary>
        public byte[] madetobyte() //整个链表的特征保存成byte形式
        {
            belnelix_classsave_function backvalue = new belnelix_classsave_function();//存储
            foreach (single_wap_page w in wappagelist) //调用保存函数
                backvalue.addsingle("wappagelist", w.madetobyte());
                return backvalue.makebyte();
        }
        public int init(byte[] con) //从byte中得到整体特征表
        {
            // The list is cleared before loading, so earlier pages are lost even when con holds no
            // entries. The returned count includes entries whose page init fails, while only pages
            // that load fully are added, so the count can exceed getnum.
            clear();
            belnelix_classsave_function init_from = new belnelix_classsave_function();
            init_from.initfrombyte(con);
            int find_num = 0;
            int temp = init_from.find("wappagelist", find_num);
            int res = 0;
            while (temp >= 0)
            {
                single_wap_page s_temp = new single_wap_page();
                if (s_temp.init(init_from.savelist[temp].con, suoying))
                {
                    wappagelist.Add(s_temp);
                }
                // Restarting the search one past the last hit moves on to the next wappagelist
                // entry; a negative index ends the loop.
                find_num = temp + 1;
                temp = init_from.find("wappagelist", find_num);
                res++;
            }
            return res;
        }
        public Boolean findurl(String url)
        {
            // Matches exact address strings only, whereas checkwap_and_addsingle also treats pages
            // with similar features as present.
            Boolean flag = false;
            foreach (single_wap_page w in wappagelist)  //循环调用单个wap网页的特征进行比较，来判断网址是否相似
            {
                if (w.show_url() == url)
                {
                    flag = true;
                    break;
                }
            }
            return flag;

        }
        public String showsingletostring(int i)
        {
            // An out-of-range index gives null instead of throwing; showcontentgblen gives 0 in
            // the same case.
            if (i < 0 || i >= wappagelist.Count) return null;
            single_wap_page temp = wappagelist[i];
            return "(" + temp.show_title() + ")" + temp.show_url();
        }
        public String showsingletitle(int i)
        {
            if (i < 0 || i >= wappagelist.Count) return null;
            single_wap_page temp = wappagelist[i];
            return temp.show_title();
        }
        public String showsingleurl(int i)
        {
            if (i < 0 || i >= wappagelist.Count) return null;
            single_wap_page temp = wappagelist[i];
            return temp.show_url();
        }
        public Byte[] showcontentcharacter(int i)
        {
            if (i < 0 || i >= wappagelist.Count) return null;
            single_wap_page temp = wappagelist[i];
            return temp.show_contentcharacter();
        }
        public int showcontentgblen(int i)
        {
            if (i < 0 || i >= wappagelist.Count) return 0;
            single_wap_page temp = wappagelist[i];
            return temp.show_contentsize();
        }
    }
    /// <summary>
    /// 单个url的解析类
    /// </summary>
    public class wap_analyse_single
    {
        private String title;
        private String url;
        private int layernum; //当前深度
        private String parenturl;
        private Byte[] content;
        public Boolean ifiswap()
        {
            // A page that has not been downloaded has null content and is reported as not wap
            // without calling IfWap.
            if (content == null) return false;
            return html_operate.IfWap(content);
        }

        public wap_analyse_single()
        {
            title = null;
            url = null;
            layernum = 0;
            parenturl = null;
            content = null;
        }
        public wap_analyse_single(String t, String u, int l_n, String p_u)
        {
            title = t;
            url = u;
            layernum = l_n;
            parenturl = p_u;
            content = null;
        }
        public Boolean downloadurl(belnelix_http download,ref Boolean form_feed)//用下载的函数，进一步下载不同地址的内容，分辨是否wap页面，之后得到内容
        {
            // On success, content is left in the form that the rest of this class reads as code
            // page 936. Text that passes the UTF-8 check has its numeric character references
            // expanded, is decoded as UTF-8 and is re-encoded to 936; anything else is kept as
            // downloaded.
            download.initurl(url);
            if (download.autodownload(ref form_feed))
            {
                String htmlresult = null;
                if (belnelix_encode.IsUTF8(download.htmlcontent, download.htmlcontent.Length) == 1)
                {
                    download.htmlcontent = belnelix_encode.ToChangeCode(download.htmlcontent);
                    htmlresult = System.Text.Encoding.UTF8.GetString(download.htmlcontent);
                    content = Encoding.GetEncoding(936).GetBytes(htmlresult);
                }
                else
                {
                    content = download.htmlcontent;
                }
                // url can therefore differ from the address that was passed to initurl.
                url = download.sourceurl;  //从下载的函数里面重新提炼url，方便处理跳转问题
                return true;
            }
            else return false;
        }
        public String show_title()
        {
            return title;
        }
        public String show_url()
        {
            return url;
        }
        public int show_layernum()
        {
            return layernum;
        }
        public String show_parenturl()
        {
            return parenturl;
        }
        public Byte[] show_content()
        {
            return content;
        }
        public Byte[] madetobyte()
        {
            // Uses the same key and value layout as single_wap_page, but with parenturl, layernum
            // and the full content bytes; init reads these keys back.
            belnelix_classsave_function aa = new belnelix_classsave_function();
            aa.addsingle("url", Encoding.GetEncoding(936).GetBytes(url));
            aa.addsingle("title", Encoding.GetEncoding(936).GetBytes(title));
            aa.addsingle("parenturl", Encoding.GetEncoding(936).GetBytes(parenturl));
            aa.addsingle("layernum", BitConverter.GetBytes(layernum));
            aa.addsingle("content", content);
            return aa.makebyte();

        }
        public Boolean init(Byte[] con)
        {
            belnelix_classsave_function init_from = new belnelix_classsave_function();
            init_from.initfrombyte(con);
            Boolean res = true;
            int temp = init_from.find("url", 0);//每次查询到传入参数关键字赋值
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                url = Encoding.GetEncoding(936).GetString(init_from.savelist[temp].con);
            }
            temp = init_from.find("title", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                title = Encoding.GetEncoding(936).GetString(init_from.savelist[temp].con);
            }
            temp = init_from.find("parenturl", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                parenturl = Encoding.GetEncoding(936).GetString(init_from.savelist[temp].con);
            }
            temp = init_from.find("layernum", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                layernum = BitConverter.ToInt32(init_from.savelist[temp].con, 0);
            }
            temp = init_from.find("content", 0);
            if (temp == -1)
            {
                res = false;
            }
            else
            {
                content = new Byte[init_from.savelist[temp].con.Length];
                Array.Copy(init_from.savelist[temp].con, content, init_from.savelist[temp].con.Length);
            }
            return res;
        }
        public String getcontent()
        {//为去除html标记的工作，初始化文章的中间一部分，抽取出来，以显示出来
            Byte[] contenthtmlstraight = html_operate.html_get_straight_matter(content);
            return Encoding.GetEncoding(936).GetString(contenthtmlstraight);
        }
        public Boolean ifiswapnews(int layer)
        {
            Byte[] contenthtmlstraight = html_operate.html_get_straight_matter(content);
            String trycontent = Encoding.GetEncoding(936).GetString(contenthtmlstraight);//获得分析用的字符串
            Byte[] titleonly = html_operate.html_get_straight_matter(Encoding.GetEncoding(936).GetBytes(title));//除去标题中的html标记
            if (title.Length <= 4)
            {
                return false;
            }
            // The limits grow one step per ten layers. At layer 25, needchecksize is 3, so the
            // stripped text needs 60 characters, or 150 when the stripped title is under 20 bytes.
            int needchecksize = 1 + layer / 10;
            if (trycontent.Length < 20 * needchecksize)//正文长度太小，无法成为新闻
            {
                return false;
            }
            // The length check on title uses its raw character count, while this one uses the 936
            // bytes of the stripped title, where each double-byte character counts twice.
            if (titleonly.Length < 20)//标题长度太小，无法成为新闻
            {
                if (trycontent.Length < 50 * needchecksize)//正文长度太小，无法成为新闻
                {
                    return false;
                }
            }
            return true;
        }
        public void geturl(catchurllist wap_get_url)       //获得当前url的url，处理并存储到list中
        {
            // Links are extracted against this page's own address encoded as 936 bytes. The two
            // delurlcontain calls remove addresses that contain .jar in exactly those two casings.
            wap_get_url.catchurl(content, Encoding.GetEncoding(936).GetBytes(url));
            wap_get_url.delurlcontain(".jar");
            wap_get_url.delurlcontain(".JAR");
        }
        public Byte[] get_character()          //提出内容里面的特征
        {
            // Features are taken from the text after markup is removed.
            Byte[] contenthtmlstraight = html_operate.html_get_straight_matter(content);
            return html_operate.html_get_character(contenthtmlstraight);
        }
        public void get_len(ref int conlen, ref int gblen)     //把含有html的字符数直接给出来，把不含有html的字符数除以2也给出来
        {
            String trycontent = Encoding.GetEncoding(936).GetString(content);//获得分析用的字符串
            Byte[] contenthtmlstraight = html_operate.html_get_straight_matter(content);
            // conlen counts characters of the raw markup, while gblen halves the stripped byte
            // count, so text made of double-byte 936 characters yields its character count.
            conlen = trycontent.Length;
            gblen = contenthtmlstraight.Length / 2;
        }
    }
}
