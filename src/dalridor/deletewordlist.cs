/*
 * Keeps a list of words to screen out, seeded with twelve fixed entries; clear empties it and
 * addword appends without checking for duplicates. ifdeleteword needs an exact match, while
 * ifdeletecontainword is true when any listed word appears anywhere inside the text; for example
 * "中国银行" matches through "中国".
 */
using System;
using System.Collections.Generic;

namespace dalridor
{
    class deletewordlist
    {
        List<string> words = new List<string>();

        public void clear()
        {
            words.Clear();
        }
        public void addword(string con)
        {
            words.Add(con);
        }

        /// <summary>
        /// The constructor always seeds the list, so call clear first to use only custom words.
        /// </summary>
        public deletewordlist()
        {
            words.Add("中国");
            words.Add("我国");
            words.Add("新闻");
            words.Add("提出");
            words.Add("盈利");
            words.Add("美元");
            words.Add("板块");
            words.Add("目标");
            words.Add("权重");
            words.Add("开启");
            words.Add("银行");
            words.Add("业板");
        }

        public bool ifdeleteword(string con)
        {
            foreach (string item in words)
            {
                if (item == con) return true;
            }
            return false;
        }

        public bool ifdeletecontainword(string con)
        {
            foreach(string item in words)
            {
                int index=con.IndexOf(item);
                if (index >= 0) return true;
            }
            return false;
        }
    }
}
