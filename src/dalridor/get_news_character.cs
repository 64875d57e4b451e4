/*
 * Extracts fingerprint records from a news item's title and body so items can be matched later.
 * init must run first: it fills the title bigram set and two lists of sentence-ending fragments,
 * and it records their counts. showcharacterlist then hashes every entry into an 8-byte record.
 * The last two bytes of each record carry those counts and a type tag. The lists are never
 * cleared, so calling init again on the same instance adds to the earlier entries and counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using System.Diagnostics;


namespace dalridor
{
    class get_news_character
    {
        /// <summary>
        /// Caps on the title bigram set and on each content list. 25 fits in the six low bits of
        /// byte 6, and 15 fits in a four-bit nibble of byte 7, in the records built by
        /// showcharacterlist.
        /// </summary>
        private const int maxtitlecharacternum = 25;
        private const int maxconcharacternum = 15;
        public void init(string tit, string con)
        {
            string title = fristdealwithtitle(tit);

            // Every pair of adjacent CJK characters becomes a two-character entry. The set drops
            // repeats, so a title with a repeated pair yields fewer entries than pairs.
            for (int titlec = 1; titlec < title.Length; titlec++)
            {
                if (ifchineseword(title[titlec - 1]) && ifchineseword(title[titlec]))
                {
                    titlecharacterlist.Add(title.Substring(titlec - 1, 2));
                }
                if (titlecharacterlist.Count >= maxtitlecharacternum)
                {
                    break;
                }
            }
            titlecharacternum = titlecharacterlist.Count;

            //处理内容
            //删除掉img标签
            con = delcontain(con, "<img", ">");
            //处理内容，切成句子块 并前置一些去除方括号汉字
            string[] consplit = con.Split(new Char[] { '。', '？', '！', '.', '?', '!' });
            // The last piece of the split is skipped: it is the text after the final sentence
            // mark, or an empty string when the body ends with one.
            for (int titlec = 0; titlec < consplit.Length - 1; titlec++)
            {
                string condata = consplit[titlec];
                string[] conbr = condata.Split(new string[] { "<br/>" },StringSplitOptions.None);

                // When a sentence spans line breaks, only the part after the last <br/> is kept,
                // so text on earlier lines drops out.
                if(conbr.Length>1)
                {
                    condata = conbr[conbr.Length - 1].Trim();
                }

                condata = delcontain(condata, "【", "】");
                condata = delcontain(condata, "(", ")");
                condata = delcontain(condata, "（", "）");
                if(condata.Length>0)sentencelist.Add(condata);
            }
            HashSet<string> dataset = new HashSet<string>();
            HashSet<string> dataset2 = new HashSet<string>();
            foreach (var data in sentencelist)
            {
                string[] splitcondata = data.Split(new Char[] { '，', ',' });

                //第一次，8字
                string chieseword = getchinesestr(splitcondata[splitcondata.Length - 1]);
                // The last clause's CJK characters give their last eight as a sentence feature,
                // for example characters 5 to 12 of a 12-character clause. dataset keeps only the
                // first occurrence.
                if (chieseword.Length >= 8)
                {
                    if (dataset.Add(chieseword.Substring(chieseword.Length - 8, 8)))
                        consentencecharacterlist.Add(chieseword.Substring(chieseword.Length - 8, 8));
                }

                // The clause before the final comma, if there is one, gives its last six CJK
                // characters as a short feature, deduplicated through dataset2.
                if (splitcondata.Length > 1)
                {
                    chieseword = getchinesestr(splitcondata[splitcondata.Length - 2]);
                    //有前置逗号的文章
                    if (chieseword.Length >= 6)
                    {
                        if (dataset2.Add(chieseword.Substring(chieseword.Length - 6, 6)))
                            consmallsentencecharacterlist.Add(chieseword.Substring(chieseword.Length - 6, 6));
                    }
                }
            }
            // Each list is cut to its first 15 entries, so its count fits in four bits of byte 7.
            if (consentencecharacterlist.Count >= maxconcharacternum)
            {
                int rem = consentencecharacterlist.Count - maxconcharacternum;
                consentencecharacterlist.RemoveRange(maxconcharacternum, rem);
            }

            if (consmallsentencecharacterlist.Count >= maxconcharacternum)
            {
                int rem = consmallsentencecharacterlist.Count - maxconcharacternum;
                consmallsentencecharacterlist.RemoveRange(maxconcharacternum, rem);
            }
            con_sentence_num = consentencecharacterlist.Count;
            con_small_sentence_num = consmallsentencecharacterlist.Count;
        }


        private int titlecharacternum = 0;
        private int con_sentence_num = 0;
        private int con_small_sentence_num = 0;
        private List<string> sentencelist = new List<string>();
        private HashSet<string> titlecharacterlist = new HashSet<string>();
        private List<string> consentencecharacterlist = new List<string>();
        private List<string> consmallsentencecharacterlist = new List<string>();
        //去除所有非中文字
        private string getchinesestr(string con)
        {
            StringBuilder chinesestr = new StringBuilder(con.Length);
            foreach (var data in con)
            {
                if (ifchineseword(data)) chinesestr.Append(data);
            }

            return chinesestr.ToString();
        }
        //处理标题标点符号，xs：标题 全角  每角
        private string fristdealwithtitle(string title)
        {
            //处理标题
            try
            {
                // The full-width colon is preferred; the half-width one is looked for only when
                // the title has none.
                int titnum = title.IndexOf("：");
                if (titnum < 0) titnum = title.IndexOf(":");

                //xs：标题 全角必须去除，
                //每角先判断在分号之后才删除
                if (titnum >= 0)
                {
                    // Integer division makes this true only when the colon sits in the first half
                    // of the title. At length 10, a colon at index 3 gives 6 / 10 = 0 and the
                    // prefix through the colon is cut. A colon at index 5 gives 1 and the title is
                    // kept whole.
                    if (titnum * 2 / title.Length < 1)
                    {
                        title = title.Substring(titnum + 1, title.Length - titnum - 1);
                    }
                }
                //删除【】和()内的内容
                title = delcontain(title, "【", "】");
                title = delcontain(title, "(", ")");
                title = delcontain(title, "（", "）");

            }
            catch(Exception ex)
            {
                // On any exception, the title is returned as it stood, with whatever steps had
                // already run.
                Console.WriteLine(ex.Message);//异常处理       
                Console.WriteLine(ex.StackTrace);
            }
            return title;
        }
        //删除所有被包含的内容
        private string delcontain(string con, string pre, string prost)
        {
            // Each round removes everything from the first opening marker through the first
            // closing marker after it, then searches again, so repeated pairs all go. Only one
            // character of the closing marker is removed, and every closing marker passed in this
            // class is one character. A first opening marker with no closing marker after it stops
            // all further removal.
            while (true)
            {
                bool ifdelet = false;
                int prepos = con.IndexOf(pre);
                if (prepos >= 0)
                {
                    int strbkend = con.IndexOf(prost, prepos);
                    if (strbkend >= 0)
                    {
                        con = con.Substring(0, prepos) + con.Substring(strbkend + 1, con.Length - 1 - strbkend);
                        ifdelet = true;
                    }
                }
                if (!ifdelet) { break; }
            }
            return con;
        }
        private bool ifchineseword(char word)
        {
            //4e00-9fff
            if (word >= 0x4e00 && word <= 0x9fff)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //查看句子
        public List<string> showsentencelist()
        {
            // Returns the live list rather than a copy, so a caller's changes alter later
            // showcharacterlist output.
            return consentencecharacterlist;
        }
        public List<string> showsentencelist_small()
        {
            return consmallsentencecharacterlist;
        }
        public List<byte[]> showcharacterlist()
        {

            List<byte[]> con = new List<byte[]>();
            //最后12位，6位，4位，标题数，内容数
            byte value = (byte)((con_sentence_num << 4) | con_small_sentence_num);
            byte value2 = (byte)(titlecharacternum);
            //先用MD5计算特征值
            MD5 md5 = MD5.Create();
            string sim;
            byte[] backcon, backsim;
            foreach (var data in titlecharacterlist)
            {
                sim = data;
                backcon = new byte[8];
                // Bytes 0 to 3 are the first four MD5 bytes of the code page 936 text, and bytes 4
                // and 5 repeat bytes 2 and 3.
                backsim = md5.ComputeHash(System.Text.Encoding.GetEncoding(936).GetBytes(sim));
                Buffer.BlockCopy(backsim, 0, backcon, 0, 4);
                backcon[4] = backcon[2];
                backcon[5] = backcon[3];
                backcon[6] = value2; backcon[7] = value;
                // ORing with 0 leaves the tag bits at 00 for title records.
                backcon[6] = (byte)((backcon[6]) | (0x00));
                con.Add(backcon);
            }

            value2 = (byte)(titlecharacternum);
            foreach (var data in consentencecharacterlist)
            {
                sim = data;
                backcon = new byte[8];
                backsim = md5.ComputeHash(System.Text.Encoding.GetEncoding(936).GetBytes(sim));
                Buffer.BlockCopy(backsim, 0, backcon, 0, 4);
                backcon[4] = backcon[2];
                backcon[5] = backcon[3];
                backcon[6] = value2; backcon[7] = value;
                // With a title count of 20 (0x14), this byte becomes 0x54.
                backcon[6] = (byte)((backcon[6]) | (0x40));
                con.Add(backcon);
            }

            value2 = (byte)(titlecharacternum);
            foreach (var data in consmallsentencecharacterlist)
            {
                sim = data;
                backcon = new byte[8];
                backsim = md5.ComputeHash(System.Text.Encoding.GetEncoding(936).GetBytes(sim));
                Buffer.BlockCopy(backsim, 0, backcon, 0, 4);
                backcon[4] = backcon[2];
                backcon[5] = backcon[3];
                backcon[6] = value2; backcon[7] = value;
                backcon[6] = (byte)((backcon[6]) | (0x80));
                con.Add(backcon);
            }


            return con;
        }
    }
}
