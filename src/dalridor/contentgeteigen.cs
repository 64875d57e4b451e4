/*
 * Holds one item's id, a check type, a list of integer features and a group id, and converts it to
 * and from keyed byte records. madetobyte writes each scalar as a 4-byte integer and each feature
 * as its own "geteigen" record, in list order; init reads those records back from an already
 * parsed record set. The group id starts at -1 until change_groupid sets it. out_eigen_line
 * renders the group and features as one tab-separated text line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dalridor;

namespace dalridor
{
    /// <summary>
    /// index和检索特征的序列
    /// </summary>
    class contentgeteigen
    {
        /// <summary>
        /// Static and written into every record by madetobyte, but init never reads it back.
        /// </summary>
        private static int udpstyle = 1;
        //检索类型
        int checkstyle;
        //id值
        int id;
        //检索特征的信息
        List<int> geteigen;
        //所在的表id
        int groupid;
        public string grouplist = "";
        /// <summary>
        /// 构造函数，只包含基本变量
        /// </summary>
        public contentgeteigen(int input_id, int[] input_geteigen,int input_checkstyle)
        {
            geteigen = new List<int>();
            id = input_id;
            // A null feature array leaves an empty list. The values are copied one by one, so
            // later changes to the caller's array do not reach this object.
            if (input_geteigen != null)
            {
                foreach (int item in input_geteigen)
                    geteigen.Add(item);
            }
            groupid = -1;
            checkstyle = input_checkstyle;
        }

        /// <summary>
        /// class转换成二进制流形式
        /// </summary>
        /// <returns></returns>
        public byte[] madetobyte()
        {
            belnelix_classsave_function t = new belnelix_classsave_function();
            
            t.addsingle("id", BitConverter.GetBytes(id));
            t.addsingle("udpstyle", BitConverter.GetBytes(udpstyle));
            t.addsingle("groupid", BitConverter.GetBytes(groupid));
            t.addsingle("checkstyle", BitConverter.GetBytes(checkstyle));
            foreach (int item in geteigen)
            {
                t.addsingle("geteigen", BitConverter.GetBytes(item));
            }
            t.addsingle("grouplist", System.Text.Encoding.GetEncoding(936).GetBytes(grouplist));
            return t.makebyte();
        }

        /// <summary>
        /// 从hkw_classsave_function中的savelist中初始化类的变量
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool init(belnelix_classsave_function t)
        {
            bool state = true;
            // Old features are cleared first, and each search starts one past the previous hit, so
            // repeated "geteigen" records are read in their stored order.
            geteigen.Clear();
            int localfinger = 0;
            int finger = t.find("geteigen", localfinger);
            while (finger >= 0)
            {
                int con = BitConverter.ToInt32(t.savelist[finger].con, 0);
                geteigen.Add(con);
                localfinger = finger + 1;
                finger = t.find("geteigen", localfinger);
            }
            finger = t.find("id", 0);
            if (finger >= 0)
                id = BitConverter.ToInt32(t.savelist[finger].con, 0);
            else
            {
                id = -1;
                state = false;
            }
            finger = t.find("groupid", 0);
            if (finger >= 0)
                groupid = BitConverter.ToInt32(t.savelist[finger].con, 0);
            else
            {
                groupid = -1;
                state = false;
            }

            finger = t.find("checkstyle", 0);
            if (finger >= 0)
                checkstyle = BitConverter.ToInt32(t.savelist[finger].con, 0);
            else
            {
                checkstyle = 0;
                state = false;
            }
            finger=t.find("grouplist",0);
            if (finger >= 0)
                grouplist = System.Text.Encoding.GetEncoding(936).GetString(t.savelist[finger].con);
            else
                grouplist = "";
            return state;
        }

        /// <summary>
        /// 返回检索特征的列表
        /// </summary>
        /// <returns></returns>
        public List<int> show_geteigen()
        {
            // Returns the live list itself, so changes made by the caller change this object's
            // features.
            return geteigen;
        }

        /// <summary>
        /// 返回检索类型
        /// </summary>
        /// <returns></returns>
        public int show_checkstyle()
        {
            return checkstyle;
        }

        /// <summary>
        /// 改变groupid
        /// </summary>
        /// <param name="id"></param>
        public void change_groupid(int id)
        {
            groupid = id;
        }

        /// <summary>
        /// 返回groupid
        /// </summary>
        /// <returns></returns>
        public int show_groupid()
        {
            return groupid;
        }

        /// <summary>
        /// 将class以字符串形式输出成一行，做txt内容使用,特征：\t
        /// </summary>
        /// <returns></returns>
        public string out_eigen_line()
        {
            System.Text.StringBuilder result = new StringBuilder(256);
            // Every value, the last one included, is followed by a tab; for example groupid 3 with
            // features 5 and 7 gives "3\t5\t7\t".
            result.AppendFormat("{0}\t", groupid);
            foreach (int item in geteigen)
            {
                result.AppendFormat("{0}\t", item);
            }
            return result.ToString();
        }
    }//class
}
