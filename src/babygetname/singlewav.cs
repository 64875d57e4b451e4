/*
 * Reads and writes a 44-byte-header WAV image. initfrombyte parses a byte array into header fields
 * and a sample buffer, trimming runs of 0x80 from both ends. getwavbyte rebuilds the file from
 * those fields and recomputes the lengths from the buffer. add appends another instance's samples
 * after a gap of 0x80 bytes. time converts datalen to milliseconds using secondnum.
 */
using System;
using System.Text;
using System.IO;

namespace babygetname
{
    public class singlewav
    {

        string riff = "";
        UInt32 totallen = 0;
        string WAVE = "";
        string FMT = "";
        UInt32 fmtlen = 0;
        UInt16 style = 0;
        UInt16 soundnum = 0;
        UInt32 rate = 0;
        UInt32 secondnum = 0;
        UInt16 blockalign = 0;
        UInt16 bitspersample = 0;
        string data = "";
        UInt32 datalen = 0;
        byte[] datecon = null;

        public singlewav()
        {

        }

        /// <summary>
        /// Returns false when the input is null, is shorter than 44 bytes, has a RIFF size plus 8
        /// that differs from the array length, or makes any read or copy throw. Fields already read
        /// before the failure stay set, and the chunk tags are stored but never checked.
        /// </summary>
        public bool initfrombyte(byte[] con)
        {
            try
            {
                bool rs = false;
                if (con == null)
                    return rs;
                if (con.Length < 44)
                    return rs;
                riff = Encoding.ASCII.GetString(con, 0, 4);
                totallen = System.BitConverter.ToUInt32(con, 4);
                if ((totallen + 8) != con.Length)
                    return rs;
                WAVE = Encoding.ASCII.GetString(con, 8, 4);
                FMT = Encoding.ASCII.GetString(con, 12, 4);
                fmtlen = System.BitConverter.ToUInt32(con, 16);
                style = System.BitConverter.ToUInt16(con, 20);
                soundnum = System.BitConverter.ToUInt16(con, 22);
                rate = System.BitConverter.ToUInt32(con, 24);
                secondnum = System.BitConverter.ToUInt32(con, 28);
                blockalign = System.BitConverter.ToUInt16(con, 32);
                bitspersample = System.BitConverter.ToUInt16(con, 34);
                data = Encoding.ASCII.GetString(con, 36, 4);
                datalen = System.BitConverter.ToUInt32(con, 40);
                datecon = new byte[datalen];
                System.Array.Copy(con, 44, datecon, 0, datalen);
                Int32 frompos = 0, endpos = (Int32)datalen - 1;
                for (int i = 0; i < datalen; i++)
                {
                    // Each loop stops at the first byte that is not 0x80 and keeps the index of
                    // the last 0x80 it passed, so one 0x80 remains at each end. For example, data
                    // 80 80 41 7F 80 gives frompos 1 and endpos 4 and keeps 80 41 7F 80.
                    if (datecon[i] == 0x80)
                        frompos = i;
                    else
                        break;
                }
                for (int i = endpos; i >= 0; i--)
                {
                    if (datecon[i] == 0x80)
                        endpos = i;
                    else
                        break;
                }
                // When two or more bytes are all 0x80, the indices cross, the negative size throws
                // and the method returns false; empty data gives an empty buffer.
                byte[] newdatecon = new byte[endpos - frompos + 1];
                System.Array.Copy(datecon, frompos, newdatecon, 0, endpos - frompos + 1);
                // datalen still holds the untrimmed count from the header until getwavbyte
                // recomputes it, and time reads that value.
                datecon = newdatecon;
                return true;
            }
            catch { return false; }

        }

        /// <summary>
        /// Writes fixed tags and takes the lengths from the current buffer, so trimming and add
        /// show up in the output. A null buffer gives a bare 44-byte header, and the RIFF size is
        /// the data length plus 36.
        /// </summary>
        public byte[] getwavbyte()
        {
            if (datecon == null)
                datalen = 0;
            else
                datalen = (UInt32)datecon.Length;
            totallen = 44 + datalen - 8;
            byte[] rs = new byte[44 + datalen];
            System.Array.Copy(Encoding.ASCII.GetBytes("RIFF"), rs, 4);
            System.Array.Copy(System.BitConverter.GetBytes(totallen), 0, rs, 4, 4);
            System.Array.Copy(Encoding.ASCII.GetBytes("WAVE"), 0, rs, 8, 4);
            System.Array.Copy(Encoding.ASCII.GetBytes("fmt "), 0, rs, 12, 4);
            System.Array.Copy(System.BitConverter.GetBytes(fmtlen), 0, rs, 16, 4);
            System.Array.Copy(System.BitConverter.GetBytes(style), 0, rs, 20, 2);
            System.Array.Copy(System.BitConverter.GetBytes(soundnum), 0, rs, 22, 2);
            System.Array.Copy(System.BitConverter.GetBytes(rate), 0, rs, 24, 4);
            System.Array.Copy(System.BitConverter.GetBytes(secondnum), 0, rs, 28, 4);
            System.Array.Copy(System.BitConverter.GetBytes(blockalign), 0, rs, 32, 2);
            System.Array.Copy(System.BitConverter.GetBytes(bitspersample), 0, rs, 34, 2);
            System.Array.Copy(Encoding.ASCII.GetBytes("data"), 0, rs, 36, 4);
            System.Array.Copy(System.BitConverter.GetBytes(datalen), 0, rs, 40, 4);
            if (datecon != null)
                System.Array.Copy(datecon, 0, rs, 44, datalen);
            return rs;
        }
        public Stream getwavstream()
        {
            return new MemoryStream(this.getwavbyte());
        }
        /// <summary>
        /// On the first call into an instance with no buffer, it copies the other instance's header
        /// fields and shares its sample array instead of copying it. Later calls keep this
        /// instance's header and ignore the other's.
        /// </summary>
        public void add(singlewav wav)
        {
            if (datecon == null)
            {
                riff = wav.riff;
                totallen = wav.totallen;
                WAVE = wav.WAVE;
                FMT = wav.FMT;
                fmtlen = wav.fmtlen;
                style = wav.style;
                soundnum = wav.soundnum;
                rate = wav.rate;
                secondnum = wav.secondnum;
                blockalign = wav.blockalign;
                bitspersample = wav.bitspersample;
                data = wav.data;
                datalen = wav.datalen;
                datecon = wav.datecon;
            }
            else
            {
                // The gap is a tenth of secondnum in bytes, all set to 0x80. With secondnum 8000,
                // 800 bytes separate the two clips.
                int gaplen = (int)secondnum / 10;
                byte[] newcon = new byte[datecon.Length + gaplen + wav.datecon.Length];
                for (int i = 0; i < newcon.Length; i++)
                    newcon[i] = 0x80;
                System.Array.Copy(datecon, newcon, datecon.Length);
                System.Array.Copy(wav.datecon, 0, newcon, datecon.Length + gaplen, wav.datecon.Length);
                datecon = newcon;
            }
        }

        /// <summary>
        /// Computes datalen times 1000 divided by secondnum, so 16000 bytes at 8000 per second
        /// gives 2000. A secondnum of zero throws.
        /// </summary>
        public int time()
        {
            return (int)(datalen * 1000 / secondnum);
        }
    }
    //通过字节数组构建 wav 头结构
    //读数据 到数组
    //写数据 byte[]
    //add 两个单音wav
    //time 音频时间长度
}
