using System;
using System.Globalization;
using dalridor;

namespace babygetname
{
    /// <summary>
    /// The current time as the update server sees it, for the expiry check when its report
    /// answer (/update) does not read as a date.
    /// </summary>
    public class get_internet_time_fromhtml
    {
        /// <summary>
        /// The update server's host, the one mainform.serverip and w_main's report address name;
        /// a run maps it to the machine that answers (127.0.0.1 for the stand-in) or sets it here.
        /// </summary>
        public static string serverip = "www.babyname.example";

        /// <summary>
        /// Asks the server's front page on port 8080 and reads the Date header of whatever it
        /// answers (any status). Returns that time in local time as DateTime.ToString() gives it,
        /// or null when the host does not answer or sends no readable date.
        /// </summary>
        public static string gettimefromhtml()
        {
            try
            {
                belnelix_http http = new belnelix_http();
                if (!http.initurl(string.Format("http://{0}:8080/", serverip)))
                    return null;
                if (!http.download())
                    return null;
                string date = http.head_estateline("Date");
                if (date.Length == 0)
                    return null;
                // RFC 1123 ("Tue, 10 Mar 2026 08:00:00 GMT") is UTC; Parse turns it into local time.
                return DateTime.Parse(date, CultureInfo.InvariantCulture).ToString();
            }
            catch
            {
                return null;
            }
        }
    }
}
