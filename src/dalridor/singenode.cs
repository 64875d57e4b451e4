/*
 * Keeps a tree of named nodes keyed by integer ids, where each node holds its own id, its parent's
 * id and its children. A node is attached by a depth-first search for the node whose id matches
 * the new node's parent id. The query methods walk the tree the same way and take the first match
 * in child order. A parent id of -1 marks a root: getfatherstyle and getfathername act only on
 * such a node, and shownodenamelist leaves out the names of nodes with a negative parent id.
 */
using System.Collections.Generic;
namespace dalridor
{
    class singenode
    {
        public int id = 0;
        public int fatherid = 0;
        public string nodename = null;
        public List<singenode> childlist = new List<singenode>();

        public singenode(int in_id, int in_fatherid, string in_nodename)
        {
            id = in_id;
            fatherid = in_fatherid;
            nodename = in_nodename;
        }

        /// <summary>
        /// Searches this subtree depth first and adds a new node under the first node whose id
        /// equals fatherid. Each node's id is compared with fatherid before childid. A node with id
        /// childid reached before the parent ends the search with true and adds nothing, and the
        /// result is false when no parent is found.
        /// </summary>
        public bool addchildsingle(int fatherid, int childid, string nodename)
        {
            if (fatherid == id)//如果找到祖辈节点
            {
                singenode t = new singenode(childid, fatherid, nodename);
                childlist.Add(t);
                return true;
            }
            else if (id == childid)//如果找到编号相同的，就返回找到了，这样避免重复添加
            {
                return true;
            }
            else//如果都不行，就各自找自己的直接下梯
            {
                foreach (singenode k in childlist)
                {
                    if (k.addchildsingle(fatherid, childid, nodename))
                    {
                        return true;
                    }
                }
                return false;//都没有找到
            }
        }

        /// <summary>
        /// Attaches the given node object itself, with its children, under the first node in
        /// depth-first order whose id equals its fatherid. Unlike addchildsingle, it does not look
        /// for an existing id.
        /// </summary>
        public bool addsingle(singenode childsingle)
        {
            if (childsingle.fatherid == id)//如果找到祖辈节点
            {
                childlist.Add(childsingle);
                return true;
            }
            else//如果都不行，就各自找自己的直接下梯
            {
                foreach (singenode k in childlist)
                {
                    if (k.addsingle(childsingle))
                        return true;
                }
                return false;//都没有找到
            }
        }

        /// <summary>
        /// 显示出所有的数量
        /// </summary>
        /// <returns></returns>
        public int shownum()
        {
            // Counts this node plus all its descendants, so a leaf gives 1.
            int num = 1;
            foreach (singenode k in childlist)
            {
                num += k.shownum();
            }
            return num;
        }

        public bool ifcontain(string word)
        {
            if (nodename == word)
                return true;
            //或者下级里面有就算下
            foreach (singenode k in childlist)
            {
                if (k.ifcontain(word))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the id of the first direct child whose subtree holds a node named word. The
        /// result is -1 when none does or when this node is not a root.
        /// </summary>
        public int getfatherstyle(string word)
        {
            int result = -1;
            if (fatherid == -1)//查找父亲
            {
                foreach (singenode k in childlist)
                {
                    if (k.ifcontain(word))
                    {
                        result = k.id;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same search as getfatherstyle, but returns the child's name, or an empty string when
        /// there is no match or this node is not a root.
        /// </summary>
        public string getfathername(string word)
        {
            string result = "";
            if (fatherid == -1)//查找父亲
            {
                foreach (singenode k in childlist)
                {
                    if (k.ifcontain(word))
                    {
                        result = k.nodename;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds to num the depth of the first node named word below this one and returns true. num
        /// is unchanged when nothing matches or when this node itself matches. Starting at 0 with
        /// the match on a grandchild, num ends as 2.
        /// </summary>
        public bool showlayernum(string word,ref int num)
        {
            //可用于简单的显示层数
            if (nodename == word)
                return true;

            //或者下级里面有就算下
            int tempint;
            foreach (singenode k in childlist)
            {
                tempint = num;
                tempint++;
                if (k.showlayernum(word,ref tempint))
                {
                    num = tempint;
                    return true;
                }
            }
            return false;
        }



        public HashSet<string> shownodenamelist()
        {
            HashSet<string> re = new HashSet<string>();

            // Nodes with a negative parent id are left out, but their children are still visited,
            // and the set drops repeated names.
            if (fatherid >= 0)
                re.Add(nodename);

            HashSet<string> temp;
            foreach (singenode k in childlist)
            {
                temp= k.shownodenamelist();
                foreach (string a in temp)
                    re.Add(a);
            }

            return re;
        }


    }
}
