/*
 * Turns GBK (code page 936) HTML bytes into text for WML output, one byte or one two-byte
 * character at a time, through two static methods that share the same scanning scheme. Both walk
 * the buffer with an index that each branch advances by itself. A fixed set of named entities
 * becomes literal typographic or full-width characters. Entities judged well-formed are kept by
 * writing only their '&' and letting the rest pass as plain bytes, and markup characters are
 * escaped as XML entities. htmltowmltitle escapes every '<', while htmltowmlcontent lets a few
 * tags through verbatim; neither keeps state between calls.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
namespace dalridor
{
	/// <summary>
	/// Holds no state; both methods are static.
	/// </summary>
	public class belnelix_htmltowml
	{
        /// <summary>
        /// Converts title bytes; null input gives an empty string, and the StringBuilder is
        /// pre-sized to the byte count.
        /// </summary>
        public static string htmltowmltitle(byte[] content)
        {
            if (content == null)
                return "";
            StringBuilder sb = new StringBuilder(content.Length);
            // The loop has no increment: every branch must move i forward by the number of bytes
            // it consumed, or the scan would never end.
            for (int i = 0; i < content.Length; )
            {

                // Each test below matches the GBK bytes of an entity at position i through
                // byte_cmp, and order matters: '&nbsp;' must be tried before the unterminated
                // '&nbsp', or the ';' would be left over as a literal character.
                if (content[i] == '&')
                {
                    if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&nbsp;"), 6))
                    { sb.Append("　"); i += 6; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&bull;"), 6))
                    { sb.Append("·"); i += 6; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&nbsp"), 5))
                    { sb.Append("　"); i += 5; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&shy;"), 5))
                    { i += 5; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&#149;"), 6))
                    { sb.Append("·"); i += 6; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&#"), 2))
                    {
                        // Numeric reference check: the scans from just after '&#' up to ';'. For
                        // '&#8226;' every byte is a digit and ';' is found, so num stays true;
                        // '&#x41;' fails on 'x', '&#;' fails at once, and a reference that runs to
                        // the end of the buffer without ';' fails too.
                        int the = i + 2;
                        bool num = true;
                        if (the >= content.Length || content[the] == ';') num = false;
                        while (the < content.Length && content[the] != ';')
                        {
                            if (content[the] < '0' || content[the] > '9')
                                num = false;
                            the++;
                            if (the >= content.Length)
                            {
                                num = false;
                                break;
                            }
                        }
                        // Only the '&' is consumed, and the remaining '#digits;' bytes are copied
                        // by later passes through the single-byte branch. A valid numeric
                        // reference therefore reaches the output unchanged, while a malformed one
                        // gets a full-width ampersand in front of the same text.
                        if (num)
                        {
                            // The same one-byte advance is used just below for '&apos;', '&quot;',
                            // '&amp;', '&lt;' and '&gt;', so those escapes also pass through
                            // intact instead of being decoded.
                            sb.Append("&"); i += 1;
                        }
                        else
                        {
                            sb.Append("＆"); i += 1;
                        }

                    }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&apos;"), 6))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&quot;"), 6))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&amp;"), 5))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&lt;"), 4))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&gt;"), 4))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&shy;"), 5))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&ldquo;"), 7))
                    { sb.Append("“"); i += 7; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&middot;"), 8))
                    { sb.Append("·"); i += 8; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&rdquo;"), 7))
                    { sb.Append("”"); i += 7; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&mdash;"), 7))
                    { sb.Append("—"); i += 7; }
                    else
                    {
                        // '&Oslash;' is dropped outright, and the curly-quote tests then look at
                        // whatever bytes follow it.
                        if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&Oslash;"), 8))
                        {
                            i += 8;
                        }

                        // Curly single quotes become literal characters; anything else gets a
                        // full-width ampersand, and one byte is consumed so the following bytes
                        // are processed normally.
                        if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&lsquo;"), 7))
                        { sb.Append("‘"); i += 7; }
                        else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&rsquo;"), 7))
                        { sb.Append("’"); i += 7; }
                        else
                        { sb.Append("＆"); i += 1; }
                    }

                }
                else if (content[i] == '<')
                { sb.Append("&lt;"); i += 1; }
                else if (content[i] == '>')
                { sb.Append("&gt;"); i += 1; }
                else if (content[i] == '\'')
                { sb.Append("&apos;"); i += 1; }
                else if (content[i] == '\"')
                { sb.Append("&quot;"); i += 1; }
                else if (content[i] == ' ')
                { if (i + 2 < content.Length) { if (content[i + 1] != ' ' || content[i + 2] != ' ') sb.Append("　"); } i += 1; }
                else if (content[i] == '-')
                { sb.Append("－"); i += 1; }
                else if (content[i] <= 128)
                {
                    // Bytes up to 128 that no earlier branch claimed are decoded singly. The space
                    // branch before this writes a full-width space only when at least two bytes
                    // follow and they are not both spaces, so a run of n spaces keeps only its
                    // last two (three spaces become two full-width ones), and a space among the
                    // final two bytes is dropped; '-' becomes a full-width minus.
                    sb.Append(Encoding.GetEncoding(936).GetString(content, i, 1));

                    i += 1;
                }
                else
                {
                    // A byte above 128 is taken as the lead byte of a two-byte GBK character and
                    // decoded with the byte after it. A lead byte that is last in the buffer is
                    // decoded alone, and i += 2 then ends the loop.
                    sb.Append(Encoding.GetEncoding(936).GetString(content, i, (i + 1 < content.Length) ? 2 : 1));
                    i += 2;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same scan as htmltowmltitle with more named entities ('&amp;reg;' dropped; arrow,
        /// guillemet and ellipsis characters added), a looser test that keeps any alphanumeric
        /// named entity, and a '&lt;' branch that passes line breaks, a marker comment, image tags
        /// and whole anchor elements through unescaped.
        /// </summary>
        public static string htmltowmlcontent(byte[] content)
        {
            if (content == null)
                return "";
            StringBuilder sb = new StringBuilder(content.Length);
            for (int i = 0; i < content.Length; )
            {

                if (content[i] == '&')
                {

                    // the and num are shared by the numeric-reference check and the named-entity
                    // check in the fallback below.
                    int the;
                    bool num;
                    if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&nbsp;"), 6))
                    { sb.Append("　"); i += 6; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&bull;"), 6))
                    { sb.Append("·"); i += 6; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&nbsp"), 5))
                    { sb.Append("　"); i += 5; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&shy;"), 5))
                    { i += 5; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&#149;"), 6))
                    { sb.Append("·"); i += 6; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&#"), 2))
                    {
                        // Same test as in htmltowmltitle: num stays true only for '&#' followed by
                        // one or more digits and a ';' inside the buffer.
                        the = i + 2;
                        num = true;
                        if (the >= content.Length || content[the] == ';') num = false;
                        while (the < content.Length && content[the] != ';')
                        {
                            if (content[the] < '0' || content[the] > '9')
                                num = false;
                            the++;
                            if (the >= content.Length)
                            {
                                num = false;
                                break;
                            }
                        }
                        if (num)
                        {
                            sb.Append("&"); i += 1;
                        }
                        else
                        {
                            sb.Append("＆"); i += 1;
                        }

                    }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&apos;"), 6))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&quot;"), 6))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&amp;"), 5))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&lt;"), 4))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&gt;"), 4))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&shy;"), 5))
                    { sb.Append("&"); i += 1; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&ldquo;"), 7))
                    { sb.Append("“"); i += 7; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&reg;"), 5))
                    { i += 5; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&middot;"), 8))
                    { sb.Append("·"); i += 8; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&rarr;"), 6))
                    { sb.Append("→"); i += 6; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&raquo;"), 7))
                    { sb.Append("»"); i += 7; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&rdquo;"), 7))
                    { sb.Append("”"); i += 7; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&mdash;"), 7))
                    { sb.Append("—"); i += 7; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&hellip;"), 8))
                    { sb.Append("…"); i +=8; }
                    else
                    {
                        // '&Oslash;' is dropped, and the tests below then apply to the bytes after
                        // it.
                        if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&Oslash;"), 8))
                        {
                            i += 8;
                        }

                        if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&lsquo;"), 7))
                        { sb.Append("‘"); i += 7; }
                        else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("&rsquo;"), 7))
                        { sb.Append("’"); i += 7; }
                        else
                        {
                            // Generic named-entity test: starting after '&', every byte up to ';'
                            // must be a digit or an ASCII letter. '&copy;' keeps num true, '&a b;'
                            // fails at the space, '&;' fails at once, and a name that reaches the
                            // buffer end without ';' fails.
                            num = true;
                            the = (i + 1);
                            if (the >= content.Length)
                            {
                                num = false;
                            }
                            else
                            {

                                if (content[the] == ';') num = false;
                                // No bounds test is needed on entry, because the >= content.Length
                                // was ruled out just above and is checked again after each
                                // increment.
                                while (content[the] != ';')
                                {
                                    if (content[the] < '0' || content[the] > '9')
                                        if (content[the] < 'a' || content[the] > 'z')
                                        if (content[the] < 'A' || content[the] > 'Z')
                                        {
                                            num = false;
                                            break;
                                        }
                                    the++;
                                    if (the >= content.Length)
                                    {
                                        num = false;
                                        break;
                                    }
                                }
                            }
                            // A recognised name keeps its '&' and the name bytes follow unchanged
                            // on later passes; otherwise a full-width ampersand is written.
                            if (num)
                            {
                                sb.Append("&"); i += 1;
                            }
                            else
                            {
                                sb.Append("＆"); i += 1;
                            }


                            
                        }
                    }

                }
                else if (content[i] == '<')
                {
                    // '<br/>' and the marker comment are copied as they are and skipped as a unit;
                    // image and anchor tags are tried next, and anything else falls back to
                    // '&lt;'.
                    if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("<br/>"), 5))
                    { sb.Append("<br/>"); i += 5; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("<!--hh_text_begin-->"), 20))
                    { sb.Append("<!--hh_text_begin-->"); i += 20; }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("<img src="), 9))
                    {
                        // Image tag: tag scans from after 'src=' to the closing '>'. Meeting
                        // another '<' first, or running off the end of the buffer, clears flag,
                        // and only the '<' is escaped.
                        int tag = i + 9;
                        bool flag = tag < content.Length;
                        while (flag && content[tag] != '>')
                        {
                            if (content[tag] == '<')
                            {
                                flag = false;
                                break;
                            }
                            tag++;
                            if (tag >= content.Length)
                            {
                                flag = false;
                                break;
                            }
                        }
                        if (flag)
                        {
                            // Steps past '>' so the copy includes it. For '<img src=a.gif>' at i =
                            // 0 the '>' is at 14, tag becomes 15, bytes 0 to 14 are decoded as GBK
                            // and appended, and i then equals tag.
                            tag++;
                            string info = Encoding.GetEncoding(936).GetString(content, i, tag - i);
                            sb.Append(info);
                            i += tag - i;

                        }
                        else
                        {
                            sb.Append("&lt;"); i += 1;
                        }

                    }
                    else if (belnelix_byte_function.byte_cmp(content, i, Encoding.GetEncoding(936).GetBytes("<a href="), 8))
                    {
                        // Anchor: searches forward byte by byte for '</a>'. If the buffer ends
                        // first, only the '<' is escaped and scanning resumes at the next byte.
                        int tag = i + 8;
                        bool flag = true;
                        while (!belnelix_byte_function.byte_cmp(content, tag, Encoding.GetEncoding(936).GetBytes("</a>"), 4))
                        {
                            tag++;
                            if (tag >= content.Length)
                            {
                                flag = false;
                                break;
                            }
                        }
                        if (flag)
                        {
                            // Everything from '<a href=' through '</a>', its inner text included,
                            // is copied without escaping, and a '<br/>' is added after it.
                            tag += 4;
                            sb.Append(Encoding.GetEncoding(936).GetString(content, i, tag - i));
                            sb.Append("<br/>");
                            i = tag;
                        }
                        else
                        {
                            sb.Append("&lt;"); i += 1;
                        }
                    }
                    else
                    {
                        // Any other tag start is escaped.
                        sb.Append("&lt;"); i += 1;
                    }

                }
                else if (content[i] == '>')
                { sb.Append("&gt;"); i += 1; }
                else if (content[i] == '\'')
                { sb.Append("&apos;"); i += 1; }
                else if (content[i] == '\"')
                { sb.Append("&quot;"); i += 1; }
                else if (content[i] == ' ')
                { if (i + 2 < content.Length) { if (content[i + 1] != ' ' || content[i + 2] != ' ') sb.Append("　"); } i += 1; }
                else if (content[i] == '-')
                { sb.Append("－"); i += 1; }
                else if (content[i] <= 128)
                {
                    // Same single-byte and two-byte GBK decoding as in htmltowmltitle.
                    sb.Append(Encoding.GetEncoding(936).GetString(content, i, 1));

                    i += 1;
                }
                else
                {
                    sb.Append(Encoding.GetEncoding(936).GetString(content, i, (i + 1 < content.Length) ? 2 : 1));
                    i += 2;
                }
            }
            return sb.ToString();
        }


    }
}
