/*
 * Holds proxy addresses and URLs waiting to be fetched with a belnelix_http helper; needdownurl
 * keeps the fetched bytes only when its marker text appears in them.
 */
using System;
using System.Text;
using dalridor;

namespace dalridor
{
    class webproxy
    {
        private string proxyip;
        public string Proxyip
        {
            get { return proxyip; }
        }
        private int proxyport;
        public int Proxyport
        {
            get { return proxyport; }
        }
        private int state = 0;
        public webproxy(string ip, int port)
        {
            proxyip = ip;
            proxyport = port;
        }
        /// <summary>
        /// Grants use only once: the first call moves state from 0 to 1 and returns true, and every
        /// later call returns false.
        /// </summary>
        public bool canuse()
        {
            if (state == 0)
            {
                state = 1;
                return true;
            }
            else
                return false;
        }
    }

    class needdownurl
    {
        private string url;
        public string Url
        {
            get { return url; }
        }
        private string mark;
        private int encode = 1;
        private byte[] htmlcontent = null;
        /// <summary>
        /// Failed downloads so far; belnelix_get_proxy gives the URL up after three.
        /// </summary>
        public int failnum = 0;
        public needdownurl(string htmlurl, string htmlmark)
        {
            url = htmlurl;
            mark = htmlmark;
        }

        /// <summary>
        /// Makes at most two autodownload attempts after pointing the helper at url. With encode at
        /// 1, its starting value that nothing here changes, the bytes are decoded as UTF-8 and kept
        /// only if mark appears; otherwise the attempt counts as failed.
        /// </summary>
        public bool download(belnelix_http download)
        {
            download.initurl(url);
            for (int i = 0; i < 2; i++)
            {
                if (download.autodownload() == true)
                {
                    if (encode == 1)
                    {
                        string content = System.Text.Encoding.UTF8.GetString(download.htmlcontent);
                        if (content.IndexOf(mark) >= 0)
                        {
                            htmlcontent = download.htmlcontent;
                            return true;
                        }
                    }
                    else
                    {
                        htmlcontent = download.htmlcontent;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Decodes the stored bytes as UTF-8, or returns an empty string before any successful
        /// download.
        /// </summary>
        public string gethtmlcontent()
        {
            if (htmlcontent != null)
            {
                return System.Text.Encoding.UTF8.GetString(htmlcontent);
            }
            else
            {
                return "";
            }
        }

    }
}
