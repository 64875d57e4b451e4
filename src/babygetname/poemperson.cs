/*
 * Groups one author's poems and converts the group to bytes and back through
 * belnelix_classsave_function. madetobyte stores each poem's own bytes as a repeated "poemlist"
 * entry, then one "personname" entry. init rebuilds the list by walking those repeated entries in
 * order. add is the gate for new poems: it accepts only a poem whose author equals personname and
 * whose title is not already held.
 */
using System.Collections.Generic;
using System.Text;
namespace babygetname
{
    public class poemperson
    {
        public string personname = "";
        public List<singlepoem> poemlist = new List<singlepoem>();
        /// <summary>
        /// Poems are written before the name; init looks both up by name, so this order only sets
        /// the byte layout.
        /// </summary>
        public byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function _belnelix_classsave_function = new dalridor.belnelix_classsave_function();
            for (int i = 0; i < poemlist.Count; i++)
            {
                _belnelix_classsave_function.addsingle("poemlist", poemlist[i].madetobyte());
            }
            _belnelix_classsave_function.addsingle("personname", System.Text.Encoding.GetEncoding("gb2312").GetBytes(personname));
            return _belnelix_classsave_function.makebyte();
        }
        public bool init(byte[] con)
        {
            bool ret = true;
            dalridor.belnelix_classsave_function _belnelix_classsave_function = new dalridor.belnelix_classsave_function();
            _belnelix_classsave_function.initfrombyte(con);
            int find_index = 0;
            // Clearing first makes init replace, not merge with, any poems already held.
            poemlist.Clear();
            int find = _belnelix_classsave_function.find("poemlist", find_index);
            while (find >= 0)
            {
                singlepoem _singlepoem = new singlepoem();
                // A poem whose init returns false (it had no "id" entry) is left out silently;
                // this method still returns true.
                if (_singlepoem.init(_belnelix_classsave_function.savelist[find].con))
                {
                    poemlist.Add(_singlepoem);
                }
                // Searching again from one past the last hit visits every "poemlist" entry once; a
                // negative result ends the loop.
                find_index = find + 1;
                find = _belnelix_classsave_function.find("poemlist", find_index);
            }
            find = _belnelix_classsave_function.find("personname", 0);
            if (find == -1)
            {
                personname = "";
            }
            else
            {
                personname = System.Text.Encoding.GetEncoding("gb2312").GetString(_belnelix_classsave_function.savelist[find].con);
            }
            return ret;
        }
        public bool add(singlepoem addsingle)
        {
            // Exact string equality, so one poet spelled two ways is refused here and ends up in a
            // separate poemperson.
            if (addsingle.author != personname) return false;
            foreach (singlepoem singlet in poemlist)
            {
                if (singlet.title == addsingle.title) return false;  //title相同 就不加入了
            }
            poemlist.Add(addsingle);
            return true;  //加入表示成功 
        }
    }
}
