/*
 * Builds a machine fingerprint from hardware data and uses it to create and verify twenty-letter
 * registration codes, and also reports physical memory. GetCPUMD5 concatenates disk, memory and
 * processor values in GetCPUInfo and hashes them into ten letters in EncryptCode. getcodestr and
 * getnamecodestr pass such a fingerprint through mademark and interleave it with an expiry date or
 * keyword position encoded as letters. checkcodestr and checknamekeyword undo that interleaving
 * and compare against mademark of the same fingerprint, so both sides must use the same
 * transforms. All members are static and share no mutable state.
 */
using System;
using System.Text;

using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Management;
using System.IO;
using System.Windows;
using dalridor;
using System.Runtime.InteropServices;


namespace dalridor
{
    class belnelix_user_code
    {
        /// <summary>
        /// Sequential layout keeps these fields in declaration order so GlobalMemoryStatus can fill
        /// them as the native structure; reordering them would shift every value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORY_INFO
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        } 
        [DllImport("kernel32 ")]
        public static extern void GlobalMemoryStatus(ref MEMORY_INFO meminfo);

        /// <summary>
        /// Returns a ten-letter fingerprint in the range A to J.
        /// </summary>
        public static string GetCPUMD5()
        {
            return EncryptCode(GetCPUInfo());
        }

