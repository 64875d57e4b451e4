/*
 * Groups poemperson objects under one poemtime value and serializes them the same way poemperson
 * does, one level up. Each person's bytes become a repeated "timelist" entry, followed by
 * "poemtime". Because persons nest their poems, one madetobyte call here captures the whole tree,
 * and one init call rebuilds it. add routes a poem to the person whose name matches its author,
 * creating that person when none exists; getpoemperson finds a person by exact name.
 */
using System.Collections.Generic;
using System.Text;
using dalridor;

namespace babygetname
{
    public class poemtimelist
    {
        public string poemtime = "";
        public List<poemperson> timelist = new List<poemperson>();
        public byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function _belnelix_classsave_function = new dalridor.belnelix_classsave_function();
            for (int i = 0; i < timelist.Count; i++)
            {
                _belnelix_classsave_function.addsingle("timelist", timelist[i].madetobyte());
            }
            _belnelix_classsave_function.addsingle("poemtime", System.Text.Encoding.GetEncoding("gb2312").GetBytes(poemtime));

            return _belnelix_classsave_function.makebyte();
        }
        public bool init(byte[] con)
        {
            bool ret = true;
            dalridor.belnelix_classsave_function _belnelix_classsave_function = new dalridor.belnelix_classsave_function();
            _belnelix_classsave_function.initfrombyte(con);
            int find_index = 0;
            // init drops any persons already held. The check on poemperson.init below never skips
            // anyone, since that method always returns true.
            timelist.Clear();
            int find = _belnelix_classsave_function.find("timelist", find_index);
            while (find >= 0)
            {
                poemperson _poemperson = new poemperson();
                if (_poemperson.init(_belnelix_classsave_function.savelist[find].con))
                {
                    timelist.Add(_poemperson);
                }
                find_index = find + 1;
                find = _belnelix_classsave_function.find("timelist", find_index);
            }
            find = _belnelix_classsave_function.find("poemtime", 0);
            if (find == -1)
            {
                poemtime = "";
            }
            else
            {
                poemtime = System.Text.Encoding.GetEncoding("gb2312").GetString(_belnelix_classsave_function.savelist[find].con);
            }
            return ret;
        }
        public bool add(singlepoem addsingle)
        {
            //查找该作者是否在，添加，如果不在创建
            foreach (poemperson _poemperson in timelist)
            {
                if (_poemperson.personname == addsingle.author)
                {
                    // The first person with a matching name decides the outcome: a duplicate title
                    // there gives false, and no new person is made.
                    return _poemperson.add(addsingle);
                }
            }
            poemperson _singleperson = new poemperson();
            _singleperson.personname = addsingle.author;
            // This inner add cannot fail, because the new person's name equals the poem's author
            // and its list is empty; that is why true is returned without checking.
            _singleperson.add(addsingle);
            timelist.Add(_singleperson);
            return true;
        }
        public poemperson getpoemperson(string author)
        {
            foreach (poemperson _poemperson in timelist)
            {
                if (_poemperson.personname == author)
                    return _poemperson;
            }
            // Returns null, not an empty person, when no name matches, so callers must check the
            // result.
            return null;
        }
    }
}
