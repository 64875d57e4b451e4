/*
 * Downloads one file from the server in a single request/reply exchange. getfilefromserer has init
 * copy the three IDs into fixed 16-byte fields, and build_packet frames them into a 57-byte
 * request. A private copy of the framed receive loop reads the reply into a 1,000,000-byte buffer,
 * and checkresult validates it before the file bytes are copied out. The request fields and the
 * receive buffer are reused by every call.
 */
using System;

using System.Net.Sockets;

namespace dalridor
{
    //recv_file，从服务器接收指定的文件
    public class recv_file
    {
        uint packet_length;
        UInt16 packet_style;
        UInt16 packet_num;
        byte[] packet_kid;
        byte[] packet_fid;
        byte[] packet_rid;
        byte packet_checkout;
        byte[] packet;

        /// <summary>
        /// Receive buffer for the whole reply. A reply longer than its 1,000,000 bytes fills it,
        /// after which socketreceive returns -1.
        /// </summary>
        byte[] filetempsave;


        //获取服务器端文件
        public byte[] getfilefromserer(Socket client, byte[] kid, byte[] fid, byte[] rid)
        {
            byte[] retcon = null;
            // Clearing matters because checkresult reads the length field at offset 0 even after a
            // failed receive. With zeros there and recv_ret at -1, the check 0 != -5 gives -4.
            Array.Clear(filetempsave, 0, filetempsave.Length);
            if (init(kid, fid, rid) == false)
                return retcon;//字符串剪切出错
            try
            {
                client.Send(build_packet(), retlen(), SocketFlags.None);

                int recv_ret = socketreceive(client, filetempsave, 1000000);
                int filesize = 0;
                int retsult_ret = checkresult(filetempsave, recv_ret, ref filesize);
                // The file starts at offset 68, so filesize must fit in what was received. An
                // 11-byte status reply leaves filesize at 0, and 0 <= 11-68 fails, so null is
                // returned.
                if (retsult_ret == 0 && filesize >= 0 && filesize <= recv_ret - 68)
                {
                    // The copy is a new array, so it stays valid after filetempsave is cleared by
                    // the next call.
                    retcon =new byte[filesize];
                    Array.Copy(filetempsave, 68, retcon, 0, filesize);
                }
                return retcon;
            }
            catch (Exception er)
            {
                Console.WriteLine(er.ToString());
                return retcon;
            }
        }

        //正常返回最后一次接收到的长度
        //-1表示读取超时
        //超时时间10秒 
        //socketclient,Socket接受连接客户端
        //content，接收返回的数据
        int socketreceive(Socket client, byte[] content, int receivemaxlen)
        {

            long wguanc1 = System.DateTime.UtcNow.Ticks;
            long wguanc2 = System.DateTime.UtcNow.Ticks;
            int recode = 0;
            int temprec = 0;
            while (((wguanc2 - wguanc1) / 10000000) < 10)
            {
                try
                {
                    if (client.Poll(1000000, System.Net.Sockets.SelectMode.SelectRead))
                    {
                        temprec = client.Receive(content, recode, receivemaxlen - recode, System.Net.Sockets.SocketFlags.None);
                        if (temprec == 0)
                        {
                            return -1;
                        }
                        recode += temprec;
                        temprec = 0;

                        if (recode > 4)
                        {
                            int va = BitConverter.ToInt32(content, 0);
                            va += 4;
                            if (va == recode)
                            {
                                return recode;//返回接受的数据量
                            }
                        }

                    }
                }
                catch(Exception er)
                {
                    Console.WriteLine(er.ToString());
                    return -1;
                }
                wguanc2 = System.DateTime.UtcNow.Ticks;
            }
            return -1;
        }

        public recv_file()
        {
            // 53 is the 57-byte request minus the 4-byte length field.
            packet_length = 53;
            packet_style = 0x1005;
            packet_num = 0x01;
            packet_kid = new byte[16];
            packet_fid = new byte[16];
            packet_rid = new byte[16];
            packet = new byte[57];

            filetempsave = new byte[1000000];
        }
        //求解字符长度
        int bytestrlen(byte [] content)
        {
            // Counts the bytes before the first zero, or the whole length if there is none; for
            // example, {0x41,0x42,0,0x43} gives 2. The array must be non-empty, because content[0]
            // is read before any length check.
            int index = 0;
            while (content[index] != 0)
            {
                index++;
                if (index == content.Length)
                {
                    break;
                }
            }
            return index;
        }

