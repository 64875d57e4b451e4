/*
 * Speaks a small length-prefixed binary protocol over one TCP connection to a storage server. It
 * covers four exchanges: a heartbeat, a request for a new fid/rid pair, an upload of a content
 * block under kid/fid/rid, and a download of that block. Each request built here starts with a
 * 4-byte length counting the bytes after that field, then a 2-byte type, a 2-byte sequence number
 * and a body, and ends with an XOR byte over everything from offset 4. The packet classes build a
 * request, send it, read one whole reply through socketreceive and turn it into a code: 0 is
 * success, negative values come from local checks, and a non-zero server status comes back
 * positive. con_server_single owns the socket, holds one object of each packet class and wraps
 * them in connect-and-retry loops that sleep 5 seconds between tries.
 */
using System;
using System.Text;

using System.Threading;       
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace dalridor
{
    /// <summary>
    /// Builds the 13-byte heartbeat request and checks its reply. It also hosts the static
    /// socketreceive that the id and upload classes reuse to read their replies.
    /// </summary>
    public class id_heartbeat
    {


        private UInt32 packet_length;
        private UInt16 packet_style;
        private UInt16 packet_num;

        private UInt32 packet_reqtimestamp;


        //check是异或结果
        private byte packet_checkout;

        /// <summary>
        /// One 13-byte buffer that build_packet clears, refills and returns directly on every call,
        /// so an array returned earlier changes on the next build.
        /// </summary>
        private byte[] packet;



        //从Socket接收一个完整的包
        //返回收到的字节数，返回-1表示无连接或超时
        public static int socketreceive(Socket client, byte[] content, int receivemaxlen)
        {
            long recvsec = 0;
            recvsec = DateTime.UtcNow.Ticks;
          


            long nowsec;
            nowsec = DateTime.UtcNow.Ticks;



            int ret = 0;
            int rettemp = 0;
            // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds. The
            // loop gives up about 10 seconds after the call started, not 10 seconds after the last
            // byte arrived.
            while (((nowsec - recvsec) / 10000000) < 10)
            {
                try
                {
                    // Waits at most 1,000,000 microseconds (1 second) for readable data, so the
                    // clock check below still runs about once a second when nothing arrives.
                    if (client.Poll(1000000, SelectMode.SelectRead))
                    {
                        // Appends at offset ret into the space still free, so a reply split over
                        // several TCP reads is reassembled in order.
                        rettemp = client.Receive(content, ret, receivemaxlen - ret, SocketFlags.None);


                        // A zero-byte read on a socket reported readable means the peer closed the
                        // connection.
                        if (rettemp == 0) return -1;



                        ret += rettemp;


                        rettemp = 0;

                        // The reply is complete only when its leading length field plus the 4
                        // bytes of that field equals the bytes gathered so far. For example, a
                        // heartbeat reply carrying 13 in bytes 0–3 ends once 17 bytes are in.
                        // BitConverter reads the field in the machine's byte order.
                        if (ret > 4)
                        {
                            Int32 templength = BitConverter.ToInt32(content, 0);

                            templength += 4;

                            if (templength == ret) return ret;
                        }



                    }

                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e.ToString());
                    return -1;
                }
                nowsec = DateTime.UtcNow.Ticks;

            }

            return -1;
        }


        //transform send packets

        public id_heartbeat()
        {
            // 9 = type 2 + number 2 + timestamp 4 + checksum 1, the bytes after the length field.
            packet_length = 9;
            packet_style = 0x1101;

            packet = new byte[13]; 



            
        }

        //packet_num是一个客户端变量，用来统计发送数目，重新计数也可以
        public void init(UInt16 num, UInt32 reqtimestamp)
        {
            packet_num = num;
            packet_reqtimestamp = reqtimestamp;
        }

        /// <summary>
        /// Writes length, type, number and timestamp at offsets 0, 4, 6 and 8 in the machine's byte
        /// order, then puts the checksum in byte 12.
        /// </summary>
        public byte[] build_packet()
        {
            
            Array.Clear(packet, 0, 13);

            Array.Copy(BitConverter.GetBytes(packet_length), 0, packet, 0, 4);
            Array.Copy(BitConverter.GetBytes(packet_style), 0, packet, 4, 2);
            Array.Copy(BitConverter.GetBytes(packet_num), 0, packet, 6, 2);
            Array.Copy(BitConverter.GetBytes(packet_reqtimestamp), 0, packet, 8, 4);
            


            //计算异或
            packet_checkout = packet[4];
           
            // XORs bytes 4 through 11: everything after the length field except the checksum
            // itself. The length field is not covered.
            for (int i = 5; i < 12; ++i)
            {
                packet_checkout ^= packet[i];
            }
            
          



            //最后一个字节为异或校验

            packet[12] = packet_checkout;
            


            return packet;
        }

        public int retlen()
        {
            return 13;
        }

        /// <summary>
        /// Accepts only a 17-byte reply whose length field is 13 and whose type is 0x1102. The
        /// checks run in order and the first failure decides the code: -5 null buffer, -4 wrong
        /// received size, -3 wrong length field, -2 wrong type. A -1 from socketreceive ends in the
        /// -4 case. The reply body and its checksum byte are not examined.
        /// </summary>
        public int retpcaketresult(byte[] retpacket, int retpacketlen)
        {
            //包不完整
            if (retpacket == null) return -5;
            if (retpacketlen != 17) return -4;

            UInt32 retlen = BitConverter.ToUInt32(retpacket, 0);

            //包长度不对，细节分析
            if (retlen != 13) return -3;


            UInt16 retstyle = BitConverter.ToUInt16(retpacket, 4);

            //解析包包
            if (retstyle == 0x1102)
            {
                return 0;
            }
            else
            {
                //判断为错误的包
                return -2;
            }

        }




        /// <summary>
        /// Stamps the request with sequence number 1 and the seconds since the Unix epoch, taken
        /// from the local clock (DateTime.Now) and cast to 32 bits. It sends 13 bytes and waits up
        /// to 10 seconds for the reply, returning true only on code 0. Any exception, including one
        /// from a null socket, is printed and gives false.
        /// </summary>
        public bool sendheart(Socket client)
        {

            DateTime time1970 = new DateTime(1970, 1, 1);
            TimeSpan span = DateTime.Now - time1970;

            init(0x01, (UInt32)(span.TotalSeconds));



            byte[] retpacket = new byte[100];


            try
            {

                client.Send(build_packet(), retlen(), SocketFlags.None);
                int retpacketlen = socketreceive(client, retpacket,100);

                int ret = retpcaketresult(retpacket, retpacketlen);

                if (ret == 0)
                {
                    return true;
                }

                return false;
            }

            catch (Exception e)
            {
                
                System.Console.WriteLine(e.ToString());
                return false;
            }
        }

       
    }

    //随机获得一个可存储的id
    public class get_serverid
    {

        private UInt32 packet_length;
        private UInt16 packet_style;
        private UInt16 packet_num;

        private byte[] packet;


        public get_serverid()
        {
            // 21 = type 2 + number 2 + a 16-byte KID slot + checksum 1, which makes a 25-byte
            // request.
            packet_length = 21;
            packet_style = 0x1001;

            packet = new byte[25];

        }



        //transform send packets


        private byte[] build_packet(string kid)
        {

            //packet_num是一个客户端变量，用来统计发送数目，重新计数也可以
            packet_num = 0x01;

            // Clearing first leaves zeros after a KID shorter than 16 bytes, so the slot is
            // zero-padded.
            Array.Clear(packet, 0, 25);


            Array.Copy(BitConverter.GetBytes(packet_length), 0, packet, 0, 4);
            Array.Copy(BitConverter.GetBytes(packet_style), 0, packet, 4, 2);
            Array.Copy(BitConverter.GetBytes(packet_num), 0, packet, 6, 2);


            //char和 wchar编码不同问题记录
            byte[] temp = Encoding.GetEncoding(936).GetBytes(kid);

            // The KID is encoded with code page 936 and cut to its first 16 bytes; a 20-byte
            // encoding, for example, keeps only bytes 0–15.
            if (temp.Length > 16)
            {
                Array.Copy(temp, 0, packet, 8, 16);
            }
            else
            {

                Array.Copy(temp, 0, packet, 8, temp.Length);
            }




            //计算异或




            byte packet_checkout;
            packet_checkout = packet[4];

            // The XOR over bytes 4 through 23 goes into byte 24.
            for (int i = 5; i < 24; ++i)
            {
                packet_checkout ^= packet[i];
            }





            //最后一个字节为异或校验

            packet[24] = packet_checkout;



            return packet;
        }

        /// <summary>
        /// Expects a 59-byte reply with length field 55 and type 0x1002, and fails with -5, -4, -3
        /// or -2 in the same order as the heartbeat check. Otherwise it returns the 16-bit status
        /// at offset 8. It writes fid and rid only when that status is 0; on any other result they
        /// keep the caller's values.
        /// </summary>
        private int retpcaketresult(byte[] retpacket, int retpacketlen, ref string fid, ref string rid)
        {
            //包不完整
            if (retpacket == null) return -5;
            if (retpacketlen != 59) return -4;

            UInt32 retlen = BitConverter.ToUInt32(retpacket, 0);

            //包长度不对，细节分析
            if (retlen != 55) return -3;


            UInt16 retstyle = BitConverter.ToUInt16(retpacket, 4);

            //解析包包
            if (retstyle == 0x1002)
            {
                UInt16 statu = BitConverter.ToUInt16(retpacket, 8);
                if (statu == 0)
                {
                    // fid is the 10 bytes at offsets 26–35 and rid the 10 bytes at offsets 42–51,
                    // both decoded with code page 936.
                    fid = Encoding.GetEncoding(936).GetString(retpacket, 26, 10);

                    rid = Encoding.GetEncoding(936).GetString(retpacket, 42, 10);
                }
                return statu;

            }
            else
            {
                //判断为错误的包
                return -2;
            }

        }



        /// <summary>
        /// Sends one 25-byte id request, reads the reply through id_heartbeat.socketreceive and
        /// returns true only when the server status is 0. Any exception, including one from a null
        /// socket, is caught and reported as a network interruption.
        /// </summary>
        public bool get_id(Socket client, string kid, ref string fid, ref string rid)
        {
            byte[] retpacket = new byte[100];
            try
            {




                client.Send(build_packet(kid), 25, SocketFlags.None);
                int retpacketlen = id_heartbeat.socketreceive(client, retpacket, 100);

                int ret = retpcaketresult(retpacket, retpacketlen, ref fid, ref rid);

                if (ret == 0)
                {
                    return true;
                }

                return false;


            }



            catch
            {
                System.Console.WriteLine("网络中断，无法获得新的id!");
                return false;
            }
        }

    }


    //上边界内容
    //kid为产品类型，fid和rid是唯一码的一半，con为文件内容
    /* 起始位置
    int32 0 总长度(length和checkout之间的字节数)
    UINT16 4
    uint16 6 包序号
    char(16）8 KID
    char(16）24 FID
    char(16）40 RID
    uint32 56 实际用户内容长度L
    char* L   实际的内容
    UINT8 4+length          checkout
      */
    public class refercontent
    {


        private UInt16 packet_style;


        public refercontent()
        {
            // Type 0x1003 marks an upload request; retpcaketresult accepts only a reply of type
            // 0x1004.
            packet_style = 0x1003;
        }



        //transform send packets





        private byte[] build_packet(string kid, string fid, string rid, byte[] con)
        {


            UInt16 packet_num = 0x01;
            //我们要计算出 字节流的实际长度 
            int conlen = con.Length;
            // The total size is the content plus 61 fixed bytes: 60 bytes of header, ids and
            // content length before the content, and 1 checksum byte after it. The length field
            // leaves out its own 4 bytes. For example, 100 content bytes give a 161-byte packet
            // with length 157.
            byte[] packet = new byte[conlen + 61];

            Array.Clear(packet, 0, conlen + 61);


            //计算实际长度
            //长度=con.Length+自身-4
            UInt32 packet_length = (UInt32)(conlen + 61 - 4);


            Array.Copy(BitConverter.GetBytes(packet_length), 0, packet, 0, 4);
            Array.Copy(BitConverter.GetBytes(packet_style), 0, packet, 4, 2);
            Array.Copy(BitConverter.GetBytes(packet_num), 0, packet, 6, 2);
            byte[] temp = Encoding.GetEncoding(936).GetBytes(kid);

            if (temp.Length > 16)
            {
                Array.Copy(temp, 0, packet, 8, 16);
            }

            else
            {

                Array.Copy(temp, 0, packet, 8, temp.Length);
            }

            //copy fid,rid
            temp = Encoding.GetEncoding(936).GetBytes(fid);
            // Unlike KID, fid and rid are copied whole without truncation, so each must encode to
            // at most 16 bytes to stay in its slot. Shorter values keep the zero padding left by
            // the clear above.
            Array.Copy(temp, 0, packet, 24, temp.Length);

            temp = Encoding.GetEncoding(936).GetBytes(rid);
            Array.Copy(temp, 0, packet, 40, temp.Length);



            //copy real content
            Array.Copy(BitConverter.GetBytes(conlen), 0, packet, 56, 4);
            Array.Copy(con, 0, packet, 60, con.Length);





            //计算异或




            byte packet_checkout;
            packet_checkout = packet[4];

            // The checksum runs from byte 4 to the last content byte (index conlen+59) and is
            // stored in the final byte, index conlen+60.
            for (int i = 5; i < conlen + 60; ++i)
            {
                packet_checkout ^= packet[i];
            }





            //最后一个字节为异或校验

            packet[conlen + 60] = packet_checkout;




            return packet;

        }



        /// <summary>
        /// Decides from two fields only: the type at offset 4 and, when that type is 0x1004, the
        /// 16-bit status at offset 8, which is returned as is.
        /// </summary>
        public int retpcaketresult(byte[] retpacket, int retpacketlen)
        {
            //包不完整
            if (retpacket == null) return -5;

            UInt16 retstyle = BitConverter.ToUInt16(retpacket, 4);

            //解析包包
            if (retstyle == 0x1004)
            {
                UInt16 statu = BitConverter.ToUInt16(retpacket, 8);

                return statu;

            }
            else
            {
                //判断为错误的包
                return -2;
            }
        }


        //返回true表示成功，false表示失败
        //只发送一次，不管成功和失败
        public bool refer_con(Socket client, string kid, string fid, string rid, byte[] con)
        {
            // Builds and sends the packet one time and waits up to 10 seconds for the reply. Any
            // non-zero result, whether a local negative code or a server status, is printed before
            // returning false.
            byte[] retpacket = new byte[100];
            try
            {
                byte[] sendpacket = build_packet(kid, fid, rid, con);
                client.Send(sendpacket, sendpacket.Length, SocketFlags.None);
                int retpacketlen = id_heartbeat.socketreceive(client, retpacket, 100);

                int ret = retpcaketresult(retpacket, retpacketlen);

                if (ret == 0)
                {
                    return true;
                }
                Console.WriteLine("错误代码:{0}", ret);

                return false;


            }

            catch
            {
                Console.WriteLine("网络中断，上传内容失败!");
                return false;
            }
        }

    }




    //文件从服务器读取并且返回
    public class recv_file
    {



        //总长度（length和checkout之间的字节数）+package_style+ package_num+16kid+fid+rid
        private UInt32 packet_length;
        private UInt16 packet_style;

        //Client端分配的包序列号
        private UInt16 packet_num;
        private byte[] packet_kid;

        private byte[] packet_fid;
        private byte[] packet_rid;




        //check是异或结果
        private byte packet_checkout;


        /// <summary>
        /// The 57-byte request buffer that build_packet clears and refills for each download.
        /// </summary>
        private byte[] packet;

        //临时接受内容
        //主要用来缓冲临时的内容，防止接收的内容攻击本程序使本程序崩溃
        private byte[] filetempsave;


        //返回获得的内容，失败返回null
        public byte[] getfilefromserer(Socket client, byte[] kid, byte[] fid, byte[] rid)
        {

            // Clears the receive buffer, copies the ids into their 16-byte fields, sends the
            // 57-byte request and gathers one reply of up to 1,000,000 bytes for checkresult. On
            // success the payload is copied into a new array sized by the reply's content length,
            // so the shared buffer is free for the next call. Any failure returns null, including
            // an id over 16 bytes or an exception.
            byte[] result = null;



            Array.Clear(filetempsave, 0, filetempsave.Length);


            if (!init(kid, fid, rid))
                 return result;


            try
            {



                client.Send(build_packet(), retlen(), SocketFlags.None);

                int filesavelen = socketreceive(client, filetempsave, 1000000);


                int serversavelen = 0;
                int ret = checkresult(filetempsave, filesavelen, ref serversavelen);

                if (ret == 0)
                {
                    result = new byte[serversavelen];
                    // For example, a 168-byte reply whose content length at offset 64 is 100
                    // yields bytes 68–167.
                    Array.Copy(filetempsave, 68, result, 0, serversavelen);
                }
                return result;


            }

            catch (Exception e)
            {


                Console.WriteLine(e.ToString());

                return result;

            }
        }


        //从Socket接收一个完整的包
        //返回收到的字节数，返回-1表示无连接或超时
        private int socketreceive(Socket client, byte[] content, int receivemaxlen)
        {
            long recvsec = 0;
            recvsec = DateTime.UtcNow.Ticks;



            long nowsec;
            nowsec = DateTime.UtcNow.Ticks;



            int ret = 0;
            int rettemp = 0;
            // Uses the same framing rule and 10-second limit as id_heartbeat.socketreceive; here
            // the caller's buffer admits replies of up to 1,000,000 bytes.
            while (((nowsec - recvsec) / 10000000) < 10)
            {
                try
                {
                    if (client.Poll(1000000, SelectMode.SelectRead))
                    {
                        rettemp = client.Receive(content, ret, receivemaxlen - ret, SocketFlags.None);


                        if (rettemp == 0) return -1;



                        ret += rettemp;


                        rettemp = 0;

                        if (ret > 4)
                        {
                            Int32 templength = BitConverter.ToInt32(content, 0);

                            templength += 4;

                            if (templength == ret) return ret;
                        }



                    }

                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e.ToString());
                    return -1;
                }
                nowsec = DateTime.UtcNow.Ticks;

            }

            return -1;
        }


        public recv_file()
        {

            // 53 = type 2 + number 2 + three 16-byte ids + checksum 1, which makes a 57-byte
            // request.
            packet_length = 53;
            packet_style = 0x1005;

            packet_num = 0x01;

            packet_kid = new byte[16];
            packet_fid = new byte[16];
            packet_rid = new byte[16];

            packet = new byte[57];
            // Allocated once per instance and reused by every download, so one recv_file serves
            // one download at a time.
            filetempsave = new byte[1000000];

        }



        /// <summary>
        /// Counts the bytes before the first zero, or returns the whole array length if there is no
        /// zero; {0x41, 0x42, 0, …} gives 2. It reads index 0 before any length check, so it
        /// expects a non-empty array.
        /// </summary>
        int bytestrlen(byte[] content)
        {
            int i = 0;
            while (content[i] != 0)
            {
                ++i;
                if (i == content.Length) break;
            }


            return i;
        }

        private bool init(byte[] kid, byte[] fid, byte[] rid)
        {
            Array.Clear(packet_kid, 0, 16);
            Array.Clear(packet_fid, 0, 16);
            Array.Clear(packet_rid, 0, 16);

            

            // Rejects any id with more than 16 meaningful bytes. The copies below take only the
            // bytes before the first zero, so each 16-byte field stays zero-padded after the
            // clears above.
            if ((bytestrlen(kid) > 16) || (bytestrlen(fid) > 16) || (bytestrlen(rid) > 16))
            {
                return false;
            }

           

            Array.Copy(kid, packet_kid, bytestrlen(kid));
            Array.Copy(fid, packet_fid, bytestrlen(fid));
            Array.Copy(rid, packet_rid, bytestrlen(rid));


            return true;

        }

        private int retlen()
        {
            return 57;
        }

        //传入应该获得的kid，fid和rid，然后转化成服务器端能够解析的东西
        private byte[] build_packet()
        {


            //packet_num是一个客户端变量，用来统计发送数目，重新计数也可以



            Array.Clear(packet, 0, 57);

            Array.Copy(BitConverter.GetBytes(packet_length), 0, packet, 0, 4);
            Array.Copy(BitConverter.GetBytes(packet_style), 0, packet, 4, 2);
            Array.Copy(BitConverter.GetBytes(packet_num), 0, packet, 6, 2);
            Array.Copy(packet_kid, 0, packet, 8, 16);
            Array.Copy(packet_fid, 0, packet, 24, 16);
            Array.Copy(packet_rid, 0, packet, 40, 16);


            //计算异或




            packet_checkout = packet[4];

            // The XOR over bytes 4–55 goes into byte 56.
            for (int i = 5; i < 56; ++i)
            {
                packet_checkout ^= packet[i];
            }





            //最后一个字节为异或校验

            packet[56] = packet_checkout;



            return packet;
        }

        //返回0表示成功获得了内容
        //其它值表示获得到的内容不完整，需要重新获得一次
        private int checkresult(byte[] retpacket, int retpacketlen, ref int filelen)
        {
            //表示内容未完全收到
            if (retpacket == null)
            {
                return -5;
            }

            // The checks run in order: the length field must equal the received bytes minus 4
            // (-4), the sequence number must be 1 (-3), the type must be 0x1006 (-2), and the
            // checksum must hold (-1).
            int packetlen = BitConverter.ToInt32(retpacket, 0);


            if (packetlen != (retpacketlen - 4))
            {
                return -4;
            }

            //检查包序列号，第一个包序列号应该等于1
            UInt16 retpacketnum = BitConverter.ToUInt16(retpacket, 6);

            if (retpacketnum != 1)
            {
                return -3;
            }


            UInt16 retstyle = BitConverter.ToUInt16(retpacket, 4);

            //如果包的反馈类型收到的不对

            if (retstyle != 0x1006)
            {
                return -2;
            }


            // XOR-ing every byte from offset 4 to the end, the checksum byte included, gives 0
            // exactly when the last byte equals the XOR of the bytes before it.
            byte packet_checkout = retpacket[4];

            for (int i = 5; i < retpacketlen; ++i)
            {
                packet_checkout ^= retpacket[i];
            }


            //如果检验位不对


            if (packet_checkout != 0)
            {
                return -1;
            }





            //解析包包,为0表示正常获得了数据


            if (retpacketlen == 11)
            {
                // An 11-byte reply (length 7: type, number, 2-byte status, checksum) carries only
                // a status, which is returned. A status of 0 here returns 0 with filelen
                // unchanged, so getfilefromserer returns an empty array, not null.
                UInt16 statu = BitConverter.ToUInt16(retpacket, 8);

                return statu;
            }
            //如果成功获得了档案，则解析档案

            if (retpacketlen < 68)
            {
                return -4;
            }

            // A file reply holds its 4-byte content length at offset 64 and the content from
            // offset 68. The bound never lets the length run past the received data; 168 bytes
            // received, for example, allows lengths 0–100.
            int contentlen = BitConverter.ToInt32(retpacket, 64);

            //档案长度必须在收到的内容范围之内
            if (contentlen < 0 || contentlen > retpacketlen - 68)
            {
                return -4;
            }

            filelen = contentlen;
            return 0;
        }



    }
   

    /// <summary>
    /// Keeps at most one TCP connection to the endpoint given at construction and drives the four
    /// packet classes over it. severstyle is sent as the KID of every request.
    /// </summary>
    public class con_server_single
    {
        private Socket socket;
        private IPEndPoint iep;
        private string severstyle;

        private id_heartbeat heartbeat;//得到对方服务器是否健康
        private get_serverid get_serverid;//得到存储在什么位置
        private refercontent refer_con;//服务端设置单个内容
        private recv_file get_sever_con;




        /// <summary>
        /// IPAddress.Parse throws on text that is not an IP address, so a bad address makes
        /// construction fail.
        /// </summary>
        public con_server_single(string serverip, int serverport, string style)
        {
            socket = null;

            IPAddress ip = IPAddress.Parse(serverip);
            Int32 port = serverport;

            iep = new IPEndPoint(ip, port);

            severstyle = style;


            heartbeat = new id_heartbeat();
            get_serverid = new get_serverid();
            refer_con = new refercontent();
            get_sever_con = new recv_file();

        }

        /// <summary>
        /// Always closes the current socket first, then opens a new IPv4 TCP socket. On failure
        /// socket stays null, so the callers' null checks lead to another connect attempt.
        /// </summary>
        private bool con_server()
        {
            //无论是否已经连接，均要断开，防止服务器已经断开了连接

            closecon();


            try
            {
                socket = new Socket(AddressFamily.InterNetwork,
                                                 SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(iep);

                return true;
            }
            catch
            {
                socket = null;
                Console.WriteLine("链接存放服务器失败");

                return false;
            }
        }

        //断开服务器
        public void closecon()
        {
            // socket ends up null on both paths, so a later call reconnects rather than reusing
            // the closed socket. An exception from Shutdown or Close is only printed.
            if (socket != null)
            {
                try
                {
                    socket.Shutdown(SocketShutdown.Both);
                    socket.Close();
                    socket = null;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                    socket = null;
                }
            }
        }

        /// <summary>
        /// Uses the current socket as is, without connecting first, and discards sendheart's
        /// result. With no connection, the call just prints the exception that sendheart catches.
        /// </summary>
        public void heartbeattoserver()
        {
            heartbeat.sendheart(socket);
        }



        //长期保持链接的发送上传函数
        //传回一个URL网址留存
        //如果已经链接，则不进行断开重连
        public string refercontenttoserver(byte[] con)
        {
            // Blocks until an id pair is granted and the upload is accepted. After each failure it
            // sleeps 5 seconds, reconnects (the connect step itself retries every 5 seconds
            // without limit) and tries again. The result joins the ids as "fid=<fid>&rid=<rid>".
            string fid = "";
            string rid = "";

            if (socket == null)
            {
                while (!con_server())
                {
                    Console.WriteLine("链接服务器失败！");
                    Thread.Sleep(5000);
                }
            }

            while (!get_serverid.get_id(socket, severstyle, ref fid, ref rid))
            {
                Thread.Sleep(5000);
                while (!con_server())
                {
                    Thread.Sleep(5000);
                }
                System.Console.WriteLine("获得id失败，重新尝试");

            }

            //发送函数
            while (!refer_con.refer_con(socket, severstyle, fid, rid, con))
            {
                // A failed upload keeps the fid and rid already granted; only the connection is
                // renewed before the next try.
                Thread.Sleep(5000);
                while (!con_server())
                {
                    Thread.Sleep(5000);
                }
                System.Console.WriteLine("提交内容失败，重新尝试");
            }








            return ("fid=" + fid + "&rid=" + rid);
        }



        //短暂近期发送上传函数
        public bool refercontenttoserverurl(byte[] con, string wapurl)
        {

            //获得url中的fid和rid

            GetQueryString query = new GetQueryString();
            // Takes fid and rid from the query of wapurl and refuses unless both are exactly 10
            // characters, the size get_id reads. It then always opens a fresh connection, uploads
            // one time and closes the connection again. Only the connect step retries.
            query.init(wapurl);

            string fid = query.getguery("fid");
            string rid = query.getguery("rid");

            //获得的id和rid必须是10位的
            if ((fid.Length) != 10 || (rid.Length != 10))
            {
                return false;
            }

            if (socket != null)
            {
                closecon();
            }


            if (socket == null)
            {
                while (!con_server())
                {
                    Console.WriteLine("链接服务器失败！");
                    Thread.Sleep(5000);
                }
            }



            //发送函数
            bool ret = refer_con.refer_con(socket, severstyle, fid, rid, con);

            closecon();

            return ret;
        }





        /// <summary>
        /// Repeats the download until getfilefromserer returns non-null, sleeping 5 seconds and
        /// reconnecting before each retry, with no limit on attempts. An empty array from a
        /// status-only reply with status 0 counts as success and ends the loop. The KID bytes are
        /// severstyle encoded with code page 936.
        /// </summary>
        public byte[] getcontentforserver(byte[] fid, byte[] rid)
        {
            byte[] content = null;
            if (socket == null)
            {
                while (!con_server())
                {
                    Thread.Sleep(5000);
                }
            }


            //这里没有加密了
            content = get_sever_con.getfilefromserer(socket, Encoding.GetEncoding(936).GetBytes(severstyle), fid, rid);



            while (content == null)
            {
                System.Console.WriteLine("获得内容失败，重新尝试");

                Thread.Sleep(5000);
                while (!con_server())
                {
                    Console.WriteLine("链接服务器失败！");
                    Thread.Sleep(5000);
                }


                //这里没有加密了
                content = get_sever_con.getfilefromserer(socket, Encoding.GetEncoding(936).GetBytes(severstyle), fid, rid);

            }



            return content;
        }

        //也是原始的不解密的链接，一次性分析
        public byte[] getcontentforserveroncetry(byte[] fid, byte[] rid)
        {

            // Makes a single download attempt after making sure a connection exists; the connect
            // step still retries without limit.
            byte[] content = null;
            if (socket == null)
            {
                while (!con_server())
                {
                    Thread.Sleep(5000);
                }
            }


            //这里没有加密了
            content = get_sever_con.getfilefromserer(socket, Encoding.GetEncoding(936).GetBytes(severstyle), fid, rid);

            // Closing after a failure makes the next call start on a new connection.
            if (content == null)
            {
                closecon();
            }


            return content;
        }


        //分析URL信息提取，然后访问


        public byte[] getcontentforserveroncetry(string wapurl)
        {
            // An empty string returns null without touching the network.
            if (wapurl == "")
                return null;



            GetQueryString query = new GetQueryString();
            // '?' is prefixed here, while refercontenttoserverurl passes its URL to GetQueryString
            // unchanged.
            query.init("?" + wapurl);


            string fid = query.getguery("fid");
            string rid = query.getguery("rid");

            //获得的id和rid必须是10位的
            if ((fid.Length) != 10 || (rid.Length != 10))
            {
                return null;
            }

            // The 10-character ids go out as ASCII bytes through the single-attempt byte[]
            // overload.
            return getcontentforserveroncetry(Encoding.ASCII.GetBytes(fid), Encoding.ASCII.GetBytes(rid));
        }


    }

}
