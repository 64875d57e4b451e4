/*
 * Parses a plain-text update notice and compares its version with a local one. initfromhtml must
 * succeed before the other methods give useful results. It fills version from a first line that
 * starts with "version:", downloadurl from the second line, and updatedes from the rest; outstr
 * then formats these for display.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace babygetname
{
    public class versionupdate
    {
        string version = "";
        string downloadurl = "";
        string updatedes = "";
        public bool initfromhtml(string html)
        {
            string _html = html.Replace("\r\n", "\n");
            string[] htmlarray = _html.Split('\n');
            // Fewer than four lines after splitting is rejected. A trailing newline counts as an
            // extra empty line, so three lines plus a final newline pass.
            if (htmlarray.Length <= 3) return false;
            int find = htmlarray[0].IndexOf("version:");
            if (find != 0) return false;
            version = htmlarray[0].Remove(0, "version:".Length);
            downloadurl = htmlarray[1];
            for (int i = 2; i < htmlarray.Length; i++)
            {
                // updatedes is appended to and never reset, so a second successful call adds its
                // text after the first.
                updatedes += htmlarray[i] + "\r\n";
            }
            return true;
        }
        public bool needupdte(string thisversion)
        {
            // Compares numerically, part by part from the left. Remote "1.2.10" against local
            // "1.2.9" returns true at the third part. Equal versions or differing part counts
            // return false, and a part that isn't an integer throws from Convert.ToInt32.
            string[] remote = version.Split('.');
            string[] local = thisversion.Split('.');
            if (remote.Length != local.Length) return false;
            for (int i = 0; i < remote.Length; i++)
            {
                int rem = Convert.ToInt32(remote[i]);
                int loc = Convert.ToInt32(local[i]);
                if (rem > loc) return true;
                if (rem < loc) return false;
            }
            return false;
        }
        public string outstr()
        {
            System.Text.StringBuilder _StringBuilder = new StringBuilder(256);
            _StringBuilder.AppendFormat("新科技宝宝取名官网：\r\nhttp://www.babyname-site.example\r\n");
            _StringBuilder.AppendFormat("最新版本：V{0}\r\n", version);
            _StringBuilder.AppendFormat("更新地址：\r\n{0}\r\n", downloadurl);
            _StringBuilder.AppendFormat("V{1}内容介绍：\r\n{0}", updatedes, version);
            return _StringBuilder.ToString();
        }
        public string getupdateurl()
        {
            return downloadurl;
        }
        public string getversion()
        {
            return version;
        }

    }
}
