/*
 * Keeps a list of blessing meanings, each with its own single-character entries (dictblessing),
 * and answers lookups by character. The two-step add first scans every meaning, so a character
 * already present anywhere is refused. madetobyte and init convert the whole list to and from
 * bytes through belnelix_classsave_function, and the _Compress methods wrap that for files.
 * getsexname scores each character of a name through getsingle to judge whether it suits boys,
 * girls, both, or neither.
 */
using System.Collections.Generic;

namespace dalridor
{
    /// <summary>
    /// Blessing meanings, each owning its per-character entries. They persist through
    /// belnelix_classsave_function as repeated "list" records.
    /// </summary>
    public class blessinglist
    {
        private List<blessing> listvalue;
        public List<blessing> list
        {
            get { return listvalue; }
            set { listvalue = value; }
        }
        public blessinglist()
        {
            list = new List<blessing>();
        }
        /// <summary>
        /// Adds a meaning with no entries yet. Null, empty or already existing text returns false,
        /// so add never creates a second meaning with the same text.
        /// </summary>
        public bool add(string blessstr)
        {
            if (blessstr == null) return false;
            if (blessstr.Length == 0) return false;
            foreach (blessing b in list)
            {
                if (b.blessinginfo == blessstr) return false;
            }
            blessing bb = new blessing();
            bb.blessinginfo = blessstr;
            list.Add(bb);
            return true;
        }
        /// <summary>
        /// Removes the first matching meaning together with all its entries. Returning right after
        /// Remove stops the foreach from continuing over the list it just changed.
        /// </summary>
        public void remove(string blessstr)
        {
            foreach (blessing b in list)
            {
                if (b.blessinginfo == blessstr)
                {
                    list.Remove(b);
                    return;
                }
            }
        }
        /// <summary>
        /// 改变
        /// </summary>
        public bool change(string blessstr, string changestr)
        {
            // Renames the first meaning whose text matches; the new text is not checked against
            // the other meanings.
            foreach (blessing b in list)
            {
                if (b.blessinginfo == blessstr)
                {
                    b.blessinginfo = changestr;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Removes one character entry from the named meaning. The return right after Remove keeps
        /// the inner loop from enumerating a dictlist it has just changed.
        /// </summary>
        public void remove(string blessstr, string dictstr)
        {
            foreach (blessing b in list)
            {
                if (b.blessinginfo == blessstr)
                {
                    foreach (dictblessing db in b.dictlist)
                    {
                        if (db.dict == dictstr)
                        {
                            b.dictlist.Remove(db);
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fails if dictstr appears under any meaning or if blessstr names no meaning. Otherwise
        /// the result comes from blessing.adddict, which receives the three counts unchanged.
        /// </summary>
        public bool add(string blessstr, string dictstr, int boygril, int gril, int boy)
        {
            foreach (blessing b in list)//第一，判断是否冲突
            {
                foreach (dictblessing db in b.dictlist)
                {
                    if (db.dict == dictstr)
                    {
                        return false;
                    }
                }
            }
            foreach (blessing b in list) //第二，添加
            {
                if (b.blessinginfo == blessstr)
                {
                    return b.adddict(dictstr, boygril, gril, boy);
                }
            }
            return false;

        }
        /// <summary>
        /// Returns the entry's own text when it has any, otherwise its meaning's text, and null
        /// when the character is under no meaning.
        /// </summary>
        public string getblessstr(string dict)
        {
            foreach (blessing b in list)
            {
                foreach (dictblessing db in b.dictlist)
                {
                    if (db.dict == dict)
                    {
                        if (db.dictinfo.Length != 0) return db.dictinfo;
                        else return b.blessinginfo;
                    }
                }
            }
            return null;
        }

        public dictblessing getsingle(string dict)
        {
            foreach (blessing b in list)
            {
                foreach (dictblessing db in b.dictlist)
                {
                    if (db.dict == dict)
                    {
                        return db;
                    }
                }
            }
            return null;
        }
        public byte[] madetobyte()
        {
            belnelix_classsave_function class_save = new belnelix_classsave_function();
            for (int i = 0; i < list.Count; i++)
            {
                class_save.addsingle("list", list[i].madetobyte());
            }
            return class_save.makebyte();
        }
        /// <summary>
        /// Clears the list first, so the content in con replaces the current list. Records that a
        /// blessing cannot parse are skipped, and the method always returns true.
        /// </summary>
        public bool init(byte[] con)
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.initfrombyte(con);
            bool back = true;
            list.Clear();
            int num;
            int number = 0;
            // Each find starts at index number, and a negative result ends the loop; moving number
            // to num + 1 visits each "list" record once.
            num = classsave.find("list", number);
            while (num >= 0)
            {
                blessing b = new blessing();
                if (b.init(classsave.savelist[num].con))
                {
                    list.Add(b);
                }
                number = num + 1;
                num = classsave.find("list", number);
            }
            return back;
        }
        /// <summary>
        /// A null read returns false and leaves the current list untouched; otherwise init replaces
        /// it.
        /// </summary>
        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null) return false;
            init(con);
            return true;
        }
        public bool savetofile_Compress(string filename)
        {
            bool back = belnelix_classsave_function.savefile_Compress(filename, madetobyte(), 1);
            return back;
        }
        //返回为0-3，0表示都适用，1表示适用于男生,2表示适用于女生，3表示男生和女生名字都不合适

        public int getsexname(string name, ref string warningsex)
        {
            // Each character that has an entry adds a boy share from 0 to 100: a fixed 100 or 0
            // for boy-only (1) or girl-only (2) entries, otherwise the smoothed ratio below. The
            // integer average of these shares decides the result.
            int number = 0;
            int numbersex = 0;
            bool ifboy = false;
            bool ifgirl = false;
            foreach (char c in name)
            {
                dictblessing db = getsingle(c.ToString());
                if (db == null) continue;
                if (db.boy_or_girl == 0)
                {
                    // Adding 1 and 2 keeps entries with no counts neutral: counts 0 and 0 give
                    // 100/2 = 50, and counts 7 and 1 give 800/10 = 80, which is flagged as a boy's
                    // character.
                    int numsex = (db.boynum + 1) * 100 / (db.boynum + db.girlnum + 2);
                    if (numsex >= 80)
                    {
                        if (warningsex.Length != 0)
                            warningsex += "\r\n<br>";
                        warningsex += string.Format("{0}:适用于男生", c);
                        ifboy = true;
                    }
                    if (numsex <= 20)
                    {
                        ifgirl = true;
                        if (warningsex.Length != 0)
                            warningsex += "\r\n<br>";
                        warningsex += string.Format("{0}:适用于女生", c);
                    }
                    number++;
                    numbersex += numsex;
                }
                else if (db.boy_or_girl == 1)
                {
                    number++;
                    ifboy = true;
                    if (warningsex.Length != 0)
                        warningsex += "\r\n<br>";
                    warningsex += string.Format("{0}:适用于男生", c);
                    numbersex += 100;
                }
                else if (db.boy_or_girl == 2)
                {
                    number++;
                    ifgirl = true;
                    if (warningsex.Length != 0)
                        warningsex += "\r\n<br>";
                    warningsex += string.Format("{0}:适用于女生", c);
                    numbersex += 0;
                }
            }
            // When no character has an entry, the name is scored a neutral 50; this also avoids
            // dividing by zero.
            if (number == 0)
            {
                number++;
                numbersex = 50;
            }
            numbersex = numbersex / number;
            // A name that has both a boy-leaning and a girl-leaning character returns 3 and keeps
            // the collected warnings. Every other result clears warningsex.
            if (ifboy && ifgirl) return 3;
            warningsex = "";
            // For example, shares 66 and 50 average 58, which gives 0; shares 30 and 40 average
            // 35, which gives 2.
            if (numbersex >= 40 && numbersex <= 60)
            {
                return 0;
            }
            if (numbersex < 40)
            {
                return 2;
            }
            else return 1;
        }
    }
}
