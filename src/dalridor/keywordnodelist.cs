/*
 * Builds a forest of keyword nodes from (id, parent id, word) triples and uses the trees under its
 * "地区" and "类型" roots to tag news items. add places each word under its parent when that parent is
 * already present, and otherwise starts a new top-level node. trimlist then folds the top-level
 * nodes into their trees and caches the region words with their depths, plus the type words.
 * getkeyword relies on those caches, so trimlist must run after all adds and before any tagging.
 * checkkeyword uses chineseword, areaword and areaword2 to judge whether a region word in text
 * stands on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;

namespace dalridor
{
    /// <summary>
    /// One node of the forest: an id, a parent id (-1 marks a root), a word and its children. Every
    /// lookup below recurses depth-first through childlist.
    /// </summary>
    class singenode
    {
        public int id;
        public int fatherid;
        public string nodename;
        public List<singenode> childlist = new List<singenode>();
        public singenode(int in_id, int in_fatherid, string in_nodename)
        {
            id = in_id;
            fatherid = in_fatherid;
            nodename = in_nodename;
        }
        /// <summary>
        /// Searches this subtree depth-first for the node whose id is fatherid and adds a new child
        /// there. If a node already carries childid, the word counts as present and nothing is
        /// added. Returns false when neither is found, so the caller can start a new top-level
        /// node.
        /// </summary>
        public bool addchildsingle(int fatherid, int childid, string nodename)
        {
            if (fatherid == this.id)
            {
                singenode s = new singenode(childid, fatherid, nodename);
                childlist.Add(s);
                return true;
            }
            else if (this.id == childid)
            {
                return true;
            }
            foreach (singenode s in childlist)
            {
                if (s.addchildsingle(fatherid, childid, nodename))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Attaches an existing node, together with its subtree, under the first node in this
        /// subtree whose id equals its fatherid. trimlist uses this to merge top-level fragments.
        /// </summary>
        public bool addsingle(singenode childsingle)
        {
            if (childsingle.fatherid == id)
            {
                childlist.Add(childsingle);
                return true;
            }
            foreach (singenode s in childlist)
            {
                if (s.addsingle(childsingle)) return true;
            }
            return false;
        }
        /// <summary>
        /// Counts this node and all of its descendants.
        /// </summary>
        public int shownum()
        {
            int back = 1;
            foreach (singenode s in childlist)
            {
                back += s.shownum();
            }
            return back;
        }
        public bool ifcontain(string word)
        {
            if (nodename == word) return true;
            foreach (singenode s in childlist)
            {
                if (s.ifcontain(word)) return true;
            }
            return false;
        }
        /// <summary>
        /// Gives an answer only on a root: the id of the first direct child whose subtree contains
        /// word, which is the top-level branch the word falls under; otherwise -1.
        /// </summary>
        public int getfatherstyle(string word)
        {
            int back = -1;
            if (fatherid == -1)
            {
                foreach (singenode s in childlist)
                {
                    if (s.ifcontain(word))
                    {
                        back = s.id;
                        break;
                    }
                }
            }
            return back;
        }
        /// <summary>
        /// Same search as getfatherstyle, but returns that child's word, or "" when there is none.
        /// </summary>
        public string getfathername(string word)
        {
            string back = "";
            if (fatherid == -1)
            {
                foreach (singenode s in childlist)
                {
                    if (s.ifcontain(word))
                    {
                        back = s.nodename;
                        break;
                    }
                }
            }
            return back;
        }
        /// <summary>
        /// Finds the depth of word below this node. Each level adds one to a copy of num, and the
        /// copy is written back only along the path that finds the word, so a direct child gives
        /// num+1 and a grandchild num+2. When the word is absent, false is returned and num is
        /// unchanged.
        /// </summary>
        public bool showlayernum(string word, ref int num)
        {
            if (nodename == word) return true;
            foreach (singenode s in childlist)
            {
                int i = num;
                i++;
                if (s.showlayernum(word, ref i))
                {
                    num = i;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Collects every word in the subtree except the word of a node with a negative parent id,
        /// so a root's own name is left out; the set merges duplicates.
        /// </summary>
        public HashSet<string> shownodenamelist()
        {
            HashSet<string> a = new HashSet<string>();
            if (fatherid >= 0) a.Add(nodename);
            foreach (singenode s in childlist)
            {
                HashSet<string> b = s.shownodenamelist();
                foreach (string str in b) a.Add(str);
            }
            return a;
        }
    }
    /// <summary>
    /// 序节
    /// </summary>
    class keywordnodelist
    {
        /// <summary>
        /// 中文字序列
        /// </summary>
        public Hashtable chineseword = new Hashtable();
        /// <summary>
        /// 地区用词
        /// </summary>
        public Hashtable areaword = new Hashtable();
        /// <summary>
        /// Characters that, placed right after a deeper region word (laynum &gt; 2), confirm it as
        /// a match in checkkeyword; areaword plays the same role for shallow words that follow a
        /// Chinese character.
        /// </summary>
        public Hashtable areaword2 = new Hashtable();
        /// <summary>
        /// 序节列表
        /// </summary>
        public List<singenode> list = new List<singenode>();
        /// <summary>
        /// Region words from the "地区" tree, index-aligned with districtlaynum, which holds each
        /// word's depth; trimlist fills both.
        /// </summary>
        private List<string> districtkeyword = new List<string>();
        /// <summary>
        /// Words from the "类型" tree, filled by trimlist; getkeyword searches the style text for
        /// them.
        /// </summary>
        private HashSet<string> stylekeyword = new HashSet<string>();
        private List<int> districtlaynum = new List<int>();

        /// <summary>
        /// Fills chineseword with every two-byte code page 936 string made from lead bytes 176 to
        /// 247 and trail bytes 161 to 254, a 72 by 94 grid. checkkeyword asks it whether a
        /// neighbouring character belongs to that set.
        /// </summary>
        public keywordnodelist()
        {
            byte[] bt = new byte[2];
            for (byte a = 176; a <= 247; a++)
            {
                for (byte i = 161; i < 255; i++)
                {
                    bt[0] = a;
                    bt[1] = i;
                    string str = Encoding.GetEncoding(936).GetString(bt);
                    chineseword.Add(str, str);
                }
            }
            // With "在" removed, a region word that follows it is not treated as part of a longer
            // word.
            chineseword.Remove("在");
            areaword.Add("省", "省");
            areaword.Add("市", "市");
            areaword2.Add("区", "区");
            areaword2.Add("县", "县");
        }
        /// <summary>
        /// 添加一个词
        /// </summary>
        public void add(int fatherid, int childid, string nodename)
        {
            if (nodename == null) return;
            if (nodename.Length == 0) return;
            foreach (singenode s in list)
            {
                if (s.addchildsingle(fatherid, childid, nodename)) return;
            }
            singenode ss = new singenode(childid, fatherid, nodename);
            list.Add(ss);
        }
        /// <summary>
        /// 整理列表，整理后应该为父类为-1的元素群
        /// </summary>
        public void trimlist()
        {
            // Walks the top-level list from its end. Each node is merged into the subtree of an
            // earlier top-level node that holds its parent, or else into a tree already moved to
            // newlist, or else becomes a root in newlist. Because merged nodes bring their
            // subtrees, add calls need not come parent before child; a node whose parent never
            // appears stays a root.
            List<singenode> newlist = new List<singenode>();
            int num = list.Count;
            for (int i = num - 1; i >= 0; i--)
            {
                bool havetrimed = false;
                for (int index = 0; index < i; index++)
                {
                    //在元素集合中添加
                    if (list[index].addsingle(list[i]))
                    {
                        havetrimed = true;
                        break;
                    }
                }
                if (havetrimed)
                {
                    list.RemoveAt(i);
                    continue;
                }
                foreach (singenode s in newlist)
                {
                    if (s.addsingle(list[i]))
                    {
                        havetrimed = true;
                        break;
                    }
                }
                if (havetrimed)
                {
                    list.RemoveAt(i);
                    continue;
                }
                newlist.Add(list[i]);
                list.RemoveAt(i);
            }
            list = newlist;
            // Run this once, after all adds: districtkeyword is replaced here, but districtlaynum
            // is appended to, so the two stay aligned only on the first call.
            foreach (singenode node in list)
            {
                if (node.nodename == "地区")
                {
                    districtkeyword = node.shownodenamelist().ToList<string>();
                }
                if (node.nodename == "类型")
                {
                    stylekeyword = node.shownodenamelist();
                }
            }
            foreach (string s in districtkeyword)
            {
                int a = 0;
                // Depth under the region root, for example 1 for a direct child. A word that is
                // not found gets 100, which checkkeyword treats as a deep word (laynum > 2).
                if (!showlayernum(s, ref a))
                {
                    a = 100;
                }
                districtlaynum.Add(a);
            }
        }
        /// <summary>
        /// 计算序节里词的总数
        /// </summary>
        public int shownum()
        {
            int back = 0;
            foreach (singenode s in list)
            {
                back += s.shownum();
            }
            return back;
        }
        /// <summary>
        /// 试图排除新闻标题地址形式交错
        /// </summary>
        public string firstdealwithstyle(string str)
        {
            // The first run of CJK or Latin letters, up to where the next letter run begins, is
            // treated as a label; only its CJK and uppercase letters are kept. A label that is a
            // type word, or that contains "频道", leaves the text unchanged. A label containing "位置"
            // is dropped and the rest is processed again. Any other label is simply dropped. For
            // example, "位置 > 体育 新闻" loses "位置 > " and then keeps "体育 新闻" only if 体育 is a type
            // word; otherwise it becomes "新闻". Text with a single letter run comes back unchanged.
            try
            {
                if (str == null) return str;
                if (str.Length == 0) return str;
                bool firstin = false;
                bool nextword = false;
                string tmpstr = "";
                for (int i = 0; i < str.Length; i++)
                {
                    if ((str[i] >= (char)0x4E00 && str[i] <= (char)0x9FFF) || (str[i] >= 'A' && str[i] <= 'Z') || (str[i] >= 'a' && str[i] <= 'z') == true)
                    {
                        firstin = true;
                    }
                    else if (firstin)
                    {
                        nextword = true;
                    }
                    if (firstin && nextword &&
            ((str[i] >= (char)0x4E00 && str[i] <= (char)0x9FFF) ||
                (str[i] >= 'A' && str[i] <= 'Z') ||
                (str[i] >= 'a' && str[i] <= 'z')))
                    {
                        tmpstr = str.Substring(0, i);
                        string tmp = "";
                        foreach (char c in tmpstr)
                        {
                            if (
                                (
                                    (c >= (char)0x4E00 && c <= (char)0x9FFF) ||
                                    (c >= 'A' && c <= 'Z')
                                )
                            )
                            {
                                tmp += c;
                            }
                        }
                        tmpstr = tmp;
                        if (stylekeyword.Contains(tmp))
                        {
                            return str;
                        }
                        //如果与地址关联之后就停止返回
                        if ((tmpstr.IndexOf("位置") != -1))
                        {
                            str = str.Substring(i);
                            str = firstdealwithstyle(str);
                            break;
                        }
                        else if ((tmpstr.IndexOf("频道") != -1))
                        {
                            return str;
                        }
                        str = str.Substring(i);
                        break;
                    }

                }
                return str;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return str;
            }
        }
        /// <summary>
        /// 提取关键词，根据提取的关键词判断新闻类型
        /// </summary>
        public List<string> getkeyword(string tit, string con, string style, HashSet<string> stylelist)
        {
            // Returns region words and "新闻分类…" tags as a list, and adds category names to
            // stylelist as a side effect.
            style = firstdealwithstyle(style);
            HashSet<string> back = new HashSet<string>();
            // When both title and content are empty, region matching is skipped and only the style
            // step below runs.
            if (tit == "" && con == "")
            {

            }
            else
            {
                string title = similarcontentcompare.fristdealwithtitle(tit);
                // Content passes through delcontain once for each of the three bracket pairs, and
                // "北京时间" is removed, before any region word is searched.
                con = similarcontentcompare.delcontain(con, "【", "】", ".");
                con = similarcontentcompare.delcontain(con, "(", ")", ".");
                con = similarcontentcompare.delcontain(con, "（", "）", ".");
                con = con.Replace("北京时间", "");
                List<string> placeintitle = new List<string>();
                List<string> placeintitleandcontent = new List<string>();
                List<string> placeincontent = new List<string>();
                for (int i = 0; i < districtkeyword.Count; i++)
                {
                    string singledistrictkeyword = districtkeyword[i];
                    int laynum = districtlaynum[i];
                    // Result 1, a standalone match in the title, tags the region and marks the
                    // item domestic. Result 2, a possible part of a longer word, only records the
                    // word as a candidate.
                    switch (checkkeyword(singledistrictkeyword, title, laynum))
                    {
                        case 1:
                            back.Add(singledistrictkeyword);
                            placeintitle.Add(singledistrictkeyword);
                            stylelist.Add("地区国内");
                            back.Add("新闻分类国内");
                            break;
                        case 2:
                            placeintitle.Add(singledistrictkeyword);
                            placeintitleandcontent.Add(singledistrictkeyword);
                            break;
                    }
                    switch (checkkeyword(singledistrictkeyword, con, laynum))
                    {
                        case 1:
                            placeincontent.Add(singledistrictkeyword);
                            // A content match marks the item domestic only for shallow region
                            // words, those at depth 1 or 2.
                            if (laynum <= 2)
                            {
                                stylelist.Add("地区国内");
                                back.Add("新闻分类国内");
                            }
                            break;
                        case 2:
                            break;
                    }
                }
                // Title candidates from result 2 are accepted only when the title holds at least
                // two places and all of them fall under the same top-level region branch.
                if (placeintitle.Count > 1)
                {
                    if (checkcontentkeyword(placeintitle))
                    {
                        foreach (string st in placeintitleandcontent)
                        {
                            back.Add(st);
                        }
                    }
                }
                // Content places are added with a "正文内容" prefix, and only when there is exactly
                // one of them or all share one branch.
                if (checkcontentkeyword(placeincontent))
                {
                    foreach (string st in placeincontent)
                    {
                        back.Add("正文内容" + st);
                    }
                }

            }
            // Each type word found anywhere in the cleaned style adds a "新闻分类" tag, and adds to
            // stylelist the first-level category that holds it under the "类型" root.
            foreach (string st in stylekeyword)
            {
                if (style.IndexOf(st) >= 0)
                {
                    back.Add("新闻分类" + st);
                    foreach (singenode s in list)
                    {
                        if (s.nodename == "类型")
                        {
                            stylelist.Add(s.getfathername(st));
                        }
                    }
                }
            }
            // Conflicting 国内 and 国际 tags cancel each other: both are removed from stylelist and
            // from the result.
            if (stylelist.Contains("国内") && stylelist.Contains("国际"))
            {
                stylelist.Remove("国内");
                stylelist.Remove("国际");
                back.Remove("新闻分类国内");
                back.Remove("新闻分类国际");
            }
            return back.ToList<string>();
        }
        private bool checkcontentkeyword(List<string> contentkeywordlist)
        {
            // An empty list gives false and a single word gives true. Otherwise, every word's
            // branch id must equal the first branch that was found; leading words found in no
            // branch (-1) do not fix the branch, but such a word after a branch has been fixed
            // gives false.
            if (contentkeywordlist.Count == 0) return false;
            if (contentkeywordlist.Count == 1) return true;
            int fatherstyle = -1;
            foreach (string s in contentkeywordlist)
            {
                int tmpfather = getfatherstyle(s);
                if (fatherstyle == -1) fatherstyle = tmpfather;
                else if (fatherstyle != tmpfather) return false;
            }
            return true;
        }
        private int getfatherstyle(string word)
        {
            // Asks each root in turn; only roots (fatherid -1) give an answer, so the first root
            // whose branches hold the word supplies the id.
            int back = -1;
            foreach (singenode s in list)
            {
                back = s.getfatherstyle(word);
                if (back != -1)
                {
                    break;
                }
            }
            return back;
        }
        public int checkkeyword(string word, string con, int laynum)
        {
            // Checks every occurrence of word in con. Returns 1 as soon as an occurrence looks
            // standalone, 2 when some occurrences were found but none qualified, and 0 when the
            // word is absent or something throws. A shallow word (laynum ≤ 2) qualifies at the
            // start of the text or after a character outside chineseword; after such a character
            // it needs a following areaword character or the end of the text. A deeper word
            // qualifies only when it is not preceded by a chineseword character and is followed by
            // an areaword2 character or a character outside chineseword, or is at least three
            // characters long. For example, a depth-3 word at the start of the text followed by 区
            // returns 1.
            try
            {
                int back = 0;
                if (word == null || con == null) return back;
                int num1 = 0;
                while (true)
                {
                    int num = con.IndexOf(word, num1);
                    if (num == -1) break;
                    if (num == 0)
                    {
                        if (laynum > 2)
                        {

                            if ((num + word.Length < con.Length && areaword2.Contains(con.Substring(num + word.Length, 1))) || word.Length >= 3)
                            {
                                back = 1;
                                break;
                            }
                            if (num + word.Length < con.Length)
                            {
                                if (chineseword.Contains(con.Substring(num + word.Length, 1)))
                                {
                                    back = 2;
                                }
                                else
                                {
                                    back = 1;
                                    break;
                                }
                            }
                            else
                            {
                                back = 2;
                            }
                        }
                        else
                        {
                            back = 1;
                            break;
                        }
                    }
                    else if (chineseword.Contains(con.Substring(num - 1, 1)))
                    {
                        if (laynum > 2)
                        {
                            back = 2;
                        }
                        else
                        {
                            if (num + word.Length < con.Length)
                            {
                                if (areaword.Contains(con.Substring(num + word.Length, 1)))
                                {
                                    back = 1;
                                    break;
                                }
                                else
                                {
                                    back = 2;
                                }
                            }
                            else
                            {
                                back = 1;
                            }
                        }
                    }
                    else
                    {
                        //如果关键词后一个字是地域关联词
                        if (laynum > 2)
                        {
                            if (num + word.Length < con.Length)
                            {
                                if (areaword2.Contains(con.Substring(num + word.Length, 1)) || word.Length >= 3)
                                {
                                    back = 1;
                                    break;
                                }
                                else if (chineseword.Contains(con.Substring(num + word.Length, 1)))
                                {
                                    back = 2;
                                }
                                else
                                {
                                    back = 1;
                                    break;
                                }
                            }
                            else
                            {
                                back = 2;
                            }
                        }
                        else
                        {
                            back = 1;
                            break;
                        }
                    }
                    // The search resumes just after this occurrence, so overlapping occurrences
                    // are not examined.
                    num1 = num + word.Length;
                }
                return back;
            }
            catch
            {
                return 0;
            }
        }
        public bool showlayernum(string word, ref int num)
        {
            // Depth is looked up only under the first root named "地区"; with no such root the
            // result is false.
            foreach (singenode s in list)
            {
                if (s.nodename == "地区")
                {
                    return s.showlayernum(word, ref num);
                }
            }
            return false;
        }
    }
}
