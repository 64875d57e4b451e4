/*
 * Sends a heartbeat carrying a sequence number and a seconds timestamp, and checks the server's
 * acknowledgement. The file also holds socketreceive, the framed receive loop that get_serverid
 * and refercontent call as well. sendheart runs the steps in order: init stores the number and
 * timestamp, build_packet lays them out in the reused 13-byte buffer, and retpcaketresult judges
 * the reply.
 */
using System.Net.Sockets;

using System;
using System.Text;


namespace dalridor
{
    //心跳上报
    public class id_heartbeat
    {
        uint packet_length;
        UInt16 packet_style;
        UInt16 packet_num;
        uint packet_reqtimestamp;
        byte packet_checkout;
        byte[] packet;

        //socketclient,Socket接受连接客户端
        //content，接收返回的数据
        //返回接受的数据量-1表示读取超时
        //超时时间10秒 
        public static int socketreceive(System.Net.Sockets.Socket client, byte[] content, int receivemaxlen)
        {
            // Both stamps start equal and the second is refreshed after each pass. The loop
            // therefore runs until 10 seconds of ticks (10,000,000 ticks per second) have passed.
            long wguanc1 = System.DateTime.UtcNow.Ticks;
            long wguanc2 = System.DateTime.UtcNow.Ticks;
            int recode = 0;
            int temprec=0;
            while (((wguanc2 - wguanc1) / 10000000) < 10)
            {
                try
                {
                    // Waits at most one second for readable data, so the deadline is rechecked
                    // about once a second even when nothing arrives.
                    if (client.Poll(1000000, System.Net.Sockets.SelectMode.SelectRead))
                    {
                        // Appends at offset recode, so a reply split over several reads is joined
                        // in content. When content is full, the requested size is 0, Receive
                        // returns 0 and the method returns -1.
                        temprec = client.Receive(content, recode, receivemaxlen - recode, System.Net.Sockets.SocketFlags.None);
                        // Zero bytes after a readable poll means the peer closed the connection.
                        if (temprec == 0)
                        { 
                            return -1;
                        }
                        recode += temprec;
                        temprec = 0;

                            // Completion needs the first four bytes. The frame is done when their
                            // value plus 4 equals the bytes received; for example, a length field
                            // of 13 completes at 17 bytes.
                            if (recode > 4)
                            {
                                int va=BitConverter.ToInt32(content, 0);
                                va +=4;
                                if (va == recode)
                                {
                                    return recode;//返回接受的数据量
                                }
                            }

                    }
                }
                catch (Exception er)
                {
                    Console.WriteLine(er.ToString());
                    return -1;                   
                }
                wguanc2 = System.DateTime.UtcNow.Ticks;
            }
            return -1;
        }

         //初始化
        public id_heartbeat()
        {
            // A length field of 9 is the 13-byte packet minus the 4-byte length field.
            packet_length=9;
            packet_style=0x1101;
            packet_num=0x00;
            packet=new byte[13];
        }

        //设置传送参数
        public void init(UInt16 num,uint reqtimestamp)
        {
            packet_num=num;
            packet_reqtimestamp=reqtimestamp;
        }

       //生成需要发送的包
        public byte[] build_packet()
        {
            Array.Clear(packet, 0, 13);
            Array.Copy(BitConverter.GetBytes(packet_length), 0, packet, 0, 4);
            Array.Copy(BitConverter.GetBytes(packet_style), 0, packet, 4, 2);
            Array.Copy(BitConverter.GetBytes(packet_num), 0, packet, 6, 2);
            // Layout: length at 0-3, type at 4-5, sequence at 6-7, timestamp at 8-11, and at 12
            // the XOR checksum of bytes 4-11.
            Array.Copy(BitConverter.GetBytes(packet_reqtimestamp), 0, packet, 8, 4);

            packet_checkout=packet[4];
            for (int i = 5; i <12; i++)
            {
               packet_checkout = (byte)(packet_checkout ^ packet[i]);
            }
            packet[12] = packet_checkout;
            return packet;
        }

        /// <summary>
        /// Must match the packet buffer size, because sendheart sends this many bytes of
        /// build_packet's result.
        /// </summary>
        public int retlen()
        { 
            return 13;
        }

        //返回判断返回信息
        //返回0表示返回成功
        //返回-2表示返回的命令不符
        //返回-3表示包长度不符
        //返回-4表示接收的数据长度不符
        //返回-5表示未接收到返回信息
        public int retpcaketresult(byte[] retpacket, int retpacketlen)
        {
            if (retpacket == null)
                return -5;
            // Only a 17-byte reply with length field 13 and type 0x1102 counts as success. No
            // status or checksum inside the reply is read.
            if (retpacketlen != 17) 
                return -4;
            UInt32 reslength = BitConverter.ToUInt32(retpacket, 0);
            if (reslength != 0x0d) 
                return -3;
            UInt16 ret_style = BitConverter.ToUInt16(retpacket, 4);
            if (ret_style == 0x1102)
            {
                return 0;
            }
            return -2;
        }

        //发送心跳心跳上报
        public bool sendheart(Socket client) 
        {
            //获取当前的时间戳
            DateTime dt = new System.DateTime(1970, 1, 1);//得到1970年的时间戳
            // Seconds from dt to the local clock. The uint cast below drops the fraction.
            TimeSpan ts = System.DateTime.Now - dt;//当前时间

            init(0x01, (uint)ts.TotalSeconds);

            byte[] recpack = new byte[100];
            try
            {
                client.Send(build_packet(), retlen(), SocketFlags.None);

                // A failed receive returns -1, which retpcaketresult turns into -4, so sendheart
                // returns false.
                int recv_ret = socketreceive(client, recpack, 100);
                int retsult_ret = retpcaketresult(recpack, recv_ret);
                if (retsult_ret == 0)
                {
                    return true;
                } 
                return false;

            }
            catch (Exception er)
            {
                Console.WriteLine(er.ToString());
                return false;
            }
        }
    }
}
