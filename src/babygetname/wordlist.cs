/*
 * Keeps the candidate words loaded from a compressed file, together with an index by word and
 * three sets of converted readings grouped by level, and answers the lookups used when scoring
 * names. loadfromfile_Compress decodes each record through init and singleword.init. It then files
 * each entry's similarsound into badword (level 4), smallbadword (level 3) or word (any other
 * level). estimate and estimatestr convert a reading the same way and look it up in those sets.
 * select, getsingle, add and delword work on list alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace babygetname
{
    /// <summary>
    /// 用字列表
    /// </summary>
    public class wordlist
    {
        /// <summary>
        /// 用字列表
        /// </summary>
        private List<singleword> list = new List<singleword>();


        /// <summary>
        /// 返回二进制数组框架
        /// 2020.7.8 加
        /// </summary>
        /// <returns></returns>
        private Byte[] madetobyte()
        {
            // Each entry becomes one nested record under the same key "list", in list order, and
            // init reads them back by walking that key.
            dalridor.belnelix_classsave_function hcf = new dalridor.belnelix_classsave_function();
            for (int i = 0; i < list.Count; ++i)
            {
                hcf.addsingle("list", list[i].madetobyte());
            }
            return hcf.makebyte();
        }

        /// <summary>
        /// 初始化框架
        /// 2020.7.8 加
        /// </summary>
        /// <returns></returns>
        private bool init(Byte[] con)
        {
            bool iret = true;
            dalridor.belnelix_classsave_function hcf = new dalridor.belnelix_classsave_function();
            hcf.initfrombyte(con);
            int inumber = 0;
            // Find returns the first index at or after the start position, or -1. Starting at
            // index + 1 each time visits every entry once.
            int index = hcf.find("list", inumber);
            // A single soundlist is created here and shared by every record, so each similarsound
            // is built with the same mapping.
            soundlist soundlist = new soundlist();
            // list and wordindex are rebuilt from scratch here. badword, smallbadword and word are
            // not cleared, so after a second load they hold readings from both files.
            list.Clear();
            wordindex.Clear();
            while (index >= 0)
            {
                singleword singleword = new singleword("");
                // A record missing word, level or personchange is skipped. Among records with the
                // same word only the first is kept: two records for one word with levels 4 and
                // then 1 leave the level-4 entry.
                if(singleword.init(hcf.savelist[index].con, soundlist))
                {
                    if (wordindex.ContainsKey(singleword.word))
                    {
                        //排除重复字
                    }
                    else
                    {
                        wordindex.Add(singleword.word, singleword);
                        list.Add(singleword);
                    }
                }
                inumber = index + 1;
                index = hcf.find("list", inumber);
            }

            return iret;
        }

        /// <summary>
        /// 从指定压缩文件载入
        /// 2020.7.8加
        /// </summary>
        /// <param name="filename"></param>
        public bool loadfromfile_Compress(string filename)
        {
            Byte[] tempbyte = dalridor.belnelix_classsave_function.loadtofile_Compress(filename);
            // On a null byte array the current contents stay as they are and false is returned.
            if (tempbyte == null) return false; else
            {
                init(tempbyte);
                foreach(singleword single in list)
                {
                    // Level 4 goes to badword and level 3 to smallbadword, and every other level,
                    // including 0, goes to word. The sets hold readings, not words, so two entries
                    // with the same similarsound share one set member.
                    if (single.level == 4)
                    {
                        if (badword.Contains(single.similarsound) == false)
                        {
                            badword.Add(single.similarsound);
                        }
                    }
                    else if (single.level == 3)
                    {
                        if (smallbadword.Contains(single.similarsound) == false)
                        {
                            smallbadword.Add(single.similarsound);
                        }
                    }
                    else
                    {
                        if (word.Contains(single.similarsound) == false)
                        {
                            word.Add(single.similarsound);
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 导出到指定压缩文件
        /// 2020.7.8加
        /// </summary>
        /// <param name="filename"></param>
        public bool savetofile_Compress(string filename)
        {
            bool bret = dalridor.belnelix_classsave_function.savefile_Compress(filename, this.madetobyte(), 1);
            return bret;
        }

        /// <summary>
        /// 地方用字列表
        /// </summary>
        private Dictionary<string, singleword> wordindex = new Dictionary<string, singleword>();


        /// <summary>
        /// 敏感词汇
        /// hashset不允许重复
        /// </summary>
        private HashSet<string> badword = new HashSet<string>();
        /// <summary>
        /// 小评价词汇
        /// hashset不允许重复
        /// </summary>
        private HashSet<string> smallbadword = new HashSet<string>();
        /// <summary>
        /// 一般性词汇
        /// </summary>
        private HashSet<string> word = new HashSet<string>();

        /// <summary>
        /// 从列表中选择指定分数的字
        /// </summary>
        /// <param name="level">分数等级</param>
        /// <param name="all">是否考虑屏蔽字</param>
        /// <param name="localdict">缓冲文件，用于返回许多特定字情况</param>
        /// <param name="containword">是否带为字，对随意筛选用来做特定选词的工具</param>
        /// <returns></returns>
        public List<string> select(int level, bool all,dictlist localdict,string containword)
        {
            // Walks list in order and stops once 50 words are collected, so later matches are
            // never returned. With all false, entries whose personchange is non-zero are dropped.
            // An empty containword keeps every word of the level; otherwise the word must contain
            // it as a substring.
            List<string> iret = new List<string>();
            foreach (singleword sw in list)
            {
                if (iret.Count >= 50)
                {
                    //不用不停的往下搜索了
                    break;
                }
                if (all == false)
                {
                    //不考虑屏蔽字
                    if (sw.personchange != 0)
                    {
                        //过滤修改后的个性化字
                        continue;
                    }
                }
                if (sw.level == level)
                {
                    if (containword.Length > 0)
                    {
                        if (sw.word.IndexOf(containword) == -1)
                        {
                            //必须包含的情况下没发现包含
                            continue;
                        }
                    }
                    iret.Add(sw.word);
                }
            }
            return iret;
        }

        /// <summary>
        /// 获取单个字对象单元
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public singleword getsingle(string word)
        {
            // Linear search by exact string equality. The first match is returned, and null means
            // the word is not in list.
            foreach (singleword one in list)
            {
                if (one.word == word)
                {
                    return one;
                }
            }
            return null;
        }

        /// <summary>
        /// 删除对应汉字
        /// </summary>
        /// <param name="word"></param>
        public void delword(string word)
        {
            // Removal goes through getsingle, so a word not in list leaves everything unchanged.
            // Only list is changed, not wordindex or the sound sets.
            singleword si = getsingle(word);
            if (si != null)
            {
                list.Remove(si);
            }            
        }


        /// <summary>
        /// 增加一条列表记录
        /// </summary>
        /// <param name="word"></param>
        /// <param name="wordsound"></param>
        /// <param name="level"></param>
        /// <returns>true:成功 false:失败</returns>
        public bool add(string word,string wordsound,int level)
        {
            // A repeated word is refused. The new entry has personchange 0 and no similarsound,
            // and it enters neither wordindex nor the sound sets.
            foreach(singleword single in list)
            {
                if(single.word==word)
                    return false;
            }

            singleword _single = new singleword(word);
            _single.level = level;
            _single.wordsound = wordsound;
            list.Add(_single);           
            return true;
        }


        /// <summary>
        /// 更新读音 针对不带读音的情况 2020.6.7
        /// </summary>
        /// <param name="dict"></param>
        public void updatesound(dictlist dict)
        {
            foreach(singleword single in list)
            {
                // Only entries with no reading yet and exactly two characters are filled. Each
                // character is looked up in dict, and wordsound is set to the two readings joined
                // by a comma, as in "a,b", only when both lookups succeed. If either lookup gives
                // null, the entry keeps its empty reading.
                if (single.wordsound.Length > 0) continue;
                if (single.word.Length != 2) continue;
                List<single_dict> singlelist = new List<single_dict>();
                foreach (char one in single.word)
                {
                    single_dict tempdict = dict.get_single_dict(one.ToString());
                    if(tempdict!=null)
                    {
                        singlelist.Add(tempdict);
                    }
                }
                if(singlelist.Count==2)
                {
                    string tempstr = singlelist[0].getsinglepinyin(false) + "," + singlelist[1].getsinglepinyin(false) ;
                    single.wordsound = tempstr;
                }
            }
           
        }

        /// <summary>
        /// 估价读音
        /// </summary>
        /// <returns></returns>
        public int estimate(string sound, soundlist yinbiao)
        {
            int iret = 0;
            StringBuilder strtemp = new StringBuilder(36);
            // The reading is converted character by character with the same yinbiao.change used
            // when loading, so the result is comparable with the stored similarsound values.
            foreach (char item in sound)
            {
                //加密读音声调进行初始化
                char ablechar = yinbiao.change(item);
                strtemp.Append(ablechar);
            }
            // badword is checked first, so a reading present in both sets scores -10. A reading in
            // neither set scores 0.
            if (badword.Contains(strtemp.ToString()))
            {
                iret = -10;
            }
            else if (smallbadword.Contains(strtemp.ToString()))
            {
                iret = -2;
            }
            return iret;
        }

        /// <summary>
        /// 估价读音描述
        /// </summary>
        /// <returns></returns>
        public string estimatestr(string sound, soundlist yinbiao,string nameword)
        {
            // Lookup order: level-4 words sharing the sound, then level-3 words, then the wordinfo
            // of nameword from wordindex. When none applies, the result is "".
            string iret = "";
            StringBuilder strtemp = new StringBuilder(36);
            foreach (char item in sound)
            {
                //加密读音声调进行初始化
                char ablechar = yinbiao.change(item);
                strtemp.Append(ablechar);
            }
            // The matching words of the chosen level are joined with commas in list order. For
            // example, two level-4 entries A and B with the same converted reading give "A,B".
            if (badword.Contains(strtemp.ToString()))
            {
                foreach(singleword item in list)
                {
                    if (item.level != 4)
                        continue;
                    // The comparison is against the similarsound set at load time. Entries added
                    // later through add have an empty similarsound, so they never match a
                    // non-empty reading.
                    if (item.similarsound == strtemp.ToString())
                    {
                        if (iret.Length != 0)
                        {
                            iret += ",";
                        }
                        iret += item.word;
                    }
                }
            }
            else if (smallbadword.Contains(strtemp.ToString()))
            {
                foreach (singleword item in list)
                {
                    if (item.level != 3)
                        continue;
                    if (item.similarsound == strtemp.ToString())
                    {
                        if (iret.Length != 0)
                        {
                            iret += ",";
                        }
                        iret += item.word;
                    }
                }
            }else if(wordindex.ContainsKey(nameword))
            {
                //单个字的情况 2020.11.4 修复
                iret += wordindex[nameword].wordinfo;
            }
            return iret;
        }

        /// <summary>
        /// 修改指定字的指定释义 2020.11.4 
        /// </summary>
        /// <param name="word">指定字</param>
        /// <param name="con">字的释义</param>
        public void changewordinfo(string word, string con)
        {
            // Only words loaded from a file are in wordindex. Words added with add are ignored
            // here. wordindex holds the same objects as list, so the change also shows through
            // list.
            if(wordindex.ContainsKey(word))
            {
                wordindex[word].wordinfo = con;
            }
        }

    }
}
