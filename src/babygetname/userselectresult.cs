/*
 * Keeps two duplicate-free lists of name strings, a kept list and a disliked list, and turns them
 * to and from bytes through the dalridor save helper so they can be stored in a compressed file.
 * madetobyte writes each entry under its list's tag, and init reads the entries back tag by tag,
 * so both must use the same tag strings and encoding.
 */
using System.Collections.Generic;
using System.Text;

namespace babygetname
{
    public class userselectresult
    {
        public List<string> list = new List<string>();
        public List<string> nolikelist = new List<string>();
        /// <summary>
        /// Ignores null and any name already present (ordinal string equality), so each name is
        /// stored at most once.
        /// </summary>
        public void add(string name)
        {
            if (name == null)
                return;
            foreach(string tmp in list)
            {
                if(tmp == name)
                {
                    return;
                }
            }
            list.Add(name);
        }
        public void addnolike(string nolike)
        {
           if(nolike == null)return;
            foreach(string tmp in nolikelist)
            {
                if(tmp == nolike)
                {
                    return;
                }
            }
            nolikelist.Add(nolike);
        }
        /// <summary>
        /// Builds a new list with surname prefixed to each kept name, e.g. "Li" and "Ming" give
        /// "LiMing"; the stored list is unchanged.
        /// </summary>
        public List<string> shownamelist(string surname)
        {
            List<string> ret = new List<string>();
            foreach(string tmp in list)
            {
                ret.Add(surname + tmp);
            }
            return ret;
        }
        public List<string> shownolike()
        {
            // Returns the live list, so a caller that changes it changes this object.
            return nolikelist;
        }
     public byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function save = new dalridor.belnelix_classsave_function();
            for (int a = 0; a < list.Count; a++)
            {
                // Each string becomes one "list" entry encoded with code page 936, which init must
                // decode with.
                save.addsingle("list", Encoding.GetEncoding(936).GetBytes(list[a]));
            }
            for (int a = 0; a < nolikelist.Count; a++)
            {
                save.addsingle("nolikelist", Encoding.GetEncoding(936).GetBytes(nolikelist[a]));
            }
            return save.makebyte();
        }
        public bool init(byte[] con)
        {
            bool blret = true;
            dalridor.belnelix_classsave_function save = new dalridor.belnelix_classsave_function();
            save.initfrombyte(con);
            int startp = 0;
            list.Clear();
            // Resuming at p + 1 skips the entry just read; the loop ends once find returns a
            // negative index.
            int p = save.find("list", startp);
            while(p >= 0)
            {
                list.Add(Encoding.GetEncoding(936).GetString(save.savelist[p].con));
                startp = p + 1;
                p = save.find("list", startp);
            }
            startp = 0;
            nolikelist.Clear();
            p = save.find("nolikelist", startp);
            while (p >= 0)
            {
                nolikelist.Add(Encoding.GetEncoding(936).GetString(save.savelist[p].con));
                startp = p + 1;
                p = save.find("nolikelist", startp);
            }
            return  blret;
        }
        public bool loadfromfile_Compress(string filename)
        {
            byte[] ret = dalridor.belnelix_classsave_function.loadtofile_Compress(filename);
            if (ret == null)
                return false;
            // Any non-null bytes count as a successful load.
            init(ret);
            return true;
        }
        public bool savetofile_Compress(string filename)
        {
            bool blret = dalridor.belnelix_classsave_function.savefile_Compress(filename,madetobyte(),1);

            return blret;
        }
        public void clear()
        {
            list.Clear();
        }
        public void del(string name)
        {
            for(int a=0;a<list.Count;a++)
            {
                if(list[a] == name)
                {
                    // Stops after the first match.
                    list.RemoveAt(a);
                    return;
                }
            }
        }
    }
}
