/*
 * Keeps the names a user picked and the ones they rejected, and saves both to a compressed file.
 * Picked names are compared ignoring any text from an opening parenthesis onward, so add refuses a
 * name that differs only in that suffix. Rejected names must match exactly to count as duplicates.
 * madetobyte stores each name as a repeated list or nolikelist entry in code page 936, and init
 * reads them back in the same order.
 */
using dalridor;
using System;
using System.Collections.Generic;
using System.Text;

namespace babygetname
{
    public class wpf_userselectresult
    {
        public List<string> list = new List<string>();
        public List<string> nolikelist = new List<string>();

        /// <summary>
        /// The suffix is cut only when "(" comes after the first character: "ab(1)" becomes "ab",
        /// but "(1)" is compared whole.
        /// </summary>
        public bool checkcontain(string name)
        {
            if (name == null) return false;

            if (name.IndexOf("(") > 0)
                name = name.Substring(0, name.IndexOf("("));

            foreach (var each in list)
            {
                string str = each;
                if (str.IndexOf("(") > 0)
                    str = str.Substring(0, str.IndexOf("("));

                if (str == name)
                {
                    return true;
                }
            }
            return false;
        }

        public bool add(string name)
        {
            if (name == null) return false;
            if (checkcontain(name)) return false;
            list.Add(name);
            return true;
        }

        public void addnolike(string nolike)
        {
            if (nolike == null) return;

            foreach (var each in nolikelist)
            {
                if (each == nolike)
                {
                    return;
                }
            }
            nolikelist.Add(nolike);
        }

        /// <summary>
        /// Puts surname in front of each picked name without changing the stored list.
        /// </summary>
        public List<string> shownamelist(string surname)
        {
            List<string> newlist = new List<string>();
            foreach (var each in list)
            {
                newlist.Add(surname + each);
            }
            return newlist;
        }

        /// <summary>
        /// Returns the field itself, so any change the caller makes changes the stored list.
        /// </summary>
        public List<string> shownolike()
        {
            return nolikelist;
        }

        public byte[] madetobyte()
        {
            hkw_classsave_function save = new hkw_classsave_function();
            for (int i = 0; i < list.Count; i++)
            {
                save.addsingle("list", Encoding.GetEncoding(936).GetBytes(list[i]));
            }
            for (int i = 0; i < nolikelist.Count; i++)
            {
                save.addsingle("nolikelist", Encoding.GetEncoding(936).GetBytes(nolikelist[i]));
            }
            return save.makebyte();
        }

        public bool init(byte[] con)
        {
            bool suc = true;
            hkw_classsave_function save = new hkw_classsave_function();
            save.initfrombyte(con);

            // Each loop searches again from one past the last hit, so every repeated entry is read
            // in stored order.
            int pos = 0;
            list.Clear();
            int pf = save.find("list", pos);
            while (pf != -1)
            {
                list.Add(Encoding.GetEncoding(936).GetString(save.savelist[pf].con));
                pos = pf + 1;
                pf = save.find("list", pos);
            }

            pos = 0;
            pf = save.find("nolikelist", pos);
            while (pf != -1)
            {
                nolikelist.Add(Encoding.GetEncoding(936).GetString(save.savelist[pf].con));
                pos = pf + 1;
                pf = save.find("nolikelist", pos);
            }

            return suc;
        }

        public bool loadfromfile_Compress(string filename)
        {
            byte[] str = hkw_classsave_function.loadtofile_Compress(filename);
            if (str == null) return false;
            init(str);
            return true;
        }

        public bool savetofile_Compress(string filename)
        {
            return hkw_classsave_function.savefile_Compress(filename, this.madetobyte(), 1);
        }

        public void clear()
        {
            list.Clear();
        }

        /// <summary>
        /// Removes only the first entry that equals name exactly; unlike checkcontain, it does no
        /// parenthesis stripping.
        /// </summary>
        public bool del(string name)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == name)
                {
                    list.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Succeeds only when index is below the count.
        /// </summary>
        public bool del(int index)
        {
            if (list.Count > index)
            {
                list.RemoveAt(index);
                return true;
            }
            return false;
        }
    }
}
