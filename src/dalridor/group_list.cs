/*
 * Groups strings by integer id in a Hashtable of singlegroup objects. addsingle creates a group
 * the first time an id is seen, keeping the wapurl from that first call, and on later calls only
 * appends the string, ignoring any new url. showgroupid returns the group's first string and
 * showwapurl its stored url; both return null for an unknown id.
 */
using System;
using System.Linq;

namespace dalridor
{//内容集群分配相关
    //获得群列表
    class group_list
    {//群的编制
        private System.Collections.Hashtable grouplist = new System.Collections.Hashtable();
        public void clear()
        {
            grouplist.Clear();
        }
        public void addsingle(int id, string con,  string wapurl)
        {
            singlegroup thependinggroup;
            if (grouplist.Contains(id)) 
            {
                thependinggroup = (singlegroup)grouplist[id];
                thependinggroup.addsingle(con);
            }
            else 
            {
                thependinggroup = new singlegroup(id, wapurl);
                thependinggroup.addsingle(con);
                grouplist.Add(id, thependinggroup);
            }
        }
        public string showgroupid(int id)
        {
            if (grouplist.Contains(id))
            {
                return ((singlegroup)grouplist[id]).showfirststr();
            }
            return null;
        }
        public string showwapurl(int id)
        {
            if (grouplist.Contains(id))
            {
                return ((singlegroup)grouplist[id]).showfristwapurl();
            }
            return null;
        }
    }
}
