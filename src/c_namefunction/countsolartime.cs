using System;
using System.Runtime.InteropServices;

namespace c_namefunction
{
    /// <summary>
    /// 计算真太阳时
    /// </summary>
    public class countsolartime
    {
        [DllImport("bename.dll")]
        static extern UInt32 getfalsesolartime(double jindu, UInt32 unixtime);
        [DllImport("bename.dll")]
        static extern UInt32 getsolartime(double jindu, UInt32 unixtime);
        //计算假太阳时
        public static DateTime falsesolartime(double jindu, DateTime time)
        {
            try
            {
                // Any failure, including a missing bename.dll, returns the input time unchanged.
                UInt32 unixtime = UNIX_TIMESTAMP(time);
                UInt32 solarunixtime = getfalsesolartime(jindu, unixtime);
                return FROM_UNIXTIME(solarunixtime);
            }
            catch { return time; }
        }
        //计算真太阳时
        public static DateTime solartime(double jindu, DateTime time)
        {
            try
            {
                UInt32 unixtime = UNIX_TIMESTAMP(time);
                UInt32 solarunixtime = getsolartime(jindu, unixtime);
                return FROM_UNIXTIME(solarunixtime);
            }
            catch { return time; }
        }
        private static DateTime FROM_UNIXTIME(UInt32 timeStamp)
        {
            return DateTime.Parse("1970-01-01 00:00:00").AddSeconds(timeStamp);
        }
        private static UInt32 UNIX_TIMESTAMP(DateTime dateTime)
        {
            // Counts whole seconds from the DateTime's own clock value, with no time-zone
            // conversion. 1970-01-02 00:00:00 gives 86400. Dates before 1970 do not fit in UInt32
            // and throw, so the callers return the input time.
            return checked((UInt32)((dateTime.Ticks - DateTime.Parse("1970-01-01 00:00:00").Ticks) / 10000000));
        }
    }
}
