/*
 * Keeps a pool of HTTP proxies scraped from two listing pages, and a set of worker threads that
 * fetch queued needdownurl items through those proxies. The constructor starts one thread running
 * getproxy, which refills proxylist every hour, and maxdownloadnum threads running download; each
 * of them loops until an exception ends it. Callers push work with addneeddown and pull finished
 * items with gethavedown. The two queues share downloadlock, while proxylist has its own
 * operatelock. A worker keeps one proxy until a fetch fails, then removes that proxy from the pool
 * and takes another.
 */
using System;
using System.Text;
using System.Collections.Generic;

using System.Threading;

namespace dalridor
{
	class belnelix_get_proxy
	{
        /// <summary>
        /// Guards proxylist only; the URL queues use downloadlock, and this class's own code never
        /// holds both locks at once (showinfo takes them one after the other).
        /// </summary>
        private object operatelock = new object();
        private object downloadlock = new object();
        /// <summary>
        /// Keyed by "ip:port", so an address seen again on a later scrape is not added twice, and
        /// delproxy can rebuild the key from a webproxy alone.
        /// </summary>
        private Dictionary<string, webproxy> proxylist = new Dictionary<string, webproxy>();
        private int maxdownloadnum = 0;
        /// <summary>
        /// Stack trace of the last exception that ended a scraper or worker thread; stays empty
        /// until one happens.
        /// </summary>
        private string lastwarning = "";
        /// <summary>
        /// Number of workers currently holding a proxy: raised when a worker takes one, lowered
        /// when it drops it after a failure, and reported by showinfo.
        /// </summary>
        private int downloadnum = 0;
        /// <summary>
        /// Pending items, taken in FIFO order by the workers.
        /// </summary>
        private Queue<needdownurl> needdownlist = new Queue<needdownurl>();
        /// <summary>
        /// Fetched items waiting for the caller to collect them through gethavedown.
        /// </summary>
        private Queue<needdownurl> havedownlist = new Queue<needdownurl>();

        /// <summary>
        /// The threads are foreground threads that run until an exception ends them, so they keep
        /// the process alive. For example, an argument of 5 starts six threads: one scraper and
        /// five workers.
        /// </summary>
        public belnelix_get_proxy(int downloadnum)
        {
            maxdownloadnum = downloadnum;

            ThreadStart refMethod = new ThreadStart(getproxy);
            Thread workThread = new Thread(refMethod);
            workThread.Start();

            for (int i = 0; i < maxdownloadnum; i++)
            {
                ThreadStart download_thread = new ThreadStart(download);
                Thread download_thread_Th = new Thread(download_thread);
                download_thread_Th.Start();
            }
        }

        /// <summary>
        /// The key format must match the one delproxy builds, or removal would miss the entry.
        /// </summary>
        private void addproxy(string ip, int port)
        {
            string thisproxy = string.Format("{0}:{1}", ip, port);
            lock (operatelock)
            {
                if (!proxylist.ContainsKey(thisproxy))
                {
                    webproxy single = new webproxy(ip, port);
                    proxylist.Add(thisproxy, single);
                }
            }
        }

