/*
 * Collects the distinct pinyin syllables of a character dictionary into a table, sorts them into
 * two levels of groups, and saves and loads the table through belnelix_classsave_function.
 * singledictsound is one syllable with its id and two group ids, written as named records.
 * dictsoundgroup nests one "list" record per syllable beside its counters and writes the result to
 * a compressed file. The dictionary-based init builds an ungrouped table, and showmanagelist,
 * newid1 and similar then assign group 1 ids. get_soundgroupid2 derives group 2 ids by reading
 * those group 1 ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using dalridor;

namespace babygetname
{
    /*
     单个音节，发音相同会专门指向一个id
     */
    public class singledictsound
    {
        public string sound = "";
        /// <summary>
        /// Set to the entry's index by the dictionary-based init; both group ids start at -1, which
        /// the grouping methods treat as not yet assigned.
        /// </summary>
        public int id = 0;
        // 音节分组
        public int soundgroupid1 = -1;
        // 所有音节均带声调分组
        public int soundgroupid2 = -1;

        /// <summary>
        /// The syllable is stored as code page 936 bytes and each integer as BitConverter's four
        /// bytes; init reads back the same names with the same encodings.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.addsingle("sound", Encoding.GetEncoding(936).GetBytes(this.sound));
            classsave.addsingle("id", BitConverter.GetBytes(id));
            classsave.addsingle("soundgroupid1", BitConverter.GetBytes(soundgroupid1));
            classsave.addsingle("soundgroupid2", BitConverter.GetBytes(soundgroupid2));
            return classsave.makebyte();
        }

        /// <summary>
        /// Each field is found by name starting from the first record; a missing one leaves that
        /// field unchanged and makes the result false, while the rest are still read.
        /// </summary>
        public bool init(byte[] con)
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.initfrombyte(con);
            bool ret = true;

            int x = classsave.find("sound", 0);
            if (x == -1)
            {
                ret = false;
            }
            else
            {
                this.sound = Encoding.GetEncoding(936).GetString(classsave.savelist[x].con);
            }

            x = classsave.find("id", 0);
            if (x == -1)
            {
                ret = false;
            }
            else
            {
                this.id = BitConverter.ToInt32(classsave.savelist[x].con, 0);
            }

            x = classsave.find("soundgroupid1", 0);
            if (x == -1)
            {
                ret = false;
            }
            else
            {
                this.soundgroupid1 = BitConverter.ToInt32(classsave.savelist[x].con, 0);
            }

            x = classsave.find("soundgroupid2", 0);
            if (x == -1)
            {
                ret = false;
            }
            else
            {
                this.soundgroupid2 = BitConverter.ToInt32(classsave.savelist[x].con, 0);
            }
            return ret;
        }
    }
    public class dictsoundgroup
    {
        /// <summary>
        /// id1 is the next free group 1 id, advanced by newid1; id2 is saved and loaded but not
        /// changed by any method here.
        /// </summary>
        private int id1 = 0;
        private int id2 = 0;

        private List<singledictsound> list = new List<singledictsound>();

        /// <summary>
        /// Every syllable becomes a nested record under the repeated name "list", in table order.
        /// </summary>
        byte[] madetobyte()
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.addsingle("id1", BitConverter.GetBytes(this.id1));
            classsave.addsingle("id2", BitConverter.GetBytes(this.id2));
            //加入全部
            for (int n = 0; n < this.list.Count; n++)
            {
                classsave.addsingle("list", this.list[n].madetobyte());
            }
            return classsave.makebyte();
        }

        bool init(byte[] con)
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.initfrombyte(con);
            bool ret = true;
            
            this.list.Clear();
            // Walks all "list" records by searching again from one past each hit. The table is
            // cleared first, so loading replaces it, and an entry whose own init returns false is
            // dropped rather than kept with defaults.
            int p = classsave.find("list", 0);
            while (p >= 0)
            {
                singledictsound showsound = new singledictsound();
                if (showsound.init(classsave.savelist[p].con))
                {
                    this.list.Add(showsound);
                }
                int k = p + 1;
                p = classsave.find("list", k);
            }
            // Missing counters make the result false, but the list loaded above is kept.
            int x = classsave.find("id1", 0);
            if (x == -1)
            {
                ret = false;
            }
            else
            {
                this.id1 = BitConverter.ToInt32(classsave.savelist[x].con, 0);
            }
            x = classsave.find("id2", 0);
            if (x == -1)
            {
                ret = false;
            }
            else
            {
                this.id2 = BitConverter.ToInt32(classsave.savelist[x].con, 0);
            }
            return ret;
        }

        public bool loadfromfile_Compress(String filename)
        {
            // Returns true whenever the loader yields bytes, whatever init reports.
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null) return false;
            this.init(con);
            return true;
        }
        public bool savetofile_Compress(String filename)
        {
            bool ret =belnelix_classsave_function.savefile_Compress(filename, this.madetobyte(), 1);
            return ret;
        }

        // 基于字库创建发音库
        public void init(dictlist localdict)
        {
            HashSet<string> all = new HashSet<string>();
            foreach (single_dict show in localdict.list)
            {
                // pinyin 有可能是 ju,ki 之类的
                String[] allwords = show.pinyin.Split(',');
                foreach (String word in allwords)
                {
                    // Empty pieces, such as the one after the comma in "ju," are skipped; the set
                    // keeps each syllable once across all characters.
                    if (word == "") continue;
                    all.Add(word);
                }
            }
            // 创建新的资料库
            this.list.Clear();
            int p = 0;
            foreach (String show in all)
            {
                singledictsound single = new singledictsound();
                single.id = p;
                single.sound = show;
                this.list.Add(single);
                p++;
            }
        }



        // 给出在分组1中无分组的数据
        public List<String> showmanagelist()
        {
            // After gathering the ungrouped syllables, each one that matches no grouped syllable
            // under change() gets a fresh group; the second pass returns those still ungrouped so
            // the caller can place them with similar. Groups are handed out inside the loop, so
            // order matters: if "zhan" comes first it gets a new group, and "zan" then matches it
            // and is returned.
            List<String> ret = new List<string>();
            foreach (singledictsound show in this.list)
            {
                if (show.soundgroupid1 == -1) ret.Add(show.sound);
            }
            foreach (String show in ret)
            {
                var similarlist = this.showsimilarlist(show);
                if (similarlist.Count == 0)
                {
                    this.newid1(show);
                }
            }
            ret = new List<string>();
            foreach (singledictsound show in this.list)
            {
                if (show.soundgroupid1 == -1) ret.Add(show.sound);
            }
            return ret;
        }

        // 找到还没转换发音的池子
        public List<string> showwithoutsound(dictsoundlist soundlists)
        {
            var ret = new List<string>();
            soundlist classsoundlist = new soundlist();
            foreach (singledictsound single in this.list)
            {
                if (soundlists.getsound(classsoundlist.outchangpingyin(single.sound))==null)
                {
                    ret.Add(single.sound);
                }
            }
            return ret;

        }

        /// <summary>
        /// Folds near sounds together: it drops one trailing g, then turns zh, ch and sh into z, c
        /// and s, so "zhang" becomes "zhan" and then "zan". The input must not be empty, since its
        /// last character is read.
        /// </summary>
        public String change(String sound)
        {
            // 忽略平翘的不同
            if (sound[sound.Length - 1] == 'g') sound = sound.Remove(sound.Length - 1);
            sound = sound.Replace("zh", "z");
            sound = sound.Replace("ch", "c");
            sound = sound.Replace("sh", "s");
            return sound;
        }

        /// <summary>
        /// Compares folded forms and returns at most one syllable per group 1 id, the first in
        /// table order; ungrouped entries never match, including the input itself.
        /// </summary>
        public List<String> showsimilarlist(String sound)
        {
            sound = this.change(sound);
            List<String> ret = new List<string>();

            HashSet<int> usedgroupid = new HashSet<int>();
            foreach (singledictsound show in this.list)
            {
                if (show.soundgroupid1 == -1)
                {
                    continue;
                }
                else
                {
                    if (usedgroupid.Contains(show.soundgroupid1))
                    {
                        continue;
                    }

                    if (this.change(show.sound) == sound)
                    {
                        ret.Add(show.sound);
                        usedgroupid.Add(show.soundgroupid1);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Only the first entry with this exact text is considered, and it takes id1 only if it is
        /// still ungrouped, so repeat calls do nothing.
        /// </summary>
        public void newid1(String sound)
        {
            foreach (singledictsound show in this.list)
            {
                if (show.sound == sound)
                {
                    if (show.soundgroupid1 == -1)
                    {
                        show.soundgroupid1 = this.id1;
                        this.id1++;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Puts sound into aim's group 1 by copying aim's id, using the first entry with each text;
        /// if no entry has aim's text, sound keeps its id.
        /// </summary>
        public void similar(String sound, String aim)
        {
            singledictsound single1 = null;
            foreach (singledictsound show in this.list)
            {
                if (show.sound == sound)
                {
                    single1 = show;
                    break;
                }
            }
            foreach (singledictsound show in this.list)
            {
                if (show.sound == aim)
                {
                    single1.soundgroupid1 = show.soundgroupid1;
                    break;
                }
            }
        }



        /// <summary>
        /// Each syllable's reduced form from outwithoutshendaio is looked up in the sets in order,
        /// and the index of the first set holding it becomes its group 2 id. With no hit, the next
        /// index is used and the reduced forms of the syllable's whole group 1 are added as a new
        /// set, so a later syllable whose form is in that set joins this group unless an earlier
        /// set also holds it. Ids are rebuilt from 0 on every call.
        /// </summary>
        public void get_soundgroupid2()
        {
            soundlist classsoundlist = new soundlist();
            List<HashSet<String>> container = new List<HashSet<String>>();
            foreach (singledictsound show in this.list)
            {
                String outsound = classsoundlist.outwithoutshendaio(show.sound);
                bool ret = false;
                int outn = -1;
                for (int n = 0; n < container.Count; n++)
                {
                    HashSet<String> single = container[n];
                    if (single.Contains(outsound))
                    {
                        ret = true;
                        outn = n;
                        break;
                    }
                }
                if (ret)
                {
                    show.soundgroupid2 = outn;
                }
                else
                {// 新发音
                    show.soundgroupid2 = container.Count;
                    container.Add(this.getgroupid1(show.soundgroupid1));
                }
            }
        }

        /// <summary>
        /// Passing -1 gathers the reduced forms of all ungrouped syllables.
        /// </summary>
        public HashSet<String> getgroupid1(int id1)
        {
            soundlist classsoundlist = new soundlist();
            HashSet<String> container = new HashSet<string>();
            foreach (singledictsound show in this.list)
            {
                if (show.soundgroupid1 == id1)
                {
                    container.Add(classsoundlist.outwithoutshendaio(show.sound));
                }
            }
            return container;
        }

        /// <summary>
        /// Unlike getgroupid1, this collects the raw syllable text.
        /// </summary>
        public HashSet<String> getgroupid2(int id2)
        {
            soundlist classsoundlist = new soundlist();
            HashSet<String> container = new HashSet<string>();
            foreach (singledictsound show in this.list)
            {
                if (show.soundgroupid2 == id2)
                {
                    container.Add(show.sound);
                }
            }
            return container;
        }

    }
}
