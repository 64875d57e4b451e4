/*
 * Parses a nested binary store of named byte blocks. The top level is a 4-byte length equal to the
 * rest of the buffer, one skipped byte, then lists; each list has its own 4-byte length, one
 * skipped byte, then records. A record is a 32-byte ASCII name, a 1-byte type, a 4-byte length and
 * that many content bytes. Record and offset-based list parsers return the bytes they consumed, or
 * 0 on a bounds failure, and callers stop on 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;

namespace dalridor
{
    //解析单个内容
    class old_single_store
    {
        private string cellmark;//单个内容分类名称

        private byte cellstyle;//单个内容擦入的字符类型，1批注字符，2占卜字符，3批注字符筛选后
        private Int32 cellnum;//对应内容的长度

        //传入外部缓冲区的数据块。
        //函数功能：finger表示提取的区域，将区域划分细腻，可以只取文件中的头部分或者14个字节之后的部分
        //缓冲区内容，批注名称32个字节，类型1个，长度4个字节
        public int init(byte[] content, int finger)
        {

            // The 37 fixed bytes (name 32, type 1, length 4) must fit, and the body length read at
            // finger+33 must stay inside the buffer.
            if (finger + 37 > content.Length) return 0;

            cellnum = BitConverter.ToInt32(content, finger + 33);
            if (cellnum < 0 || cellnum > content.Length - 37 - finger)
            {
                return 0;
            }

            cellmark = System.Text.Encoding.ASCII.GetString(content, finger, 32);
            // Strips the zero padding so a shorter name compares equal to the plain string.
            cellmark = cellmark.Replace("\0", "");

            cellstyle = content[finger + 32];


            cellcontent = new byte[cellnum];
            Array.Copy(content, finger + 37, cellcontent, 0, cellnum);


            // A 10-byte body, for example, consumes 47 bytes: the step to the next record.
            return cellnum + 37;
        }
        //从存储中查询自己的批注名的批注内容，如何查询不到，则返回空
        public byte[] getsinglemark(string mark)
        {
            if (mark == cellmark)
            {
                return cellcontent;
            }
            else return null;
        }

        private byte[] cellcontent = null;//单个内容的字节数组
    }

    //老科技的special和用户数据内容管理类
    public class old_list_store
    {
        public int init(byte[] content, int finger)
        {
           
            list.Clear();
            
            //首先判断传入的数据是否有效
            if (finger + 4 > content.Length) return 0;
            //data type needed read 
            Int32 len = BitConverter.ToInt32(content, finger);

            if (len < 0 || len > content.Length - 4 - finger)
            {
                return 0;
            }



            // Skips the 4-byte length and one unread byte. That byte counts toward len, which is
            // why remain starts at len - 1.
            finger += 5;
            Int32 remain = len - 1;
            while (remain > 0)
            {
                old_single_store tempsingle = new old_single_store();

                int singlelength = tempsingle.init(content, finger);
                remain -= singlelength;

                if (singlelength == 0)
                {
                    return 0;
                }

                list.Add(tempsingle);

                finger += singlelength;
            }


            // A list with len 100 consumes 104 bytes.
            return len + 4;
        }


        /// <summary>
        /// Treats everything from offset 5 to the end as records and returns how many were parsed,
        /// or 0 if any record fails. list is not cleared here.
        /// </summary>
        public int init(byte[] content)
        {
            int finger = 5;
            int len = content.Length - finger;


            int num = 0;


            while (len > 0)
            {
                old_single_store tempsingle = new old_single_store();

                int singlelength = tempsingle.init(content, finger);
                len -= singlelength;

                if (singlelength == 0)
                {
                    return 0;
                }

                list.Add(tempsingle);

                finger += singlelength;
                num += 1;
            }


            return num;
        }

        public byte[] getsinglemark(string mark)
        {
            byte[] cell = null;



            foreach (old_single_store tempsinglelist in list)
            {

                cell = tempsinglelist.getsinglemark(mark);
                if (cell != null)
                {
                    break;
                }
            }

            return cell;
        }

        private List<old_single_store> list = new List<old_single_store>();
    }



    //老科技内容分层系统的总索引
    class belnelix_old_class_store
    {

        //将传入的内容进行全部的转换和处理
        public bool init(byte[] content)
        {
            list.Clear();
            //首先判断传入的数据是否有效
            if (content.Length < 5) return false;

            //data type needed read 
            Int32 len = BitConverter.ToInt32(content, 0);
            // The length must match the buffer exactly; byte 4 is skipped and counted as in a list
            // header.
            if (len + 4 != content.Length)
            {
                return false;
            }

            int finger = 5;
            len -= 1;
            while (len > 0)
            {
                old_list_store templist = new old_list_store();
                Int32 singlelength = templist.init(content, finger);
                len -= singlelength;
                if (singlelength == 0)
                {
                    return false;
                }
                list.Add(templist);
                finger += singlelength;
            }



            return true;

        }
        public List<old_list_store> list = new List<old_list_store>();
    }
}
