/*
 * Keeps an ini file as a list of text lines and holds no state between calls except the path. Each
 * read or write reloads the whole file through readlines. findsection then locates the section
 * header, and findkey locates the key inside that section. A write rewrites the whole file in GBK
 * with CRLF endings, so changes made to the file between calls are seen on the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// Reads and writes an ini file ("[section]" lines and "key=value" lines) kept in GBK, the
    /// way the Windows profile calls keep Chinese text.
    /// </summary>
    public class INIClass
    {
        public string inipath;
        static readonly Encoding gbk = Encoding.GetEncoding(936);

        public INIClass(string INIPath)
        {
            inipath = INIPath;
        }

        public bool ExistINIFile()
        {
            return File.Exists(inipath);
        }

        /// <summary>
        /// The value of key in section, or "" when either is missing.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            List<string> lines = readlines();
            int index = findkey(lines, Section, Key);
            if (index < 0)
                return "";
            string line = lines[index];
            // Everything after the first '=' is the value, trimmed, so "name = 张三 " gives "张三" and
            // "a=b=c" gives "b=c".
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = readlines();
            string newline = Key + "=" + Value;
            int index = findkey(lines, Section, Key);
            if (index >= 0)
            {
                lines[index] = newline;
            }
            else
            {
                int section = findsection(lines, Section);
                if (section < 0)
                {
                    lines.Add("[" + Section + "]");
                    lines.Add(newline);
                }
                else
                {
                    // The scan runs to the next "[" line or to the end so that a new key goes last
                    // in its section; e.g. with lines [a], x=1, [b] and the section at 0, end
                    // stops at 2 and the key is inserted before [b].
                    int end = section + 1;
                    while (end < lines.Count && !lines[end].Trim().StartsWith("["))
                        end++;
                    lines.Insert(end, newline);
                }
            }
            File.WriteAllText(inipath, string.Join("\r\n", lines) + "\r\n", gbk);
        }

        List<string> readlines()
        {
            List<string> lines = new List<string>();
            if (File.Exists(inipath))
                lines.AddRange(File.ReadAllText(inipath, gbk).Replace("\r\n", "\n").Split('\n'));
            // Trailing blank lines are dropped so a new section or key is not added after empty
            // lines, and with the single CRLF written back the file does not grow a blank line on
            // each write.
            while (lines.Count > 0 && lines[lines.Count - 1].Trim() == "")
                lines.RemoveAt(lines.Count - 1);
            return lines;
        }

        static int findsection(List<string> lines, string Section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // Section names compare without case, so [Main] and [main] are the same section,
                // and only the first matching header counts.
                if (string.Equals(lines[i].Trim(), "[" + Section + "]", StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        static int findkey(List<string> lines, string Section, string Key)
        {
            int section = findsection(lines, Section);
            if (section < 0)
                return -1;
            // The scan stops at the next section header, so a key is only found within its own
            // section.
            for (int i = section + 1; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                int eq = lines[i].IndexOf('=');
                // eq > 0 skips lines with no '=' and lines that start with '=', since those have
                // no key.
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
