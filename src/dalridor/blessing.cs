/*
 * Holds one blessing text with a list of dictblessing entries and converts both to and from named
 * binary entries through belnelix_classsave_function, storing every entry under the same repeated
 * name dictlist.
 */
using System.Collections.Generic;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// 祝福信息
    /// </summary>
    public class blessing
    {
        private string infovalue;
        public string blessinginfo
        {
            get { return infovalue; }
            set { infovalue = value; }
        }
        private List<dictblessing> dictlistvalue;
        public List<dictblessing> dictlist
        {
            get { return dictlistvalue; }
            set { dictlistvalue = value; }
        }
        /// <summary>
        /// blessinginfo stays null until set, and madetobyte passes it to Encoding.GetBytes, which
        /// throws on null, so it has to be set before saving.
        /// </summary>
        public blessing()
        {
            dictlist = new List<dictblessing>();
        }
        /// <summary>
        /// 检查如果没有重复,就加入,有重复返回false
        /// </summary>
        public bool adddict(string dict,int boygirl,int gril,int boy)
        {
            // Rejects a boygirl outside 0 to 2, a null or empty dict, and a dict already in the
            // list by exact, case-sensitive comparison; the two counts are stored unchecked and
            // dictinfo stays empty.
            if (boygirl < 0 || boygirl > 2)
                return false;
            if (dict == null || dict.Length == 0)
                return false;
            foreach (dictblessing te in dictlist)
            {
                if (te.dict == dict)
                    return false;
            }
            dictblessing td = new dictblessing();
            td.dict = dict;
            td.girlnum = gril;
            td.boynum = boy;
            td.boy_or_girl = boygirl;
            this.dictlist.Add(td);
            return true;
        }
        public byte[] madetobyte()
        {
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            savefunc.addsingle("blessinginfo", Encoding.GetEncoding(936).GetBytes(this.blessinginfo));
            for (int i = 0; i < this.dictlist.Count; i++)
            {
                savefunc.addsingle("dictlist", dictlist[i].madetobyte());
            }
            return savefunc.makebyte();
        }
        public bool init(byte[] con)
        {
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            bool ret = true;
            int pos;
            // A missing blessinginfo makes the result false but keeps the old text and still loads
            // the list.
            pos = initfunc.find("blessinginfo", 0);
            if (pos == -1)
            {
                ret = false;
            }
            else
            {
                this.blessinginfo = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
            }
            this.dictlist.Clear();
            int temp;
            temp = 0;
            // Each dictlist entry is found by searching from just after the previous match;
            // entries whose own init returns false are dropped.
            pos = initfunc.find("dictlist",temp);
            while (pos >= 0)
            {
                dictblessing ts = new dictblessing();
                if (ts.init(initfunc.savelist[pos].con))
                {
                    this.dictlist.Add(ts);
                }
                temp = pos + 1;
                pos = initfunc.find("dictlist",temp);
            }
            return ret;
        }
    }
}
