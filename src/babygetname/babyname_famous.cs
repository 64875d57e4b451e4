/*
 * Holds a collection of famous people keyed by full name and turns it into lookups used for
 * choosing names. singlefamous stores one person and packs its fields as named entries through
 * hkw_classsave_function, with text in code page 936 and numbers as 4-byte integers.
 * babyname_famous nests each packed person as a repeated "famouslist" entry, so loading and saving
 * go through both layers. The dictionary is the shared state: addsingle, remove and init change
 * it, and the counting and selection methods read it. Both select overloads write their matches to
 * famoustemp, replacing what it held before.
 */
using dalridor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace babygetname
{
    public class singlefamous
    {
        public string famousname;
        public string famousinfo;
        public string famouspicurl;
        public int famouspublicity = 0;
        public int famousinfluence = 0;
        public string badinfluenceinfo = "";

        /// <summary>
        /// init finds entries by name rather than by position, so the names written here must match
        /// the ones init searches for.
        /// </summary>
        public byte[] madetobyte()
        {
            hkw_classsave_function save = new hkw_classsave_function();
            save.addsingle("famousname", Encoding.GetEncoding(936).GetBytes(famousname));
            save.addsingle("famousinfo", Encoding.GetEncoding(936).GetBytes(famousinfo));
            save.addsingle("famouspicurl", Encoding.GetEncoding(936).GetBytes(famouspicurl));
            save.addsingle("badinfluenceinfo", Encoding.GetEncoding(936).GetBytes(badinfluenceinfo));
            save.addsingle("famouspublicity", BitConverter.GetBytes(this.famouspublicity));
            save.addsingle("famousinfluence", BitConverter.GetBytes(this.famousinfluence));

            return save.makebyte();
        }

        /// <summary>
        /// Returns false when the name, publicity or influence entry is absent, but still fills
        /// every field it finds. Missing text fields other than the name become empty strings, a
        /// missing name leaves famousname unchanged, and missing numbers keep their current values.
        /// </summary>
        public bool init(byte[] con)
        {
            hkw_classsave_function save = new hkw_classsave_function();
            save.initfrombyte(con);
            bool suc = true;

            int pos = save.find("famousname", 0);
            if (pos == -1)
            {
                suc = false;
            }
            else
            {
                this.famousname = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }

            pos = save.find("famousinfo", 0);
            if (pos == -1)
            {
                this.famousinfo = "";
            }
            else
            {
                this.famousinfo = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }

            pos = save.find("famouspicurl", 0);
            if (pos == -1)
            {
                this.famouspicurl = "";
            }
            else
            {
                this.famouspicurl = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }

            pos = save.find("badinfluenceinfo", 0);
            if (pos == -1)
            {
                this.badinfluenceinfo = "";
            }
            else
            {
                this.badinfluenceinfo = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }

            pos = save.find("famouspublicity", 0);
            if (pos == -1)
            {
                suc = false;
            }
            else
            {
                // Reads the first four bytes of the stored entry as an Int32, matching the
                // BitConverter.GetBytes output written by madetobyte.
                this.famouspublicity = BitConverter.ToInt32(save.savelist[pos].con, 0);
            }

            pos = save.find("famousinfluence", 0);
            if (pos == -1)
            {
                suc = false;
            }
            else
            {
                this.famousinfluence = BitConverter.ToInt32(save.savelist[pos].con, 0);
            }

            return suc;
        }

        /// <summary>
        /// Maps publicity to one of five labels using exclusive upper bounds of 100000, 1000000,
        /// 10000000 and 50000000. For example, 2500000 fails the first two tests and returns the
        /// third label, and any negative value returns the first.
        /// </summary>
        public string getpublicity()
        {
            if (famouspublicity < 100000)
            {
                return "崭露头角";
            }
            else if (famouspublicity < 1000000)
            {
                return "百里闻名";
            }
            else if (famouspublicity < 10000000)
            {
                return "名声远播";
            }
            else if (famouspublicity < 50000000)
            {
                return "举国闻名";
            }
            else
            {
                return "名震天下";
            }
        }

        /// <summary>
        /// Zero influence gives the first label, any other value below 200 (negatives included)
        /// gives the second, and 200 or more gives the third.
        /// </summary>
        public string getbadinfluenceinfo()
        {
            if (famousinfluence == 0)
                return "良好";
            else if (famousinfluence < 200)
                return "瑕疵";
            else return "较差";
        }

        /// <summary>
        /// Builds a two-line summary: the two labels first, then famousinfo with its line breaks
        /// removed and cut to 15 characters plus an ellipsis. A 20-character text shows its first
        /// 15 characters, and a 15-character text is shown whole.
        /// </summary>
        public string wpf_show_name()
        {
            StringBuilder sb = new StringBuilder(128);
            sb.AppendFormat("{0},名声{1}。\r\n", this.getpublicity(), this.getbadinfluenceinfo());
            string strinfo = famousinfo.Replace("\r\n", "").Replace("\n", "");
            if (strinfo.Length > 15)
            {
                sb.AppendFormat("{0}…", strinfo.Substring(0, 15));
            }
            else
            {
                sb.AppendFormat("{0}", strinfo);
            }
            return sb.ToString();
        }
    }

    public class babyname_famous
    {
        /// <summary>
        /// Keyed by famousname, so each name appears at most once; addsingle and init both insert
        /// with that key.
        /// </summary>
        Dictionary<string, singlefamous> famouslist = new Dictionary<string, singlefamous>();
        /// <summary>
        /// Result list filled by the select overloads; callers read it after calling one of them.
        /// </summary>
        public List<singlefamous> famoustemp = new List<singlefamous>();

        public int getnum()
        {
            return this.famouslist.Count;
        }

        /// <summary>
        /// Each person becomes its own nested byte block, stored under the repeated key famouslist.
        /// </summary>
        private byte[] madetobyte()
        {
            hkw_classsave_function save = new hkw_classsave_function();
            foreach (var each in this.famouslist)
            {
                save.addsingle("famouslist", each.Value.madetobyte());
            }
            return save.makebyte();
        }

        /// <summary>
        /// Walks the repeated famouslist entries by searching again from one past each hit. A
        /// person whose own init fails is skipped, and Dictionary.Add throws if two entries share a
        /// name. suc is never changed, so the result is always true.
        /// </summary>
        private bool init(byte[] con)
        {
            bool suc = true;
            hkw_classsave_function save = new hkw_classsave_function();
            save.initfrombyte(con);

            int pos = 0;
            this.famouslist.Clear();
            int pf = save.find("famouslist", pos);
            while (pf != -1)
            {
                singlefamous single = new singlefamous();
                if (single.init(save.savelist[pf].con))
                {
                    this.famouslist.Add(single.famousname, single);
                }
                pos = pf + 1;
                pf = save.find("famouslist", pos);
            }

            return suc;
        }

        /// <summary>
        /// Returns false only when the loader yields null. Otherwise the dictionary is replaced by
        /// whatever init decodes, even if that is nothing.
        /// </summary>
        public bool loadfromfile_Compress(string filename)
        {
            byte[] str = hkw_classsave_function.loadtofile_Compress(filename);
            if (str == null) return false;
            init(str);
            return true;
        }

        public bool savetofile_Compress(string filename)
        {
            return hkw_classsave_function.savefile_Compress(filename, this.madetobyte(), 3);
        }

        private class stylestr
        {
            public string str = "";
            public int num = 0;
        }
        /// <summary>
        /// Orders stylestr items by num from high to low.
        /// </summary>
        private static int comparebynum(stylestr x, stylestr y)
        {
            return y.num - x.num;
        }

        /// <summary>
        /// Collects the distinct non-empty values that surnamelist.getname returns for the stored
        /// full names, in the order the HashSet yields them.
        /// </summary>
        public List<string> getname()
        {
            HashSet<string> list = new HashSet<string>();
            surnamelist list_surname = new surnamelist();

            foreach (var each in this.famouslist)
            {
                string temp = list_surname.getname(each.Value.famousname);
                if (temp != "")
                {
                    if (!list.Contains(temp))
                    {
                        list.Add(temp);
                    }
                }
            }

            return list.ToList();
        }

        /// <summary>
        /// Resets every havefamousperson counter, then for each stored person adds one to the first
        /// local entry whose name equals surnamelist.getname of that person. Later entries with the
        /// same name are not counted.
        /// </summary>
        public void getfomousnamenum(namelist localnames)
        {
            foreach (var each in localnames.list)
            {
                each.havefamousperson = 0;
            }

            surnamelist list_surname = new surnamelist();
            int num = 0;
            foreach (var each in this.famouslist)
            {
                string temp = list_surname.getname(each.Value.famousname);
                foreach (var lo in localnames.list)
                {
                    if (lo.name == temp)
                    {
                        lo.havefamousperson++;
                        break;
                    }
                }
                ++num;
            }
        }

        /// <summary>
        /// Only increments keys the caller has already put in the dictionary; names without a key
        /// are ignored, so the caller chooses which names are counted.
        /// </summary>
        public void getnamenum(Dictionary<string, int> namelist)
        {
            surnamelist list_surname = new surnamelist();
            foreach (var each in this.famouslist)
            {
                string temp = list_surname.getname(each.Value.famousname);
                if (namelist.ContainsKey(temp))
                {
                    namelist[temp] += 1;
                }
            }
        }

        /// <summary>
        /// Keeps people whose full name contains the given text anywhere, using the
        /// culture-sensitive IndexOf(string).
        /// </summary>
        public void select(string containdict)
        {
            this.famoustemp.Clear();
            foreach (var each in this.famouslist)
            {
                if (each.Value.famousname.IndexOf(containdict) == -1)
                {
                    continue;
                }
                this.famoustemp.Add(each.Value);
            }
        }

        /// <summary>
        /// Resets both counters, then looks only at names where word occurs after the first
        /// character (IndexOf &gt; 0). Each match is classified by whether famousinfo contains the
        /// male or female marker followed by a full-width or ASCII comma. The male test runs first,
        /// and info with neither marker adds to no counter.
        /// </summary>
        public void getboygril(string word, ref int girl,ref int boy)
        {
            girl = 0;boy = 0;
            foreach (var each in this.famouslist)
            {
                if (each.Value.famousname.IndexOf(word) > 0)
                {
                    if (each.Value.famousinfo.IndexOf("男，") >= 0 || each.Value.famousinfo.IndexOf("男,") >= 0)
                    {
                        boy = boy + 1;
                    }
                    else if (each.Value.famousinfo.IndexOf("女，") >= 0 || each.Value.famousinfo.IndexOf("女,") >= 0)
                    {
                        girl = girl + 1;
                    }
                }
            }
        }

        /// <summary>
        /// A person is kept as soon as one character of the name has no entry in localdict or has a
        /// dictstyle of 3 or less. Only names whose every character has a dictstyle above 3 are
        /// left out, and an empty name is never kept.
        /// </summary>
        public void select(dictlist localdict)
        {
            this.famoustemp.Clear();
            foreach (var each in this.famouslist)
            {
                string fmstr = each.Value.famousname;
                for (int i = 0; i < fmstr.Length; i++)
                {
                    var c = fmstr[i];
                    single_dict single = localdict.get_single_dict(c.ToString());
                    if (single == null)
                    {
                        this.famoustemp.Add(each.Value);
                        break;
                    }

                    if (single.dictstyle > 3)
                    {
                        continue;
                    }
                    this.famoustemp.Add(each.Value);
                    break;
                }
            }
        }

        /// <summary>
        /// Refuses a name that is already present instead of replacing it, returning false.
        /// </summary>
        public bool addsingle(singlefamous single)
        {
            if (famouslist.ContainsKey(single.famousname)) return false;

            this.famouslist.Add(single.famousname, single);
            return true;
        }

        public singlefamous getfamousperson(string name)
        {
            if (famouslist.ContainsKey(name)) return famouslist[name];
            return null;
        }

        public void remove(string name)
        {
            if (famouslist.ContainsKey(name))
            {
                famouslist.Remove(name);
            }
        }

        /// <summary>
        /// Tries each surname from surnamelist in front of name and collects the stored people
        /// found. When the matching surname equals the given one, the list so far is reversed,
        /// which moves that person to the front. For example, hits A and B followed by a matching C
        /// give C, B, A, and any later hits are appended after.
        /// </summary>
        public List<singlefamous> getsimilarlist(string name, string surname,dictlist localdict)
        {
            List<singlefamous> sl = new List<singlefamous>();

            surnamelist slist = new surnamelist();

            string fname;
            foreach (var each in slist.surname)
            {
                fname = each + name;
                if (famouslist.ContainsKey(fname))
                {
                    sl.Add(famouslist[fname]);
                    if (surname == each)
                    {
                        sl.Reverse();
                    }
                }
            }

            return sl;
        }
    }
}
