/*
 * Requests IDs from the server over an already connected socket. get_id sends a fixed 25-byte
 * request carrying the device string kid, then waits for a framed reply through
 * id_heartbeat.socketreceive. retpcaketresult then checks that reply and pulls fid and rid out of
 * it. The packet buffer is a field reused by each build_packet call, so the returned array is
 * overwritten by the next build.
 */
using System;
using System.Text;

namespace dalridor
{
    //服务器上传用户id
    public class get_serverid
    {
        /// <summary>
        /// Value written to the length field: the bytes that follow it, which is the 25-byte packet
        /// minus the 4-byte field itself.
        /// </summary>
        uint packet_length;
        ushort packet_style;
        ushort packet_num;
        byte[] packet;

        public get_serverid()
        {
            packet_length=21;
            packet_style=0x1001;          
            packet=new byte[25];
        }

        //组织发送到服务器的包结构，kid为设备ID
        byte [] build_packet(string kid)
        {
            packet_num = 0x01;
            // Clearing first zero-pads the kid field when kid encodes to fewer than 16 bytes.
            Array.Clear(packet, 0, 25);
            // Layout: length at 0-3, type at 4-5, sequence at 6-7, kid at 8-23 and checksum at 24.
            // BitConverter writes in the machine's byte order.
            Array.Copy(BitConverter.GetBytes(packet_length), 0, packet, 0, 4);
            Array.Copy(BitConverter.GetBytes(packet_style), 0, packet, 4, 2);
            Array.Copy(BitConverter.GetBytes(packet_num), 0, packet, 6, 2);

            byte[] pkid = System.Text.Encoding.GetEncoding(936).GetBytes(kid);
            // Longer IDs are cut to 16 bytes so they cannot run into the checksum byte.
            if (pkid.Length > 16)
            {
                Array.Copy(pkid, 0, packet, 8, 16);
            }
            else
            {
                Array.Copy(pkid, 0, packet, 8, pkid.Length);
            }

            // The checksum is the XOR of bytes 4 through 23, so the length field is not covered.
            byte  packet_checkout = packet[4];
            for (int i = 5; i < 24; i++)
            {
                packet_checkout = (byte)(packet_checkout ^ packet[i]);
            }
            packet[24]=packet_checkout;
            
            return packet;
        }

        //判断返回结果
        //返回-2表示解析错误
        //返回-3表示包长度不符
        //返回-4表示接收的数据长度不符
        //返回-5表示未发送任何返回信息
        int retpcaketresult(byte[] retpacket, int retpacketlen,ref string fid,ref string rid)
        {
            if (retpacket == null)
                return -5;
            // A valid reply is exactly 59 bytes: a length field of 55 plus the 4 bytes of the
            // field itself. A failed receive returns -1, which also ends here as -4.
            if (retpacketlen != 59)
                return -4;
            UInt32 reslength = BitConverter.ToUInt32(retpacket, 0);
            if (reslength != 55)
                return -3;
            UInt16 ret_style = BitConverter.ToUInt16(retpacket, 4);
            if (ret_style == 0x1002)
            {
                // A status of 0 means success. Any other status is passed back as the result, so
                // server codes and the negative local codes share one int.
                UInt16 ret = BitConverter.ToUInt16(retpacket, 8);
                if (ret == 0)
                {
                   // fid is the 10 bytes at offset 26 and rid the 10 bytes at offset 42, both
                   // decoded with code page 936. Zero bytes in those ranges stay in the strings as
                   // characters.
                   fid = System.Text.Encoding.GetEncoding(936).GetString(retpacket, 26,10);
                   rid = System.Text.Encoding.GetEncoding(936).GetString(retpacket, 42,10);
                }
                return ret;
            }
            return -2;
        }

        //与服务器通信，获得分配的id
        public bool  get_id(System.Net.Sockets.Socket client,string kid, ref string fid, ref string rid)
        {
            byte[] recpack = new byte[100];
            try
            {
                client.Send(build_packet(kid), 25, System.Net.Sockets.SocketFlags.None);

                // Reads until the reply's own length field is satisfied. Returns -1 after 10
                // seconds, on a closed connection or on an error.
                int recv_ret = id_heartbeat.socketreceive(client, recpack, 100);
                int retsult_ret = retpcaketresult(recpack, recv_ret, ref fid, ref rid);
                if (retsult_ret == 0)
                {
                    return true;
                }
                return false;
            }
            catch 
            {
                // Send or socket errors end here. fid and rid then keep whatever values the caller
                // passed in.
                Console.WriteLine("网络中断，无法获得新的id!");
                return false;
            }
        }
    }
}
