/*
 * Stores a list of title/content entries in memory and turns them into keyed records written to a
 * compressed file, then reads them back. Each knowledge entry stores its title and content as
 * code-page 936 bytes under the keys "title" and "content". The list wraps each entry's bytes
 * under a repeated "list" key. Loading replaces the whole list, and the lookup methods match
 * entries by exact title; addorchange keeps titles unique as long as entries are added only
 * through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dalridor;

namespace babygetname
{
    /// <summary>
    /// 知识单词单元
    /// </summary>
    class knowledge
    {
        public string title = "";
        public string content = "";

        /// <summary>
        /// 从byte[]读取知识单词单元的类变量
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public bool init(byte[] con)
        {
            // Both keys must be present. A missing title returns false before anything is set, and
            // a missing content returns false after title has already been set.
            belnelix_classsave_function t = new belnelix_classsave_function();
            t.initfrombyte(con);
            bool state = true;
            int finger = t.find("title", 0);
            if (finger == -1)
            {
                state = false;
                return false;
            }
            else
                this.title = System.Text.Encoding.GetEncoding(936).GetString(t.savelist[finger].con);
            finger = t.find("content", 0);
            if (finger==-1)
            {
                state = false;
                return false;
            }
            else
                this.content = System.Text.Encoding.GetEncoding(936).GetString(t.savelist[finger].con);
            return state;
        }

        /// <summary>
        /// 将知识单词单元的类变量写入byte[]
        /// </summary>
        /// <returns></returns>
        public byte[] madetobyte()
        {
            belnelix_classsave_function t = new belnelix_classsave_function();
            // Text is written as code-page 936 bytes, so init must decode with the same code page
            // to get the same strings back.
            t.addsingle("title", System.Text.Encoding.GetEncoding(936).GetBytes(title));
            t.addsingle("content", System.Text.Encoding.GetEncoding(936).GetBytes(content));
            return t.makebyte();
        }
    }

    /// <summary>
    /// Holds the entries in insertion order. The private madetobyte/init pair is reached only
    /// through the compressed file methods.
    /// </summary>
    class knowledgelist
    {
        List<knowledge> list = new List<knowledge>();

        private byte[] madetobyte()
        {
            belnelix_classsave_function t = new belnelix_classsave_function();
            for (int i = 0; i < list.Count; i++)
                t.addsingle("list", list[i].madetobyte());
            return t.makebyte();
        }

        private bool init(byte[] con)
        {
            bool state = true;
            belnelix_classsave_function t = new belnelix_classsave_function();
            t.initfrombyte(con);
            int finger = 0;
            int localfinger;
            soundlist localsoundlist = new soundlist();
            //清空当然的单元链表
            list.Clear();
            // Each search restarts just past the last hit, so every "list" record is visited in
            // stored order. Entries missing their title or content key are dropped without notice,
            // and the method returns true in all cases.
            localfinger = t.find("list", finger);
            while (localfinger >= 0)
            {
                knowledge single = new knowledge();
                if (single.init(t.savelist[localfinger].con))
                    list.Add(single);
                finger = localfinger + 1;
                localfinger = t.find("list", finger);
            }
            return state;
        }

        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            // Only a failed read returns false. The result of init is not checked, and by then the
            // previous entries have already been cleared.
            if (con == null) return false;
            init(con);
            return true;
        }

        public bool savetofile_Compress(string filename)
        {
            bool state = belnelix_classsave_function.savefile_Compress(filename,this.madetobyte(),
                1);
            return state;
        }

        public List<string> showlist()
        {
            List<string> resultlist = new List<string>();
            foreach (knowledge item in list)
                resultlist.Add(item.title);
            return resultlist;
        }

        /// <summary>
        /// The first entry with an equal title gets its content replaced; otherwise a new entry is
        /// appended at the end.
        /// </summary>
        public void addorchange(string title, string content)
        {
            foreach (knowledge item in list)
            {
                if (item.title == title)
                {
                    item.content = content;
                    return;
                }
            }
            knowledge newsingle = new knowledge();
            newsingle.title = title;
            newsingle.content = content;
            list.Add(newsingle);
        }

        public string getcontent(string title)
        {
            foreach (knowledge item in list)
            {
                if (item.title == title)
                    return item.content;
            }
            // An unknown title and an entry whose content is empty both come back as "".
            return "";
        }

        /// <summary>
        /// 得到单词title，对应的html格式文件
        /// </summary>
        /// <param name="title">知识名称</param>
        /// <returns>Html格式文件，如果不存在该知识点，返回""</returns>
        public string gethtml(string title)
        {
            string titlecontent = "";
            //获得该词语对应的内容
            foreach (knowledge item in list)
            {
                // There is no break here, so with duplicate titles the last match supplies the
                // content. With no match the page is still built, with the heading and an empty
                // body.
                if (title == item.title)
                {
                    titlecontent = item.content;
                }
            }
            System.Text.StringBuilder sb = new StringBuilder(1024);
            sb.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head><body>\r\n");
            sb.AppendFormat("<h1><B><font size=\"6\">{0}</font></B></h1>\r\n", title);
            // Each \n becomes \n<br/> so line breaks show in the browser; for example "a\nb"
            // renders as two lines.
            sb.AppendFormat("{0}" , titlecontent.Replace("\n","\n<br/>"));
            sb.Append("</body></html>");
            return sb.ToString();
        }
    }//knowledgelist
}
