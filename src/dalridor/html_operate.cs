/*
 * Byte-level helpers for rewriting fetched pages held as gb2312 bytes. Most bytes_ methods test a
 * rule at position ben of con and report through a ret_byteoperate: ret becomes 1 or 2 on a match,
 * con_offset marks where the caller's scan resumes, and result carries any replacement bytes. On
 * an early mismatch, ans comes back as constructed. bytes_catchimg and bytes_dellink parse img and
 * a tags by hand, bytes_addhttp resolves a relative address against a parent address, and
 * bytes_geturl turns catchurllist's links into anchor markup. The poem helpers extract two-byte
 * characters from a page, pack them into an 864-byte bitmap and decode that bitmap back to text.
 */
using System;
using System.Text;
namespace dalridor
{
    public class html_operate
    {
        /// <summary>
        /// The prefix must sit exactly at ben. The postfix search starts at ben + 1, not after the
        /// prefix, so a postfix overlapping the prefix can match. On success con_offset points just
        /// past the postfix, so everything from prefix to postfix is skipped. If no postfix appears
        /// before the end, ans is returned unchanged.
        /// </summary>
        public static ret_byteoperate bytes_Delete_Prefix_Postfix(byte[] con, int ben, byte[] prefix, byte[] postfix)
        {
            ret_byteoperate ans = new ret_byteoperate();
            if (con.Length <= ben || prefix == null || postfix == null) return ans;
            if (!belnelix_byte_function.byte_icmp(con, ben, prefix, prefix.Length)) return ans;
            int pos = ben + 1;
            while (pos < con.Length)
            {
                if (belnelix_byte_function.byte_icmp(con, pos, postfix, postfix.Length))
                {
                    ans.ret = 1;
                    ans.con_offset = pos + postfix.Length;
                    break;
                }
                pos++;
            }
            return ans;
        }
        public static ret_byteoperate bytes_LookUp_Replace(byte[] con, int ben, byte[] LookUp, byte[] Replace)
        {
            ret_byteoperate ans = new ret_byteoperate();
            if (con.Length <= ben || LookUp == null || Replace == null) return ans;
            if (!belnelix_byte_function.byte_icmp(con, ben, LookUp, LookUp.Length)) return ans;
            ans.ret = 1;
            ans.con_offset = ben + LookUp.Length;
            // result gets its own copy of Replace, so later changes to Replace don't reach ans.
            ans.result = new byte[Replace.Length];
            Array.Copy(Replace, ans.result, Replace.Length);
            return ans;
        }
        public static ret_byteoperate bytes_Delete(byte[] con, int ben, byte[] del_byte)
        {
            ret_byteoperate ans = new ret_byteoperate();
            if (con.Length <= ben || del_byte == null) return ans;
            if (!belnelix_byte_function.byte_icmp(con, ben, del_byte, del_byte.Length)) return ans;
            // A single space (byte 32) with an ASCII letter on both sides is kept (ret stays
            // unset), so the space in "a b" survives. A space beside a digit, punctuation or a
            // two-byte character is dropped, and so is a space at position 0 or at the last byte.
            if (del_byte.Length == 1 && del_byte[0] == 32)
            {
                if (ben > 0 && ben < con.Length - 1)
                {
                    if ((con[ben - 1] >= 97 && con[ben - 1] <= 122) || (con[ben - 1] >= 65 && con[ben - 1] <= 90))
                        if ((con[ben + 1] >= 97 && con[ben + 1] <= 122) || (con[ben + 1] >= 65 && con[ben + 1] <= 90))
                            return ans;
                }
            }
            ans.ret = 1;
            ans.con_offset = ben + del_byte.Length;
            return ans;
        }
        /// <summary>
        /// Consumes one character without testing anything. A byte above 128 is taken as the lead
        /// of a two-byte character, and both bytes are skipped. con must have a byte at ben, since
        /// the length is not checked.
        /// </summary>
        public static ret_byteoperate bytes_delall(byte[] con, int ben)
        {
            ret_byteoperate ans = new ret_byteoperate();
            ans.ret = 1;
            if (con[ben] > 128)
            {
                ans.con_offset = ben + 2;
            }
            else
            {
                ans.con_offset = ben + 1;
            }
            return ans;
        }
        public static ret_byteoperate bytes_Deleteend(byte[] con, int ben, byte[] del_byte)
        {
            ret_byteoperate ans = new ret_byteoperate();
            if (con.Length <= ben || del_byte == null) return ans;
            if (!belnelix_byte_function.byte_icmp(con, ben, del_byte, del_byte.Length)) return ans;
            ans.ret = 1;
            // Setting con_offset to con.Length consumes everything from the match to the end of
            // the input.
            ans.con_offset = con.Length;
            return ans;
        }
        public static ret_byteoperate bytes_containbrank(byte[] con, int ben, byte[] del_byte)
        {
            ret_byteoperate ans = new ret_byteoperate();
            if (con.Length <= ben || del_byte == null) return ans;
            if (!belnelix_byte_function.byte_icmp(con, ben, del_byte, del_byte.Length)) return ans;
            // Same match and offset as bytes_Deleteend, but ret is 2 so the caller can tell the
            // two apart.
            ans.ret = 2;
            ans.con_offset = con.Length;
            return ans;
        }
        public static ret_byteoperate bytes_Deletefront(byte[] con, int ben, byte[] del_byte)
        {
            ret_byteoperate ans = new ret_byteoperate();
            if (con.Length <= ben || del_byte == null) return ans;
            if (!belnelix_byte_function.byte_icmp(con, ben, del_byte, del_byte.Length)) return ans;
            // Like bytes_Delete without the space rule, but ret is 2.
            ans.ret = 2;
            ans.con_offset = ben + del_byte.Length;
            return ans;
        }
        public static ret_byteoperate bytes_catchimg(byte[] con, int ben, byte[] img_pre, byte[] img_parameter, byte[] parenturl)
        {
            string getonly = "";
            string img_prestr = Encoding.GetEncoding("gb2312").GetString(img_pre);
            // A "&getonly_" marker after the start of img_pre splits it in two. The part before is
            // the tag prefix to match, and the part after must appear in the final address. For
            // example, "<img&getonly_abc" matches at "<img" and keeps only addresses containing
            // "abc". Because the test is num2 > 0, a marker at index 0 is ignored.
            int num2 = img_prestr.IndexOf("&getonly_");
            if (num2 > 0)
            {
                getonly = img_prestr.Substring(num2 + "&getonly_".Length, img_prestr.Length - num2 - "&getonly_".Length);
                img_pre = Encoding.GetEncoding("gb2312").GetBytes(img_prestr.Substring(0, num2));
            }
            ret_byteoperate ans = new ret_byteoperate();
            try
            {
                if (con.Length <= ben || img_pre == null) return ans;
                // With no parameter given, the attribute looked for is src.
                if (img_parameter == null) img_parameter = Encoding.GetEncoding("gb2312").GetBytes("src");
                if (img_parameter.Length == 0) img_parameter = Encoding.GetEncoding("gb2312").GetBytes("src");
                if (!belnelix_byte_function.byte_icmp(con, ben, img_pre, img_pre.Length)) return ans;
                int pos = ben + img_pre.Length;
                // Loops until img_parameter matches at pos and the byte right after it fails
                // byte_if_char. Each pass skips one token; a return inside the loop means the
                // tag's '>' or the end of con came first.
                while (!belnelix_byte_function.byte_icmp(con, pos, img_parameter, img_parameter.Length) || belnelix_byte_function.byte_if_char(con[pos + img_parameter.Length]))
                {
                    // A run of bytes passing byte_if_char is skipped whole, so img_parameter is
                    // found only where such a run starts.
                    if (belnelix_byte_function.byte_if_char(con[pos]))
                    {
                        while (belnelix_byte_function.byte_if_char(con[pos]))
                        {
                            pos++;
                            if (pos >= con.Length) return ans;
                        }
                    }
                    else
                    {
                        if (con[pos] == '\"')  //遇到 ""，输入为  <img class=\"image\" src=\"xxx\" />,错误 
                        {
                            // A quoted value is skipped to its closing quote, unless it contains
                            // '=' or runs past 100 bytes. In that case pos goes back to the quote
                            // and the scan continues byte by byte, so attributes inside the quotes
                            // can still be found.
                            int topos = pos;
                            int pos_num = 0;
                            pos++;
                            bool find = false;
                            while (!(con[pos] == '\"'))
                            {
                                if (con[pos] == '=')
                                {
                                    pos = topos;
                                    find = true;
                                    break;
                                }
                                pos++;
                                pos_num++;
                                if (pos >= con.Length || pos_num > 100)
                                {
                                    pos = topos;
                                    find = true;
                                    break;
                                }
                            }
                            if (!find)
                            {
                                pos++;
                                if (pos >= con.Length) return ans;
                                continue;
                            }
                        }
                        if (con[pos] == '(')  //遇到 ()
                        {
                            // Parentheses are jumped to their ')' when it comes within 256 bytes.
                            // The tests below then run on that ')', and the pos++ further down
                            // steps past it.
                            int topos = pos;
                            int pos_num = 0;
                            while (!(con[pos] == ')'))
                            {
                                pos++;
                                pos_num++;
                                if (pos >= con.Length || pos_num > 256)
                                {
                                    pos = topos;
                                    break;
                                }
                            }
                        }
                        if (con[pos] == '<')  //遇到 <>，输入为  <img class=\"image\" src=\"xxx\" />,错误 
                        {
                            // A nested tag closing within 100 bytes is skipped past its '>'. A
                            // longer one falls through and is scanned byte by byte.
                            int topos = pos;
                            int pos_num = 0;
                            while (!(con[pos] == '>'))
                            {
                                pos++;
                                pos_num++;
                                if (pos >= con.Length || pos_num > 100)
                                {
                                    pos = topos;
                                    break;
                                }
                            }
                            if (pos_num <= 100)
                            {
                                pos++;
                                if (pos >= con.Length) return ans;
                                continue;
                            }
                        }
                        // Reaching the tag's own '>' means it has no such attribute.
                        if (con[pos] == '>') return ans;
                        pos++;
                        if (pos >= con.Length) return ans;
                    }
                }
                // Reads the value: skip to '=', then spaces, one optional quote and more spaces.
                // The address ends at a quote, '>', a space or a carriage return.
                pos += img_parameter.Length;
                while (!(con[pos] == '='))
                {
                    if (con[pos] == '>') return ans;
                    pos++;
                    if (pos >= con.Length) return ans;
                }
                pos++;
                while (con[pos] == ' ')
                {
                    pos++;
                    if (pos >= con.Length) return ans;
                }
                if (con[pos] == '\"' || con[pos] == '\'')
                {
                    pos++;
                    if (pos >= con.Length) return ans;
                }
                while (con[pos] == ' ')
                {
                    pos++;
                    if (pos >= con.Length) return ans;
                }
                int url_ben = pos;
                while (!(con[pos] == '\"' || con[pos] == '\'' || con[pos] == '>' || con[pos] == ' ' || con[pos] == '\r'))
                {
                    pos++;
                    if (pos >= con.Length) return ans;
                }
                int url_end = pos;
                // The rest of the tag is skipped to its '>' so that con_offset covers the whole
                // tag. Groups in () and nested <> up to 256 bytes are jumped on the way.
                while (!(con[pos] == '>'))
                {
                    if (con[pos] == '(')
                    {
                        int topos = pos;
                        int pos_num = 0;
                        while (!(con[pos] == ')'))
                        {
                            pos++;
                            pos_num++;
                            if (pos >= con.Length || pos_num > 256)
                            {
                                pos = topos;
                                break;
                            }
                        }
                    }
                    if (con[pos] == '<')
                    {
                        int topos = pos;
                        int pos_num = 0;
                        while (!(con[pos] == '>'))
                        {
                            pos++;
                            pos_num++;
                            if (pos >= con.Length || pos_num > 256)
                            {
                                pos = topos;
                                break;
                            }
                        }
                    }
                    pos++;
                    if (pos >= con.Length) return ans;
                }
                // con_offset is set before the empty-address test, so an empty value still reports
                // where the tag ends while ret stays unset.
                ans.con_offset = pos + 1;
                if (url_end == url_ben) return ans;
                byte[] img_addr = new byte[url_end - url_ben];
                belnelix_byte_function.byte_upblankcopy(con, url_ben, url_end, img_addr);
                int _Index = 0;
                while (_Index < img_addr.Length)  //过滤特殊符号 /
                {
                    if (img_addr[_Index] == '\\') img_addr[_Index] = (byte)'/';
                    // A ':' preceded by 'p', 'P', 's' or 'S' is taken as part of the scheme, as in
                    // "http:" or "https:".
                    // Any other ':' must be followed by a bytetoint value from 1 to 10000, or the
                    // image is dropped.
                    if (img_addr[_Index] == ':' && _Index + 1 < img_addr.Length)
                    {
                        if (img_addr[_Index - 1] != 'p' && img_addr[_Index - 1] != 'P' && img_addr[_Index - 1] != 's' && img_addr[_Index - 1] != 'S')
                        {
                            int _Portnum = belnelix_byte_function.bytetoint(img_addr, _Index + 1);
                            if (_Portnum == 0 || _Portnum > 10000) return ans;
                        }
                    }
                    _Index++;
                }
                // bytes_addhttp resolves the address against parenturl. A null result, or an
                // address lacking the getonly text, drops the image.
                byte[] f_addr = html_operate.bytes_addhttp(img_addr, parenturl);
                if (f_addr == null)
                {
                    return ans;
                }
                string urlstr = Encoding.GetEncoding("gb2312").GetString(f_addr);
                if (getonly != "")
                {
                    if (urlstr.IndexOf(getonly) == -1)
                    {
                        return ans;
                    }
                }
                // The image is re-emitted as a bare img tag carrying only src, followed by a line
                // break.
                string outstr = "<img src=\"" + urlstr + "\" /><br/>";
                ans.result = Encoding.GetEncoding("gb2312").GetBytes(outstr);
                ans.ret = 1;
                return ans;
            }
            catch
            {
                // Any exception returns ans as it stood, which can include a con_offset with ret
                // unset.
                return ans;
            }
        }
        public static ret_byteoperate bytes_dellink(byte[] con, int ben)
        {
            // The link is dropped only when its label holds more than four two-byte characters and
            // contains no nested a or img tag. In that case ret is 1 and con_offset lands after
            // "</a>". For example, a label of five such characters gives ret 1, and four give ret
            // 0.
            ret_byteoperate ans = new ret_byteoperate();
            byte[] match_str = Encoding.GetEncoding("gb2312").GetBytes("<a");
            if (!belnelix_byte_function.byte_icmp(con, ben, match_str, match_str.Length)) return ans;
            byte[] href_str = Encoding.GetEncoding("gb2312").GetBytes("href");
            int pos = ben + match_str.Length;
            // Skips ahead to "href" inside the tag. Parenthesized parts are jumped so an href
            // inside them isn't taken, and reaching '>' first means the link has no href.
            while (!belnelix_byte_function.byte_icmp(con, pos, href_str, href_str.Length))
            {
                if (con[pos] == '(')
                {
                    while (!(con[pos] == ')'))
                    {
                        pos++;
                        if (pos >= con.Length) return ans;
                    }
                }
                if (con[pos] == '>')
                {
                    return ans;
                }
                pos++;
                if (pos >= con.Length) return ans;
            }
            pos += href_str.Length;
            while (!(con[pos] == '='))
            {
                if (con[pos] == '>') return ans;
                pos++;
                if (pos >= con.Length) return ans;
            }
            pos++;
            while (con[pos] == ' ')
            {
                pos++;
                if (pos >= con.Length) return ans;
            }
            if (con[pos] == '\"' || con[pos] == '\'')
            {
                pos++;
                if (pos >= con.Length) return ans;
            }
            while (con[pos] == ' ')
            {
                pos++;
                if (pos >= con.Length) return ans;
            }
            // The href value is passed over; only where it ends matters.
            while (!(con[pos] == '\"' || con[pos] == '\'' || con[pos] == '>' || con[pos] == ' '))
            {
                pos++;
                if (pos >= con.Length) return ans;
            }
            while (!(con[pos] == '>'))
            {
                if (con[pos] == '(')
                {
                    while (!(con[pos] == ')'))
                    {
                        pos++;
                        if (pos >= con.Length) return ans;
                    }
                }
                pos++;
                if (pos >= con.Length) return ans;
            }
            pos++;
            //到达label前面的地方了，接下来开始检查是否label宽度较长，如果探测在出现"</a"之前就发现有其他标记出现，则无法删除链接
            int chinesenum = 0;  //双字节中文数量
            byte[] match_str2 = Encoding.GetEncoding("gb2312").GetBytes("</a>");

            if (pos >= con.Length) return ans;
            // Other tags inside the label are skipped whole and are not counted.
            while (!belnelix_byte_function.byte_icmp(con, pos, match_str2, match_str2.Length))
            {
                if (belnelix_byte_function.byte_icmp(con, pos, match_str, match_str.Length))
                    return ans;
                if (belnelix_byte_function.byte_icmp(con, pos, Encoding.GetEncoding("gb2312").GetBytes("<img"), 4))
                    return ans;
                if (con[pos] == '<')
                {
                    while (!(con[pos] == '>'))
                    {
                        pos++;
                        if (pos >= con.Length) return ans;
                    }
                }
                // Each byte above 128 counts as one two-byte character, and ASCII bytes are not
                // counted. A long English label therefore still gives ret 0.
                if (con[pos] <= 128)
                    pos = pos + 1;
                else
                {
                    pos = pos + 2;
                    chinesenum++;
                }
                if (pos >= con.Length) return ans;
            }
            if (chinesenum > 4)
            {
                ans.ret = 1;
                ans.con_offset = pos + match_str2.Length;
            }
            else
                ans.ret = 0;
            return ans;
        }
        #region 处理url
        public static ret_byteoperate bytes_geturl(byte[] con, byte[] parenturl, byte[] Regexstr)
        {
            // Replaces the whole input: ret is 2, con_offset is con.Length, and result holds one
            // anchor per link in catchurllist.urllist order.
            ret_byteoperate ans = new ret_byteoperate();
            ans.ret = 2;
            ans.con_offset = con.Length;
            catchurllist catchurllist = new catchurllist();
            catchurllist.catchurl(con, parenturl);
            StringBuilder _Stringbuilder = new StringBuilder(1024);
            bool iffilter = true;
            string regexstr = Encoding.GetEncoding("gb2312").GetString(Regexstr);
            // An empty Regexstr, or one that Regex can't compile, turns filtering off and keeps
            // every link. Otherwise only links whose showurl matches, ignoring case, are kept.
            if (regexstr.Length == 0) iffilter = false;
            System.Text.RegularExpressions.Regex reg = null;
            try
            {
                reg = new System.Text.RegularExpressions.Regex(regexstr, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            catch
            {
                iffilter = false;
            }
            foreach (urlinfo u in catchurllist.urllist)
            {
                if (iffilter)
                {
                    System.Text.RegularExpressions.Match m = reg.Match(u.showurl());
                    if (!m.Success) continue;
                }
                _Stringbuilder.AppendFormat("<a href=\"{0}\">{1}</a>", u.showurl(), u.showlabel());
            }
            ans.result = Encoding.GetEncoding("gb2312").GetBytes(_Stringbuilder.ToString());
            return ans;
        }
        public static byte[] bytes_addhttp(byte[] url, byte[] parent)
        {
            // "&amp;" is unescaped before any test.
            url = belnelix_byte_function.bytes_repalce(url, Encoding.GetEncoding("gb2312").GetBytes("&amp;"), Encoding.GetEncoding("gb2312").GetBytes("&"));
            byte[] ans = null;
            // Returns null for a null or empty url or a null parent.
            if (url == null || parent == null) return ans;
            if (url.Length == 0) return ans;
            int uplevel = -1;
            byte[] http = Encoding.GetEncoding("gb2312").GetBytes("http");
            int _Url_Offset = 0;
            bool ifSchemeRelative = false;
            // uplevel -1 means url is copied unchanged: either byte_icmp finds "http" at its
            // start, or parent has fewer than two '/'. Otherwise uplevel counts how many parent
            // levels to climb.
            if (belnelix_byte_function.byte_icmp(url, http, http.Length)) uplevel = -1;
            else if (belnelix_byte_function.bytes_findnum(parent, '/') < 2) uplevel = -1;
            else
            {
                uplevel = 0;
                int NUM_PreDot = 0;
                // Leading "../" steps are counted into uplevel; "./" adds nothing; a '/' with
                // no dots before it (as in "/x" or "//host") sets 10. _Url_Offset ends past this
                // run and can reach url.Length, leaving nothing of url to append.
                while (url[_Url_Offset] == '.' || url[_Url_Offset] == '/')
                {
                    if (url[_Url_Offset] == '.')
                    {
                        NUM_PreDot++;
                    }
                    else if (url[_Url_Offset] == '/')
                    {
                        if (2 == NUM_PreDot)
                        {
                            uplevel++;
                            NUM_PreDot = 0;
                        }
                        else if (0 == NUM_PreDot)  //不正常的http头, 即//g.csdn.net/css/

                        {
                            uplevel = 10;
                            if (_Url_Offset == 1) ifSchemeRelative = true;
                        }
                        else
                        {
                            NUM_PreDot = 0;
                        }
                    }
                    _Url_Offset++;
                    if (_Url_Offset == url.Length)
                    {
                        break;
                    }
                }
            }
            if (uplevel == -1)
            {
                ans = new byte[url.Length];
                Array.Copy(url, ans, url.Length);
            }
            else
            {
                int cutlen;
                // A url starting with '?' keeps parent up to where bytes_findbyte finds '?', or
                // the whole parent if none, and appends url with no '/' between them.
                if (url[0] == '?')
                {
                    cutlen = dalridor.belnelix_byte_function.bytes_findbyte(parent, '?', 1);
                    if (cutlen == -1) cutlen = parent.Length;
                    ans = new byte[cutlen + url.Length - _Url_Offset];
                    Array.Copy(parent, ans, cutlen);
                    Array.Copy(url, _Url_Offset, ans, cutlen, url.Length - _Url_Offset);
                }
                else
                {
                    cutlen = parent.Length;
                    // A url starting with "//" keeps parent only up to the position bytes_findbyte
                    // gives for '/' with count 2.
                    if (ifSchemeRelative)
                    {
                        cutlen = dalridor.belnelix_byte_function.bytes_findbyte(parent, '/', 2);
                        if (cutlen == -1) cutlen = parent.Length;
                    }
                    else if (dalridor.belnelix_byte_function.bytes_findnum(parent, '/') > 2)
                    {
                        // For example, a parent with four '/' and url "../x.jpg" give uplevel 1
                        // and _Url_Offset 3, so slashnum is 3; a plain "x.jpg" gives slashnum 4. A
                        // leading '/' sets uplevel 10, and slashnum is floored at 3.
                        int slashnum = dalridor.belnelix_byte_function.bytes_findnum(parent, '/') - uplevel;
                        if (slashnum <= 2) slashnum = 3;
                        cutlen = dalridor.belnelix_byte_function.bytes_findbyte(parent, '/', slashnum);
                        if (cutlen == -1) cutlen = parent.Length;
                    }
                    // The extra byte holds the '/' that joins the cut parent to the rest of url.
                    // If _Url_Offset reached url.Length, the result ends with that '/'.
                    ans = new byte[cutlen + url.Length - _Url_Offset + 1];
                    Array.Copy(parent, ans, cutlen);
                    ans[cutlen] = (byte)'/';
                    Array.Copy(url, _Url_Offset, ans, cutlen + 1, url.Length - _Url_Offset);
                }
            }
            return ans;
        }
        #endregion
        #region 做诗歌用
        public static byte[] html_get_straight_matter(byte[] con)
        {
            // Keeps, in input order, only the two-byte characters with lead 0xB0 to 0xF7 and trail
            // 0xA0 to 0xFF, and drops every single-byte character. A tag at '<' is skipped to its
            // '>'. An <anchor ...</anchor> block, or an "<a " link through its "</a>", is skipped
            // together with its text. Any exception returns an empty array.
            int num = con.Length;
            // temp is sized to the input, which is enough because the output is never longer;
            // ans_index counts the bytes kept.
            byte[] temp = new byte[num];
            int ans_index = 0;
            try
            {
                byte[] match_str = System.Text.Encoding.ASCII.GetBytes("<anchor");
                byte[] match_str2 = System.Text.Encoding.ASCII.GetBytes("</anchor>");
                byte[] match_str3 = System.Text.Encoding.ASCII.GetBytes("</a>");
                for (int i = 0; i < num; i++)
                {
                    if (con[i] == '<')
                    {
                        for (int sub = i; sub < num; sub++)
                        {
                            if (con[sub] == '>')  //如果遇见 >
                            {
                                i = sub;
                                break;
                            }

                            if (con[sub] == match_str[0])  //如果遇见<anchor
                            {
                                bool ifok = belnelix_byte_function.byteifsame(con, sub, match_str, 0, match_str.Length);
                                if (ifok == true)
                                {
                                    for (int next = sub + match_str.Length; next < num; next++)
                                    {
                                        if (con[next] == match_str2[0])
                                        {
                                            ifok = belnelix_byte_function.byteifsame(con, next, match_str2, 0, match_str2.Length);
                                            if (ifok == true)
                                            {
                                                i = next + match_str2.Length - 1;  //循环会再加1
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                            // Tested against i rather than sub, so it looks only at the tag's own
                            // start: "<a" followed by a space.
                            if (con[i + 1] == 'a' && con[i + 2] == ' ')  //如果遇见<a 
                            {
                                for (int next = i + 3; next < num; next++)  //寻找下一个结束连接
                                {
                                    if (con[next] == match_str3[0])
                                    {
                                        bool ifok = belnelix_byte_function.byteifsame(con, next, match_str3, 0, match_str3.Length);
                                        if (ifok == true)
                                        {
                                            i = next + match_str3.Length - 1;  //循环会再加1
                                            break;
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    else if (con[i] > 128)
                    {
                        if (i + 1 >= num) break;
                        // A lead byte above 128 whose pair falls outside the range is dropped
                        // together with its trail, since the i++ below skips both.
                        if (con[i] >= 0xb0 && con[i] <= 0xf7 && con[i + 1] >= 0xa0 && con[i + 1] <= 0xff)
                        {
                            temp[ans_index] = con[i];
                            ans_index++;
                            temp[ans_index] = con[i + 1];
                            ans_index++;
                        }
                        i++;
                    }
                }
            }
            catch
            {
                return new byte[0];
            }
            byte[] ans = new byte[ans_index];
            if (ans_index > 0)
            {
                try
                {
                    Array.Copy(temp, 0, ans, 0, ans_index);
                }
                catch
                {
                    return new byte[0];
                }
            }
            return ans;
        }
        //字符每一位表示： 0表示无字符出现  1表示出现 每次返回864个字节
        public static byte[] html_get_character(byte[] con)
        {
            // 864 bytes give 6912 bits, one per character slot: 72 lead values from 176 to 247
            // times 96 trail values from 160 to 255. A repeated character sets the same bit, so
            // counts and order are lost.
            byte[] ans = new byte[864];
            Array.Clear(ans, 0, ans.Length);
            if (con == null) return ans;
            try
            {
                int ConLen = con.Length;
                for (int sub = 0; sub < ConLen; sub++)
                {
                    if (con[sub] > 128)  //是高字节
                    {
                        if (con[sub] >= 176
                            && con[sub] <= 247
                            && sub + 1 < ConLen
                            && con[sub + 1] >= 160
                            && con[sub + 1] <= 255
                            )
                        {
                            //屏蔽无效的汉字
                            int id = (con[sub] - 176) * 96 + (con[sub + 1] - 160 + 1) - 1;
                            // id is (lead − 176) × 96 + (trail − 160). For example, bytes 0xB0
                            // 0xA1 give id 1, so byte 0 gets bit value 2; bytes 0xB1 0xA0 give id
                            // 96, which sets bit 0 of byte 12.
                            int num1 = id >> 3;  //除以8 一个数组的长度
                            int num2 = id % 8;   //剩余
                            num2 = 1 << num2;
                            ans[num1] = (byte)(ans[num1] | num2);
                        }
                        // Skips the trail byte of any high byte, whether or not the pair was in
                        // range.
                        sub++;
                    }
                }
                return ans;
            }
            catch
            {
                // The bitmap is cleared, so a failure reads as no characters rather than a partial
                // set.
                Array.Clear(ans, 0, ans.Length);
                return ans;
            }
        }
        //解码用 
        public static string getCode(byte[] con)
       
        {
            try
            {
                int ConLen = con.Length;
                // Only an 864-byte bitmap from html_get_character is accepted; any other length
                // gives null. The 13824-byte buffer fits all 6912 slots at two bytes each.
                if (ConLen != 864) return null;
                byte[] TwoByteCode = new byte[13824];
                int code_index = 0;
                for (int i = 0; i < 864; i++)
                {
                    if (con[i] > 0)
                    {
                        int charNum = con[i];
                        // Bits are read from 7 down to 0 by subtracting powers of two, so within
                        // one byte higher slots come out first. For example, byte 0 holding 6
                        // emits slot 2, then slot 1.
                        for (int k = 7; k >= 0; k--)
                        {
                            int yushu = -1;
                            int temp = (int)Math.Pow(2, k);
                            if (charNum >= temp)
                            {
                                yushu = k;
                                charNum -= temp;
                            }
                            if (yushu >= 0)
                            {
                                // Inverts html_get_character's id. Slot 1 gives lead 0xB0 + 0 and
                                // trail 0xA0 + 1, which is the pair 0xB0 0xA1 again.
                                int num = i * 8 + yushu;
                                int num1 = num / 96;
                                TwoByteCode[code_index] = (byte)(0xb0 + num1);
                                code_index++;
                                int num2 = num % 96;
                                TwoByteCode[code_index] = (byte)(0xa0 + num2);
                                code_index++;
                            }
                        }
                    }
                }
                Encoding gb2312 = Encoding.GetEncoding("gb2312");
                string ansText = gb2312.GetString(TwoByteCode, 0, code_index);
                return ansText;
            }
            catch
            {
                return null;
            }
        }
        public static bool IfWap(byte[] wapCon)
        {
            // Returns true at the first position where "<?xml", "WAPFORUM" or "<wml>" begins,
            // using exact byte comparison. An exception gives false.
            bool ifWap = false;
            try
            {
                byte[] matchStr1 = Encoding.ASCII.GetBytes("<?xml");
                byte[] matchStr2 = Encoding.ASCII.GetBytes("WAPFORUM");
                byte[] matchStr3 = Encoding.ASCII.GetBytes("<wml>");
                int TLen = wapCon.Length;
                for (int TNum = 0; TNum < TLen; TNum++)
                {
                    // ifWap is reset at each position, so only a full match starting at the
                    // current position ends the scan.
                    ifWap = false;
                    if (matchStr1[0] == wapCon[TNum])
                    {
                        for (int k = 0; k < matchStr1.Length; k++)
                        {
                            if (wapCon[TNum + k] != matchStr1[k] || TNum + k >= TLen)
                            {
                                ifWap = false;
                                break;
                            }
                            ifWap = true;
                        }
                    }
                    if (ifWap == true) break;
                    if (matchStr2[0] == wapCon[TNum])
                    {
                        for (int k = 0; k < matchStr2.Length; k++)
                        {
                            if (wapCon[TNum + k] != matchStr2[k] || TNum + k >= TLen)
                            {
                                ifWap = false;
                                break;
                            }
                            ifWap = true;
                        }
                    }
                    if (ifWap == true) break;
                    if (matchStr3[0] == wapCon[TNum])
                    {
                        for (int k = 0; k < matchStr3.Length; k++)
                        {
                            if (wapCon[TNum + k] != matchStr3[k] || TNum + k >= TLen)
                            {
                                ifWap = false;
                                break;
                            }
                            ifWap = true;
                        }
                    }
                    if (ifWap == true) break;
                }
            }
            catch
            {
                return false;
            }
            return ifWap;
        }
        #endregion
    }
}
