/*
 * Fills a book record from a web page, and saves it to and loads it from a keyed, compressed byte
 * format. initfromurl fetches the page through distillcontent and reads named captures for title,
 * author, category, catalogue, picture and synopsis. It also downloads the cover picture when an
 * image URL is found. madetobyte writes each field under its own key, with text in code page 936,
 * and init reads them back by the same keys. A key renamed in one must be renamed in the other.
 */
#region namespace

using System;
using System.Text;

#endregion

namespace dalridor
{
    class novelinfo:novelinfoobject
    {

        #region belnelix_20130204_源根目录判断(源网址及方法)方法

        /// <summary>
        /// Returns false only when getcontent leaves ret at 0; otherwise it returns true even if
        /// some captures are empty or the picture download fails.
        /// </summary>
        public bool initfromurl(string url, distillcontent distillbookinfo)
        {
            int ret = 0;


            bookurl = url;
            distillbookinfo.getcontent(url, ref ret,true);
            if (ret == 0)
            {
                return false;
            }


            bookname = distillbookinfo.showcatchlist( "书名").result;
            bookauthor = distillbookinfo.showcatchlist("作者").result;
            bookstyle = distillbookinfo.showcatchlist("类别").result;

            bookcatalogue = distillbookinfo.showcatchlist("目录").result;
            // The catalogue is turned into code page 936 bytes, passed with the page URL's bytes
            // to html_operate.bytes_addhttp, and decoded back. Characters outside that code page
            // do not survive the round trip.
            bookcatalogue = Encoding.GetEncoding(936).GetString( html_operate.bytes_addhttp(Encoding.GetEncoding(936).GetBytes( bookcatalogue), Encoding.GetEncoding(936).GetBytes(url)));


            bookpicurl = distillbookinfo.showcatchlist( "图片").result;
            // The picture capture is expected to hold an img tag. When catchcontent reports 1, the
            // text between the src quote and the closing tag becomes the picture URL; otherwise
            // the URL is cleared.
            ret_stringoperate tempret = belnelix_distill_function.catchcontent(bookpicurl, 0, "<img src=\"", "\" />",false,false,false);
            if (tempret.ret == 1)
            {
                bookpicurl = tempret.result;

                belnelix_http http = new belnelix_http();
                // The download is tried at most twice; if both tries fail, bookpiccontent keeps
                // whatever value it had before.
                for (int i = 0; i < 2; i++)
                {
                    http.initurl(bookpicurl);
                    if (http.autodownload())
                    {
                        bookpiccontent = http.htmlcontent;
                        break;
                    }
                }
            
                
            }
            else
            {
                bookpicurl = "";
            }


            booksynopsis = distillbookinfo.showcatchlist( "简介").result;

            return true;
        } 

        #endregion

        #region 20110509添加的方法

        /// <summary>
        /// Every text field must be non-null, since Encoding.GetBytes throws on a null string. The
        /// picture bytes are optional and are written only when present. ifvipbook goes through
        /// BitConverter, and init reads it back with ToInt32.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function save = new belnelix_classsave_function();
            save.addsingle("bookurl", Encoding.GetEncoding(936).GetBytes(bookurl));

            save.addsingle("bookname", Encoding.GetEncoding(936).GetBytes(bookname));
            save.addsingle("bookauthor", Encoding.GetEncoding(936).GetBytes(bookauthor));
            save.addsingle("bookstyle", Encoding.GetEncoding(936).GetBytes(bookstyle));
            save.addsingle("bookcatalogue", Encoding.GetEncoding(936).GetBytes(bookcatalogue));

            save.addsingle("bookpicurl", Encoding.GetEncoding(936).GetBytes(bookpicurl));


            save.addsingle("booksynopsis", Encoding.GetEncoding(936).GetBytes(booksynopsis));

            if (bookpiccontent != null)
            {
                save.addsingle("bookpiccontent", bookpiccontent);
            }


            save.addsingle("ifvipbook", BitConverter.GetBytes(ifvipbook));
            return save.makebyte();
        }

        /// <summary>
        /// Returns false when bookurl, bookname, bookauthor, bookcatalogue or ifvipbook is missing,
        /// but still reads every other key. bookstyle, bookpicurl and booksynopsis default to an
        /// empty string and bookpiccontent to null. Every search starts at 0, so only the first
        /// entry for a key is used.
        /// </summary>
        public bool init(byte[] con)
        {
            clear();
            belnelix_classsave_function save = new belnelix_classsave_function();
            save.initfrombyte(con);

            bool ret = true;
            //===
            int temp = 0;

            temp = save.find("bookurl", 0);
            if (temp == -1)
                ret = false;
            else
                bookurl = Encoding.GetEncoding(936).GetString(save.savelist[temp].con);


            temp = save.find("bookname", 0);
            if (temp == -1)
                ret = false;
            else
                bookname = Encoding.GetEncoding(936).GetString(save.savelist[temp].con);

            temp = save.find("bookauthor", 0);
            if (temp == -1)
                ret = false;
            else
                bookauthor = Encoding.GetEncoding(936).GetString(save.savelist[temp].con);

            temp = save.find("bookstyle", 0);
            if (temp != -1)
            {
                bookstyle = Encoding.GetEncoding(936).GetString(save.savelist[temp].con);
            }
            else
            {
                bookstyle = "";
            }

            temp = save.find("bookcatalogue", 0);
            if (temp == -1)
                ret = false;
            else
                bookcatalogue = Encoding.GetEncoding(936).GetString(save.savelist[temp].con);




            temp = save.find("bookpicurl", 0);
            if (temp != -1)
            {
                bookpicurl = Encoding.GetEncoding(936).GetString(save.savelist[temp].con);
            }
            else
            {
                bookpicurl = "";
            }




            temp = save.find("booksynopsis", 0);
            if (temp != -1)
            {
                booksynopsis = Encoding.GetEncoding(936).GetString(save.savelist[temp].con);
            }
            else
            {
                booksynopsis = "";
            }
            

            temp = save.find("bookpiccontent", 0);
            if (temp != -1)
            {
                // The picture bytes are copied into a new array so the record does not share the
                // buffer held by save.
                bookpiccontent = new byte[save.savelist[temp].con.Length];
                Array.Copy(save.savelist[temp].con, bookpiccontent, save.savelist[temp].con.Length);
            }
            else
            {
                bookpiccontent = null;
            }

            temp = save.find("ifvipbook", 0);
            if (temp != -1)
            {
                ifvipbook = BitConverter.ToInt32(save.savelist[temp].con, 0);
            }
            else
            {
                ret = false;
            }
            //===
            return ret;
        }


        /// <summary>
        /// Returns true whenever the file yields bytes, even if init reports missing fields.
        /// </summary>
        public bool loadfromfile_Compress(string filename)
        {
            byte[] tempbytes = belnelix_classsave_function.loadtofile_Compress(filename);
            if (tempbytes == null)
                return false;
            init(tempbytes);
            return true;
        }
        public bool savetofile_Compress(string filename)
        {
            bool ret = belnelix_classsave_function.savefile_Compress(filename, madetobyte(),1);
            return ret;
        }

        #endregion

    }
}
