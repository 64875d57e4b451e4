/*
 * Tracks how often records of a compared item hit one stored item, then judges whether the two are
 * similar. The constructor reads the stored item's id and feature counts from an 8-byte index
 * record and then calls add. add is called again for each further matching record and bumps a
 * counter chosen by the tag in the top two bits of byte 6. issimilar turns these tallies into
 * percentage scores. addothertitle builds an extra tagged record for a title key not seen before.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Diagnostics;
namespace dalridor
{
    //单条内容
    public class singlenewscharacter
    {
        public UInt32 id = 0;

        //此数据的总文字数
        private int titlecharactenum = 0;
        private int concharactenum = 0;
        private int consmallcharactenum = 0;

        //比较数据的哈希命中
        private int titlehave = 0;
        private int conhave = 0;
        private int consmallhave = 0;

        //另外路经不同的相同数值
        private int othertitlenum = 0;
        /// <summary>
        /// Title keys seen so far. A title hit always counts, but a 0xC0 record or an addothertitle
        /// call only takes effect for a key not yet in this set.
        /// </summary>
        private HashSet<UInt32> othertitlesift = new HashSet<uint>();


        public singlenewscharacter(byte[] saveindex, byte[] compareindex)
        {
            // Byte 6 holds the title count in its low six bits under a two-bit tag. Byte 7 holds
            // the sentence and short-clause counts as its high and low nibbles. id is read from
            // bytes 0 to 3, where addothertitle also writes it.
            titlecharactenum = saveindex[6] & 0x3f;
            concharactenum = (saveindex[7] & 0xf0) >> 4;
            consmallcharactenum = saveindex[7] & 0x0f;
            id = BitConverter.ToUInt32(saveindex, 0);
            add(saveindex, compareindex);
        }

        //直接注册数值
        public void add(byte[] saveindex, byte[] compareindex)
        {
            //系统保存的字符串，主要通过对比里面数组的内容，计算共有是使用的，所以不去除无用值，只计算	
            //开头就是关注标题长度和内容长度信息的
            switch ((saveindex[6] & 0xc0))
            {
                case 0x00:
                    othertitlesift.Add(BitConverter.ToUInt32(compareindex, 0));
                    titlehave++;
                    break;
                case 0x40:
                    conhave++;
                    break;
                case 0x80:
                    consmallhave++;
                    break;
                case 0xc0:
                    //先判断之前已经保存的字符串，是否有相同的，ui清空后，
                    //不会再增加，
                    if (othertitlesift.Add(BitConverter.ToUInt32(compareindex, 0))) othertitlenum++;
                    break;

            }
        }
       

        //返回是否相似
        public bool issimilar(int compare_titlenum, int compare_connum, int compare_comsmallnum, ref bool needaddtitle,bool checkcontent)
        {
            bool ifsame = false;
            needaddtitle = false;
            try
            {
                // Both scores are 200 × hits over the sum of the two sides' counts, a percentage
                // of the average size. A zero sum becomes 1 so the division cannot fail.
                int concompare = compare_connum + compare_comsmallnum + concharactenum + consmallcharactenum;
                if (concompare == 0) concompare = 1;

                int titlecompare = titlecharactenum + compare_titlenum;
                if (titlecompare == 0) titlecompare = 1;


                int conhavealll = conhave + consmallhave;

                //判断一致
                if (checkcontent)
                {

                    // With checkcontent, content alone decides: 10 combined hits against 10 + 10
                    // features score 100 and match. needaddtitle is set when title hits stay under
                    // 80% of compare_titlenum.
                    if ((conhavealll * 200 / concompare) > 70)
                    {
                        if (((titlehave+othertitlenum) * 10) < 8 * compare_titlenum)
                        {
                            needaddtitle = true;
                        }
                        return true;
                    }
                }
                else
                {
                    if (compare_titlenum > 0)
                    {
                        //标题命中比例非常大
                        if ((titlehave * 200 / titlecompare) > 90)
                        {
                            if (compare_connum + compare_comsmallnum == 0)
                            {
                                if ((concharactenum + consmallcharactenum) <= 2)
                                    return true;
                            }
                            if (conhave + consmallhave > 2)
                            {
                                return true;
                            }

                        }
                        //标题命中比例较大，而文字比例合适
                        if ((titlehave * 200 / titlecompare) > 70)
                        {
                            //文章内容比例占50%以上 （且文章足够长）
                            //两个都是10个以内的短文章的话，
                            if (((concharactenum + consmallcharactenum) < 8) && ((compare_connum + compare_comsmallnum) < 8))
                            {
                                if ((conhavealll * 200 / concompare) >= 50)
                                {
                                    return true;
                                }
                            }
                            if (conhave + consmallhave > 4)
                            {
                                return true;
                            }
                        }
                        //只要两个标题的比例一致超过70，只要内容有超过四个的就可以认为相似了
                        //或是内容三个，也达到100%，超过50%
                        if (((titlehave + othertitlenum) * 200 / compare_titlenum) > 70)
                        {
                            if (conhave + consmallhave > 3)
                            {
                                if ((conhavealll * 200 / concompare) > 30)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);//异常处理       
                Console.WriteLine(ex.StackTrace);
            }
            // Every path that does not return true, including a logged exception, ends with false.
            return ifsame;
        }
        //添加不同的标题
        public byte[] addothertitle(byte[] waitindex)
        {
            UInt32 ret = BitConverter.ToUInt32(waitindex, 0);
            // A key already in othertitlesift yields null, so the same title key is never emitted
            // twice.
            if (!othertitlesift.Add(ret)) return null;
            byte[] savebyte = new byte[8];
            byte[] bytestring = BitConverter.GetBytes(id);
            //拷贝
            Buffer.BlockCopy(bytestring, 0, savebyte, 0, 4);
            // The new record carries this item's id in bytes 0 to 3 and bytes 2 and 3 of waitindex
            // in bytes 4 and 5. Bytes 6 and 7 hold this item's counts, tagged 0xC0, which add
            // counts as another title.
            Buffer.BlockCopy(waitindex, 2, savebyte, 4, 2);

            //存入标题，内容，小内容
            savebyte[6] = (byte)titlecharactenum;
            savebyte[7] = (byte)((concharactenum << 4) | consmallcharactenum);
            savebyte[6] = (byte)((savebyte[6]) | (0xc0));
         
            return savebyte;
        }
        //返回已命中的数量
        public  int showtitlesimilar()
        {
            // Title hits from both tag 0x00 records and new 0xC0 keys, the same sum tier three and
            // needaddtitle use.
            return titlehave+othertitlenum;
        }
    }
}