        public static string GetDiskVolumeSerialNumber()
        {
            // Any WMI failure, such as a machine without a D: drive, yields an empty string, which
            // simply drops this part from the fingerprint.
            try
            {
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"d:\"");
                disk.Get();
                return disk.GetPropertyValue("VolumeSerialNumber").ToString();
            }
            catch
            {
                return "";
            }
        }

        private static string GetCPUInfo()
        {
            string str = "";

            // The outer catch means a failure here keeps whatever was appended so far, so the
            // fingerprint can be shorter on a machine where a step fails.
            try
            {
                str = GetDiskVolumeSerialNumber();
                MEMORY_INFO meminfo = new MEMORY_INFO();
                GlobalMemoryStatus(ref meminfo);                
                str += meminfo.dwTotalPhys.ToString();
                // The drive checks sit in their own try so a drive error does not discard the
                // memory value already appended.
                try
                {
                    DriveInfo drive = new DriveInfo("c:");
                    if (drive.IsReady)
                    {
                        str += drive.TotalSize.ToString();
                    }
                    drive = new DriveInfo("d:");
                    if (drive.IsReady)
                    {
                        str += drive.TotalSize.ToString();
                    }
                }
                catch { }
            }
            catch { }

           
            try
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();

                // Only the first processor's id is used, so multi-processor machines give the same
                // result as a single one.
                foreach (ManagementObject mo in moc)
                {
                    str += mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }
            }
            catch
            {
                
            }
            return str;
        }



        private static string EncryptCode(string message)
        {
            MD5 md5 = MD5.Create();
            // The hash is taken over the code page 936 bytes, so the same text gives the same
            // fingerprint only if this encoding is kept.
            byte[] testByteArray = md5.ComputeHash(Encoding.GetEncoding(936).GetBytes(message));

            // Only the first four hash bytes are used, read as one Int32 and then XORed with a
            // fixed constant.
            int mark = BitConverter.ToInt32(testByteArray, 0);
            mark ^= 558065031;
            string sss = mark.ToString();
            // Padding with zeros guarantees at least ten characters, so short numbers still
            // produce a ten-letter result.
            sss += "0000000000";
            string strmark = "";
            for (int i = 0; i < 10; i++)
            {
                char istr = sss[i];
                // Digits map to letters by adding 17, so '0' becomes 'A' and '9' becomes 'J'; a
                // minus sign at position 0 becomes 'A'. Example: -123 gives "-123000000" and then
                // "ABCDAAAAAA".
                if (istr >= '0' && istr <= '9')
                {
                    strmark += (char)(17 + istr);
                }
                else
                {
                    strmark += (char)(0x41 + i);
                }
            }
            return strmark;
        }


        /// <summary>
        /// Expects at least ten characters and returns ten letters; getcodestr, getnamecodestr and
        /// both check methods rely on it giving identical output for identical input.
        /// </summary>
        private static string mademark(string con)
        {
            char[] conarry = con.ToCharArray();
            char temp;
            for (int i = 0; i < 5; i++)
            {
                temp = conarry[i];
                conarry[i] = conarry[i + 5];
                conarry[i + 5] = conarry[i];
                // Even positions are mirrored as 155 minus the code, so 'A' becomes 'Z' and 'J'
                // becomes 'Q'.
                temp = (char)(0x5a - conarry[i * 2] + 65);
                conarry[i * 2] = temp;
            }
            uint newmark = 0;
            for (int i = 0; i < 10; i++)
            {
                // Each character is weighted by a power of ten plus its index and summed into one
                // unsigned number.
                newmark += (uint)(conarry[i] * Math.Pow(10.0, i) + i);
            }
            string sss = newmark.ToString();
            sss += "aaaaaaaaaa";
            string strmark = "";
            for (int i = 0; i < 10; i++)
            {
                temp = sss[i];
                if (temp >= '0' && temp <= '9')
                {
                    // Digits map to letters by adding 18, so '0' becomes 'B'; padding characters
                    // become 'A' plus the index. Example: 12345 gives "CDEFGFGHIJ".
                    strmark += (char)(17 +temp+ 1);
                }
                else
                {
                    strmark += (char)(0x41 + i);
                }
            }

            return strmark;
        }


        public static string getcodestr(string  cpucode, DateTime lastdate)
        {            
            cpucode = mademark(cpucode);
            // The eight date digits plus a two-digit digit sum form the ten values that are
            // interleaved below; the sum is at most 72, so the modulo 100 never changes it.
            string sss = lastdate.ToString("yyyyMMdd");
            int sun = 0;
            foreach (char ch in sss)
            {
                sun += Convert.ToInt32(ch.ToString());
            }
            sun %= 100;
            if (sun < 10)
            {
                sss += "0";
                sss += sun.ToString();
            }
            else
            {
                sss += sun.ToString();
            }

            // The last digit of the sum becomes the shift added to every fingerprint letter.
            // Example: digits summing to 17 append "17" and shift each letter by 7.
            sun %= 10;
            string mark = "";
            for (int i = 0; i < 10; i++)
            {
                mark += (char)( cpucode[i] + sun);
                mark += (char)(17+sss[i]);
            }
            return mark;
        }


        public static string getnamecodestr(string cpucode,string sur)
        {
            cpucode = mademark(cpucode);
            surnamelist_usecode surnames = new surnamelist_usecode();
            string mark = "";
            // A position of -1 returns an empty code.
            int pos = surnames.getpos(sur);
            if (pos == -1)
                return mark;
            // Example: position 123 gives "00123", its digit sum 6 gives "0012300006", and every
            // fingerprint letter is shifted by 6.
            string sss = string.Format("{0:00000}", pos);
            int sun = 0;
            foreach (char ch in sss)
            {
                sun += Convert.ToInt32(ch.ToString());
            }
            sss += string.Format("{0:00000}", sun);
            sun %= 10;
           
            for (int i = 0; i < 10; i++)
            {
                mark += (char)(cpucode[i] + sun);
                mark += (char)(17 + sss[i]);
            }
            return mark;
        }
        /// <param name="usedaynum">不过期时为剩余天数</param>
        /// <returns>0正确，1错误，2过期</returns>
        public static int checkcodestr(string code, string cpucode, DateTime nowdate, ref int usedaynum)
        {            
            // This call runs outside the try, so a cpucode shorter than ten characters throws to
            // the caller instead of returning 1.
            cpucode = mademark(cpucode);
            int re = 0;
            try
            {
                if (code == null || code.Length != 20)
                {
                    return 1;
                }
                foreach (char ch in code)
                {
                    if (ch >= 'A' && ch <= 'Z')
                    {
                    }
                    else
                        return 1;
                }
                string encodestr = "";
                string decodestr = "";
                for (int i = 0; i < 10; i++)
                {
                    encodestr += code[i * 2];
                    // Odd letters are turned back into digit characters by reversing the add-17
                    // mapping; letters beyond 'J' give non-digits, which make the later
                    // conversions throw and return 1.
                    decodestr += (char)(code[i * 2 + 1] - 65 + 48);                    
                }
                // The last two digits must equal the sum of the eight date digits, matching what
                // getcodestr appended.
                int sun = Convert.ToInt32(decodestr.Substring(8, 2));
                for (int i = 0; i < 8; i++)
                {
                    sun -= Convert.ToInt32(decodestr[i].ToString());
                }

                if (sun != 0)
                {
                    return 1;
                }
                sun = Convert.ToInt32(decodestr.Substring(8, 2));
                sun %= 10;
                string origionstr = "";
                foreach (char ch in encodestr)
                {
                    // Subtracting the same shift restores the mademark output, which must match
                    // the local one exactly.
                    origionstr += (char)(ch - sun);
                }
                if (cpucode != origionstr)
                    return 1;
                // An impossible date throws here and is reported as 1.
                DateTime ddd = Convert.ToDateTime(string.Format("{0}-{1}-{2}", decodestr.Substring(0, 4), decodestr.Substring(4, 2), decodestr.Substring(6, 2)));
                // The current time is cut to midnight so the expiry day itself still counts as
                // valid with zero days left.
                nowdate = Convert.ToDateTime(nowdate.ToString("yyyy-MM-dd"));
                if (ddd < nowdate)
                {
                    return 2;//过期
                }
                // usedaynum is only written for a valid, unexpired code.
                usedaynum =(int)( ddd - nowdate).TotalDays;
            }
            catch
            {
                return 1;
            }
            return re;
        }
        /// <summary>
        /// 审查关键字注册码
        /// </summary>
        /// <returns>-1是错误，正确那么就是关键字个数序号</returns>
        public static int checknamekeyword(string code, string cpucode)
        {
            cpucode = mademark(cpucode);
            int re = -1;
            try
            {
                if (code == null || code.Length != 20)
                {
                    return re;
                }
                foreach (char ch in code)
                {
                    if (ch >= 'A' && ch <= 'Z')
                    {
                        
                    }
                    else
                        return re;
                }
                string encodestr = "";
                string decodestr = "";
                for (int i = 0; i < 10; i++)
                {
                    encodestr += code[i * 2];
                    decodestr += (char)(code[i * 2 + 1] - 65 + 48);
                }
                // The keyword layout is five position digits followed by a five-digit sum of those
                // digits, as built by getnamecodestr.
                int sun = Convert.ToInt32(decodestr.Substring(5, 5));
                for (int i = 0; i < 5; i++)
                {
                    sun -= Convert.ToInt32(decodestr[i].ToString());
                }

                if (sun != 0)
                {
                    return re;
                }
                sun = Convert.ToInt32(decodestr.Substring(5, 5));
                sun %= 10;
                string origionstr = "";
                foreach (char ch in encodestr)
                {
                    origionstr += (char)(ch - sun);
                }
                if (cpucode != origionstr)
                    return re;
                // The decoded five-digit position is returned, so 0 is a valid result and only -1
                // means failure.
                return Convert.ToInt32(decodestr.Substring(0, 5)); ;
            }
            catch
            {
                return re;
            }            
        }
        /// <summary>
        /// 审查内存使用情况
        /// </summary>
        /// <param name="canuse">可用情况，单位兆</param>
        /// <param name="total">总共，单位兆</param>
        /// <returns>true成功，false失败</returns>
        public static bool memorywarnning(ref uint canuse,ref uint total)
        {
            try
            {
                MEMORY_INFO meminfo = new MEMORY_INFO();
                GlobalMemoryStatus(ref meminfo);
                // Available physical memory is converted from bytes to megabytes.
                canuse = (meminfo.dwAvailPhys / 1024 / 1024);
                // dwMemoryLoad is the percentage in use, so the free percentage is its complement;
                // it is raised to 1 to avoid dividing by zero when load is 100.
                uint a = (100 - meminfo.dwMemoryLoad);
                if (a == 0)
                    a = 1;
                // Total is estimated from the free share. Example: 2048 MB free at 75 percent load
                // gives 2048 times 100 divided by 25, which is 8192 MB.
                total = (canuse * 100) / a;                
                return true;
            }
            catch
            {
                
            }
            return false;
        }
    }
}
