/*
 * Writes a run log as a series of files, each named by the time it was opened and holding up to
 * lognum entries, and adds a variant that also reports each line to a monitor over UDP. init sets
 * the folder, extension, timestamp flag and entry limit. outlog and outbyte open a file when
 * needed, count entries under one lock and roll to a new file when the count reaches the limit. A
 * file is written under a .temp extension and gets the configured extension when closelog runs,
 * whether called directly, on rollover or from the finalizer. monitorlog sends each line as a
 * MonitorMSG, serialized through belnelix_classsave_function, before writing it locally.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace dalridor
{
    /// <summary>
    /// 用于写运行日志文件
    /// </summary>
    public class belnelix_log_function
    {
        /// <summary>
        /// Folder for the log files, joined to each file name with a backslash in openfile.
        /// </summary>
        string logpath;
        /// <summary>
        /// Extension a finished file gets when closelog renames it; the open file keeps .temp until
        /// then.
        /// </summary>
        string logextension;
        /// <summary>
        /// Full name of the open .temp file, or empty when none is open; closelog renames only
        /// while it is non-empty, then empties it.
        /// </summary>
        string outfilename = "";
        /// <summary>
        /// Both stream and writer are null between closelog and the next successful openfile, and
        /// outbyte and outlog treat a null fs as the signal to open a file.
        /// </summary>
        public FileStream fs;
        public BinaryWriter bytewriter;
        /// <summary>
        /// When true, outlog prefixes each line with the current time and a tab; outbyte ignores
        /// it.
        /// </summary>
        bool outtime;
        /// <summary>
        /// Stays 0 until init; with 0 or less, haveoutnum &gt;= lognum holds on every call, so each
        /// entry starts a new file.
        /// </summary>
        int lognum;
        /// <summary>
        /// Entries written to the open file; openfile resets it to 0 and only successful writes
        /// raise it.
        /// </summary>
        int haveoutnum;
        /// <summary>
        /// Starts with no file open and a limit of 0; init supplies the folder and the limit.
        /// </summary>
        public belnelix_log_function()
        {
            fs = null;
            bytewriter = null;
            lognum = 0;
            haveoutnum = 0;
        }
        /// <summary>
        /// lognum是每个日志文件的长度,单位条数
        /// </summary>
        public bool init(string path,string extension,bool time, int num)
        {
            // The settings are stored first, so they stay in effect even when creating the folder
            // fails and false is returned; an existing folder is left as it is.
            this.logpath = path;
            this.logextension = extension;
            this.outtime = time;
            this.lognum = num;
            try
            {
                if (!Directory.Exists(path))
                {
                    DirectoryInfo di = Directory.CreateDirectory(path);
                    di.Create();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        private bool openfile()
        {
            // Closing first renames the previous file to its final extension, so a rollover
            // finishes the old file before the new one is named.
            closelog();
            try
            {
                DateTime tx = DateTime.Now;
                StringBuilder filename = new StringBuilder(100);
                // The name is the local time as a four-digit year and two-digit month, day, hour,
                // minute and second, so two files opened in the same second share a name.
                filename.AppendFormat("{0}\\{1:0000}{2:00}{3:00}{4:00}{5:00}{6:00}.{7}",
                this.logpath, tx.Year, tx.Month ,tx.Day ,tx.Hour,tx.Minute,tx.Second,"temp");
                string filename2;
                filename2 = Path.ChangeExtension(filename.ToString(),this.logextension);
                // A name already taken, as .temp or with the final extension, makes this attempt
                // return false with nothing open; the callers' retry loops then wait a second so
                // the next name differs.
                if (File.Exists(filename.ToString()) || File.Exists(filename2))
                    return false;
                // FileShare.Read lets other processes read the log while it is written;
                // FileMode.Create would truncate an existing file, which the check above rules
                // out.
                this.fs = new FileStream(filename.ToString(), FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                this.bytewriter = new BinaryWriter(this.fs);
                this.haveoutnum = 0;
                this.outfilename = filename.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Each step checks for null or empty first, so with nothing open the call does nothing;
        /// the writer and stream are released before the rename.
        /// </summary>
        public void closelog()
        {
            if (this.bytewriter != null)
            {
                this.bytewriter.Close();
                this.bytewriter = null;
            }
            if (this.fs != null)
            {
                this.fs.Dispose();
                this.fs = null;
            }
            if (this.outfilename != "")
            {
                string s1 = Path.ChangeExtension(this.outfilename, this.logextension);
                // If the move throws, outfilename stays set and the exception reaches the caller;
                // inside openfile it is caught and openfile returns false.
                File.Move(this.outfilename, s1);
                this.outfilename = "";
            }
        }
        
        /// <summary>
        /// Runs closelog when the object is collected so the last .temp file is still renamed; it
        /// does not take lockobject.
        /// </summary>
        ~belnelix_log_function()
        {
            this.closelog();
        }
        /// <summary>
        /// 将一组数据直接存盘
        /// </summary>
        public bool outbyte(byte[] outcon,int ben,int len)
        {
            // Writes len bytes of outcon from index ben as one entry, with no separator added. If
            // no file opens, it sleeps one second and tries again: the first attempt plus eleven
            // retries, about eleven seconds in all, before returning false.
            lock (lockobject)
            {
                if (this.haveoutnum >= this.lognum || this.fs == null)
                {
                    this.openfile();
                    int retry;
                    retry = 0;
                    while (this.fs == null)
                    {
                        if (retry > 10)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                        openfile();
                        retry++;
                    }
                    if (this.fs == null)
                        return false;
                }
                try
                {
                    this.bytewriter.Write(outcon, ben, len);
                    // Flushing after every entry puts it on disk at once; a failed write returns
                    // false and leaves the entry uncounted.
                    this.bytewriter.Flush();
                    this.haveoutnum++;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 输出运行日志
        /// </summary>
        public bool outlog(string str)
        {
            // Uses the same open-and-retry path and counter as outbyte, so text lines and raw byte
            // entries count alike toward lognum.
            lock (lockobject)
            {
                if (this.haveoutnum >= this.lognum || this.fs==null)
                {
                    this.openfile();
                    int retry;
                    retry = 0;
                    while (this.fs == null)
                    {
                        if (retry > 10)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                        openfile();
                        retry++;
                    }
                    if (this.fs == null)
                        return false;
                }
                try
                {
                    string outstring = "";
                    if (this.outtime)
                        outstring = outstring + DateTime.Now.ToString("u") + "\t";
                    outstring = outstring + str + "\r\n";
                    // Lines are stored as code page 936 bytes ending in CR LF, so a reader has to
                    // decode with the same code page.
                    this.bytewriter.Write(Encoding.GetEncoding(936).GetBytes(outstring));
                    this.bytewriter.Flush();
                    this.haveoutnum++;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 保存一个文件
        /// </summary>
        public static string autosave(byte[] savecon,string path)
        {
            // Retries every second until a file named by the current millisecond with extension
            // gif can be created, and returns that path. A missing or unwritable folder throws to
            // the caller.
            FileStream fs;
            BinaryWriter bytewriter;
            StringBuilder filename = new StringBuilder(100);
            // Exceptions other than the two rethrown below are swallowed and retried after a
            // second with no upper limit, so the call can block for as long as they recur.
            while (true)
            {
                try
                {
                    DateTime tx = DateTime.Now;
                    // The builder is emptied so each attempt formats a fresh name from the current
                    // time.
                    filename.Remove(0, filename.Length);
                    // Milliseconds are part of the name, so only saves within the same millisecond
                    // collide.
                    filename.AppendFormat("{0}\\{1:0000}{2:00}{3:00}{4:00}{5:00}{6:00}{7:000}.{8}",
                    path, tx.Year, tx.Month, tx.Day, tx.Hour, tx.Minute, tx.Second, tx.Millisecond, "gif");

                    if (!File.Exists(filename.ToString()))
                    {
                        fs = new FileStream(filename.ToString(), FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                        bytewriter = new BinaryWriter(fs);
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (DirectoryNotFoundException)
                {
                    throw;
                }
                catch (UnauthorizedAccessException)
                {
                    throw;
                }
                catch
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            // A null savecon still leaves an empty file on disk and returns its path.
            if (savecon != null)
            {
                bytewriter.Write(savecon);
                bytewriter.Flush();
            }
            if (bytewriter != null)
            {
                bytewriter.Close();
                bytewriter = null;
            }
            if (fs != null)
            {
                fs.Dispose();
                fs = null;
            }
            // The path is the folder, a backslash, seventeen digits of time (4 year, 2 each for
            // month to second, 3 milliseconds) and .gif.
            return filename.ToString();
        }


        /// <summary>
        /// One lock per instance, shared by outbyte and outlog so entries and rollovers do not
        /// interleave; closelog and the finalizer run outside it.
        /// </summary>
        private object lockobject=new object();
    }
    /// <summary>
    /// 监控服务器的log文件
    /// </summary>
    public class monitorlog : belnelix_log_function
    {
        /// <summary>
        /// Destination and identity for monitor messages: programuser becomes Author,
        /// programexename AppName and filename FullPath of each MonitorMSG.
        /// </summary>
        private string monitorip;
        private int monitorport;
        /// <summary>
        /// Lines are sent only when this equals 1; any other value writes locally only.
        /// </summary>
        private int ifmonitor;
        private string programuser;
        private string programexename;
        private string filename;
        /// <summary>
        /// Only stores the values; the base init still sets the folder and limit for the local
        /// files.
        /// </summary>
        public monitorlog(string ip, int port, int ifmonitorrun, string user, string programname,
            string exefilename)
        {
            monitorip = ip;
            monitorport = port;
            ifmonitor = ifmonitorrun;
            programuser = user;
            programexename = programname;
            filename = exefilename;
        }
        /// <summary>
        /// 发送到监视服务器并保存日志
        /// </summary>
        public new bool outlog(string str)
        {
            // Hides the base outlog with new, so a call through a belnelix_log_function reference
            // skips the UDP send and only writes locally. A UdpClient is created and connected for
            // each line; a send error is printed to the console and ignored, and the result
            // reflects only the local write.
            try
            {
                if (ifmonitor == 1)
                {
                    MonitorMSG msg = new MonitorMSG(2,programuser,programexename,str,this.filename);
                    System.Net.Sockets.UdpClient myclient = new System.Net.Sockets.UdpClient();
                    myclient.Connect(monitorip, monitorport);
                    byte[] msgbyte = msg.madetobyte();
                    myclient.Send(msgbyte, msgbyte.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            return base.outlog(str);
        }
        /// <summary>
        /// 发送到监视服务器并保存日志
        /// </summary>
        public bool outlog(string str, bool refermonitor)
        {
            // Same as the single-argument outlog, except that refermonitor false suppresses the
            // send for this line while still writing it locally.
            try
            {
                if (ifmonitor == 1 && refermonitor)
                {
                    MonitorMSG msg = new MonitorMSG(2, programuser, programexename, str, this.filename);
                    System.Net.Sockets.UdpClient myclient = new System.Net.Sockets.UdpClient();
                    myclient.Connect(monitorip, monitorport);
                    byte[] msgbyte = msg.madetobyte();
                    myclient.Send(msgbyte, msgbyte.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            return base.outlog(str);
        }
    }
    public class MonitorMSG
    {
        public MonitorMSG()
        { 
        }
        /// <summary>
        /// Author, AppName, Content and FullPath must be non-null before madetobyte, because
        /// Encoding.GetBytes throws on a null string; the parameterless constructor leaves them
        /// null.
        /// </summary>
        public MonitorMSG(int msgType, string author, string appName, string content,string fullPath)
        {
            Content = content;
            MsgType = msgType;
            AppName = appName;
            Author = author;
            this.FullPath = fullPath;
        }
        public int MsgType;
        public string Author;
        public string AppName;
        public string Content;
        private string pathvalue;
        public string FullPath
        {
            get { return pathvalue; }
            set { pathvalue = value; }
        }

        /// <summary>
        /// Each field becomes one named entry; MsgType is stored as the four BitConverter bytes of
        /// the int, in the machine's byte order.
        /// </summary>
        public byte[] madetobyte()
    {
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            savefunc.addsingle("MsgType", BitConverter.GetBytes(this.MsgType));
            savefunc.addsingle("Author", Encoding.GetEncoding(936).GetBytes(this.Author));
            savefunc.addsingle("AppName", Encoding.GetEncoding(936).GetBytes(this.AppName));
            savefunc.addsingle("Content", Encoding.GetEncoding(936).GetBytes(this.Content));
            savefunc.addsingle("FullPath", Encoding.GetEncoding(936).GetBytes(this.FullPath));
            return savefunc.makebyte();
        }
        /// <summary>
        /// Each field is looked up by name, and a missing entry gets a default: MsgType 4 and empty
        /// strings. The result is always true; a MsgType entry shorter than four bytes throws from
        /// BitConverter.ToInt32.
        /// </summary>
        public bool init(byte[] con)
        {
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            bool ret = true;
            int pos;
            pos = initfunc.find("MsgType", 0);
            if (pos == -1)
            {
                this.MsgType = 4;
            }
            else
            {
                this.MsgType = BitConverter.ToInt32(initfunc.savelist[pos].con, 0);
            }
            pos = initfunc.find("Author", 0);
            if (pos == -1)
            {
                this.Author = "";
            }
            else
            {
                this.Author = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
            }
            pos = initfunc.find("AppName", 0);
            if (pos == -1)
            {
                this.AppName = "";
            }
            else
            {
                this.AppName = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
            }
            pos = initfunc.find("Content", 0);
            if (pos == -1)
            {
                this.Content = "";
            }
            else
            {
                this.Content = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
            }
            pos = initfunc.find("FullPath", 0);
            if (pos == -1)
            {
                this.FullPath = "";
            }
            else
            {
                this.FullPath = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
            }


            return ret;
        }


    }



}
