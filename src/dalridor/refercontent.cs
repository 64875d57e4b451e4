/*
 * Uploads a block of content bytes to the server, tagged with kid, fid and rid, and reads back the
 * server's status code. refer_con builds a packet sized to the content and sends it. It then waits
 * for the framed reply through id_heartbeat.socketreceive and passes it to retpcaketresult; only
 * status 0 counts as success.
 */
using System;
using System.Text;

namespace dalridor
{
    //上报内容
    public class refercontent
    {
        UInt16 packet_style;

        public refercontent()
        {
            packet_style = 0x1103;
        }

        //组织发送到服务器的包结构，kid为设备ID
        //packet_num = 0x01; kid------;fid------;rid-----;con_size;concontent
        byte[] build_packet(string kid, string fid, string rid, byte [] con)
        {
            UInt16 packet_num = 0x01;
            int flen = con.Length;
            // The size is the content plus 61: 8 header bytes, three 16-byte IDs, a 4-byte content
            // size and a checksum byte. For example, 10 content bytes give a 71-byte packet with
            // length field 67, size 10 at offset 56, content at 60-69 and the checksum at 70.
            byte[] packet = new byte[flen + 61];
            Array.Clear(packet, 0, flen + 61);
            UInt32 packet_length = (UInt32)(flen + 61 - 4);
            Array.Copy(BitConverter.GetBytes(packet_length), 0, packet, 0, 4);
            Array.Copy(BitConverter.GetBytes(packet_style), 0, packet, 4, 2);
            Array.Copy(BitConverter.GetBytes(packet_num), 0, packet, 6, 2);
            //设备id
            byte[] pkid = System.Text.Encoding.GetEncoding(936).GetBytes(kid);
            if (pkid.Length > 16)
            {
                Array.Copy(pkid, 0, packet, 8, 16);
            }
            else
            {
                Array.Copy(pkid, 0, packet, 8, pkid.Length);
            }

            //nf_id
            byte[] pfid = System.Text.Encoding.GetEncoding(936).GetBytes(fid);
            // Unlike kid, fid and rid are not cut to 16 bytes, so each must encode to at most 16
            // bytes to stay within its field.
            Array.Copy(pfid, 0, packet, 24, pfid.Length);
            //nr_id
            byte[] prid = System.Text.Encoding.GetEncoding(936).GetBytes(rid);
            Array.Copy(prid, 0, packet, 40, prid.Length);
            Array.Copy(BitConverter.GetBytes(flen), 0, packet, 56, 4);  
            Array.Copy(con, 0, packet, 60, con.Length); //字符内容

            //校验码
            byte packet_checkout = packet[4];
            // The XOR covers bytes 4 through flen+59, that is, everything after the length field
            // up to the checksum.
            for (int i = 5; i < (flen + 60); i++)
            {
                packet_checkout = (byte)(packet_checkout ^ packet[i]);
            }
            packet[flen+60] = packet_checkout;
            return packet;
        }

        //判断返回结果
        //返回-2表示解析错误
        //返回-5表示未发送任何返回信息
        public int retpcaketresult(byte[] retpacket, int retpacketlen)
        {
            if (retpacket == null)
                return -5;
            // The reply length is not checked. After a failed receive recpack is still all zero,
            // so the type reads 0 and -2 is returned.
            UInt16 ret_style = BitConverter.ToUInt16(retpacket, 4);
            if (ret_style == 0x1104)
            {
                // The server status is at offset 8. 0 is success, and refer_con prints any other
                // code.
                UInt16 ret = BitConverter.ToUInt16(retpacket, 8);
                return ret;
            }
            return -2;
        }

        //与服务器通信，上传内容
        public bool refer_con(System.Net.Sockets.Socket client, string kid,string fid,string rid, byte[] con)
        {
            byte[] recpack = new byte[100];
            try
            {
                byte[] recpacksd;
                recpacksd = build_packet(kid, fid, rid, con);
                client.Send(recpacksd, recpacksd.Length, System.Net.Sockets.SocketFlags.None);
                int recv_ret = id_heartbeat.socketreceive(client, recpack, 100);
                int retsult_ret = retpcaketresult(recpack, recv_ret);
                if (retsult_ret == 0)
                {
                    return true;
                }
                Console.WriteLine("错误代码:{0}", retsult_ret);
                return false;
            }
            catch 
            {
                Console.WriteLine("网络中断，上传内容失败!");
                return false; 
            }
        }
    }
}
