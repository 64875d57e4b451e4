/*
 * Keeps an inverted index from feature numbers below max_index_num to group ids, used to assign
 * content items to groups and to find related groups. checkandaddsingle counts how many of an
 * item's features each group shares. It assigns the best group when that count reaches yuzhi times
 * the item's feature count, and otherwise opens a new group numbered from bengroupid. getnewslist
 * writes a semicolon list of strongly overlapping group ids into the item, and showmaxindex
 * clusters the most populated feature lists. madetobyte and init save and restore the index,
 * bengroupid and indexlistnum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dalridor
{//获得新闻列表
    /// <summary>
    /// Pairs a running count (num) with a key (mark).
    /// </summary>
    class Obejct_int
    {
        public int num = 0;
        public int mark = 0;
    }
    class Obejct_list
    {
        /// <summary>
        /// If an entry with the same mark exists, the first such entry's num goes up by one. The
        /// incoming object is appended in every case, so a repeated mark leaves several entries,
        /// the earliest carrying the running count.
        /// </summary>
        public void add(Obejct_int single)
        {
            foreach(Obejct_int temp in list)
            {
                if (temp.mark == single.mark)
                {
                    temp.num++;
                    break;
                }
            }
            list.Add(single);
        }
        public void sort(int titlenum)
        {//按照其数量进行排序
            try {
                // The minimum count kept depends on titlenum: 4 gives 3, 5–10 give half, 11 or
                // more give a quarter, and anything else keeps titlenum itself. getnewslist passes
                // 100, so entries with num below 25 are removed.
                int keepmin = titlenum;
                if (titlenum >= 4 && titlenum <= 4) keepmin = titlenum - 1;
                if (titlenum >= 5 && titlenum <= 10) keepmin = titlenum / 2;
                if (titlenum >= 11) keepmin = titlenum / 4;
                // Walking backwards lets RemoveAt drop entries without shifting the ones still to
                // be checked.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (list[i].num < keepmin) list.RemoveAt(i);
                }
            } catch {}
            list.Sort(comparebynumthenmark);
        }
        public System.Collections.Generic.List<Obejct_int> list = new System.Collections.Generic.List<Obejct_int>();
        private static int comparebynumthenmark(Obejct_int x, Obejct_int y)
        {
            // Sorts by num descending, then by mark descending.
            if (y.num != x.num) return y.num.CompareTo(x.num);
            return y.mark.CompareTo(x.mark);
        }
    }

    /// <summary>
    /// Tallies group ids: an id seen before has its count raised, and a new id starts at 1.
    /// </summary>
    class getgroupnewsstore
    {
        public void add( int id)
        {
            foreach(Obejct_int temp in groupid)
            {
                if (temp.mark == id)
                {
                    temp.num++;
                    return;
                }
            }
            Obejct_int numbersave = new Obejct_int();
            numbersave.mark = id;
            numbersave.num++;
            groupid.Add(numbersave);
        }
        public void clearonetime()
        {
            // Drops ids seen only once, walking backwards so removals do not skip entries.
            for (int i = groupid.Count - 1; i >= 0; i--)
            {
                if (groupid[i].num <= 1) groupid.Remove(groupid[i]);
            }
        }
        public System.Collections.Generic.List<Obejct_int> groupid = new System.Collections.Generic.List<Obejct_int>();
    }
    //统计模块，采用索引的方式统计内容
    class index_list
    {//标题的分群化存储。以备将来搜索调用
        /// <summary>
        /// indexlist[feature] holds the ids of every group registered under that feature.
        /// </summary>
        private System.Collections.Generic.List<int>[] indexlist;
        /// <summary>
        /// Sets the array size at construction; feature numbers at or above it are ignored
        /// everywhere.
        /// </summary>
        public static int max_index_num = 50000;
        /// <summary>
        /// Id the next new group will receive, which also equals the number of groups created
        /// through checkandaddsingle.
        /// </summary>
        private int bengroupid = 0;
        /// <summary>
        /// Count of (feature, group) pairs added. indexlistmadetobyte sizes its buffer from it, so
        /// it must match the total length of all lists.
        /// </summary>
        private int indexlistnum = 0;
        /// <summary>
        /// Fraction of an item's features that a group must share for the item to join it.
        /// </summary>
        public double yuzhi = 0.8;
        public int show_have_comparegroup()
        {
            return indexlistnum;
        }
        public int show_have_groupnum()
         {
             return bengroupid;
         }
        public index_list()//初始化
        {
            indexlist = new System.Collections.Generic.List<int>[max_index_num];
            for (int i = 0; i < max_index_num; i++) indexlist[i] = new System.Collections.Generic.List<int>();
        }
        private byte[] indexlistmadetobyte()
        {
            // Each pair takes 8 bytes: the feature index, then the group id, each in
            // BitConverter's native byte order.
            byte[] ret = new byte[indexlistnum * 8];
            int totalnum = 0;
            for (int i = 0; i < max_index_num; i++)
            {
                byte[] indexbyte = BitConverter.GetBytes(i);
                foreach (int singlegoup in indexlist[i])
                {
                    byte[] groupidbyte = BitConverter.GetBytes(singlegoup);
                    Array.Copy(indexbyte, 0, ret, totalnum, 4);
                    totalnum += 4;
                    Array.Copy(groupidbyte, 0, ret, totalnum, 4);
                    totalnum += 4;
                }
            }
            return ret;
        }
        private int loadindexlist(byte[] ret, ref int loadnum)
        {
            loadnum = 0;
            int storenbumber = 0;
            int totalbyte = ret.Length;
            // A length that is not a multiple of 8 loads nothing and returns 0.
            if (totalbyte % 8 != 0) return storenbumber;
            int totalnum = 0;
            while (totalnum < totalbyte)
            {
                int index = BitConverter.ToInt32(ret, totalnum);
                totalnum += 4;
                int single = BitConverter.ToInt32(ret, totalnum);
                totalnum += 4;
                // Keeps a pair only when bengroupid minus the stored id is under 1,000,000; with
                // bengroupid 1,500,000, group 400,000 is dropped. The return value counts every
                // pair read, while loadnum counts the pairs kept.
                if(bengroupid - single < 1000000)
                {//采用相对的索引存储
                    indexlist[index].Add(single);
                    loadnum++;
                }
                storenbumber++;
            }
            return storenbumber;
        }
        #region 基本系统与其辅助函数
        /// <summary>
        /// Registers the group under each feature below max_index_num and counts each pair added.
        /// </summary>
        private void addsingle(int groupid, System.Collections.Generic.List<int> index)
        {
            foreach (int temp in index)
            {
                if (temp < max_index_num)
                {
                    indexlist[temp].Add(groupid);
                    indexlistnum++;
                }
            }
        }
        private int savenumfromtwolist(System.Collections.Generic.List<int> a,  System.Collections.Generic.List<int> b)
        {//从两个列表中统计相同个数
            // Counts the elements of a that also occur in b. Duplicates in a count each time, and
            // every element is compared against the whole of b.
            int totalnum = 0;
            foreach (int temp in a)
            {
                foreach (int temp2 in b)
                {
                    if (temp == temp2)
                    {
                        totalnum++;
                        break;
                    }
                }
            }
            return totalnum;
        }
        public void getnewslist(contentgeteigen single)
        {//用于匹配内容
            lock (this)
            {
                // Each matching feature adds a fresh count of 1 for each group listed under it,
                // and Obejct_list.add folds repeats into the first entry for that group.
                Obejct_list list = new Obejct_list();
                System.Collections.Generic.List<int> geteigen = single.show_geteigen();
                foreach (int index in geteigen)
                {
                    if (index >= max_index_num) continue;
                    foreach (int groupid in indexlist[index])
                    {
                        var newss = new Obejct_int();
                        newss.mark = groupid;
                        newss.num++;
                        list.add(newss);
                    }
                }
                // With 100 the threshold is 25, so groups sharing fewer than 25 features drop out
                // before sorting.
                list.sort(100);
                // Twenty percent of the item's features, rounded down: 30 features gives 6, and
                // only groups sharing more than 6 are written.
                int maxnum = geteigen.Count * 2 / 10;
                System.Text.StringBuilder info = new System.Text.StringBuilder(256);
                int t = 0;
                foreach (Obejct_int temp in list.list)
                {
                    if (temp.num > maxnum)
                    {
                        info.AppendFormat("{0};", temp.mark);
                        t++;
                    }
                    // The limit is checked after appending, so up to 101 ids can be written.
                    if (t > 100) break;
                }
                single.grouplist = info.ToString();
            }
        }
        public bool checkandaddsingle(contentgeteigen single)
        {//用于处理新添加内容的匹配，如果不能完全匹配则添加上去
            bool ret = false;
            lock (this)
            {
                // Maps a group id to the number of the item's features filed under that group.
                Dictionary<int, int> group = new Dictionary<int, int>();//没有相同属性的一体化
                System.Collections.Generic.List<int> geteigen = single.show_geteigen();
                foreach (int index in geteigen)
                {
                    if (index < max_index_num)
                    {
                        foreach (int groupid in indexlist[index])
                        {
                            if (group.Keys.Contains(groupid))
                            {
                                group[groupid] = group[groupid] + 1;
                            }
                            else group.Add(groupid, 1);
                        }
                    }
                }
                // With no overlapping group the maximum is 0, which prevents calling Max on an
                // empty sequence.
                int maxnum = group.Count == 0 ? 0 : group.Values.Max();
                // With 10 features and yuzhi 0.8 a group must share at least 8. With no features
                // the threshold is 0, but the dictionary is then empty and nothing is selected.
                int mightgroupcount = (int)(geteigen.Count * yuzhi);
                int selectgroupid = -2;
                if (mightgroupcount <= maxnum)
                {
                    // Picks the first group in enumeration order that has the top count, and -2
                    // remains the value meaning no match.
                    foreach (KeyValuePair<int, int> ss in group)
                    {
                        if (ss.Value == maxnum)
                        {
                            selectgroupid = ss.Key;
                            break;
                        }
                    }
                }
                // Check style 1 only reports the match, which may be -2, and leaves the index
                // unchanged.
                if (single.show_checkstyle() == 1)
                {//系统初始化的时候不添加数据
                    single.change_groupid(selectgroupid);
                    return ret;
                }
                // A new group's features are filed under bengroupid before it is incremented; this
                // is the only path that returns true.
                if (selectgroupid == -2)
                {//如果没找到合适的数据，则新建群类
                    addsingle(bengroupid, single.show_geteigen());
                    selectgroupid = bengroupid;
                    single.change_groupid(selectgroupid);
                    bengroupid++;
                    ret = true;
                    return ret;
                }
                else
                {
                    single.change_groupid(selectgroupid);
                }
            }
            return ret;
        }
        #endregion
        //获得单条最新数据
        private getgroupnewsstore getnewsgroup( System.Collections.Generic.List<int>[] rettemp, int[] getmark)
        {//类似比较法
            // rettemp holds candidate id lists and getmark flags the slots already used. The first
            // unused slot that shares more than 4 ids with at least one later unused slot is
            // merged with every later slot that does so, and all of them are flagged. Only that
            // one cluster is built per call.
            getgroupnewsstore ret = new getgroupnewsstore();
            for (int i = 0; i < getmark.Length; i++)
            {
                if (getmark[i] == 0 && rettemp[i] != null)
                {
                    int totalsamenum = 0;
                    for (int j = i + 1; j < getmark.Length; j++)
                    {
                        if (getmark[j] != 0 || rettemp[j] == null) continue;
                        int samenum = savenumfromtwolist(rettemp[i], rettemp[j]);
                        // This first pass only establishes that at least one partner exists before
                        // any merging starts.
                        if (samenum > 4) {totalsamenum++;}
                    }
                    if (totalsamenum >= 1)
                    {
                        getmark[i] = 1;
                        foreach (var temp in rettemp[i])
                        {
                            ret.add(temp);
                        }
                        for (int j = i + 1; j < getmark.Length; j++)
                        {
                            if (getmark[j] != 0 || rettemp[j] == null) continue;
                            int samenum = savenumfromtwolist(rettemp[i], rettemp[j]);
                            if (samenum > 4)
                            {
                                totalsamenum++;
                                foreach (var temp in rettemp[j])
                                {
                                    ret.add(temp);
                                }
                                getmark[j] = 1;
                            }
                        }
                        break;
                    }
                }
            }
            // Keeps only the ids that occur in more than one merged list. An empty result means no
            // slot formed a cluster.
            ret.clearonetime();
            return ret;
        }
        public System.Collections.Generic.List<getgroupnewsstore> showmaxindex()
        {
            lock (this)
            {
                int maxlistnum = 200;
                System.Collections.Generic.List<int>[] rettemp = new System.Collections.Generic.List<int>[maxlistnum];
                System.Array.Clear(rettemp, 0, maxlistnum);
                // Keeps up to 200 feature lists with at least 4 groups, ordered by size
                // descending. A list equal in size to an existing one goes ahead of it, and
                // shifting pushes the smallest off the end.
                foreach (System.Collections.Generic.List<int> temp in indexlist )//提取出最大前200个索引
                {
                    if (temp.Count < 4) continue;
                    for (int i = 0; i < maxlistnum; i++)
                    {
                        if (rettemp[i] == null)
                        {
                            rettemp[i] = temp;
                            break;
                        }
                        if (temp.Count >= rettemp[i].Count)
                        {
                            for (int j = maxlistnum - 1; j > i; j--)
                            {
                                rettemp[j] = rettemp[j - 1];
                            }
                            rettemp[i] = temp;
                            break;
                        }
                    }
                }
                int[] getmark = new int[maxlistnum];
                System.Array.Clear(getmark, 0, maxlistnum) ;
                //最简单直接的寻找最大数
                System.Collections.Generic.List<getgroupnewsstore> ss = new System.Collections.Generic.List<getgroupnewsstore>();
                getgroupnewsstore retfristgroup = getnewsgroup(rettemp, getmark);//第一组
                // Repeats until a call returns no ids; clusters with 4 or fewer ids are discarded.
                while(retfristgroup.groupid.Count != 0) {
                    if (retfristgroup.groupid.Count > 4) ss.Add(retfristgroup);
                    retfristgroup = getnewsgroup(rettemp, getmark);
                }
                return ss;
            }
        }
        public byte[] madetobyte()
        {
            //主要元素有三个，采用自带的二进制转换函数
            belnelix_classsave_function ss = new belnelix_classsave_function();
            lock (this)
            {
                ss.addsingle("indexlist", indexlistmadetobyte());
                ss.addsingle("bengroupid", BitConverter.GetBytes(bengroupid));
                ss.addsingle("indexlistnum", BitConverter.GetBytes(indexlistnum));
            }
            return ss.makebyte();
        }
        public bool init(byte[] con)
        {//初始化函数
            belnelix_classsave_function ss = new belnelix_classsave_function();
            ss.initfrombyte(con);
            bool ret = true;
            // bengroupid is read before the pair table because loadindexlist filters pairs by it.
            // If any key is missing, the field is set to -1 and false is returned.
            int pos = ss.find("bengroupid");
            if (pos >= 0)
            {
                bengroupid = BitConverter.ToInt32(ss.savelist[pos].con, 0);
            }
            else
            {
                bengroupid = -1;
                return false;
            }
            pos = ss.find("indexlistnum");
            if (pos >= 0)
            {
                indexlistnum = BitConverter.ToInt32(ss.savelist[pos].con, 0);
            }
            else
            {
                indexlistnum = -1;
                return false;
            }
            if (indexlistnum > 0)
            {
                pos = ss.find("indexlist");
                if (pos >= 0)
                {
                    int reloadnum = 0;
                    int loadnumber = loadindexlist(ss.savelist[pos].con, ref reloadnum );
                    // The number of pairs read must equal the saved count; indexlistnum then
                    // becomes the number actually kept. Loaded pairs are appended to the existing
                    // lists, not put in their place.
                    if (loadnumber != indexlistnum) return false;
                    indexlistnum = reloadnum;
                }
                else
                {
                    return false;
                }
            }
                return ret;
        }
        public bool loadfromfile(string filename)
        {//从磁盘文件中加载
            byte[] con = belnelix_classsave_function.loadtofileB(filename);
            // Returns false when the file loader gives back null.
            if (con == null) return false;
            return init(con);
        }
        public bool savetofile(string filename)
        {
            bool ret = belnelix_classsave_function.savetofileB(filename, madetobyte());
            return ret;
        }
    }
}
