/*
 * Holds one group: its id, the url given at creation and the strings added to it in order.
 * showfirststr returns the earliest string added.
 */
using System.Collections.Generic;

namespace dalridor
{
    //集群分析结构“群单元”
    class singlegroup
    {
        int groupid;
        string fristwapurl;
        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
        //初始化
        public singlegroup(int id,  string wapurl)
        {
            groupid = id;
            fristwapurl = wapurl;
        }
        //显示id
        public int showid()
        {
            return groupid;
        }
        public void addsingle(string single)
        {
            list.Add(single);
        }
        public string showfirststr()
        {
            // Needs at least one string; group_list adds one whenever it creates a group.
            return list[0];
        }
        public  string showfristwapurl()
        {
            return fristwapurl;
        }
    }
}
