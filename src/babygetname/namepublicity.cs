/*
 * Builds a full name for each common surname joined to a given name, scores each one through a
 * lookup object for how well known it is and how much bad influence it carries, and saves or loads
 * those scores. Each score fits in four bits, so one entry is stored as one byte: publicity in the
 * high half and bad influence in the low half. The bytes are saved beside the given name, encoded
 * in code page 936. Loading rebuilds the full names from byte positions, so the surname list must
 * be in the same order as when the data was saved.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace babygetname
{
    /// <summary>
    /// 单一全名
    /// </summary>
    public class singletotalname
    {
        public string totalname;
        /// <summary>
        /// Index into the common surname list, equal to this entry's position in the list and in
        /// the saved bytes.
        /// </summary>
        public int surnameposition;
        /// <summary>
        /// 0=为获取
        ///1
        ///2
        ///3
        ///4
        ///5
        ///6
        ///7
        ///8
        /// </summary>
        public int publicity = 0;

        /// <summary>
        /// 0=为获取
        /// 1..15
        /// </summary>
        public int badinfluence = 0;

        public int dealwithstate = 0;

        public singletotalname()
        {

        }
    }

    /// <summary>
    /// 姓名知名度
    /// </summary>
    public class namepublicity
    {
        public string name = "";
        /// <summary>
        /// One entry per surname, in the surname list's order; the saved byte array follows this
        /// same order.
        /// </summary>
        public List<singletotalname> totalnamelist = new List<singletotalname>();

        commonsurnamelist commonsurname = new commonsurnamelist();

        public namepublicity()
        {

        }
        /// <summary>
        /// Pairs the name with every common surname in order, so the surname at index 0 plus the
        /// name gives the entry with surnameposition 0; scores stay 0 until publicityinfluence
        /// runs.
        /// </summary>
        public namepublicity(string inputname)
        {
            name = inputname;

            int num = 0;
            singletotalname singletotalname;
            foreach (string str in commonsurname.surname)
            {
                singletotalname = new singletotalname();

                singletotalname.totalname = str + name;
                singletotalname.surnameposition = num;
                num++;

                totalnamelist.Add(singletotalname);
            }
        }

        public byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function save = new dalridor.belnelix_classsave_function();

            byte[] tempbyte = new byte[totalnamelist.Count];
            for (int num = 0; num < totalnamelist.Count; num++)
            {
                // Publicity 3 and bad influence 5 pack to 0x35; both must be 0..15, or a larger
                // bad influence spills into the publicity bits and a larger publicity is cut off
                // by the byte cast.
                tempbyte[num] = (byte)((totalnamelist[num].publicity << 4) | totalnamelist[num].badinfluence);
            }


            // Code page 936 covers Chinese characters; init decodes the name with the same code
            // page.
            save.addsingle("name", Encoding.GetEncoding(936).GetBytes(name));

            save.addsingle("totalnamelist", tempbyte);
            return save.makebyte();
        }

        public bool init(byte[] con)
        {
            // Clearing first means a failed parse leaves an empty list rather than stale entries.
            totalnamelist.Clear();

            dalridor.belnelix_classsave_function save = new dalridor.belnelix_classsave_function();
            save.initfrombyte(con);
            // False when either entry is missing; a missing name entry leaves the previous name in
            // place, and the list may still be rebuilt with it.
            bool result = true;
            int num = save.find("name", 0);
            if (num == -1)
            {
                result = false;

            }
            else
            {

                name = Encoding.GetEncoding(936).GetString(save.savelist[num].con);
            }

            num = save.find("totalnamelist", 0);
            if (num == -1)
            {
                result = false;
            }
            else
            {
                for (int temp = 0; temp < save.savelist[num].con.Length; temp++)
                {
                    singletotalname singletotalname = new singletotalname();
                    // Full names are rebuilt from position, so byte i must belong to surname i in
                    // the current list.
                    singletotalname.totalname = commonsurname.surname[temp] + name;
                    singletotalname.surnameposition = temp;
                    // Reverses the packing: 0x35 gives publicity 3 and bad influence 5.
                    singletotalname.publicity = save.savelist[num].con[temp] >> 4;
                    singletotalname.badinfluence = save.savelist[num].con[temp] & 0x0f;
                    totalnamelist.Add(singletotalname);
                }
            }

            return result;
        }




        /// <summary>
        /// Same packing as madetobyte for one entry; initsinglebyte undoes it.
        /// </summary>
        static public byte singlemadetobyte(int publicity, int badinfluence)
        {
            return (byte)((publicity << 4) | (badinfluence));

        }

        static public void initsinglebyte(byte c, ref int publicity, ref int badinfluence)
        {

            publicity = c >> 4;
            badinfluence = c & 0x0f;
        }



        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = dalridor.belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null)
                return false;
            else
            {
                // Returns true once the file is read, even if init reports a missing entry.
                init(con);
                return true;
            }
        }

        public bool savetofile_Compress(string filename)
        {

            bool result = dalridor.belnelix_classsave_function.savefile_Compress(filename, madetobyte(), 1);
            return result;
        }


        /// <summary>
        /// Fetches raw counts for each full name through getclass and converts them to the stored
        /// scales: bad influence becomes the count plus one, capped at 15, and publicity becomes a
        /// bucket from 1 to 8.
        /// </summary>
        public void publicityinfluence(get_publicity_influence getclass)
        {
            int publicity = 0;
            int badinfluence = 0;

            foreach (singletotalname single in totalnamelist)
            {
                // A lookup that succeeds without a count (no results) leaves these untouched, so
                // they start at 0 for each name rather than keeping the previous name's values.
                publicity = 0;
                badinfluence = 0;
                // Tries the same name up to three times, a second apart. A name whose lookup keeps
                // failing keeps the scores it had: 0, "not fetched", in a new list.
                int tries = 0;
                while (!getclass.getpublicityinfluence(single.totalname, ref publicity, ref badinfluence))
                {
                    Console.WriteLine("百度获取知名度失败");
                    if (++tries == 3)
                        break;
                    System.Threading.Thread.Sleep(1000);
                }
                if (tries == 3)
                    continue;

                // Adding one keeps 0 meaning "not fetched": a raw count of 0 becomes 1, and 20
                // becomes 21, which is then capped to 15 so it fits its four bits.
                single.badinfluence = badinfluence + 1;
                if (single.badinfluence >= 15)
                    single.badinfluence = 15;
                // A raw publicity of 5,000,000 fails the first two tests and lands in bucket 3;
                // anything from 80,000,000 up gets 8.
                if (publicity < 100000)
                {
                    single.publicity = 1;

                }
                else if (publicity < 1000000)
                {
                    single.publicity = 2;
                }
                else if (publicity < 10000000)
                {
                    single.publicity = 3;
                }
                else if (publicity < 20000000)
                {
                    single.publicity = 4;
                }
                else if (publicity < 40000000)
                {
                    single.publicity = 5;
                }
                else if (publicity < 60000000)
                {
                    single.publicity = 6;
                }
                else if (publicity < 80000000)
                {
                    single.publicity = 7;
                }
                else
                {
                    single.publicity = 8;
                }

            }
        }


        /// <summary>
        /// Counts names that were fetched and got the lowest score on both scales, meaning a raw
        /// bad-influence count of 0 and publicity below 100000; unfetched entries score 0 and are
        /// not counted.
        /// </summary>
        public int getnum()
        {
            int num = 0;

            foreach (singletotalname single in totalnamelist)
            {
                if(single.badinfluence==1&&single.publicity==1)
                    num++;
            }

            return num;
        }
    }




}
