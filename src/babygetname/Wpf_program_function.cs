/*
 * Maps the major and minor numbers of Environment.OSVersion to a Windows release name by testing
 * each known pair in turn; any other pair comes back as "major-minor" text, so 10.0 gives "10-0".
 */
using System;

namespace babygetname
{
    public class Wpf_program_function
    {

        public static string GetsystemVersion()
        {
            string back = "未知";
            try
            {
                Version osver = Environment.OSVersion.Version;
                // Each test is an exact match on both numbers, so a version such as 6.3 falls
                // through every branch and yields "6-3".
                if (osver.Major == 5 && osver.Minor == 1)
                {
                    back = "WinXP";
                }
                else if (osver.Major == 6 && osver.Minor == 0)
                {
                    back = "WinVista";
                }
                else if (osver.Major == 6 && osver.Minor == 1)
                {
                    back = "Win7";
                }
                else if (osver.Major == 6 && osver.Minor == 2)
                {
                    back = "Win8";
                }
                else if (osver.Major == 5 && osver.Minor == 0)
                {
                    back = "Win2000";
                }
                else if (osver.Major == 5 && osver.Minor == 2)
                {
                    back = "Win2003";
                }
                else back = string.Format("{0}-{1}", osver.Major, osver.Minor);
            }
            catch
            {
                // Any exception while reading the version replaces the result with this fixed text
                // instead of passing the exception on.
                back = "获取失败";
            }
            return back;
        }
    }
}