        bool init(byte[] kid, byte[] fid, byte[] rid)
        { 
            // Each ID may hold at most 16 bytes before its first zero, and bytes from that zero on
            // are dropped. The fields are cleared first so shorter IDs are zero-padded and values
            // from the previous request do not remain.
            bool ret=false;
            Array.Clear(packet_kid, 0, 16);
            Array.Clear(packet_fid, 0, 16);
            Array.Clear(packet_rid, 0, 16);
            if (bytestrlen(kid)>16 || bytestrlen(fid)>16 || bytestrlen(rid)>16)
            {
                return ret;
            }
            Array.Copy(kid, packet_kid, bytestrlen(kid));
            Array.Copy(fid, packet_fid, bytestrlen(fid));
            Array.Copy(rid, packet_rid, bytestrlen(rid));
            return true;
        }

        //发送的数据长度
        int retlen()
        {
            return 57;
        }

        //生成发送的包
        byte[] build_packet()
        {
            Array.Clear(packet, 0, 57);
            Array.Copy(BitConverter.GetBytes(packet_length), 0, packet, 0, 4);
            Array.Copy(BitConverter.GetBytes(packet_style), 0, packet, 4, 2);
            Array.Copy(BitConverter.GetBytes(packet_num), 0, packet, 6, 2);
            // Layout: header at 0-7, kid at 8-23, fid at 24-39, rid at 40-55, and at 56 the XOR
            // checksum of bytes 4-55.
            Array.Copy(packet_kid, 0, packet, 8, 16);
            Array.Copy(packet_fid, 0, packet, 24, 16);
            Array.Copy(packet_rid, 0, packet, 40, 16);

            packet_checkout=packet[4];
            for (int i = 5; i <56; i++)
            {
               packet_checkout = (byte)(packet_checkout ^ packet[i]);
            }
            packet[56] = packet_checkout;
            return packet;
        }

        
        //检查结果
        //返回0表示成功-2表示解析错误
        //返回-1表示校验码错误
        //返回-3表示包序号不为0x01
        //返回-4表示包长度不符
        //返回-5表示连接端口号未发送回数据
        //如果返回包长度为11，则返回其中的错误代码
        int checkresult(byte[] retpacket, int retpacketlen,ref int filelen)
        {
            if (retpacket == null)
            {
                return -5;
            }
            int lent= BitConverter.ToInt32(retpacket, 0);
            // The length field must equal the received count minus 4; for example, an 11-byte
            // reply needs a length field of 7.
            if (lent!= retpacketlen-4)
            {
                return -4;
            }
            UInt16 retnum = BitConverter.ToUInt16(retpacket, 6);
            if (retnum != 0x01)
            {
                return -3;
            }
            UInt16 ret_style = BitConverter.ToUInt16(retpacket, 4);
            if (ret_style == 0x1006)
            {
                // The XOR from byte 4 to the end includes the sender's checksum byte, which was
                // the XOR of the others, so an intact packet yields 0.
                Byte retch = retpacket[4];
                for (int i = 5; i < retpacketlen; i++)
                {
                    retch = (Byte)(retch ^ retpacket[i]);
                }
                if (retch != 0)
                { 
                    return -1; 
                }
                // An 11-byte reply is a status reply. Its 16-bit code at offset 8 is returned, so
                // a nonzero server code shows up as a positive result.
                if (retpacketlen==11)
                { 
                    UInt16 ret = BitConverter.ToUInt16(retpacket, 8);
                    return ret;
                }
                else
                {
                    // Longer replies carry the file size at offset 64 and the file bytes from
                    // offset 68.
                    filelen = BitConverter.ToInt32(retpacket, 64);
                    return 0;
                }
            }
            return -2;
        }
    }

}
