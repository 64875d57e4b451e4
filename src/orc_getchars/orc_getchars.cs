/*
 * Collects images for character recognition and keeps them as a list that can be saved.
 * imglists.getimgurl scans HTML for img tags, and bytes_catchimgorcimg pulls out each image
 * address. The images are then downloaded, filtered by size, written to a folder and loaded into
 * each orcimg's imgcharlist. loadfilesfrompath and addsinglepic fill the same list from local
 * files instead. Each orcimg and the whole list serialize to a named-field byte format through
 * belnelix_classsave_function, which savetofile wraps in GZip behind four 0xff bytes;
 * programsetting separately loads and stores options in setting.ini.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using dalridor;

namespace orc_getchars
{
    //保存的下载的图片
    public class orcimg
    {
        public string imgurl; //图片地址
        public string imgsavefilename; //保存文件名
        /// <summary>
        /// Only entries with this flag set survive getimgurl, and only these are reloaded by
        /// locadgain and considered by deltempimg.
        /// </summary>
        public bool downloadsuc; //是否下载成功
        public imgcharlist book_img;//图片
        public orcimg()
        {
            imgurl = "";//图片地址
            imgsavefilename = "";//保存文件名
            downloadsuc = false;//是否下载成功
            // book_img is created up front so init and loadimg can be called on it directly.
            book_img = new imgcharlist();//图片
        }

        //转成字节
        public byte[] madetobyte()
        {
            // Each field is stored under its own name, so init can find the fields in any order.
            // Strings are encoded with code page 936, and book_img nests its own serialized bytes.
            dalridor.belnelix_classsave_function cli = new dalridor.belnelix_classsave_function();
            cli.addsingle("imgurl", System.Text.Encoding.GetEncoding(936).GetBytes(imgurl));
            cli.addsingle("imgsavefilename", System.Text.Encoding.GetEncoding(936).GetBytes(imgsavefilename));
            cli.addsingle("downloadsuc", BitConverter.GetBytes(downloadsuc));
            cli.addsingle("book_img", book_img.madetobyte());
            return cli.makebyte();
        }
        //从字节初始
        public bool init(byte[] con)
        {
            // imgurl, downloadsuc and book_img are required, and a missing one makes the result
            // false. Fields that were found are still assigned, so the object may end up partly
            // filled.
            bool ret = true;
            dalridor.belnelix_classsave_function cli = new dalridor.belnelix_classsave_function();
            cli.initfrombyte(con);
            int index = cli.find("imgurl", 0);
            if (index == -1)
            {
                ret = false;
            }
            else
            {
                imgurl = System.Text.Encoding.GetEncoding(936).GetString(cli.savelist[index].con);
            }

            index = cli.find("imgsavefilename", 0);
            if (index == -1)
            {
                //保存文件可以为空
                imgsavefilename = "";
            }
            else
            {
                imgsavefilename = System.Text.Encoding.GetEncoding(936).GetString(cli.savelist[index].con);
            }

            index = cli.find("downloadsuc", 0);
            if (index == -1)
            {
                ret = false;
            }
            else
            {
                downloadsuc = BitConverter.ToBoolean(cli.savelist[index].con, 0);
            }

            index = cli.find("book_img", 0);
            if (index == -1)
            {
                ret = false;
            }
            else
            {
                book_img.init(cli.savelist[index].con);
            }

            return ret;
        }

    }

    //下载图片的列表
    public class imglists
    {
        public List<orcimg> imglist; //下载图片的列表
        /// <summary>
        /// Set by getimgurl when a download fails, and saved and restored with the list.
        /// </summary>
        public bool warning; //警告，发生无法处理的问题
        /// <summary>
        /// Set by getimgurl and used as the base for relative image addresses. It is saved as an
        /// empty string while null.
        /// </summary>
        string parenturl;//分析图片所处的原始的URL
        //转成字节
        public byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function cli = new dalridor.belnelix_classsave_function();
            for (int i = 0; i < imglist.Count; i++)
            {
                // Every image is stored under the same name "imglist", so init recovers the images
                // by repeated lookups in order.
                cli.addsingle("imglist", imglist[i].madetobyte());
            }
            cli.addsingle("warning", BitConverter.GetBytes(warning));
            cli.addsingle("parenturl", System.Text.Encoding.GetEncoding(936).GetBytes(parenturl ?? ""));
            return cli.makebyte();
        }
        //从字节初始
        public bool init(byte[] con)
        {
            bool ret = true;
            // Entries already in the list are dropped before loading.
            imglist.Clear();
            dalridor.belnelix_classsave_function cli = new dalridor.belnelix_classsave_function();
            cli.initfrombyte(con);
            int startindex = 0;
            int index = cli.find("imglist", startindex);
            while (index >= 0)
            {
                orcimg node = new orcimg();
                // An image whose own data is incomplete is skipped rather than failing the whole
                // list.
                if (node.init(cli.savelist[index].con))
                {
                    imglist.Add(node);
                }
                // Searching from one past the last hit walks through the repeated "imglist"
                // entries; for example, with hits at 0, 1 and 2, the walk ends when a find from 3
                // returns -1.
                startindex = index + 1;
                index = cli.find("imglist", startindex);
            }

            index = cli.find("warning", 0);
            if (index == -1)
            {
                // A missing warning or parenturl makes the result false even if images were read.
                ret = false;
            }
            else
            {
                warning = BitConverter.ToBoolean(cli.savelist[index].con, 0);
            }

            index = cli.find("parenturl", 0);
            if (index == -1)
            {
                ret = false;
            }
            else
            {
                parenturl = System.Text.Encoding.GetEncoding(936).GetString(cli.savelist[index].con);
            }

            return ret;
        }

        //查找url是不是已经保存，如果已经保存则返回真
        public bool findurl(string url)
        {
            // Compares addresses exactly and case-sensitively, which is how getimgurl avoids
            // adding the same image twice.
            bool ret = false;
            foreach (orcimg aimg in imglist)
            {
                if (aimg.imgurl == url)
                {
                    return true;
                }
            }
            return ret;
        }
        public imglists()
        {
            imglist = new List<orcimg>();//下载图片的列表
            warning = false;//警告，发生无法处理的问题
        }

        //截取图片和文件的地址,截取图片中的<img的地址
        public static ret_byteoperate bytes_catchimgorcimg(byte[] con, int ben, byte[] img_pre, byte[] img_parameter, byte[] parenturl)
        {
            // Every failure returns this object as constructed. Only a full success sets ret to 1
            // and fills result, and con_offset is set once the closing '>' of the tag has been
            // found.
            ret_byteoperate ret = new ret_byteoperate();
            // con must hold img_pre at position ben. The attribute name defaults to "src" when
            // none is given.
            if (con.Length <= ben|| img_pre == null)
            {
                return ret;
            }
            if (img_parameter == null)
            {
                img_parameter = System.Text.Encoding.GetEncoding(936).GetBytes("src");
            }
            // Example: for con = <img src="a/b.gif"> with img_pre "<img", the search starts at 4
            // and finds "src" at 5. It passes '=' at 8 and the quote at 9, then takes the value
            // from 10 up to the closing quote at 17. It reaches '>' at 18, so con_offset is 19 and
            // the address is "a/b.gif".
            int i = ben;
            int valbeg;
            if (belnelix_byte_function.byte_icmp(con, i, img_pre, img_pre.Length) == false)
            {
                return ret;
            }
            i = i + img_pre.Length;
            // Looks for the attribute name inside the tag, skipping text in parentheses and nested
            // <...> spans. Reaching '>' first means the tag has no such attribute.
            while (belnelix_byte_function.byte_icmp(con, i, img_parameter, img_parameter.Length) == false)
            {
                //比对标签里的括号，防止不规范的标签%
                if (con[i] == '(')
                {
                    while (con[i] != ')')
                    {
                        i++;//反括号
                        if (con.Length <= i)
                        {
                            return ret;
                        }
                    }
                }
                if (con[i] == '<')
                {
                    while (con[i] != '>')
                    {
                        i++;
                        if (con.Length <= i)
                        {
                            return ret;
                        }
                    }
                }
                if (con[i] == '>')
                {
                    return ret;
                }
                i++;
                if (con.Length <= i)
                {
                    return ret;
                }
            }
            i = i + img_parameter.Length;
            // Anything between the attribute name and '=' is skipped, but a '>' there means there
            // is no value.
            while (con[i] != '=')
            {
                if (con[i] == '>')
                {
                    return ret;
                }
                i++;
                if (con.Length <= i)
                {
                    return ret;
                }
            }
            i++;
            // Spaces, one optional quote and further spaces are skipped before the value starts.
            while (con[i] == ' ')
            {
                i++;
                if (con.Length <= i)
                {
                    return ret;
                }
            }
            if (con[i] == '\"' || con[i] == '\'')
            {
                i++;
                if (con.Length <= i)
                {
                    return ret;
                }
            }
            while (con[i] == ' ')
            {
                i++;
                if (con.Length <= i)
                {
                    return ret;
                }
            }
            valbeg = i;
            // The value ends at a quote, a '>' or a space, so an unquoted address cannot contain
            // spaces. Running off the end of con is a failure.
            while (con[i] != '\"' && con[i] != '\'' && con[i] != '>' && con[i] != ' ')
            {
                i++;
                if (con.Length <= i)
                {
                    return ret;
                }
            }
            // valend marks the end of the value; the rest of the tag is scanned to its '>' so
            // con_offset lands after the whole tag.
            int valend = i;
            while (con[i] != '>')
            {
                if (con[i] == '(')
                {
                    while (con[i] != ')')
                    {
                        i++;//反括号
                        if (con.Length <= i)
                        {
                            return ret;
                        }
                    }
                }
                if (con[i] == '<')
                {
                    while (con[i] != '>')
                    {
                        i++;
                        if (con.Length <= i)
                        {
                            return ret;
                        }
                    }
                }
                i++;
                if (con.Length <= i)
                {
                    return ret;
                }
            }
            ret.con_offset = i + 1;
            // An empty value still reports con_offset, so the caller can continue after this tag,
            // but no result is set.
            if (valend == valbeg)
            {
                return ret;
            }
            //检测域名是否符合规范
            byte[] tempdis = new byte[valend - valbeg];
            belnelix_byte_function.byte_upblankcopy(con, valbeg, valend, tempdis);
            for (int k = 0; k < tempdis.Length; k++)
            {
                if (tempdis[k] == '\\')
                {
                    // Backslashes are turned into '/' (byte 47).
                    tempdis[k] = 47;
                }
                // A colon after 'p', 'P', 's' or 'S', as in "http:" or "https:", counts as the
                // scheme separator. Any other colon must be followed by a port that bytetoint
                // reads as 1 to 30000, or the address is rejected.
                if (tempdis[k] == ':' && (k + 1) < tempdis.Length)
                {
                    if (tempdis[k - 1] != 'p' && tempdis[k - 1] != 'P' && tempdis[k - 1] != 's' && tempdis[k - 1] != 'S')
                    {
                        int portns = belnelix_byte_function.bytetoint(tempdis, k + 1);
                        if (portns == 0 || portns > 30000)
                        {
                            return ret;
                        }
                    }
                }
            }
            // bytes_addhttp combines the value with parenturl. The result goes through a code page
            // 936 string and back into bytes.
            string ths = System.Text.Encoding.GetEncoding(936).GetString(dalridor.html_operate.bytes_addhttp(tempdis, parenturl));
            ret.result = System.Text.Encoding.GetEncoding(936).GetBytes(ths);
            ret.ret = 1;
            return ret;
        }
        //--htmlpoint获取图片的地址--htmlpoint--
        //htmlpoint获取图片的地址--检测<img src="地址" title="sf">格式
        //返回获取的图片的数量
        public int getimgurl(string url, string content, belnelix_http download, int threshold_color, bool ignore0, int maxcharweight, int maxcharheight, string picsavepath)
        {
            // Returns the number of images that were downloaded, passed the size checks and were
            // loaded.
            int ret = 0;
            // warning and parenturl are reset on each call, but imglist is not cleared. Earlier
            // entries therefore stay and are downloaded again in the loop below.
            warning = false;
            parenturl = url;
            int lenght = 0;
            ret_stringoperate tramstr;
            while (true)
            {
                // Each match is an img tag that mentions gif or jpg. lenght moves to con_offset
                // after each result, so the next search continues after the previous match.
                tramstr = belnelix_distill_function.catchcontent(content, lenght, "<img(?=[^>]*?gif)|<IMG(?=[^>]*?gif)|<img(?=[^>]*?jpg)|<IMG(?=[^>]*?jpg)", "\\.gif[^>]*?>|\\.jpg[^>]*?>", true, true, false);
                // ret 1 is a found tag, and -1 is a skipped one whose offset is still taken. Any
                // other value ends the scan.
                if (tramstr.ret == 1)
                {
                    // The tag text is reparsed from its own start, with the page URL as the base
                    // for relative addresses.
                    ret_byteoperate wimgr = bytes_catchimgorcimg(System.Text.Encoding.GetEncoding(936).GetBytes(tramstr.result), 0, System.Text.Encoding.GetEncoding(936).GetBytes("<img"), null, System.Text.Encoding.GetEncoding(936).GetBytes(parenturl));
                    if (wimgr.ret == 1)
                    {
                        //加入图片到列表
                        string imgstr = System.Text.Encoding.GetEncoding(936).GetString(wimgr.result);
                        if (findurl(imgstr) == false)
                        {
                            // New entries start with downloadsuc false, so they are removed below
                            // unless their download and size checks succeed.
                            orcimg node=new orcimg();
                            node.imgurl = imgstr;
                            imglist.Add(node);
                        }
                    }
                    lenght = tramstr.con_offset;
                }
                else
                    if (tramstr.ret == -1)
                {
                    lenght = tramstr.con_offset;
                }
                else
                {
                    break;
                }
            }
            //从服务器下载图片文件
            for (int ij = imglist.Count - 1; ij >= 0; ij--)
            {
                orcimg node = imglist[ij];
                download.initurl(node.imgurl);
                bool donw = false;
                // Up to two download attempts are made per image. download.htmlcontent holds the
                // bytes of the successful attempt.
                for (int m = 0; m < 2; m++)
                {
                    download.parenturl = url;
                    donw = download.autodownload();
                    if (donw == true)
                    {
                        break;
                    }
                    else
                    {
                        download.parenturl = null;
                    }
                }
                if (donw == true)
                {
                    //查找一下图片的大小
                    bool donw_ok = true;
                    // An image is kept only if it decodes as a Bitmap at least 120 pixels high and
                    // its data is at least 4096 bytes. A decode failure counts the same as too
                    // small.
                    try
                    {
                        System.IO.Stream tempst = new System.IO.MemoryStream(download.htmlcontent);
                        Bitmap tempbmpsize = new Bitmap(tempst);
                        if (tempbmpsize.Height < 120)
                        {
                            donw_ok = false;
                        }
                        if (download.htmlcontent.Length < 4096)
                        {
                            donw_ok = false;
                        }
                    }
                    catch
                    {
                        donw_ok = false;
                    }
                    if (donw_ok == true)
                    {
                        node.downloadsuc = true;
                        //保存图片到专用目录
                        node.imgsavefilename = autosave(download.htmlcontent, picsavepath);
                        // Characters are read from the saved file rather than from memory, with
                        // delline 0.
                        node.book_img.loadimg(node.imgsavefilename, threshold_color, ignore0, maxcharweight, maxcharheight, 0);
                        ret++;
                    }
                }
                else
                {
                    // warning marks only a failed download. Images rejected by the size checks are
                    // dropped without setting it.
                    warning = true;
                }
                // Entries that did not pass are removed. Entries loaded earlier with downloadsuc
                // already true stay, even if this download failed.
                if (node.downloadsuc == false)
                {
                    imglist.RemoveAt(ij);
                }
            }
            return ret;
        }
        //保存到临时文件夹，路径通过path传入
        public static string autosave(byte[] savecon, string path)
        {
            // The log function's autosave does the same: a millisecond-named ".gif" file in path,
            // retried each second, with a missing or unwritable folder thrown to the caller.
            return belnelix_log_function.autosave(savecon, path);
        }
        //删除已经使用过的临时图像文件
        public void deltempimg()
        {
            // Entries from loadfilesfrompath and addsinglepic point at the source file itself, so
            // those files are skipped. Delete errors are ignored.
            foreach (orcimg node in imglist)
            {
                if (node.downloadsuc == true && node.imgsavefilename != node.imgurl)
                {
                    try
                    {
                        System.IO.File.Delete(node.imgsavefilename);
                    }
                    catch
                    { }
                }
            }
        }

        //从保存文件读取
        public bool loadfromfile(string filename)
        {
            //先以普通读取，如果没成功采用压缩方式读取
            byte[] wcon = dalridor.belnelix_classsave_function.loadtofile(filename);
            // A file that could not be read gives false. Readable data that init cannot parse goes
            // on to the GZip attempt.
            if (wcon == null)
            {
                return false;
            }
            if (init(wcon) == true)
            {
                return true;
            }
            //以GZIP读取
            //以GZIP读取--并且移除4字节--所以如果保存用GZIP保存的要保留4字节空间
            System.IO.MemoryStream tempst = new System.IO.MemoryStream();
            // Skips the four 0xff marker bytes that savetofile writes before the GZip data. Data
            // that is not GZip makes the read below throw, and nothing in this method catches
            // that.
            tempst.Write(wcon, 4, wcon.Length - 4);
            tempst.Position = 0;
            System.IO.Compression.GZipStream unZip = new System.IO.Compression.GZipStream(tempst, System.IO.Compression.CompressionMode.Decompress);
            System.IO.MemoryStream mr = new System.IO.MemoryStream();
            int buffSzie = 0;
            int readnum = 0;
            int splnum = 100;
            byte[] tembuff = new byte[splnum];
            while (true)
            {
                // Decompresses in 100-byte chunks into mr until Read returns 0.
                buffSzie = unZip.Read(tembuff, 0, splnum);
                if (buffSzie == 0)
                {
                    break;
                }
                mr.Write(tembuff, 0, buffSzie);
                readnum += buffSzie;
            }
            tempst.Close();
            unZip.Close();
            int filsz = (int)mr.Length;
            byte[] tembu = new byte[filsz];
            mr.Position = 0;
            mr.Read(tembu, 0, filsz);
            mr.Close();
            // The result of this second init is final. init clears imglist again first, so nothing
            // from the failed first attempt remains.
            return init(tembu);
        }

        //保存到文件
        public bool savetofile(string filename)
        {
            try
            {
                byte[] wcon = madetobyte();
                //按GZIP方式保存，会减小96%的空间
                //按GZIP方式保存--保留4字节----4个0xff开头
                System.IO.MemoryStream tempmr = new System.IO.MemoryStream();
                // leaveOpen true keeps tempmr usable after tempzp.Close. That Close must come
                // before the read so that the complete GZip data is in tempmr.
                System.IO.Compression.GZipStream tempzp = new System.IO.Compression.GZipStream(tempmr, System.IO.Compression.CompressionMode.Compress, true);
                tempzp.Write(wcon, 0, wcon.Length);
                tempzp.Close();
                tempmr.Position = 0;
                int tsz = (int)tempmr.Length;
                // The output is four 0xff bytes followed by the GZip data, which is the layout
                // loadfromfile expects.
                byte[] tembu = new byte[tsz + 4];
                tembu[0] = 0xff;
                tembu[1] = 0xff;
                tembu[2] = 0xff;
                tembu[3] = 0xff;
                // Position was reset to 0, so the whole compressed stream is copied in after the
                // marker.
                int wval = tempmr.Read(tembu, 4, tsz);
                tempmr.Close();
                bool ret = dalridor.belnelix_classsave_function.savetofile(filename, tembu); ;
                return ret;
            }
            catch
            {
                // Any failure, including one during serialization, is reported as false.
                return false;
            }
        }

        //从文件夹载入文件识别字符
        public int loadfilesfrompath(string filepath, int threshold_color, bool ignore0, int maxcharweight, int maxcharheight)
        {
            int ret = 0;
            // Replaces the list. The return value counts the files loaded.
            imglist.Clear();
            // Only .gif files directly in the folder are loaded. Each entry uses the file path as
            // both its address and its saved name.
            string[] filelist = System.IO.Directory.GetFiles(filepath, "*.gif");
            orcimg node;
            foreach (string str in filelist)
            {
                node = new orcimg();
                node.imgurl = str;
                node.downloadsuc = true;
                node.imgsavefilename = str;
                node.book_img.loadimg(str, threshold_color, ignore0, maxcharweight, maxcharheight, 0);
                imglist.Add(node);
                ret++;
            }
            return ret;
        }
        //加入单个图片识别
        public void addsinglepic(string filepathname, int threshold_color, int threshold_color_def, bool ignore0, int maxcharweight, int maxcharheight)
        {
            // Appends without clearing the list or checking for duplicates.
            orcimg node = new orcimg();
            node.imgurl = filepathname;
            node.downloadsuc = true;
            node.imgsavefilename = filepathname;
            node.book_img.loadimg(filepathname, threshold_color, ignore0, maxcharweight, maxcharheight, 0);
            imglist.Add(node);
        }

        //重新识别字符
        public void locadgain(int threshold_color, bool ignore0, int maxcharweight, int maxcharheight, int delline)
        {
            // Re-reads each kept image from its saved file with the new settings. delline is
            // passed through here, while the other loading paths pass 0.
            for (int i = 0; i < imglist.Count; i++)
            {
                orcimg node = imglist[i];//下载图片的列表
                if (node.downloadsuc == true)
                {
                    node.book_img.loadimg(node.imgsavefilename, threshold_color, ignore0, maxcharweight, maxcharheight, delline);
                }
            }
        }
    }

    //加载程序配置文件
    public class programsetting
    {
        public bool bbsfilter = false;//是否要过滤文章中的顶头的灌水前言
        public int filterlevel = 1;//过滤级别
        public string filterstr = "悳";//过滤字符串用@分开
        private dalridor.INIClass inifile;
        public bool dealwithchapter = true;//处理章节结尾
        public string chapterendstr = "未完待续";//章节结尾的替换
        public string chapterendreplace = "";//替换
        public int sectionbranknum = 2;//当小于此数字时分行。
        public int sectionbrankrow = 1;//默认分行数
        /// <summary>
        /// Static, so it is shared by all instances, and it is neither read from nor written to the
        /// ini file.
        /// </summary>
        public static bool issetXYline = false;//显示图像时画出十字线
        //识别字符宏设定
        public bool usemacro = false;//使用识别宏
        public bool fastocr = false;//是否快速识别字符
        public string ocrpath = "";//OCR保存路径

        //从配置文件中加载
        public void loadinifile(string exefilepath)
        {
            //如果没有配置文件，则创建一个
            string sett = exefilepath + "\\setting.ini";
            // Uses a backslash path separator. A missing file is created empty so INIClass has a
            // file to open.
            if (System.IO.File.Exists(sett)==false)
            {
                dalridor.belnelix_file_operate.savefile(sett, System.Text.Encoding.GetEncoding(936).GetBytes(""));
            }
            //程序所在目录下的setting.ini文件
            inifile = new INIClass(sett);
            if (!inifile.ExistINIFile())
            {
                return;
            }
            string ss;
            ss = inifile.IniReadValue("chapter", "dealwithchapterend");
            // Empty or missing values keep the field defaults. Numbers go through Convert.ToInt32,
            // so a non-numeric value throws a FormatException out of this method.
            if (ss != null && ss.Length != 0)
            {
                // Flags are stored as integers, and any value above 0 means true.
                if (Convert.ToInt32(ss) > 0)
                    dealwithchapter = true;
                else
                    dealwithchapter = false;
            }
            ss = inifile.IniReadValue("chapter", "chapterendstr");
            if (ss != null && ss.Length != 0)
            {
                chapterendstr = ss;
            }
            ss = inifile.IniReadValue("chapter", "chapterendreplace");
            if (ss != null && ss.Length != 0)
            {
                chapterendreplace = ss;
            }
            ss = inifile.IniReadValue("section", "sectionbranknum");
            if (ss != null && ss.Length != 0)
            {
                sectionbranknum = Convert.ToInt32(ss);
            }
            ss = inifile.IniReadValue("section", "sectionbrankrow");
            if (ss != null && ss.Length != 0)
            {
                sectionbrankrow = Convert.ToInt32(ss);
            }
            // The bbsfilter flag is kept under the key "baidufilter".
            ss = inifile.IniReadValue("bbsfilter", "baidufilter");
            if (ss != null && ss.Length != 0)
            {
                if (Convert.ToInt32(ss) > 0)
                    bbsfilter = true;
                else
                    bbsfilter = false;
            }
            ss = inifile.IniReadValue("bbsfilter", "filterlevel");
            if (ss != null && ss.Length != 0)
            {
                filterlevel = Convert.ToInt32(ss);
            }
            ss = inifile.IniReadValue("bbsfilter", "filterstr");
            if (ss != null && ss.Length != 0)
            {
                filterstr = ss;
            }

            ss = inifile.IniReadValue("macro", "usemacro");
            if (ss != null && ss.Length != 0)
            {
                if (Convert.ToInt32(ss) > 0)
                    usemacro = true;
                else
                    usemacro = false;
            }

            ss = inifile.IniReadValue("ocr", "fastocr");
            if (ss != null && ss.Length != 0)
            {
                if (Convert.ToInt32(ss) > 0)
                    fastocr = true;
                else
                    fastocr = false;
            }
            ss = inifile.IniReadValue("ocr", "ocrpath");
            if (ss != null && ss.Length != 0)
            {
                ocrpath = ss;
            }
        }

        //保存到配置文件
        public void saveinifile()
        {
            try
            {
                // inifile is set only by loadinifile, so that must run first. Otherwise the
                // resulting exception is swallowed by the empty catch and nothing is written.
                if (!inifile.ExistINIFile())
                {
                    return;
                }
                inifile.IniWriteValue("chapter", "chapterendstr", chapterendstr);
                inifile.IniWriteValue("chapter", "chapterendreplace", chapterendreplace);
                // Flags are written back as "1" or "0", which loadinifile reads as above 0 and not
                // above 0.
                if (dealwithchapter == true)
                {
                    inifile.IniWriteValue("chapter", "dealwithchapterend", "1");
                }
                else
                {
                    inifile.IniWriteValue("chapter", "dealwithchapterend", "0");
                }
                inifile.IniWriteValue("section", "sectionbranknum", sectionbranknum.ToString());
                inifile.IniWriteValue("section", "sectionbrankrow", sectionbrankrow.ToString());
                if (bbsfilter == true)
                {
                    inifile.IniWriteValue("bbsfilter", "baidufilter", "1");
                }
                else
                {
                    inifile.IniWriteValue("bbsfilter", "baidufilter", "0");
                }
                inifile.IniWriteValue("bbsfilter", "filterlevel", filterlevel.ToString());
                inifile.IniWriteValue("bbsfilter", "filterstr", filterstr);
                
                if (usemacro == true)
                {
                    inifile.IniWriteValue("macro", "usemacro", "1");
                }
                else
                {
                    inifile.IniWriteValue("macro", "usemacro", "0");
                }
                if (fastocr == true)
                {
                    inifile.IniWriteValue("ocr", "fastocr", "1");
                }
                else
                {
                    inifile.IniWriteValue("ocr", "fastocr", "0");
                }
                inifile.IniWriteValue("ocr", "ocrpath", ocrpath);
            }
            catch
            {
            }
        }

    }
}
