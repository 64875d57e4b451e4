/*
 * Loads a compressed list of singlefamous records and builds two sound-keyed indexes over it, so a
 * surname plus given name can be matched against famous names that sound the same or similar.
 * initfromfile must run first. It fills famouslist, the exact-name lookup templist and the two
 * index dictionaries, which map a sound key to positions in famouslist. showsimilarfamousperson
 * then turns those positions back into records. get_single and getfamousperson look records up by
 * exact name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace babygetname
{
    public class wpf_babyname_famous
    {
        /// <summary>
        /// Walks every hit that cls.find reports for the key "famouslist", starting each search one
        /// past the previous hit, until find returns a negative position. Entries whose
        /// singlefamous.init fails are dropped, so famouslist can be shorter than the number of
        /// hits. The method returns true in every case.
        /// </summary>
        private bool init(byte[] con)
        {
            bool retrunv = true;
            dalridor.belnelix_classsave_function cls = new dalridor.belnelix_classsave_function();
            cls.initfrombyte(con);
            int index = 0;
            // Clearing first makes a second load replace the list instead of appending to it.
            famouslist.Clear();
            int temppos = cls.find("famouslist", index);
            while (temppos >= 0)
            {
                singlefamous single = new singlefamous();
                if (single.init(cls.savelist[temppos].con))
                {
                    famouslist.Add(single);
                }
                index = temppos + 1;
                temppos = cls.find("famouslist", index);
            }


            return retrunv;
        }
        private bool loadfromfile_Compress(string filename)
        {
            byte[] data = dalridor.belnelix_classsave_function.loadtofile_Compress(filename);
            // A null buffer from the loader is the only failure reported here; the result of init
            // is not checked.
            if (data == null) return false;
            init(data);
            return true;
        }
        //批量初始
        List<singlefamous> famouslist = new List<singlefamous>();
        /// <summary>
        /// Maps a soundmaster key to positions in famouslist, in load order; the positions refer to
        /// famouslist as it was when initfromfile ran.
        /// </summary>
        Dictionary<string, List<int>> samesoundindex = new Dictionary<string, List<int>>();
        Dictionary<string, List<int>> similarsoundindex = new Dictionary<string, List<int>>();
        /// <summary>
        /// Maps an exact famous name to its record; for duplicate names the first record loaded is
        /// kept.
        /// </summary>
        Dictionary<string, singlefamous> templist = new Dictionary<string, singlefamous>();
        /// <summary>
        /// Returns the number of records loaded, or 0 when the file could not be read; the indexing
        /// loop below still runs over whatever famouslist holds.
        /// </summary>
        public int initfromfile(string filename, dictlist localdicts, wpf_sound_similar soundgroup)
        {
            int retrunv = 0;
            if (loadfromfile_Compress(filename))
            {
                retrunv = famouslist.Count;
            }
            singlefamous temp = null;
            for (int i = 0; i < famouslist.Count; i++)
            {
                temp = famouslist[i];
                if (!templist.ContainsKey(temp.famousname))
                {
                    templist.Add(temp.famousname, temp);
                }
                string soundmaster = "";
                string soundsimilar = "";
                // Famous names are converted with 0 as the second argument, where the search below
                // passes the surname length.
                soundgroup.getsoundnum(localdicts.getnamepinyin(temp.famousname, 0), ref soundmaster, ref soundsimilar);
                // Each position goes into one bucket of each index, so a record can be reached
                // through either its same-sound key or its similar-sound key.
                if (samesoundindex.ContainsKey(soundmaster))
                {
                    samesoundindex[soundmaster].Add(i);
                }
                else
                {
                    List<int> ss = new List<int>();
                    ss.Add(i);
                    samesoundindex.Add(soundmaster, new List<int>(ss));
                }
                if (similarsoundindex.ContainsKey(soundsimilar))
                {
                    similarsoundindex[soundsimilar].Add(i);
                }
                else
                {
                    List<int> ss = new List<int>();
                    ss.Add(i);
                    similarsoundindex.Add(soundsimilar, new List<int>(ss));
                }
            }

            return retrunv;
        }
        //寻找数据库中人名和参考的人名名字
        public List<singlefamous> showsimilarfamousperson(string surname, string name, dictlist localdicts, wpf_sound_similar soundgroup)
        {
            List<singlefamous> table = new List<singlefamous>();
            HashSet<int> table_count = new HashSet<int>();

            string namestr = surname + name;
            string soundmaster = "";
            string soundsimilar = "";
            soundgroup.getsoundnum(localdicts.getnamepinyin(namestr, surname.Length), ref soundmaster, ref soundsimilar);
            List<int> tempindex;
            
            int pos;

            //同音字查找
            if (samesoundindex.ContainsKey(soundmaster))
            {
                tempindex = samesoundindex[soundmaster];
                foreach (int num in tempindex)
                {
                    pos = num;

                    if (table_count.Contains(pos)) continue;
                    table.Add(famouslist[pos]);
                    table_count.Add(pos);
                }
            }
            //音似词查找
            if (similarsoundindex.ContainsKey(soundsimilar))
            {
                tempindex = similarsoundindex[soundsimilar];
                foreach (int num in tempindex)
                {
                    pos = num;

                    if (table_count.Contains(pos)) continue;
                    table.Add(famouslist[pos]);
                    table_count.Add(pos);
                }
            }

            surnamelist surnamedata = new surnamelist();

            foreach (string ss in surnamedata.surname)
            {
                // The requested surname was already searched above.
                if (ss == surname) continue;

                namestr = ss + name;
                soundmaster = "";
                soundsimilar = "";
                soundgroup.getsoundnum(localdicts.getnamepinyin(namestr, ss.Length), ref soundmaster, ref soundsimilar);
                if (samesoundindex.ContainsKey(soundmaster))
                {
                    tempindex = samesoundindex[soundmaster];
                    foreach (int num in tempindex)
                    {
                        pos = num;
                        if (table_count.Contains(pos)) continue;
                        table.Add(famouslist[pos]);
                        table_count.Add(pos);
                    }
                }
                if (similarsoundindex.ContainsKey(soundsimilar))
                {
                    tempindex = similarsoundindex[soundsimilar];
                    foreach (int num in tempindex)
                    {
                        pos = num;
                        if (table_count.Contains(pos)) continue;
                        table.Add(famouslist[pos]);
                        table_count.Add(pos);
                    }
                }
            }


            return table;

        }

        //寻找数据库名是否存在
        public singlefamous get_single(string name)
        {
            if (templist.ContainsKey(name))
            {
                return templist[name];
            }
            else
            {
                return null;
            }
        }
        public singlefamous getfamousperson(string name)
        {
            if (templist.ContainsKey(name)) return templist[name];
            return null;
        }
    }
}
