/*
 * Scans HTML content, given as a string or as bytes, for anchor elements with href and option
 * elements with value. Each hit is collected as a urlinfo of address and visible text in the
 * public urllist. Both catchurl overloads clear the list, then move a shared byte cursor through
 * the content. At each position, ifurl and then ifoptionurl try to parse an element that starts
 * exactly there, moving the cursor past it on success and leaving it unchanged on failure. When
 * neither matches, the cursor steps one or two bytes. Text is encoded and decoded with code page
 * 936, and addresses pass through html_operate.bytes_addhttp with the parent url.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// catchurllist对象负责将字符或字节流分析出里面包含的url和相应文本。
    /// urllist属性保存着处理的结果。
    /// </summary>
    public class catchurllist
    {
        /// <summary>
        /// Each catchurl call clears and refills this list. delurlcontain replaces it with a new
        /// list, so a reference held to the old list won't see later changes.
        /// </summary>
        public List<urlinfo> urllist;

        public catchurllist()
        {
            urllist = new List<urlinfo>();
        }

        private void clear()
        {
            urllist.Clear();
        }

        /// <summary>
        /// Wraps an address and its text in a urlinfo with an empty third argument and appends it,
        /// without going through the parsers.
        /// </summary>
        private void addurl(string url, string lable)
        {
            urlinfo url1 = new urlinfo(url, lable, "");
            urllist.Add(url1);
        }
        /// <summary>
        /// 分析字符流，结果放入自身属性urllist中
        /// </summary>
        /// <param name="con">需要分析的原始内容</param>
        /// <param name="parenturl">作为参考的url</param>
        /// <returns>返回有效url的数量，如果大于0为成功</returns>
        public int catchurl(string con, byte[] parenturl)
        {
            clear();
            // Converts the text to code page 936 bytes, so the byte parsers and the
            // one-or-two-byte stepping below line up with that encoding.
            byte[] con1 = System.Text.Encoding.GetEncoding(936).GetBytes(con);
            int ben = 0;
            int n = 0;
            urlinfo info;
            // Every pass either consumes a parsed element or advances at least one byte, so the
            // loop always ends.
            while (ben < con1.Length)
            {
                info = ifurl(con1, ref ben, parenturl);
                if (info != null)
                {
                    urllist.Add(info);
                    n++;
                }
                else
                {
                    info = ifoptionurl(con1, ref ben, parenturl);
                    if (info != null)
                    {
                        urllist.Add(info);
                        n++;
                    }
                    else
                    {
                        // Bytes up to 128 advance one position. Higher bytes advance two, treated
                        // as the lead of a two-byte character so the scan doesn't restart in the
                        // middle of one.
                        if (con1[ben] <= 128)
                        {
                            ben++;
                        }
                        else
                        {
                            ben += 2;
                        }
                    }
                }
            }
            // Equals the number of entries in urllist, since the list was cleared at the start.
            return n;
        }
        /// <summary>
        /// 分析字节流，结果放入自身属性urllist中
        /// </summary>
        /// <param name="con">需要分析的原始内容</param>
        /// <param name="parenturl">作为参考的url</param>
        /// <returns>返回有效url的数量，如果大于0为成功</returns>
        public int catchurl(byte[] con, byte[] parenturl)
        {
            clear();
            int ben = 0;
            int n = 0;
            urlinfo info;
            while (ben < con.Length)
            {
                info = ifurl(con, ref ben, parenturl);
                if (info != null)
                {
                    urllist.Add(info);
                    n++;
                }
                else
                {
                    info = ifoptionurl(con, ref ben, parenturl);
                    if (info != null)
                    {
                        urllist.Add(info);
                        n++;
                    }
                    else
                    {
                        if (con[ben] <= 128)
                        {
                            ben++;
                        }
                        else
                        {
                            ben += 2;
                        }
                    }
                }
            }
            return n;
        }

        /// <summary>
        /// 此方法用于从字节流中分析出是否是完整的链接，如果是返回urlinfo对象
        /// 此方法正确运行，需要保证来自字节流中数据为<a>xxxxx</a>的形式。
        /// 有些不规范的标记可以返回urlinfo对象。输出string使用的编码为gb2312编码。
        /// </summary>
        /// <param name="con"></param>如果调用成功，实参ben指向con的</a>标记之后。
        /// <param name="ben"></param>
        /// <param name="parenturl"></param>
        /// <returns></returns>
        public static urlinfo ifurl(byte[] con, ref int ben, byte[] parenturl)
        {
            urlinfo url = null;
            try
            {
                if (ben >= con.Length) { return url; }
                System.Text.Encoding e1 = System.Text.Encoding.GetEncoding(936);
                byte[] mark1 = e1.GetBytes("<a");
                byte[] mark2 = e1.GetBytes("href");
                byte[] mark3 = e1.GetBytes("</a>");
                // Fails at once unless the element starts at ben.
                if (dalridor.belnelix_byte_function.byte_icmp(con, ben, mark1, 2) == false) { return url; }
                int ben1 = ben + mark1.Length;
                if (ben1 >= con.Length) { return url; }
                // Looks for href inside the opening tag. Parenthesised runs and nested <...> runs
                // are stepped over, so an href inside them is not picked up. A '>' reached first
                // means the tag has no href, and the parse fails.
                while (dalridor.belnelix_byte_function.byte_icmp(con, ben1, mark2, mark2.Length) == false)
                {
                    if (con[ben1] == '(')
                    {
                        while (con[ben1] != ')')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                    }
                    if (con[ben1] == '<')
                    {
                        while (con[ben1] != '>')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                        ben1++;
                        continue;
                    }
                    if (con[ben1] == '>') { return url; }
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                ben1 += mark2.Length;
                if (ben1 >= con.Length) { return url; }
                // Bytes between href and '=' are allowed, but a '>' there ends the tag and fails
                // the parse.
                while (con[ben1] != '=')
                {
                    if (con[ben1] == '>') { return url; }
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                ben1++;
                if (ben1 >= con.Length) { return url; }
                while (con[ben1] == ' ')
                {
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                // Consumes at most one opening quote. The address then runs to the next quote of
                // either kind, a '>' or a space, so href='a b.htm' yields only a.
                if ((con[ben1] == '\"') || (con[ben1] == '\''))
                {
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                while (con[ben1] == ' ')
                {
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                int begurl = ben1;
                while ((con[ben1] != '\"') && (con[ben1] != '\'') && (con[ben1] != '>') && (con[ben1] != ' '))
                {
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                int endurl = ben1;
                // Moves to the '>' that closes the opening tag, again stepping over parenthesised
                // and nested <...> runs.
                while (con[ben1] != '>')
                {
                    if (con[ben1] == '(')
                    {
                        while (con[ben1] != ')')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                    }
                    if (con[ben1] == '<')
                    {
                        while (con[ben1] != '>')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                    }
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                ben1++;
                if (ben1 >= con.Length) { return url; }
                // An empty address, such as href="", makes the parse fail.
                if (endurl == begurl) { return url; }
                byte[] buf1 = new byte[endurl - begurl];
                // byte_upblankcopy fills buf1, sized exactly to the address span. The address is
                // then combined with parenturl, and a null result rejects the link.
                dalridor.belnelix_byte_function.byte_upblankcopy(con, begurl, endurl, buf1);
                byte[] buf2 = html_operate.bytes_addhttp(buf1, parenturl);
                if (buf2 == null) { return url; }
                if (ben1 >= con.Length) { return url; }
                StringBuilder str1 = new StringBuilder(128);
                // Collects the visible text up to </a>, or up to the next "<a" so that an unclosed
                // anchor doesn't absorb the following one. Inner tags are dropped, and bytes above
                // 128 are decoded two at a time. For example, <b>新闻</b> yields 新闻.
                while ((dalridor.belnelix_byte_function.byte_icmp(con, ben1, mark3, mark3.Length) == false) &&
                    (dalridor.belnelix_byte_function.byte_icmp(con, ben1, mark1, mark1.Length) == false))
                {
                    if (con[ben1] == '<')
                    {
                        while (con[ben1] != '>')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                        ben1++;
                        if (ben1 >= con.Length) { return url; }
                        continue;
                    }
                    if (con[ben1] <= 128)
                    {
                        str1.Append(e1.GetString(con, ben1, 1));
                        ben1++;
                    }
                    else
                    {
                        str1.Append(e1.GetString(con, ben1, 2));
                        ben1 += 2;
                    }
                    // Reaching the end before </a> or another "<a" fails the whole parse, so an
                    // unclosed anchor at the very end of the input is not collected.
                    if (ben1 >= con.Length) { return url; }
                }
                // When the scan stopped at </a>, ben moves past it. When it stopped at a new "<a",
                // ben stays there, so the caller's next iteration can parse that anchor.
                if (dalridor.belnelix_byte_function.byte_icmp(con, ben1, mark3, mark3.Length))
                {
                    ben = ben1 + mark3.Length;
                }
                else
                {
                    ben = ben1;
                }
                url = new urlinfo(e1.GetString(buf2), str1.ToString(), "");
            }
            catch
            {
                url = null;
            }
            return url;
        }
        /// <summary>
        /// 此方法用于从字节流中分析出是否是完整的链接，如果是返回urlinfo对象
        /// 此方法正确运行，需要保证来自字节流中数据为<option>xxxxx</option>的形式。
        /// 有些不规范的标记可以返回urlinfo对象。输出string使用的编码为gb2312编码。
        /// </summary>
        /// <param name="con"></param>如果调用成功，实参ben指向con的</option>标记之后。
        /// <param name="ben"></param>
        /// <param name="parenturl"></param>
        /// <returns></returns>
        public static urlinfo ifoptionurl(byte[] con, ref int ben, byte[] parenturl)
        {
            urlinfo url = null;
            try
            {
                if (ben >= con.Length) { return url; }
                System.Text.Encoding e1 = System.Text.Encoding.GetEncoding(936);
                byte[] mark1 = e1.GetBytes("<option");
                byte[] mark2 = e1.GetBytes("value");
                byte[] mark3 = e1.GetBytes("</option>");
                if (dalridor.belnelix_byte_function.byte_icmp(con, ben, mark1, 2) == false) { return url; }
                int ben1 = ben + mark1.Length;
                if (ben1 >= con.Length) { return url; }
                // As in ifurl, parenthesised and nested <...> runs are stepped over, and a '>'
                // before value fails the parse.
                while (dalridor.belnelix_byte_function.byte_icmp(con, ben1, mark2, mark2.Length) == false)
                {
                    if (con[ben1] == '(')
                    {
                        while (con[ben1] != ')')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                    }
                    if (con[ben1] == '<')
                    {
                        while (con[ben1] != '>')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                        ben1++;
                        continue;
                    }
                    if (con[ben1] == '>') { return url; }
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                ben1 += mark2.Length;
                if (ben1 >= con.Length) { return url; }
                while (con[ben1] != '=')
                {
                    if (con[ben1] == '>') { return url; }
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                ben1++;
                if (ben1 >= con.Length) { return url; }
                while (con[ben1] == ' ')
                {
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                // The value may be quoted or bare, and it ends at a quote, '>' or space.
                if ((con[ben1] == '\"') || (con[ben1] == '\''))
                {
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                while (con[ben1] == ' ')
                {
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                int begurl = ben1;
                while ((con[ben1] != '\"') && (con[ben1] != '\'') && (con[ben1] != '>') && (con[ben1] != ' '))
                {
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                int endurl = ben1;
                while (con[ben1] != '>')
                {
                    if (con[ben1] == '(')
                    {
                        while (con[ben1] != ')')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                    }
                    if (con[ben1] == '<')
                    {
                        while (con[ben1] != '>')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                    }
                    ben1++;
                    if (ben1 >= con.Length) { return url; }
                }
                ben1++;
                // A value that is empty after the opening quote, such as value="", yields no
                // entry.
                if (endurl == begurl) { return url; }
                byte[] buf1 = new byte[endurl - begurl];
                dalridor.belnelix_byte_function.byte_upblankcopy(con, begurl, endurl, buf1);
                byte[] buf2 = html_operate.bytes_addhttp(buf1, parenturl);
                if (buf2 == null) { return url; }
                if (ben1 >= con.Length) { return url; }
                StringBuilder str1 = new StringBuilder(128);
                // Text collection stops at </option> or at the next option tag, dropping inner
                // tags and decoding two-byte characters together.
                while ((dalridor.belnelix_byte_function.byte_icmp(con, ben1, mark3, mark3.Length) == false) &&
                    (dalridor.belnelix_byte_function.byte_icmp(con, ben1, mark1, mark1.Length) == false))
                {
                    if (con[ben1] == '<')
                    {
                        while (con[ben1] != '>')
                        {
                            ben1++;
                            if (ben1 >= con.Length) { return url; }
                        }
                        ben1++;
                        if (ben1 >= con.Length) { return url; }
                        continue;
                    }
                    if (con[ben1] <= 128)
                    {
                        str1.Append(e1.GetString(con, ben1, 1));
                        ben1++;
                    }
                    else
                    {
                        str1.Append(e1.GetString(con, ben1, 2));
                        ben1 += 2;
                    }
                    if (ben1 >= con.Length) { return url; }
                }
                // Stopping at a following option tag leaves ben on it, so the caller parses that
                // element next.
                if (dalridor.belnelix_byte_function.byte_icmp(con, ben1, mark3, mark3.Length))
                {
                    ben = ben1 + mark3.Length;
                }
                else
                {
                    ben = ben1;
                }
                url = new urlinfo(e1.GetString(buf2), str1.ToString(), "");
            }
            catch
            {
                url = null;
            }
            return url;
        }

        /// <summary>
        /// Keeps only entries whose showurl() result doesn't contain mark, in their original order.
        /// The result is assigned as a new list.
        /// </summary>
        public void delurlcontain(string mark)
        {
            List<urlinfo> list = new List<urlinfo>();
            foreach (urlinfo url1 in urllist)
            {
                if (url1.showurl().IndexOf(mark) == -1)
                {
                    list.Add(url1);
                }
            }
            urllist = list;
        }
    }
}
