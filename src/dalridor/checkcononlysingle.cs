/*
 * Checks strings for duplicates over UDP. checkcononlysingle carries one string, an operation
 * code, a result code and a batch mark, and serialises them as named fields through
 * belnelix_classsave_function. checkconfromserver sends one such record and waits briefly for a
 * reply record, whose ret_style holds the answer. one_and_only keeps a bit set spread over several
 * byte arrays, where the MD5 hash of each string selects a single bit, and check_con_single
 * applies a record to that set by adding or testing the bit. urlinfo holds a trimmed URL, its
 * label and a parent mark.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Security.Cryptography;

using System.IO;

using System.Management;

namespace dalridor
{
    /// <summary>
    /// Request and reply record for one string check. ret_style starts at 0 and is filled in either
    /// by change_ret, as check_con_single does, or by init from received bytes.
    /// </summary>
    public class checkcononlysingle
    {
        string con;
        /// <summary>
        /// 0 makes check_con_single add the string. Any other value makes it only test whether the
        /// string is present.
        /// </summary>
        int operatestyle;
        /// <summary>
        /// Result code written by check_con_single: 1 means newly added, 2 means already present,
        /// and 3 means absent on a find. It stays 0 when no answer was set, and 0 is also what
        /// checkconfromserver returns on any failure.
        /// </summary>
        int ret_style;
        /// <summary>
        /// Public because check_con_single compares it directly against its own batch mark.
        /// </summary>
        public string checkmark;


        public checkcononlysingle(string inputcon, int style,string mark)
        {
            con = inputcon;
            operatestyle = style;
            ret_style = 0;
            checkmark = mark;
        }

        /// <summary>
        /// Strings are encoded with code page 936, and the two ints with BitConverter in machine
        /// byte order. The reader must use the same encoding and endianness to get the same values
        /// back.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function tempsave;
            tempsave = new belnelix_classsave_function();
            tempsave.addsingle("con", System.Text.Encoding.GetEncoding(936).GetBytes(con));
            tempsave.addsingle("operatestyle", BitConverter.GetBytes(operatestyle));
            tempsave.addsingle("ret_style", BitConverter.GetBytes(ret_style));
            tempsave.addsingle("checkmark", System.Text.Encoding.GetEncoding(936).GetBytes(checkmark));
            return tempsave.makebyte();
        }

        /// <summary>
        /// Fields are looked up by name, so their order in the buffer does not matter. A missing
        /// field resets that member to an empty string or 0 and makes the result false, but the
        /// remaining fields are still read.
        /// </summary>
        public bool init(byte[] classcon)
        {
             belnelix_classsave_function classsave=new belnelix_classsave_function();
            classsave.initfrombyte(classcon);
            bool re = true;
            // find gives an index into savelist, or a negative value when the name is absent, as
            // the checks here assume.
            int findnum=classsave.find("con",0);
            if (findnum >= 0)
            {
                con = System.Text.Encoding.GetEncoding(936).GetString(classsave.savelist[findnum].con);
            }
            else
            {
                con = "";
                re= false;
            }

            findnum=classsave.find("checkmark",0);
            if (findnum >= 0)
            {
                checkmark = System.Text.Encoding.GetEncoding(936).GetString(classsave.savelist[findnum].con);
            }
            else
            {
                checkmark = "";
                re= false;
            }

            findnum = classsave.find("operatestyle", 0);
            if (findnum >= 0)
            {
                operatestyle = BitConverter.ToInt32(classsave.savelist[findnum].con, 0);
            }
            else
            {
                operatestyle = 0;
                re= false;
            }
            findnum = classsave.find("ret_style", 0);
            if (findnum >= 0)
            {
                ret_style = BitConverter.ToInt32(classsave.savelist[findnum].con, 0);
            }
            else
            {
                ret_style = 0;
                re= false;
            }
            return re;
        }

        public string show_con()
        {
            return con;
        }

        public int show_operate()
        {
            return operatestyle;
        }
        public void change_ret(int style)
        {
            ret_style = style;
        }

        public int show_ret_style()
        {
            return ret_style;
        }

        public string showmark()
        {
            return checkmark;
        }




        /// <summary>
        /// Builds a request from the arguments, sends it as one UDP datagram to ip:port, then polls
        /// for a reply and returns that reply's ret_style. The result is 0 when ip does not parse,
        /// the send throws, nothing arrives in time, or the reply cannot be received.
        /// </summary>
        public static int checkconfromserver(string con, string ip, int port,int style,string mark)
        {
            int re = 0;
            try
            {
                checkcononlysingle singlecon = new checkcononlysingle(con, style,mark);
                System.Net.IPAddress ipaddress = System.Net.IPAddress.Parse(ip);
                System.Net.IPEndPoint tempEndPoint = new System.Net.IPEndPoint(ipaddress, port);
                byte[] sendbyte = singlecon.madetobyte();
                // The client is not bound before Send, so Send binds it to an ephemeral local
                // port. The reply has to come back to that port for Available to see it.
                using (System.Net.Sockets.UdpClient up = new System.Net.Sockets.UdpClient())
                {
                    int sendterm = up.Send(sendbyte, sendbyte.Length, tempEndPoint);
                    // Port 1 is only an initial value; Receive overwrites retipEndpoint with the
                    // actual sender.
                    System.Net.IPEndPoint retipEndpoint = new System.Net.IPEndPoint(ipaddress, 1);
                    int i = 0;
                    // Sleeps 0, 1, 2 … 100 ms between checks and stops once i passes 100. The
                    // total wait is therefore about 0+1+…+100 = 5050 ms plus scheduling delays.
                    while (up.Client.Available == 0)
                    {
                        System.Threading.Thread.Sleep(i);
                        i++;
                        if (i > 100) break;
                    }
                    // Checked again because the loop may have ended by timeout rather than by data
                    // arriving.
                    if (up.Client.Available > 0)
                    {
                        try
                        {
                            byte[] revinfo = up.Receive(ref retipEndpoint);

                            // The reply is parsed into the same object, so the returned ret_style
                            // is the one from the reply. If the reply has no ret_style field, init
                            // sets it to 0.
                            singlecon.init(revinfo);
                            re = singlecon.show_ret_style();
                        }
                        catch
                        {
                            // Prints a receive-failed message and leaves re at 0.
                            Console.WriteLine("接收失败!");
                        }
                    }
                }
            }
            catch
            {
                re = 0;
            }
            return re;
        }
    }


    /// <summary>
    /// Bit set split across bitfile_num byte arrays of bytenum bytes each. The arrays are held in
    /// history_store and persisted as hissave{i}.list files. addsinle and findsingle index
    /// history_store directly, so one of the two init methods must fill it first.
    /// </summary>
    public class one_and_only
    {
        //for start
        int bitfile_num = 0;
        /// <summary>
        /// Each array holds 2^bit_num bits.
        /// </summary>
        int bit_num = 0;
        List<byte[]> history_store = new List<byte[]>();
        /// <summary>
        /// 2^bit_num / 8 bytes per array, at least 1. Example: bit_num 20 gives 131072 bytes, and
        /// bit_num 2 gives 1.
        /// </summary>
        int bytenum = 0;

        //for count
        int count = 0;
        
        //for md5
        MD5 md5Hasher = MD5.Create();

        //for only
        string checkmark;

        /// <summary>
        /// count is not restored by one_and_only_init, so after loading saved arrays a caller can
        /// set it here. show_his_num returns it.
        /// </summary>
        public void set_count(int c)
        {
            count = c;
        }

        //for save
        bool ifsavehis = false;



        //计算MD5
        uint getmd5position(string con,ref uint filenum,ref uint position, ref byte bytepostion) 
            //max filenum bitfile_num max position bit_num max bytepostion <=7
        {
            // For null the mask bytepostion is 0 and filenum keeps the caller's value. As a result
            // the bit test below always reads 0.
            if (con == null)
            {
                position = 0;
                bytepostion = 0;
                return 0;
            }
            // Keeps only the low bit_num bits of the hash as the bit index, so bit_num must be 32
            // or less. Example with bit_num 20: yu is 4 and keepbytes is 3. Bytes 3 to 15 are zeroed
            // and byte 2 is masked with 15, leaving a value below 2^20. position is that value
            // shifted right by 3, so it stays below 131072. bytepostion becomes 1 shifted by the
            // value's low 3 bits.
            int yu = bit_num % 8;
            int keepbytes = 0;
            if (yu == 0)
                keepbytes = bit_num / 8;
            else
                keepbytes = bit_num / 8 + 1;
            

            // Hashes the code page 936 bytes, so the same text maps to the same bit in every run.
            byte[] data = md5Hasher.ComputeHash(System.Text.Encoding.GetEncoding(936).GetBytes(con));
            // Bytes 4 to 7 choose the array and are read before the clearing below may zero them.
            // The bit index comes from bytes 0 to 3.
            filenum = BitConverter.ToUInt32(data, 4);
            // bitfile_num must be positive, or the modulo throws DivideByZeroException. Example: a
            // hash word of 10 with bitfile_num 4 gives array 2.
            filenum = (uint)(filenum % bitfile_num);//得到数据在哪个文件里面


            //把mod的位数设置为0
            Array.Clear(data, keepbytes, data.Length - keepbytes);
            if (yu != 0)
            {
                byte yumax;
                yumax = (byte)(Math.Pow((double)2, (double)yu) - 1);
                data[keepbytes - 1] = (byte)(data[keepbytes - 1] & yumax);
            }

            // ToUInt32 uses machine byte order. On a little-endian machine byte 0 is the lowest
            // byte, which is what lets masking the last kept byte bound the value.
            uint temp = BitConverter.ToUInt32(data, 0);
            position = temp >> 3;//得到数据在文件里面的哪个[psotion]
            bytepostion = (byte)(temp % 8);//得到数据在[position]中哪一位
            // Turns the bit number into a one-bit mask. Example: temp 29 gives position 3, bit 29
            // % 8 = 5 and mask 32.
            bytepostion = (byte)(1 << bytepostion);//为数据匹配做准备
            return temp;

        }


        //文件读取
        byte[] ReadData(string filename)
        {
            byte[] stroebuf;
            stroebuf = belnelix_classsave_function.loadtofileB(filename);
            // A file whose length differs from bytenum is rejected. Arrays saved with a different
            // bit_num therefore cannot be loaded.
            if (stroebuf == null || stroebuf.Length != bytenum)
                return null;
            else
            {
                GC.Collect();
                return stroebuf;
            }
        }

        //文件保存
        bool SaveData(string filename, byte[] store)
        {           
            return belnelix_classsave_function.savetofileB(filename, store);
        }

        /// <summary>
        /// Replaces every array with a zeroed one of bytenum bytes and resets count. bitfile_num
        /// and bytenum must already be set.
        /// </summary>
        void clear()
        {
            history_store.Clear();
            for (int j = 0; j < bitfile_num; j++)
            {
                byte[] tempbit = new byte[bytenum];

                history_store.Add(tempbit);
            }
            count = 0;        
        }



        //设定检查mark
        public void setcheckmark(string mark)
        {
            checkmark = mark;        
        }

        //添加
        bool addsinle(string con)
        {

            //计算md5
            uint filenum = 0;//max bitfile_num
            uint position = 0;//max bit_num/8
            byte bytepostion = 0;//max 8
            // Sets the string's bit and increments count only when the bit was clear. Any two
            // strings that land on the same bit count as one, so false means the bit was already
            // set, not necessarily by the same string.
            uint md5value = getmd5position(con, ref filenum, ref position, ref bytepostion);

            //判断是否存在
            byte[] store;
            store = history_store[(int)filenum];

            if ((store[position] & bytepostion) == 0)//没有存在
            {
                store[position] = (byte)(store[position] | bytepostion);//添加
                count++;
                return true;
            }
            else//已经存在
                return false;
        }

        //寻找
        bool findsingle(string con)
        {

            //计算md5
            uint filenum = 0;//max bitfile_num
            uint position = 0;//max bit_num/8
            byte bytepostion = 0;//max 8
            // Same mapping as addsinle, but read-only: true means the bit is set.
            uint md5value = getmd5position(con, ref filenum, ref position, ref bytepostion);

            //判断是否存在
            byte[] store;
            store = history_store[(int)filenum];
            if ((store[position] & bytepostion) == 0)//没有存在
            {
                
                return false;
            }
            else
                //已经存在
                return true;
        }
        

        //初始化上次遗留痕迹
        public bool one_and_only_init(int bitnum, string filepath,int bitfilenum)
        {
            // Reads hissave0.list to hissave{bitfilenum-1}.list from filepath, each of exactly
            // bytenum bytes. It returns false at the first missing or wrong-sized file, leaving
            // history_store partly filled, and it never touches count.
            try
            {
                bit_num = bitnum;
                double bytedatanum = Math.Pow(2, (double)bitnum) / 8;
                if (bytedatanum < 1) bytedatanum = 1;
                bytenum = (int)(bytedatanum);
                bitfile_num = bitfilenum;
                history_store.Clear();
                for (int i = 0; i < bitfile_num; i++)
                {
                    // Paths are joined with a backslash, the separator the files are saved under
                    // in recover.
                    string temppath = string.Format("{0}\\hissave{1}.list", filepath, i);
                    byte[] tempoperate;
                    tempoperate = ReadData(temppath);
                    if (tempoperate == null)
                    {
                        return false;
                    }
                    history_store.Add(tempoperate);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        //初始化
        public bool one_and_only_initformhislist(int bitnum, string filepath, int bitfilenum, belnelix_log_function newgrouplisttemp)
        {
            try
            {
                // Starts from empty arrays instead of saved ones, then adds every line of every
                // *.con file in filepath, decoded with code page 936. Repeated lines set their bit
                // once, so count ends as the number of new bits set, while inum counts all lines
                // read.
                bit_num = bitnum;
                double bytedatanum = Math.Pow(2, (double)bitnum) / 8;
                if (bytedatanum < 1) bytedatanum = 1;
                bytenum = (int)(bytedatanum);
                bitfile_num = bitfilenum;

                clear();

                int inum = 0;

                string[] listfiles;
                listfiles = Directory.GetFiles(filepath, "*.con");
                foreach (string ifile in listfiles)
                {
                    Console.WriteLine("开始加载：{0}", ifile);
                    StreamReader reader = new StreamReader(ifile, System.Text.Encoding.GetEncoding(936));
                    string templinestring;
                    while ((templinestring = reader.ReadLine()) != null)
                    {
                        if (addsinle(templinestring))
                        {

                        }
                        inum++;
                        // Progress is printed after each 10000 lines.
                        if ((inum % 10000) == 0)
                        {
                            Console.WriteLine("已经加载了{0}个", inum);
                        }

                    }
                    reader.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        //单词检验
        public void check_con_single(checkcononlysingle single)
        {
            // Runs under the instance lock so checks from several threads do not interleave on the
            // arrays. A record whose checkmark differs from the one given to setcheckmark, or one
            // arriving while recover is writing, is returned with ret_style unchanged.
            lock (this)
            {
                if (single.checkmark != checkmark) return;//检查是否属于同一批任务，如果不是，直接返回
                if (ifsavehis == true)
                {
                    return;//正在保存历史纪录
                }
                if (single.show_operate() == 0)//添加
                {
                    if (addsinle(single.show_con()) == true)//添加成功
                    {
                        single.change_ret(1);
                    }
                    else//添加失败
                    {
                        single.change_ret(2);
                    }
                }
                else//寻找
                {
                    if (findsingle(single.show_con()) == true)//存在
                    {
                        single.change_ret(2);
                    }
                    else
                    {
                        single.change_ret(3);
                    }
                }
            }           
        }


        //保存bit
        public bool recover(string filepath)
        {
            // Writes each array to the hissave{i}.list name that one_and_only_init reads, and
            // stops at the first failed write. ifsavehis is set under the lock so that
            // check_con_single stops changing bits during the write, then cleared so checks
            // resume.
            bool re = true;
            lock (this)
            {
                ifsavehis = true;
            }
            for (int i = 0; i < bitfile_num; i++)
            {
                string temppath = string.Format("{0}\\hissave{1}.list", filepath, i);

                if (SaveData(temppath, history_store[i]) == false)
                {
                    re = false;
                    break;
                }
                else GC.Collect();

            }
            ifsavehis = false;
            return re;
        }

        //返回记录数
        public int show_his_num()
        {
            return count;
        }
    }

    /// <summary>
    /// Holds a link's URL and label, both trimmed on construction, together with the mark of the
    /// page it came from.
    /// </summary>
    public class urlinfo
    {
        string url;
        string label;
        string parentmark;

        public urlinfo(string u, string l,string parent_mark)
        {
            // u and l must not be null, since Trim is called on them.
            url = u.Trim();
            label = l.Trim();
            parentmark = parent_mark;
        }

        public string showurl()
        {
            return url;
        }

        public string showlabel()
        {
            return label;
        }

        public void selfdel()
        {
            // Drops the query only when the part before ? contains .htm after its first character,
            // which covers .html too. Example: a/b.html?x=1 becomes a/b.html, while a/b.php?x=1
            // and a ? at index 0 leave url unchanged.
            int offset= url.IndexOf("?");
            if (offset > 0)
            {
                string path = url.Substring(0,offset);
                if (path.IndexOf(".htm")>0 || path.IndexOf(".html")>0)
                    url = path;
            }
        }

        public string showparentmark()
        {
            return parentmark;
        }
    }
}
