/*
 * Holds one poem's text and metadata and converts it to and from named fields via
 * belnelix_classsave_function, with strings in gb2312 and integers as BitConverter's four bytes.
 * init also normalizes poemcontent, so a poem loaded through init saves back its cleaned text
 * rather than the text first stored. Two helpers build output from the content without changing
 * it: get_sentence pulls the first sentence holding a word, and gethtmlshow renders a small GBK
 * page with that word highlighted.
 */
using System;
using System.Linq;
using System.Text;
namespace babygetname
{
    /// <summary>
    /// One poem, saved as named fields through belnelix_classsave_function.
    /// </summary>
    public class singlepoem
    {
        public int id = 0;  //每次读文件，修改该id
        public string title = "";
        public string author = "";
        public string poemcontent = "";
        public string poeminfo = "";
        public string poemtime = "";
        public int personchange = 0;  //用来修正 相同的作者名字不相同的情况
        /// <summary>
        /// Seven fields are written. init looks each one up by name, so the order here only sets
        /// the byte layout. Characters that gb2312 can't encode are replaced by the encoder's
        /// fallback and do not survive a round trip.
        /// </summary>
        public byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function _belnelix_classsave_function = new dalridor.belnelix_classsave_function();
            _belnelix_classsave_function.addsingle("title", System.Text.Encoding.GetEncoding("gb2312").GetBytes(title));
            _belnelix_classsave_function.addsingle("author", System.Text.Encoding.GetEncoding("gb2312").GetBytes(author));
            _belnelix_classsave_function.addsingle("poemcontent", System.Text.Encoding.GetEncoding("gb2312").GetBytes(poemcontent));
            _belnelix_classsave_function.addsingle("poemtime", System.Text.Encoding.GetEncoding("gb2312").GetBytes(poemtime));
            // BitConverter uses the machine's byte order, and init reads the value back with
            // BitConverter.ToInt32 in that same order.
            _belnelix_classsave_function.addsingle("personchange", BitConverter.GetBytes(personchange));
            _belnelix_classsave_function.addsingle("id", BitConverter.GetBytes(id));
            _belnelix_classsave_function.addsingle("poeminfo", System.Text.Encoding.GetEncoding("gb2312").GetBytes(poeminfo));
            return _belnelix_classsave_function.makebyte();
        }
        public bool init(byte[] con)
        {
            dalridor.belnelix_classsave_function _belnelix_classsave_function = new dalridor.belnelix_classsave_function();
            _belnelix_classsave_function.initfrombyte(con);
            bool ret = true;
            // Each missing string field becomes an empty string rather than failing the load.
            int find = _belnelix_classsave_function.find("title", 0);
            if (find == -1)
            {
                title = "";
            }
            else
            {
                title = System.Text.Encoding.GetEncoding("gb2312").GetString(_belnelix_classsave_function.savelist[find].con);
            }
            find = _belnelix_classsave_function.find("poeminfo", 0);
            if (find == -1)
            {
                poeminfo = "";
            }
            else
            {
                poeminfo = System.Text.Encoding.GetEncoding("gb2312").GetString(_belnelix_classsave_function.savelist[find].con);
            }
            find = _belnelix_classsave_function.find("author", 0);
            if (find == -1)
            {
                author = "";
            }
            else
            {
                author = System.Text.Encoding.GetEncoding("gb2312").GetString(_belnelix_classsave_function.savelist[find].con);
            }
            find = _belnelix_classsave_function.find("poemcontent", 0);
            if (find == -1)
            {
                poemcontent = "";
            }
            else
            {
                poemcontent = System.Text.Encoding.GetEncoding("gb2312").GetString(_belnelix_classsave_function.savelist[find].con);
            }
            //此处特殊处理
            poemcontent = poemcontent.Replace("<br/>", "\r\n");
            // After "<br/>" has become CRLF, every ASCII space and every U+3000 full-width space
            // is stripped. For example, "床前 明月光" loads as "床前明月光", and spaces used inside the
            // content as separators are lost as well.
            poemcontent = poemcontent.Replace(" ", "");
            poemcontent = poemcontent.Replace("\u3000", "");
            find = _belnelix_classsave_function.find("poemtime", 0);
            if (find == -1)
            {
                poemtime = "";
            }
            else
            {
                poemtime = System.Text.Encoding.GetEncoding("gb2312").GetString(_belnelix_classsave_function.savelist[find].con);
            }

            find = _belnelix_classsave_function.find("personchange", 0);
            if (find == -1)
            {
                personchange = 0;
            }
            else
            {
                // A stored value shorter than four bytes makes BitConverter.ToInt32 throw, and
                // init does not catch it.
                personchange = BitConverter.ToInt32(_belnelix_classsave_function.savelist[find].con, 0);
            }

            // id is the only field whose absence makes init return false; poemperson.init uses
            // that result to drop the poem. All other fields have already been filled in by this
            // point.
            find = _belnelix_classsave_function.find("id", 0);
            if (find == -1)
            {
                ret = false;
            }
            else
            {
                id = BitConverter.ToInt32(_belnelix_classsave_function.savelist[find].con, 0);
            }
            return ret;
        }
        //根据name输出包含该文字的诗句
        public string get_sentence(string name)
        {
            string ret = "";
            // Splits on the full-width full stop, question mark and exclamation mark. The
            // delimiters are removed, so a sentence that ended with ？ or ！ comes back ending with
            // 。. For example, content "甲乙。丙丁！" with name "丙" returns "丙丁。". An empty name returns
            // the first piece, since IndexOf of an empty string is 0.
            string[] sentence = poemcontent.Split(new char[] { '。', '？', '！' });
            foreach (string sub in sentence)
            {
                if (sub.IndexOf(name) < 0) continue;
                return sub + "。";
            }
            return ret;
        }
        //讲 内容 转化为 html 格式的 line, 并且加上颜色高亮
        public string gethtmlshow(string word)
        {
            try
            {
                StringBuilder _StringBuilder = new StringBuilder(1024);
                _StringBuilder.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head><body>\r\n");
                _StringBuilder.Append(string.Format("<h1><B><font size=\"5\">{0}</font></B></h1>\r\n", this.title));
                _StringBuilder.AppendFormat("{0}·{1}<br/><br/>", this.poemtime, this.author);
                // Newlines become line breaks before the word is wrapped, and every occurrence of
                // the word is wrapped, not just the first.
                if (word.Length > 0)
                    _StringBuilder.AppendFormat("{0}\r\n", this.poemcontent.Replace("\n", "\n<br/>").Replace(word, string.Format("<font color=\"blue\">{0}</font>", word)));
                else
                    _StringBuilder.AppendFormat("{0}\r\n", this.poemcontent.Replace("\n", "\n<br/>"));
                _StringBuilder.Append("</body></html>");
                return _StringBuilder.ToString();
            }
            catch
            {
                // A null word or a null field throws when used and lands here, returning this
                // fixed text instead of a page.
                return "program error";
            }
        }
    }
}
