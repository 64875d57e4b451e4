using System;
using System.Linq;

namespace dalridor
{//内容集群分配相关
    //获得群列表
    class group_list
    {//群的编制
        /// <summary>
        /// Groups are keyed by int id.
        /// </summary>
        private System.Collections.Hashtable personlist = new System.Collections.Hashtable();
        public void clear()
        {
            personlist.Clear();
        }
        public void addsingle(int id, string con,  string wapurl)
        {
            singlegroup thependinggroup;
            if (personlist.Contains(id)) 
            {
                thependinggroup = (singlegroup)personlist[id];
                thependinggroup.addsingle(con);
            }
            else 
            {
                // The url is taken only when the id is first seen. Later urls for the same id are
                // ignored.
                thependinggroup = new singlegroup(id, wapurl);
                thependinggroup.addsingle(con);
                personlist.Add(id, thependinggroup);
            }
        }
        public string showgroupid(int id)
        {
            if (personlist.Contains(id))
            {
                return ((singlegroup)personlist[id]).showfirststr();
            }
            // An unknown id returns null.
            return null;
        }
        public string showwapurl(int id)
        {
            if (personlist.Contains(id))
            {
                return ((singlegroup)personlist[id]).showfristwapurl();
            }
            return null;
        }
    }
}
