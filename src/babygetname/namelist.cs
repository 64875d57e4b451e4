/*
 * Keeps a list of given names of one or two characters with boy and girl counts, flags and a usage
 * level, and stores each name as keyed fields in code page 936. namelist holds the names both in a
 * list and in a dictionary keyed by name. The dictionary is filled by addsingname and after a file
 * load, and entries leave it through delouttostring. Deletion is soft: use set to 0 hides a name
 * until delouttostring turns those names into SQL update lines and drops them. synchropoem sets
 * handchange, which needshowname reads. synchro sorts by total count to assign usage levels, and
 * it removes names having a character missing from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dalridor;

namespace babygetname
{
    public class singlename
    {
        public string name;
        public uint havepoem = (uint)0;
        public int use = 1;
        public int handchange = 0;
        public string poeminfo = "";
        public int namestyle = 0; //0:单名字 1:2字,字相同 2:2字不相同
        public int mannum = 0;
        public int womannum = 0;
        public int uselevel = 0;
        public string weakness = "";
        public int perfectdict = 0;
        public int havebless = 0;
        public int havefamousperson = 0;
        public singlename()
        {
        }
        /// <summary>
        /// Returns false only when "name" is missing, or when a name longer than two characters has
        /// no stored namestyle. Every other missing field falls back to its default, so data saved
        /// without later fields still loads.
        /// </summary>
        public bool init(byte[] con)
        {
            dalridor.belnelix_classsave_function s = new dalridor.belnelix_classsave_function();
            s.initfrombyte(con);
            bool ret = true;
            int nn = s.find("name", 0);
            if (nn == -1)
            {
                ret = false;
                return false;
            }
            name = Encoding.GetEncoding(936).GetString(s.savelist[nn].con);
            nn = s.find("poeminfo", 0);
            if (nn == -1)
            {
                poeminfo = "";
            }
            else
            {
                poeminfo = Encoding.GetEncoding(936).GetString(s.savelist[nn].con);
            }
            nn = s.find("namestyle", 0);
            if (nn == -1)
            {
                // With no stored namestyle, the style comes from the name. One character gives 0,
                // two equal characters give 1, and two different characters give 2. Reading still
                // continues after a name that is too long is flagged.
                if (name.Length == 1)
                {
                    namestyle = 0;
                }
                else if (name.Length > 2)
                {
                    ret = false;
                }
                else if (name[0] == name[1])
                {
                    namestyle = 1;
                }
                else
                {
                    namestyle = 2;
                }
            }
            else
            {
                // Numeric fields are read as 4-byte values from offset 0, which matches the
                // BitConverter.GetBytes output written by madetobyte.
                namestyle = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("havepoem", 0);
            if (nn == -1)
            {
                havepoem = 0;
            }
            else
            {
                havepoem = BitConverter.ToUInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("perfectdict", 0);
            if (nn == -1)
            {
                perfectdict = 0;
            }
            else
            {
                perfectdict = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("havebless", 0);
            if (nn == -1)
            {
                havebless = 0;
            }
            else
            {
                havebless = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("havefamousperson", 0);
            if (nn == -1)
            {
                havefamousperson = 0;
            }
            else
            {
                havefamousperson = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("use", 0);
            if (nn == -1)
            {
                use = 1;
            }
            else
            {
                use = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("handchange", 0);
            if (nn == -1)
            {
                handchange = 0;
            }
            else
            {
                handchange = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("mannum", 0);
            if (nn == -1)
            {
                mannum = 0;
            }
            else
            {
                mannum = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("womannum", 0);
            if (nn == -1)
            {
                womannum = 0;
            }
            else
            {
                womannum = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("uselevel", 0);
            if (nn == -1)
            {
                uselevel = 0;
            }
            else
            {
                uselevel = BitConverter.ToInt32(s.savelist[nn].con, 0);
            }
            nn = s.find("weakness", 0);
            if (nn == -1)
            {
                weakness = "";
            }
            else
            {
                weakness = Encoding.GetEncoding(936).GetString(s.savelist[nn].con);
            }
            return ret;
        }
        /// <summary>
        /// Writes every field under the key that init looks up, so a save followed by a load
        /// returns the same values. Key order does not matter because init finds each key by name.
        /// </summary>
        public byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function s = new dalridor.belnelix_classsave_function();
            s.addsingle("name", Encoding.GetEncoding(936).GetBytes(name));
            s.addsingle("namestyle", BitConverter.GetBytes(namestyle));
            s.addsingle("havepoem", BitConverter.GetBytes(havepoem));
            s.addsingle("perfectdict", BitConverter.GetBytes(perfectdict));
            s.addsingle("havebless", BitConverter.GetBytes(havebless));
            s.addsingle("havefamousperson", BitConverter.GetBytes(havefamousperson));
            s.addsingle("use", BitConverter.GetBytes(use));
            s.addsingle("handchange", BitConverter.GetBytes(handchange));
            s.addsingle("poeminfo", Encoding.GetEncoding(936).GetBytes(poeminfo));
            s.addsingle("mannum", BitConverter.GetBytes(mannum));
            s.addsingle("womannum", BitConverter.GetBytes(womannum));
            s.addsingle("uselevel", BitConverter.GetBytes(uselevel));
            s.addsingle("weakness", Encoding.GetEncoding(936).GetBytes(weakness));
            return s.makebyte();
        }
        /// <summary>
        /// 获得该名字的性别  0不确定 1男生 2女生
        /// </summary>
        /// <returns></returns>
        public int getsex()
        {
            // The boy share is an integer percentage, so 61 boys and 39 girls gives 61, which is
            // above 60 and returns 1. An exact 60/40 split gives 60 and returns 0. A name with no
            // counts also returns 0.
            try
            {
                int sex = 0;
                int t = mannum + womannum;
                if (t != 0)
                {
                    int manpercent = mannum * 100 / t;
                    if (manpercent > 60)
                    {
                        sex = 1;
                    }
                    else if (manpercent < 40)
                    {
                        sex = 2;
                    }
                }
                return sex;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Applies the same rule with stricter bounds: the boy share must be above 75 for 1 or
        /// below 25 for 2. For example, 70 boys and 30 girls gives 0 here but 1 from getsex.
        /// </summary>
        public int getsexzhidao()
        {
            try
            {
                int sex = 0;
                int t = mannum + womannum;
                if (t != 0)
                {
                    int manpercent = mannum * 100 / t;
                    if (manpercent > 75)
                    {
                        sex = 1;
                    }
                    else if (manpercent < 25)
                    {
                        sex = 2;
                    }
                }
                return sex;
            }
            catch
            {
                return 0;
            }
        }
        public int totalnum()
        {
            return mannum + womannum;
        }
        public string showuselevel()
        {
            // Maps levels 1 to 10, as set by synchro, to fixed descriptions. Any other value,
            // including the default 0, gives an empty string.
            switch (uselevel)
            {
                case 1:
                    {
                        return "属于一级使用频率（极多）。";
                    }
                case 2:
                    {
                        return "属于二级使用频率（很多）。";
                    }
                case 3:
                    {
                        return "属于三级使用频率（很多）。";
                    }
                case 4:
                    {
                        return "属于四级使用频率（较多）。";
                    }
                case 5:
                    {
                        return "属于五级使用频率（较多）。";
                    }
                case 6:
                    {
                        return "属于六级使用频率（一般）。";
                    }
                case 7:
                    {
                        return "属于七级使用频率（一般）。";
                    }
                case 8:
                    {
                        return "属于八级使用频率（较少）。";
                    }
                case 9:
                    {
                        return "属于九级使用频率（较少）。";
                    }
                case 10:
                    {
                        return "属于十级使用频率（很少）。";
                    }
            }
            return "";
        }
    }
    public class namelist
    {
        public int countrypersonnum = 1370536875; //全国总人口
        public int nowcount = 94480963; //现有父母总人口
        private commonsurnamelist temp = new commonsurnamelist();
        /// <summary>
        /// Looks up names by exact string for addsingname and getpoem. It is kept in step with list
        /// by addsingname, loadfromfile_Compress and delouttostring.
        /// </summary>
        private Dictionary<string, singlename> indexlist = new Dictionary<string, singlename>();
        public List<singlename> list = new List<singlename>();
        /// <summary>
        /// A subtraction comparer that sorts by combined count, largest first. indexsort gives the
        /// same order.
        /// </summary>
        private int listsort(singlename x, singlename y)
        {
            return y.totalnum() - x.totalnum();
        }
        public bool addsingname(string name, int man, int woman)
        {
            // A name already indexed only has its counts overwritten, and the call returns false.
            // Names longer than two characters are refused with false and are not stored.
            if (indexlist.ContainsKey(name))
            {
                singlename s = indexlist[name];
                s.mannum = man;
                s.womannum = woman;
                return false;
            }
            singlename temp = new singlename();
            temp.name = name;
            if (name.Length == 1)
            {
                temp.namestyle = 0;
            }
            else if (name.Length > 2)
            {
                return false;
            }
            else if (name[0] == name[1])
            {
                temp.namestyle = 1;
            }
            else
            {
                temp.namestyle = 2;
            }
            temp.mannum = man;
            temp.womannum = woman;
            list.Add(temp);
            indexlist.Add(name, temp);
            return true;
        }
        /// <summary>
        /// Soft delete: the first matching entry is only marked use = 0. It stays in list and
        /// indexlist until delouttostring runs.
        /// </summary>
        public bool delsinglename(string name)
        {
            foreach (singlename l in list)
            {
                if (l.name == name)
                {
                    l.use = 0;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Searches list in order, so it also finds names marked deleted. It returns null when
        /// there is no match.
        /// </summary>
        public singlename getsingle(string name)
        {
            foreach (singlename l in list)
            {
                if (l.name == name)
                    return l;
            }
            return null;
        }
        byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function s = new dalridor.belnelix_classsave_function();
            for (int i = 0; i < list.Count; i++)
            {
                s.addsingle("list", list[i].madetobyte());
            }
            return s.makebyte();
        }
        /// <summary>
        /// Clears list and rebuilds it from every "list" record in order, searching from just past
        /// the last hit. Records whose singlename.init fails are skipped. indexlist is not touched
        /// here.
        /// </summary>
        bool init(byte[] con)
        {
            bool ret = true;
            dalridor.belnelix_classsave_function s = new dalridor.belnelix_classsave_function();
            s.initfrombyte(con);
            int startfind = 0;
            list.Clear();
            int aa = s.find("list", startfind);
            while (aa >= 0)
            {
                singlename add = new singlename();
                if (add.init(s.savelist[aa].con))
                {
                    list.Add(add);
                }
                startfind = aa + 1;
                aa = s.find("list", startfind);
            }
            return ret;
        }
        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = dalridor.belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null)
                return false;
            init(con);
            // Every loaded name goes into indexlist through Dictionary.Add. A name repeated in the
            // file, or one already indexed, makes Add throw.
            foreach (singlename l in list)
            {
                indexlist.Add(l.name, l);
            }
            return true;
        }
        public bool savetofile_Compress(string filename)
        {
            bool ret = dalridor.belnelix_classsave_function.savefile_Compress(filename, madetobyte(), 1);
            return ret;
        }
        /// <summary>
        /// Returns names still in use whose boy and girl counts are both zero, so their sex cannot
        /// be worked out.
        /// </summary>
        public List<singlename> selectsingle()
        {
            List<singlename> ret = new List<singlename>();
            foreach (singlename name in list)
            {
                if (name.use == 0)
                {
                }
                else
                {
                    if (name.mannum + name.womannum == 0) //性别比例错误
                        ret.Add(name);
                }
            }
            return ret;
        }
        /// <summary>
        /// Names that already have poems, that are deleted, or whose handchange is 3 are left
        /// alone. Every other name gets handchange 1 when the poem list contains it and 0 when it
        /// does not.
        /// </summary>
        public void synchropoem(poemlist poem)
        {
            foreach (singlename name in list)
            {
                if (name.havepoem != 0)
                    continue;
                if (name.use == 0)
                    continue;
                if (name.handchange == 3)
                    continue;
                List<singlepoem> temp = poem.getcontainname(name.name);
                if (temp.Count > 0)
                {
                    name.handchange = 1;
                }
                else
                {
                    name.handchange = 0;
                }
            }
        }
        public void synchro(dictlist dicts, dalridor.blessinglist blessings)
        {
            // Sorting by descending total means list index equals popularity rank when the levels
            // are assigned below.
            list.Sort(listsort);
            // Ranks past 10000 are split into five bands of width per, which is never below 1.
            // With 15000 names per is 1000, so index 10001 gets level 6 and index 14999 gets
            // 4999/1000 + 6 = 10. Anything that would pass 10 is capped.
            int per = (list.Count() - 10000) / 5;
            if (per < 1)
                per = 1;
            for (int i = 0; i < list.Count(); i++)
            {
                if (i < 2000)
                {
                    list[i].uselevel = 1;
                }
                else if (i < 4000)
                {
                    list[i].uselevel = 2;
                }
                else if (i < 6000)
                {
                    list[i].uselevel = 3;
                }
                else if (i < 8000)
                {
                    list[i].uselevel = 4;
                }
                else if (i <= 10000)
                {
                    list[i].uselevel = 5;
                }
                else
                {
                    list[i].uselevel = (i - 10000) / per + 6;
                    if (list[i].uselevel > 10)
                    {
                        list[i].uselevel = 10;
                    }
                }
            }
            int countinfo = 0;
            int countinfo2 = 0;
            int countinfo3 = 0;
            for (int i = 0; i < list.Count(); i++)
            {
                if (list[i].uselevel == 5)
                    countinfo++;
                if (list[i].uselevel == 6)
                    countinfo2++;
                if (list[i].uselevel == 7)
                    countinfo3++;
            }
            List<single_dict> dictadd = new List<single_dict>();
            string out1 = "";
            bool alldictfound = true;
            List<singlename> removelist = new List<singlename>();
            // A name is queued for removal as soon as one of its characters has no dictionary
            // entry. Removal waits until after the loop because changing list during foreach
            // throws.
            foreach (singlename name in list)
            {
                dictadd.Clear();
                alldictfound = true;
                foreach (char c in name.name)
                {
                    single_dict sd = dicts.get_single_dict(c.ToString());
                    if (sd == null)
                    {
                        alldictfound = false;
                        break;
                    }
                    else
                    {
                        dictadd.Add(sd);
                    }
                }
                if (!alldictfound)
                {
                    removelist.Add(name);
                    continue;
                }
                // Only names whose every character was found reach here. perfectdict and havebless
                // are taken from the estimate results, and havebless is 5 when estimate_sex
                // returns any entry and 4 otherwise.
                name.perfectdict = babyname_estimate.estimate_ifbaddict(dictadd, ref out1);
                string s2 = "";
                int retint = 0;
                List<string> li = babyname_estimate.estimate_sex(name.name, blessings, ref retint, ref s2);
                if (li.Count > 0)
                {
                    name.havebless = 5;
                }
                else
                {
                    name.havebless = 4;
                }
            }
            foreach (singlename removename in removelist)
            {
                list.Remove(removename);
            }
        }
        public int indexsort(singlename x, singlename y)
        {
            return y.mannum + y.womannum - x.mannum - x.womannum;
        }
        /// <summary>
        /// Lists the in-use names that synchropoem marked with handchange 1, most common first.
        /// </summary>
        public List<string> needshowname()
        {
            List<string> ret = new List<string>();
            List<singlename> shownames = new List<singlename>();
            foreach (singlename name in list)
            {
                if (name.use == 0)
                    continue;
                if (name.handchange != 1)
                    continue;
                shownames.Add(name);
            }
            shownames.Sort(indexsort);
            foreach (singlename name in shownames)
            {
                ret.Add(name.name);
            }
            return ret;
        }
        /// <summary>
        /// Each deleted name gives one SQL update line, with single quotes doubled so a quote
        /// inside a name stays within the string literal. The names are then dropped from list and
        /// indexlist in a second loop, because removing during the first loop would throw.
        /// </summary>
        public string delouttostring()
        {
            StringBuilder sb = new StringBuilder();
            List<singlename> removelist = new List<singlename>();
            foreach (singlename name in list)
            {
                if (name.use == 0)
                {
                    sb.AppendFormat("update namelist set usename=0 where name='{0}';\r\n", name.name == null ? null : name.name.Replace("'", "''"));
                    removelist.Add(name);
                }
            }
            foreach (singlename name in removelist)
            {
                list.Remove(name);
                indexlist.Remove(name.name);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Returns in-use names containing the given text. An empty argument matches every in-use
        /// name, because IndexOf of an empty string returns 0.
        /// </summary>
        public List<string> showname(string dict)
        {
            List<string> ret = new List<string>();
            foreach (singlename name in list)
            {
                if (name.use == 0)
                    continue;
                if (name.name.IndexOf(dict) < 0)
                    continue;
                ret.Add(name.name);
            }
            return ret;
        }
        /// <summary>
        /// Looks the name up through indexlist and returns an empty string for an unknown name. A
        /// name marked deleted but not yet purged still returns its poeminfo.
        /// </summary>
        public string getpoem(string name)
        {
            if (indexlist.ContainsKey(name))
            {
                return indexlist[name].poeminfo;
            }
            return "";
        }
    }
}