        /// <summary>
        /// Returns the first proxy found during enumeration whose canuse() is true, or null when
        /// none is. Holding the lock keeps the scraper's adds and the workers' removals from
        /// changing the dictionary mid-enumeration.
        /// </summary>
        private webproxy getsingleproxy()
        {
            lock (operatelock)
            {
                foreach (KeyValuePair<string, webproxy> single in proxylist)
                {
                    if (single.Value.canuse())
                    {
                        return single.Value;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A null proxy, or one that is already gone from the pool, is ignored.
        /// </summary>
        private void delproxy(webproxy single)
        {
            if (single == null) return;
            lock(operatelock)
            {
                string index = string.Format("{0}:{1}", single.Proxyip, single.Proxyport);
                if (proxylist.ContainsKey(index))
                {
                    proxylist.Remove(index);
                }
            }
        }

        private void getproxy()
        {
            try
            {
                belnelix_http http = new belnelix_http();
                while (true)
                {
                    // j takes the values 1 and 2, so each round reads two listing pages.
                    for(int j=1;j<3;j++)
                    {
                        string thisurl = string.Format("http://www.proxycn.cn/html_proxy/http-{0}.html",j);
                        http.initurl(thisurl);
                        if (http.autodownload())
                        {
                            // The page bytes are decoded with code page 936 (GBK) before scanning.
                            string html = System.Text.Encoding.GetEncoding(936).GetString(http.htmlcontent);

                            // b is the scan offset. Each match moves it to con_offset, so the next
                            // catchcontent call starts after that row; any ret.ret other than 1
                            // ends the scan of this page.
                            for (int b = 0; ; )
                            {
                                ret_stringoperate ret = belnelix_distill_function.catchcontent(html, b, "<TR align=\"center\" bgcolor=\"#fbfbfb\" onDblClick=\"clip\\('", @"'\);", false, false, false);
                                if (ret.ret == 1)
                                {
                                    b = ret.con_offset;

                                    string proxy = ret.result;
                                    string []pp = proxy.Split(':');
                                    // Skipping here is safe because b has already advanced past
                                    // this row; text that does not split into exactly host and
                                    // port is ignored.
                                    if (pp.Length != 2) continue;
                                    // A port that is not a number throws in Convert.ToInt32; the
                                    // exception is swallowed and only that row is lost.
                                    try
                                    {
                                        addproxy(pp[0], Convert.ToInt32(pp[1]));
                                    }
                                    catch { }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // Proxies stay in the pool between rounds; each hourly round only merges in
                    // new addresses.
                    Thread.Sleep(3600 * 1000);
                }
            }
            catch(Exception err)
            {
                // Any exception that escapes ends the scraper for good, so the pool is no longer
                // refilled; only the stack trace is kept.
                lastwarning = err.StackTrace;
            }
        }

        /// <summary>
        /// thisproxy and thishttp survive across iterations, so one proxy serves URL after URL
        /// until a fetch through it fails.
        /// </summary>
        private void download()
        {
            try
            {
                webproxy thisproxy = null;
                belnelix_http thishttp = null;

                while (true)
                {
                    if (thisproxy == null)
                    {
                        thisproxy = getsingleproxy();
                        if (thisproxy == null)
                        {
                            // With an empty pool, the worker checks again every 6 seconds until
                            // the scraper adds proxies.
                            Thread.Sleep(6 * 1000);
                            continue;
                        }

                        // The worker counts as active only once it holds a proxy and has an HTTP
                        // client bound to it.
                        downloadnum++;
                        thishttp = new belnelix_http(thisproxy.Proxyip, thisproxy.Proxyport);
                    }

                    needdownurl urls=getneeddown();
                    if (urls == null)
                    {
                        // With no work queued, the worker keeps its proxy and polls every 5
                        // seconds.
                        Thread.Sleep(5 * 1000);
                        continue;
                    }

                    if (urls.download(thishttp))
                    {
                        // A successful item moves to havedownlist for the caller to collect.
                        addhavedown(urls);
                        urls = null;
                        continue;
                    }
                    // A failed URL goes back to the tail of needdownlist, so it is retried later,
                    // possibly by another thread with another proxy, until it has failed three
                    // times. The proxy used for it is dropped from the pool.
                    if (++urls.failnum < 3) addneeddown(urls);
                    urls = null;

                    //出现错误
                    thishttp = null;
                    delproxy(thisproxy);
                    thisproxy = null;
                    // Clearing thisproxy makes the next iteration take a fresh proxy, which raises
                    // downloadnum again.
                    downloadnum--;
                }
            }
            catch (Exception err)
            {
                // Only this worker ends; the other workers and the scraper keep running.
                lastwarning = err.StackTrace;
            }
        }

        /// <summary>
        /// Null means the queue is empty, which download treats as "wait and retry".
        /// </summary>
        private needdownurl getneeddown()
        {
            lock (downloadlock)
            {
                try
                {
                    if (needdownlist.Count > 0) return needdownlist.Dequeue();
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }

        //输入全部以http开头，完整的网址
        public void addneeddown(needdownurl single)
        {
            lock (downloadlock)
            {
                if (single != null) needdownlist.Enqueue(single);
            }
        }

        /// <summary>
        /// Consumer side: returns items in the order they finished, or null when none is waiting.
        /// </summary>
        public needdownurl gethavedown()
        {
            lock (downloadlock)
            {
                try
                {
                    if (havedownlist.Count > 0) return havedownlist.Dequeue();
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Called only by workers after a successful download.
        /// </summary>
        private void addhavedown(needdownurl single)
        {
            lock (downloadlock)
            {
                if(single!=null)havedownlist.Enqueue(single);
            }
        }


        /// <summary>
        /// Each lock is taken separately, so the counts come from slightly different moments;
        /// maxdownloadnum, downloadnum and lastwarning are read without a lock.
        /// </summary>
        public string showinfo()
        {
            StringBuilder info = new StringBuilder(1024);
            lock (operatelock)
            {
                info.AppendFormat("代理服务器个数：{0}\r\n", proxylist.Count);
            }

            info.AppendFormat("最大下载线程数：{0}\r\n", maxdownloadnum);
            info.AppendFormat("有效下载线程数：{0}\r\n", downloadnum);
            lock (downloadlock)
            {
                info.AppendFormat("等待下载数：{0}\r\n", needdownlist.Count);
                info.AppendFormat("等待处理数：{0}\r\n", havedownlist.Count);
            }
            if (lastwarning != "") info.AppendLine(lastwarning);
            return info.ToString();
        }

        /// <summary>
        /// Virtual: the base version enqueues one fixed seed entry with a label, and a subclass can
        /// supply its own seeds.
        /// </summary>
        public virtual void addhtmlurl()
        {
            needdownurl urls = new needdownurl("http://home.example/home/0000000.html", "开心网,kaixin001");
            addneeddown(urls);
        }

        /// <summary>
        /// The base loop takes finished items one at a time and does nothing with them; a subclass
        /// can override it to handle them.
        /// </summary>
        public virtual void dealwithhtml()
        {
            while (true)
            {
                needdownurl single = gethavedown();
            }
        }

        /// <summary>
        /// Counts only items still waiting, not items being fetched or already finished.
        /// </summary>
        public int geturlcount()
        {
            lock (downloadlock)
            {
                return needdownlist.Count;
            }
        }
	}
}
