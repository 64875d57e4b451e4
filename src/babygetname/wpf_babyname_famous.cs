/*
 * Loads a compressed list of famous people and indexes them so that names which sound alike can be
 * looked up. initfromfile must run first. It fills famouslist through loadfromfile_Compress and
 * init. It then builds famousindex by exact name, plus two sound-key indexes that map each key
 * from soundgroup.getsoundnum to positions in famouslist. showsimilarfamousperson turns a surname
 * and given name into the same kind of keys and reads both indexes, then repeats with each common
 * surname in place of the given one. get_single and getfamousperson return the person stored under
 * an exact name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dalridor;
namespace babygetname
{
    public class wpf_babyname_famous
    {

        #region



        //读取文件内容
        private bool init(byte[] con)//从内存中读取
        {
            // Parses the serialized container and rebuilds famouslist from the entries stored
            // under the key famouslist. The result is always true, even when no entry is found or
            // entries fail to parse.
            bool ret = true;

            belnelix_classsave_function save = new belnelix_classsave_function();
            save.initfrombyte(con);

            int i = 0;

            //读入下一个关键字
            
            famouslist.Clear();
            // The loop stops once find returns a negative value, and i = j + 1 starts the next
            // search just past the entry that was read.
            int j = save.find("famouslist", i);
            while (j >= 0)
            {
                singlefamous single = new singlefamous();
                // Entries whose singlefamous.init returns false are dropped, so a position in
                // famouslist need not match the entry's position in the file.
                if (single.init(save.savelist[j].con))
                {
                    famouslist.Add(single);
                }
                i = j + 1;
                j = save.find("famouslist", i);
            }



            return ret;
        }

        /// <summary>
        /// Returns false only when the compressed file yields no bytes; the result of init is not
        /// checked.
        /// </summary>
        private bool loadfromfile_Compress(string filename)
        {
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            
            if (con == null)
                return false;

            init(con);

            //=-==
            return true;
        }

        /// <summary>
        /// Returns the number of people loaded, or 0 when the file could not be read. The sound
        /// indexes store each person's position i in famouslist, so they stay valid only while
        /// famouslist keeps its order.
        /// </summary>
        public int initfromfile(string filename, dictlist localdicts, wpf_sound_similar soundgroup)
        {
            //读取数据
            //==1
            int num = 0;
            if (loadfromfile_Compress(filename))
            {
                num = famouslist.Count;
            }
            ///==2
            ///
            singlefamous inperson = null;
            for (int i = 0; i < famouslist.Count; i++)
            {
                inperson = famouslist[i];
                // For a repeated name, famousindex keeps the first person only. Later ones still
                // appear in the sound indexes.
                if (!famousindex.ContainsKey(inperson.famousname))
                {

                    famousindex.Add(inperson.famousname, inperson);
                }

                string soundnum = "";//全音同音
                string similarsoundnum = "";//全音近音

                // The name goes to getnamepinyin with 0 as the second argument, where
                // showsimilarfamousperson passes the surname length; getsoundnum then fills the
                // exact-sound key and the near-sound key by reference.
                soundgroup.getsoundnum(localdicts.getnamepinyin(inperson.famousname, 0),
                        ref soundnum, ref similarsoundnum);



                List<int> indexlist;
                // People whose names produce the same key share one position list; the first
                // person with a new key creates that list.
                if (samesoundindex.ContainsKey(soundnum))
                {
                    samesoundindex[soundnum].Add(i);
                }
                else
                {
                    indexlist = new List<int>();
                    indexlist.Add(i);
                    samesoundindex.Add(soundnum, new List<int>(indexlist));
                }

                if (similarsoundindex.ContainsKey(similarsoundnum))
                {
                    similarsoundindex[similarsoundnum].Add(i);
                }
                else
                {
                    indexlist = new List<int>();
                    indexlist.Add(i);
                    similarsoundindex.Add(similarsoundnum, new List<int>(indexlist));
                }





            }
            //==3
            return num;
        }



        #endregion

        #region 显示相似名人

        /// <summary>
        /// Returns famous people whose names sound like surname + name, each at most once, in the
        /// order found. First come same-sound matches for the given surname, then its near-sound
        /// matches, then for each other common surname its same-sound and near-sound matches. hs
        /// holds the famouslist positions already added, so a person hit by several keys appears
        /// only where first found.
        /// </summary>
        public List<singlefamous> showsimilarfamousperson(string surname,string name , dictlist localdicts, wpf_sound_similar soundgroup)
        {
            List<singlefamous> retset = new List<singlefamous>();
            HashSet<int> hs = new HashSet<int>();






            string tempstr = surname + name;
            

            //==1
            string soundnum = "";//全音同音
            string similarsoundnum = "";//全音近音
            soundgroup.getsoundnum(localdicts.getnamepinyin(tempstr, surname.Length),
                    ref soundnum, ref similarsoundnum);
            //==2
            List<int> tempindex;

            #region 全同音



            // Both indexes are checked with ContainsKey first because the Dictionary indexer
            // throws on an absent key; a missing key simply adds nobody.
            if (samesoundindex.ContainsKey(soundnum))
            {
                tempindex = samesoundindex[soundnum];

                foreach (int i in tempindex)
                {
                    if (hs.Contains(i))
                        continue;

                    retset.Add(famouslist[i]);
                    hs.Add(i);

                }
            }
            #endregion

            #region 全近音




            if (similarsoundindex.ContainsKey(similarsoundnum))
            {
                tempindex = similarsoundindex[similarsoundnum];

                foreach (int i in tempindex)
                {

                    if (hs.Contains(i))
                        continue;

                    retset.Add(famouslist[i]);
                    hs.Add(i);

                }
            }

            #endregion

            #region 换姓氏比较



            // Every surname in surnamelist.surname is tried with the same given name, so people
            // whose full name sounds like the name under a different surname are also returned.
            surnamelist surname_offen = new surnamelist();
            foreach (string everysurname in surname_offen.surname)
            {
                // The comparison is exact string equality, so only the very same surname text is
                // skipped.
                if (everysurname == surname)//同样姓氏略过
                    continue;


                tempstr = everysurname + name;

                //==1
                soundnum = "";
                similarsoundnum = "";
                soundgroup.getsoundnum(localdicts.getnamepinyin(tempstr, everysurname.Length),
                        ref soundnum, ref similarsoundnum);

                //==2
                if (samesoundindex.ContainsKey(soundnum))
                {
                    tempindex = samesoundindex[soundnum];

                    foreach (int i in tempindex)
                    {
                        if (hs.Contains(i))
                            continue;

                        retset.Add(famouslist[i]);

                        hs.Add(i);

                    }
                }

                if (similarsoundindex.ContainsKey(similarsoundnum))
                {
                    tempindex = similarsoundindex[similarsoundnum];

                    foreach (int i in tempindex)
                    {

                        if (hs.Contains(i))
                            continue;

                        retset.Add(famouslist[i]);
                        hs.Add(i);

                    }
                }
            }
            #endregion






            //==4
            return retset;
        }
        #endregion

        /// <summary>
        /// Exact-name lookup, identical to getfamousperson: null when absent, and with repeated
        /// names the first person loaded.
        /// </summary>
        public singlefamous get_single(string name)
        {
            if (famousindex.ContainsKey(name))
            {
                return famousindex[name];
            }
            else
            {
                return null;
            }
        }

        #region---

        public singlefamous getfamousperson(string name)
        {
            if (famousindex.ContainsKey(name))
                return famousindex[name];
            else
                return null;
        }

        #endregion



        /// <summary>
        /// People in file order after parsing; both sound indexes hold positions into this list.
        /// </summary>
        List<singlefamous> famouslist = new List<singlefamous>();
        /// <summary>
        /// Exact-sound key to the positions of every person whose name produces it.
        /// </summary>
        Dictionary<string, List<int>> samesoundindex = new Dictionary<string, List<int>>();//键值，句子保存的位置,同音
        /// <summary>
        /// Near-sound key to the positions of every person whose name produces it.
        /// </summary>
        Dictionary<string, List<int>> similarsoundindex = new Dictionary<string, List<int>>();//键值，句子保存的位置,谐音
        /// <summary>
        /// Exact name to person; a repeated name keeps its first occurrence.
        /// </summary>
        Dictionary<string, singlefamous> famousindex = new Dictionary<string, singlefamous>();
    }

}
