/*
 * Holds the program's settings as public fields and mirrors them to setting.ini in a given folder,
 * with every key under the section "value". loadinifile creates an empty file when none exists,
 * opens it through INIClass and copies each non-empty value into its field. saveinifile writes all
 * fields back through the same INIClass handle, so it depends on loadinifile having run first.
 * Both methods catch every exception: a failed load returns false, and a failed save stops
 * silently.
 */
using System;
using System.Text;
using System.IO;
namespace babygetname
{
    public class project_parameter
    {
        /// <summary>
        /// Assigned only by loadinifile and used by saveinifile, so a save before any load has no
        /// file to write to.
        /// </summary>
        dalridor.INIClass inifile;
        public string keyword;
        /// <summary>
        /// Runs at the start of every load, so string settings missing from the file come out empty
        /// rather than keeping values from an earlier load.
        /// </summary>
        void clear()
        {
            keyword = "";
            surname = "";
            nowtime = "";
            // Reset so that the write probe (set 1, save, load) sees 0 when the save did not stick.
            checksavesuc = 0;
        }
        /// <summary>
        /// filepath is the folder that holds setting.ini. Returns true once every key has been
        /// read. Returns false if the file cannot be created or opened, or if a read or a number
        /// conversion throws; fields read before the failure keep their new values.
        /// </summary>
        public bool loadinifile(string filepath)
        {
            try
            {
                clear();
                // The name is joined with a backslash, so the folder "C:\app" gives
                // "C:\app\setting.ini".
                string file = filepath + "\\setting.ini";
                if (!File.Exists(file))
                {
                    // A missing file is created empty, so the existence check below passes and
                    // saveinifile can later write the defaults instead of returning early.
                    dalridor.belnelix_file_operate.savefile(file, System.Text.Encoding.GetEncoding(936).GetBytes(""));
                }
                inifile = new dalridor.INIClass(filepath + "\\setting.ini");
                if (!inifile.ExistINIFile())
                {
                    return false;
                }
                // clear() resets keyword, surname, nowtime and checksavesuc. The other integer
                // fields keep their current values when a key is missing.
                string value;
                // Every key is read the same way: a null or empty result keeps the field as it is.
                // For integer keys, text that is not a whole number makes Convert.ToInt32 throw,
                // which ends the load with false.
                value = inifile.IniReadValue("value", "keyword");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        keyword = value;
                    }
                }
                value = inifile.IniReadValue("value", "infoselectindex");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        infoselectindex = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "saveselect");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        saveselect = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "readsound");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        readsound = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "ifshowupdate");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        ifshowupdate = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "shownamesex");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        shownamesex = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "shownamezero");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        shownamezero = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "surname");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        surname = value;
                    }
                }
                value = inifile.IniReadValue("value", "nowtime");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        nowtime = value;
                    }
                }
                value = inifile.IniReadValue("value", "babyinfo");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        babyinfo = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "checksavesuc");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        checksavesuc = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "help0");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        help0 = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "runtime");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        runtime = Convert.ToInt32(value);
                    }
                }
                value = inifile.IniReadValue("value", "showknows");
                if (value != null)
                {
                    if (value.Length != 0)
                    {
                        showknows = Convert.ToInt32(value);
                    }
                }
                // Reached only when every key that has a value parsed without error.
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes every field under section "value", integers as decimal text, using the same key
        /// names loadinifile reads, so a save followed by a load stays in step.
        /// </summary>
        public void saveinifile()
        {
            try
            {
                // If the file has been deleted since loading, nothing is written. An exception
                // part way, including the one raised when inifile was never set, ends the save
                // silently with only the earlier keys written.
                if (!inifile.ExistINIFile())
                {
                    return;
                }
                inifile.IniWriteValue("value", "keyword", keyword);
                inifile.IniWriteValue("value", "infoselectindex", infoselectindex.ToString());
                inifile.IniWriteValue("value", "saveselect", saveselect.ToString());
                inifile.IniWriteValue("value", "readsound", readsound.ToString());
                inifile.IniWriteValue("value", "ifshowupdate", ifshowupdate.ToString());
                inifile.IniWriteValue("value", "shownamesex", shownamesex.ToString());
                inifile.IniWriteValue("value", "shownamezero", shownamezero.ToString());
                inifile.IniWriteValue("value", "surname", surname);
                inifile.IniWriteValue("value", "nowtime", nowtime);
                inifile.IniWriteValue("value", "babyinfo", babyinfo.ToString());
                inifile.IniWriteValue("value", "checksavesuc", checksavesuc.ToString());
                inifile.IniWriteValue("value", "help0", help0.ToString());
                inifile.IniWriteValue("value", "runtime", runtime.ToString());
                inifile.IniWriteValue("value", "showknows", showknows.ToString());
            }
            catch { }
        }

        /// <summary>
        /// These initializers are the only defaults for these six integers, because clear() leaves
        /// them alone: three start at 0, and ifshowupdate, shownamesex and shownamezero start at 1.
        /// </summary>
        public int infoselectindex = 0;
        public int saveselect = 0;
        public int readsound = 0;
        public int ifshowupdate = 1;
        public int shownamesex = 1;
        public int shownamezero = 1;
        /// <summary>
        /// The baby's surname; "" until the user gives one.
        /// </summary>
        public string surname = "";
        /// <summary>
        /// 1 once the baby's information has been filled in and is shown.
        /// </summary>
        public int babyinfo = 0;
        /// <summary>
        /// The write probe: 1 when a saved value came back on loading.
        /// </summary>
        public int checksavesuc = 0;
        /// <summary>
        /// 1 once the first help has been shown.
        /// </summary>
        public int help0 = 0;
        /// <summary>
        /// The last time the update server reported, as DateTime.ToString() gives it; "" when none.
        /// </summary>
        public string nowtime = "";
        /// <summary>
        /// How many times the program has started (and reported); 0 on the first start.
        /// </summary>
        public int runtime = 0;
        /// <summary>
        /// 1 while the notice is shown at start.
        /// </summary>
        public int showknows = 1;
    }
}
