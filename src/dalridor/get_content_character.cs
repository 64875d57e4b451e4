/*
 * Turns text into numeric fingerprints and scores how many fingerprints two texts share.
 * getstringcharacter cuts a string into 16 short runs of CJK characters, taken from sentence
 * endings and comma-separated clauses. getcharacter reduces each run to a 32-bit value taken from
 * its MD5 hash. if_con_save compares two such value arrays. The three methods keep no shared
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace dalridor
{
    class get_content_character
    {
        //取得文章特征uint list
        public static uint[] getcharacter(string[] con)
        {
            uint[] sim = null;
            if (con == null) return null;
            if (con.Length == 0) return null;
            MD5 md5 = MD5.Create();
            sim = new uint[con.Length];
            try
            {
                int i = 0;
                foreach (var data in con)
                {
                    // Each string is hashed as its code page 936 bytes. Only the first four of the
                    // 16 MD5 bytes are kept, read as a UInt32 in the machine's byte order, so
                    // equal strings always give equal values.
                    byte[] bb = md5.ComputeHash(System.Text.Encoding.GetEncoding(936).GetBytes(data));
                    sim[i] = BitConverter.ToUInt32(bb, 0);
                    i++;
                }
            }
            catch
            {
                // A null element, or any other failure, discards the whole result rather than
                // leaving a gap.
                return null;
            }
            return sim;
        }
        //把字符串划分多个常见字符串，以随机或其他的方式拆分8字为常见文字
        public static string[] getstringcharacter(string con)
        {
            // The result has exactly 16 slots and is returned only once all are filled; every
            // other path ends in null.
            int valuenumax = 16;
            string[] con_sim = new string[valuenumax];
            Array.Clear(con_sim, 0, valuenumax);
            try
            {
                int simnum = 0;

                //先取完整的8字
                char[] end1 = { '。', '？', '！', '.', '?', '!' };
                char[] end2 = { '，', ',' };
                StringBuilder inorder = new StringBuilder(100);
                // First pass: inorder collects the CJK characters (0x4E00 to 0x9FA0) of the
                // current clause, and a comma restarts it. At a sentence end, a clause of at least
                // nine such characters gives its last nine; a 12-character final clause keeps
                // characters 4 to 12.
                foreach (var ch in con)
                {
                    bool ifend = false;
                    //判断是否  .?!
                    foreach (var end in end1)
                    {
                        if (ch == end)
                        {
                            ifend = true;
                            break;
                        }
                    }
                    //判断是否，
                    foreach (var end in end2)
                    {
                        if (ch == end)
                        {
                            inorder.Remove(0, inorder.Length);
                            break;
                        }
                    }
                    if (ifend)
                    {
                        if (inorder.Length >= 9)
                        {
                            //eight char array finish
                            inorder.Remove(0, inorder.Length - 9);
                            con_sim[simnum] = inorder.ToString();
                            simnum++;
                            if (simnum >= valuenumax) return con_sim;
                        }
                        inorder.Remove(0, inorder.Length);
                    }
                    else
                    {
                        if (ch >= 0x4e00 && ch <= 0x9fa0)
                            inorder.Append(ch);
                    }
                }
                inorder.Remove(0, inorder.Length);
                //再取逗号分割的
                int oldsimnum = simnum;
                // Second pass: havetext holds the clause just before the latest comma. At a
                // sentence end, if the clause after that comma has at least nine characters and
                // havetext does too, the first nine of havetext are added.
                string havetext = "";
                foreach (var ch in con)
                {
                    bool ifend = false;
                    //判断是否  .?!
                    foreach (var end in end1)
                    {
                        if (ch == end)
                        {
                            ifend = true;
                            break;
                        }
                    }
                    //判断是否，,
                    foreach (var end in end2)
                    {
                        if (ch == end)
                        {
                            havetext = inorder.ToString();
                            inorder.Remove(0, inorder.Length);
                            break;
                        }
                    }
                    if (ifend)
                    {
                        if (inorder.Length >= 9)
                        {
                            if (havetext.Length >= 9)
                            {
                                con_sim[simnum] = havetext.Substring(0, 9);
                                simnum++;
                                if (simnum >= valuenumax) return con_sim;
                            }
                        }
                        inorder.Remove(0, inorder.Length);
                        // Resetting havetext stops a clause from an earlier sentence from being
                        // reused.
                        havetext = "";
                    }
                    else
                    {
                        if (ch >= 0x4e00 && ch <= 0x9fa0)
                            inorder.Append(ch);
                    }
                }
                //如果较少的话，再以7字和6字填入为开始
                if (oldsimnum < valuenumax - 1)
                {
                    // Fill-up uses only the first-pass entries, which are all nine characters
                    // long, so Substring(7, 2) stays in range. Two-character pieces go in offset
                    // order 2, 4, 6, 1, 3, 5, 7 across all entries, then single characters. With 2
                    // first-pass and 1 second-pass entries, the array becomes full during the
                    // offset-7 round.
                    int i;
                    for (i = 0; i < oldsimnum; i++)
                    {
                        con_sim[simnum] = con_sim[i].Substring(2, 2);
                        simnum++;
                        if (simnum >= valuenumax) return con_sim;
                    }
                    for (i = 0; i < oldsimnum; i++)
                    {
                        con_sim[simnum] = con_sim[i].Substring(4, 2);
                        simnum++;
                        if (simnum >= valuenumax) return con_sim;
                    }
                    for (i = 0; i < oldsimnum; i++)
                    {
                        con_sim[simnum] = con_sim[i].Substring(6, 2);
                        simnum++;
                        if (simnum >= valuenumax) return con_sim;
                    }
                    for (i = 0; i < oldsimnum; i++)
                    {
                        con_sim[simnum] = con_sim[i].Substring(1, 2);
                        simnum++;
                        if (simnum >= valuenumax) return con_sim;
                    }
                    for (i = 0; i < oldsimnum; i++)
                    {
                        con_sim[simnum] = con_sim[i].Substring(3, 2);
                        simnum++;
                        if (simnum >= valuenumax) return con_sim;
                    }
                    for (i = 0; i < oldsimnum; i++)
                    {
                        con_sim[simnum] = con_sim[i].Substring(5, 2);
                        simnum++;
                        if (simnum >= valuenumax) return con_sim;
                    }
                    for (i = 0; i < oldsimnum; i++)
                    {
                        con_sim[simnum] = con_sim[i].Substring(7, 2);
                        simnum++;
                        if (simnum >= valuenumax) return con_sim;
                    }
                    //剩余的用单字填入，循环
                    for (i = 0; i < oldsimnum; i++)
                    {
                        foreach (var ch in con_sim[i])
                        {
                            con_sim[simnum] = ch.ToString();
                            simnum++;
                            if (simnum >= valuenumax) return con_sim;
                        }
                    }
                }
                // Reached when pieces run out before 16 slots are filled. This happens when no
                // sentence yields nine characters, or when oldsimnum is 15 and the second pass
                // added nothing.
                return null;

            }
            catch
            {
                return null;
            }
        }
        //判断共有的数值
        public static int if_con_save(uint[] retnum1, uint[] retnum2)
        {
            int sim = 0;
            foreach (var data in retnum1)
            {
                // Each value of retnum1 found anywhere in retnum2 counts once, so repeated values
                // in retnum1 are counted again.
                if (Array.IndexOf<uint>(retnum2, data) >= 0) sim++;
            }
            // The shared count becomes a percentage of the average length, truncated: 8 shared
            // values between two 16-entry arrays give 8 × 200 / 32 = 50.
            sim = (sim * 200) / (retnum1.Length+ retnum2.Length);
            return sim;
        }
    }
}
