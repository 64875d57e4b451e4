/*
 * Derives short key strings and integer features from article text and titles, for comparing
 * similar articles. The string form of sentencenum cuts text into sentences, keeps only CJK
 * characters and turns them into 16 short keys. sentencetitle instead produces distinct
 * two-character pairs from a title, skipping screened words. geteigenvalue and geteigenvalue2 map
 * the first two characters of each key to an integer below index_list.max_index_num, using a
 * string hash or MD5. fristdealwithtitle and delcontain trim a title's prefix and bracketed parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace dalridor
{
    /// <summary>
    /// 相似文章处理类
    /// </summary>
    class similarcontentcompare
    {
        /// <summary>
        /// 文章可能分成句子的个数
        /// </summary>
        static int max_sentence_num = 16;
        /// <summary>
        /// 统计句子的长度
        /// </summary>
        /// <param name="con">在ASC||||中的十进制ASC码</param>
        /// <param name="singlesentence">句子特征</param>
        /// <returns></returns>
        public static int sentencenum(byte[] con,sentenceend singlesentence)
        {
            // Counts sentences in code-page 936 bytes. An end mark adds one only when at least one
            // character came before it since the last count, and text after the last mark is not
            // counted; for example "你好。再见" gives 1.
            int result=0;
            int length=0;
            if (con == null || con.Length==0) return result;
            int finger=0;
            int max=con.Length;
            while(finger<max)
            {
                if (singlesentence.ifsentenceend(con, finger))
                {
                    if (length > 0)
                    {
                        result++;
                        length = 0;
                    }
                }
                // A byte above 128 starts a two-byte character and moves two bytes. length counts
                // characters, not bytes, and also takes in the end mark itself.
                if (con[finger] > 128)
                {
                    finger += 2;
                    length++;

                }
                else
                {
                    finger++;
                    length++;
                }
            }
            return result;
        }

        /// <summary>
        /// 得到所有长度为偶数的组合，其中奇数长度的，存储的字符串以啊结尾，不足8位补充啊字符
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public static string[] sentencenum(string con)
        {
            string[] result = new string[max_sentence_num];
            Array.Clear(result, 0, max_sentence_num);
            try
            {
                //处理句子
                int finger = 0;
                // End marks split sentences, while commas only restart the current clause. Each
                // first-pass key therefore comes from the last clause of a sentence.
                char[] find = new char[] { '。', '？', '！', '.', '?', '!' };
                char[] autofind = new char[] { '，', ',' };
                StringBuilder list = new StringBuilder(100);
                for (int i = 0; i < con.Length; i++)
                {
                    char single = con[i];
                    bool state1 = false;
                    foreach (char item1 in find)
                    {
                        if (single == item1)
                        {
                            state1 = true;
                            break;
                        }
                    }
                    foreach (char item1 in autofind)
                    {
                        if (single == item1)
                        {
                            list.Remove(0, list.Length);
                            break;
                        }
                    }
                    if (state1)
                    {
                        // A clause with at least 9 CJK characters keeps only its last 9; for
                        // example 12 characters drop the first 3. Shorter clauses produce nothing.
                        if (list.Length >=9)
                        {
                            list.Remove(0, list.Length-9);
                            result[finger] = list.ToString();
                            finger++;
                            // The array is returned as soon as all 16 slots are filled; this is
                            // the only way the method returns a non-null result.
                            if (finger >= max_sentence_num)
                                return result;
                        }
                        list.Remove(0, list.Length);
                    }
                    else
                    {
                        if (single >= 0x4e00 && single <= 0x9fa4)
                            list.Append(single);
                    }
                }
                list.Remove(0, list.Length);
                // firstpassnum records how many 9-character tail keys the first pass produced. The
                // derivation steps below slice only those keys.
                int firstpassnum = finger;
                string lastclause = "";
                for (int i = 0; i < con.Length; i++)
                {
                    char single = con[i];
                    bool state1 = false;
                    foreach (char item1 in find)
                    {
                        if (single == item1)
                        {
                            state1 = true;
                            break;
                        }
                    }
                    foreach (char item1 in autofind)
                    {
                        if (single == item1)
                        {
                            // On each comma the clause just ended is kept, so at a sentence end
                            // lastclause holds the clause before the final one.
                            lastclause = list.ToString();
                            list.Remove(0, list.Length);
                            break;
                        }
                    }
                    if (state1)
                    {
                        if (list.Length >= 9)
                        {
                            // A key is added only when both the final clause and the clause before
                            // it have 9 or more characters. The key is the first 9 characters of
                            // the earlier clause.
                            if (lastclause.Length >= 9)
                            {
                                result[finger] = lastclause.Substring(0, 9);
                                finger++;
                                if (finger >= max_sentence_num)
                                    return result;
                            }

                        }
                        list.Remove(0, list.Length);
                        lastclause = "";
                    }
                    else
                    {
                        if (single >= 0x4e00 && single <= 0x9fa4)
                            list.Append(single);
                    }
                }
                // When fewer than 15 first-pass keys exist, more keys are derived from them.
                // Two-character slices are taken at offsets 2, 4, 6, 1, 3, 5 and 7, covering every
                // first-pass key at one offset before the next. Then single characters joined with
                // 啊 are added until 16 slots are filled.
                if (firstpassnum < max_sentence_num-1)
                {
                    
                    // For example, with 2 first-pass keys and 1 second-pass key, finger starts at
                    // 3. Offset 2 fills slots 3 and 4, offset 4 fills 5 and 6, and so on, until
                    // offset 7 fills slot 15 and the array is returned.
                    for (int i = 0; i < firstpassnum; i++)
                    {
                        result[finger] = result[i].Substring(2, 2);
                        finger++;
                        if (finger >= max_sentence_num)
                            return result;
                    }
                    for (int i = 0; i < firstpassnum; i++)
                    {
                        result[finger] = result[i].Substring(4, 2);
                        finger++;
                        if (finger >= max_sentence_num)
                            return result;
                    }
                    for (int i = 0; i < firstpassnum; i++)
                    {
                        result[finger] = result[i].Substring(6, 2);
                        finger++;
                        if (finger >= max_sentence_num)
                            return result;
                    }
                    for (int i = 0; i < firstpassnum; i++)
                    {
                        result[finger] = result[i].Substring(1, 2);
                        finger++;
                        if (finger >= max_sentence_num)
                            return result;
                    }
                    for (int i = 0; i < firstpassnum; i++)
                    {
                        result[finger] = result[i].Substring(3, 2);
                        finger++;
                        if (finger >= max_sentence_num)
                            return result;
                    }
                    for (int i = 0; i < firstpassnum; i++)
                    {
                        result[finger] = result[i].Substring(5, 2);
                        finger++;
                        if (finger >= max_sentence_num)
                            return result;
                    }
                    for (int i = 0; i < firstpassnum; i++)
                    {
                        result[finger] = result[i].Substring(7, 2);
                        finger++;
                        if (finger >= max_sentence_num)
                            return result;
                    }
                    for (int i = 0; i < firstpassnum; i++)
                    {
                        con=result[i];
                        for (int j = 0; j < con.Length; j++)
                        {
                            char single = con[j];
                            result[finger] = single + "啊";
                            finger++;
                            if (finger >= max_sentence_num)
                                return result;
                        }
                    }
                }
                // Reached when the text yields too few keys to fill all 16 slots, including when
                // it yields none. Any exception also gives null.
                return null;
            }
            catch
            {
                return null;
            }
        }

        public static string delcontain(string con,string pre,string prost)
        {
            // Only the first pre and the first prost are used. The text from pre through the first
            // character of prost is removed; for example "a【b】c" becomes "ac". If prost comes
            // first or either is missing, con is returned unchanged.
            int preindex=con.IndexOf(pre);
            int prostindex=con.IndexOf(prost);
            if ((preindex>=0)&&(prostindex>=0))
            {
                if (prostindex >= preindex)
                {
                    con = con.Substring(0, preindex) + con.Substring(prostindex + 1, con.Length - 1 - prostindex);
                }
            }
            return con;
        }

        /// <summary>
        /// Makes the same cut as the three-argument form, with replace inserted where the removed
        /// span was.
        /// </summary>
        public static string delcontain(string con, string pre, string prost,string replace)
        {
            int preindex=con.IndexOf(pre);
            int prostindex=con.IndexOf(prost);
            if ((preindex>=0)&&(prostindex>=0))
            {
                if (prostindex >= preindex)
                {
                    con=con.Substring(0,preindex)+replace + 
                        con.Substring(prostindex+1,con.Length-1-prostindex);
                }
            }
            return con;
        }
        
        /// <summary>
        /// 对文章标题进行处理，主要分两步，1处理：号后的内容 2去除【】间的内容
        /// </summary>
        /// <param name="title">待处理的文章标题</param>
        /// <returns></returns>
        public static string fristdealwithtitle(string title)
        {
            //处理冒号
            int index1 = title.IndexOf("：");
            // The full-width colon is tried first; the ASCII colon is used only when no full-width
            // one exists.
            if (index1 < 0) index1 = title.IndexOf(":");
            // The integer test below holds when the colon sits before the middle of the title, and
            // then only the text after the colon is kept. For example, index 2 in a 10-character
            // title gives 4/10 = 0. A colon in the second half leaves the title whole.
            if (index1 >= 0)
            {
                //用来保证：都比较靠近开头
                if ((index1 * 2) / title.Length < 1)
                {
                    title = title.Substring(index1 + 1, title.Length - index1 - 1);
                }

            }
            //处理【】
            title = delcontain(title, "【", "】");
            //处理
            title = delcontain(title, "(", ")");
            title = delcontain(title, "（", "）");
            return title;
        }

        /// <summary>
        /// 将文件根据，。？！进行切分，分八个字符一组
        /// </summary>
        /// <param name="title">文章标题</param>
        /// <returns></returns>
        public static List<string> sentencetitle(string title)
        {
            // Pairs are kept in first-seen order, and each appears only once.
            List<string> sendence = new List<string>();
            deletewordlist wlist = new deletewordlist();

            char[] split = new char[] { '。', '？', '！', '.', '?', '!', '，', ',' };
            char pre = ' ';
            char pro = ' ';
            bool state = false;
            for (int i = 0; i < title.Length; i++)
            {
                state = false;
                foreach (char splititem in split)
                {
                    if (title[i] == splititem)
                    {
                        state = true;
                        break;
                    }
                }
                if (state == true)
                {
                    pre = ' ';
                    pro = ' ';
                    continue;
                }
                else if (title[i]>=0x4e00&&title[i]<=0x9fa4)
                {
                    // pre and pro slide along a run of CJK characters, so each adjacent pair in
                    // the run is considered. Punctuation or any other character resets both, so no
                    // pair spans across them.
                    pre = pro;
                    pro = title[i];
                    if (pre != ' ')
                    {
                        string oneres = "";
                        oneres = pre.ToString() + pro.ToString();
                        
                        //查找本句子是否已重复，如果存在，查找下一个句子，如果不存在该句，继续查找是否存在屏蔽词汇
                        if (wlist.ifdeleteword(oneres))
                        {
                            // A screened pair is skipped without resetting the window; for example
                            // "银行利率" yields "行利" and "利率" but not "银行".
                            continue;
                        }
                        bool existonlist = false;
                        foreach (string item in sendence)
                        {
                            if (item == oneres)
                            {
                                existonlist = true;
                                break;
                            }
                        }
                        if (existonlist == false)
                            sendence.Add(oneres);
                    }
                }
                else
                {
                    pre = ' ';
                    pro = ' ';
                    continue;
                }
            }
            return sendence;
        }

        public static int[] geteigenvalue(string[] sentence)
        {
            int[] result = new int[sentence.Length];
            try
            {
                int finger = 0;
                foreach (string item1 in sentence)
                {
                    // An item shorter than two characters throws, and the catch turns the whole
                    // result into null.
                    string resulttitle = item1.Substring(0, 2);
                    result[finger] =System.Math.Abs( resulttitle.GetHashCode()) % index_list.max_index_num;
                    finger++;
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        public static int[] geteigenvalue(List<string> sentence)
        {
            int[] result = new int[sentence.Count];
            try
            {
                int finger = 0;
                foreach (string item1 in sentence)
                {
                    string resulttitle = item1.Substring(0, 2);
                    result[finger] = System.Math.Abs( resulttitle.GetHashCode()) % index_list.max_index_num;
                    finger++;
                }

                return result;

            }
            catch
            {
                return null;
            }
        }

        public static int[] geteigenvalue2(List<string> sentence)
        {
            MD5 tmd5 = MD5.Create();
            int[] result = new int[sentence.Count];
            try
            {
                int finger = 0;
                foreach (string item1 in sentence)
                {
                    string resulttitle = item1.Substring(0, 2);
                    // The first two characters are encoded with code page 936 and hashed with MD5.
                    // The first four hash bytes are read as an unsigned integer, so the value is
                    // non-negative before the modulo and does not depend on string.GetHashCode.
                    byte[] signed=tmd5.ComputeHash(System.Text.Encoding.GetEncoding(936).GetBytes(resulttitle));
                    result[finger] = (int)(BitConverter.ToUInt32(signed, 0) % index_list.max_index_num);
                    finger++;
                }
                return result;

            }
            catch
            {
                return null;
            }

        }
    }
}
