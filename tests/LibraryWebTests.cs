/*
 * Runs the library's HTTP download, crawling, extraction, WML and novel code against a small HTTP
 * server inside the test process. localweb listens on loopback, answers each registered path with
 * fixed response bytes and records every request line it receives. Each test registers its pages
 * and redirects first, then calls the library, then asserts on the results and on web.requests.
 * Text goes over the wire as code page 936 bytes through gbk, and ungbk reads results back the
 * same way; a few pages pass raw UTF-8 bytes as body instead. Rules saved to a fresh temp folder
 * are checked only through a newly loaded copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using dalridor;
using Xunit;

namespace tests
{
    /// <summary>
    /// A small HTTP/1.0 server on 127.0.0.1 that answers each path with fixed bytes (404 otherwise)
    /// and records the request lines. A proxy request line (absolute URL) is answered by its path.
    /// </summary>
    internal sealed class localweb : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system choose a free port, so tests each running their own
        /// server do not collide.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Holds the whole response (status line, headers, body) for each path. It is locked
        /// because the serve thread reads it while the test thread adds or replaces pages.
        /// </summary>
        readonly Dictionary<string, byte[]> pages = new Dictionary<string, byte[]>();
        /// <summary>
        /// Request lines in arrival order, such as "GET /old HTTP/1.0"; serve adds them under
        /// lock(requests).
        /// </summary>
        public readonly List<string> requests = new List<string>();
        public readonly int port;

        public localweb()
        {
            listener.Start();
            // The bound port is only known after Start; url and the tests read it from here.
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // A background thread, so the endless accept loop never keeps the test process alive.
            new Thread(serve) { IsBackground = true }.Start();
        }
        public string url(string path) { return "http://127.0.0.1:" + port + path; }
        /// <summary>
        /// Both helpers use code page 936, so a string written with gbk reads back unchanged with
        /// ungbk.
        /// </summary>
        public static byte[] gbk(string s) { return Encoding.GetEncoding(936).GetBytes(s); }
        public static string ungbk(byte[] b) { return Encoding.GetEncoding(936).GetString(b); }

        /// <summary>
        /// body, when given, replaces the 936 encoding of html, so html may then be null. head
        /// holds extra header lines, each ending in "\r\n". Content-Length counts the bytes
        /// actually sent, which is the compressed length for the gzip page. Calling page again for
        /// the same path overwrites the old response; the crawl test relies on this to change its
        /// index.
        /// </summary>
        public void page(string path, string html, string head = "", byte[] body = null)
        {
            body = body ?? gbk(html);
            byte[] h = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/html\r\n" + head +
                "Content-Length: " + body.Length + "\r\n\r\n");
            lock (pages) pages[path] = h.Concat(body).ToArray();
        }
        public void redirect(string path, string location)
        {
            // The 302 carries no body and no Content-Length; the client sees the end of the body
            // when the connection closes after the write. location may be relative, as in
            // "/new/page.html".
            lock (pages) pages[path] = Encoding.ASCII.GetBytes("HTTP/1.0 302 Found\r\nLocation: " + location + "\r\n\r\n");
        }

        /// <summary>
        /// Serves one request per connection: reads the header, records its first line, writes the
        /// stored response, then closes by disposing the client. Any request body is never read.
        /// Once Dispose stops the listener, AcceptTcpClient throws and the loop returns.
        /// </summary>
        void serve()
        {
            while (true)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); } catch { return; }
                using (c)
                {
                    NetworkStream s = c.GetStream();
                    StringBuilder head = new StringBuilder();
                    int b;
                    while (!head.ToString().EndsWith("\r\n\r\n") && (b = s.ReadByte()) >= 0) head.Append((char)b);
                    string line = head.ToString().Split('\r')[0];
                    lock (requests) requests.Add(line);
                    // The request target is the second space-separated word, so "GET /old
                    // HTTP/1.0" gives "/old".
                    string path = line.Split(' ')[1];
                    if (path.StartsWith("http://")) path = path.Substring(path.IndexOf('/', 7));
                    byte[] resp;
                    lock (pages)
                        if (!pages.TryGetValue(path, out resp))
                            resp = Encoding.ASCII.GetBytes("HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\n\r\n");
                    s.Write(resp, 0, resp.Length);
                }
            }
        }
        public void Dispose() { listener.Stop(); }
    }

    public class LibraryWebTests
    {
        static byte[] gbk(string s) { return localweb.gbk(s); }

        [Fact]
        public void DownloadFollowsRedirectAndUnzips()
        {
            using (localweb web = new localweb())
            {
                // The GZipStream is disposed at the end of the using before ToArray, which writes
                // out the rest of the compressed data.
                MemoryStream zipped = new MemoryStream();
                using (GZipStream z = new GZipStream(zipped, CompressionMode.Compress))
                    z.Write(gbk("<p>压缩的网页</p>"), 0, gbk("<p>压缩的网页</p>").Length);
                web.redirect("/old", "/new/page.html");
                // null html with an explicit body sends the gzip bytes as they are, labelled with
                // Content-Encoding: gzip.
                web.page("/new/page.html", null, "Content-Encoding: gzip\r\n", zipped.ToArray());

                belnelix_http http = new belnelix_http();
                bool moved = false;
                Assert.True(http.initurl(web.url("/old")));
                // autodownload is expected to follow the relative 302 and set moved. sourceurl
                // should then hold the absolute new URL, and htmlcontent the unzipped 936 bytes.
                Assert.True(http.autodownload(ref moved));
                Assert.True(moved);
                Assert.Equal(web.url("/new/page.html"), http.sourceurl);
                Assert.Equal(200, http.http_estate());
                Assert.Equal("<p>压缩的网页</p>", localweb.ungbk(http.htmlcontent));

                // The same object is reused for an unregistered path; the overload without moved
                // should return false on the 404.
                http.initurl(web.url("/missing"));
                Assert.False(http.autodownload());
            }
        }

        // the download queue's item fetched through a proxy; it counts only when its mark is on the page
        [Fact]
        public void QueuedUrlDownloadsThroughProxyAndChecksItsMark()
        {
            using (localweb web = new localweb())
            {
                // The body is given as UTF-8 bytes, not through gbk.
                web.page("/home/1.html", null, "", Encoding.UTF8.GetBytes("<title>开心网,kaixin001</title>"));
                // The target names localhost while the proxy connection goes to 127.0.0.1. The
                // server keeps only the path, so both reach the same page.
                string target = "http://localhost:" + web.port + "/home/1.html";
                belnelix_http viaproxy = new belnelix_http("127.0.0.1", web.port);

                needdownurl good = new needdownurl(target, "kaixin001");
                Assert.True(good.download(viaproxy));
                // The recorded line holds the full absolute URL, which shows the request went out
                // in proxy form.
                Assert.Contains("GET " + target + " HTTP/1.0", web.requests);
                Assert.Equal("<title>开心网,kaixin001</title>", good.gethtmlcontent());

                // The download should fail when the mark is missing from the page, leaving its
                // content empty.
                needdownurl wrong = new needdownurl(target, "not-on-page");
                Assert.False(wrong.download(viaproxy));
                Assert.Equal("", wrong.gethtmlcontent());
            }
        }

        [Fact]
        public void CrawlRuleCountsNewArticlesOfScreenedDomainsAndSurvivesSaving()
        {
            using (localweb web = new localweb())
            {
                // Appended to each other host so that its links point at this server's port.
                string p = ":" + web.port;
                string links = "<a href=\"/news/1.html\">第一条本地新闻标题</a>" +
                    "<a href=\"/bbs/2.html\">论坛里面的讨论帖子</a>" +
                    "<a href=\"/news/3.html\">短讯</a>" +
                    "<a href=\"http://127.0.0.2" + p + "/sport/\">体育</a>" +
                    "<a href=\"http://bbs.127.0.0.3" + p + "/\">社区</a>" +
                    "<a href=\"http://localhost" + p + "/x/\">本地</a>";
                web.page("/index.html", "<html><body>" + links + "</body></html>");

                belnelix_news_initurl rule = new belnelix_news_initurl();
                // The first argument becomes rulename, which the reloaded copy checks later.
                rule.initnewurl("127.0.0", web.url("/index.html"));
                belnelix_initurlsingle home = rule.initurllist.initurllist[0];

                // first pass only seeds what the start page has seen
                Assert.Equal(0, rule.download(home, true));
                Assert.Empty(rule.urlgather);
                // a new domain passing the screen becomes a layer-1 start URL; screened-out ones are not recorded
                Assert.Equal(2, rule.initurllist.initurllist.Count);
                Assert.Equal("体育", rule.initurllist.initurllist[1].urlmark);
                Assert.Equal(1, rule.initurllist.initurllist[1].layernum);
                // After the first pass the accepted new domain is expected at state 0, and the two
                // screened-out hosts at -1.
                Assert.Equal(0, rule.domainlist.getdomainstate("127.0.0.2" + p));
                Assert.Equal(-1, rule.domainlist.getdomainstate("bbs.127.0.0.3" + p));
                Assert.Equal(-1, rule.domainlist.getdomainstate("localhost" + p));

                // The same index with one extra relative link; only that link should count as new
                // on the second pass.
                web.page("/index.html", "<html><body><a href=\"/news/4.html\">第二条本地新闻标题</a>" + links + "</body></html>");
                Assert.Equal(1, rule.download(home, true));
                // urlgather keys are absolute URLs resolved against the page.
                Assert.Equal(new[] { web.url("/news/4.html") }, rule.urlgather.Keys.ToArray());
                Assert.Equal("网站首页", rule.urlgather[web.url("/news/4.html")].showparentmark());
                Assert.Equal(1, home.today_update_num);
                Assert.NotEqual("", home.last_update_time);

                // The test expects the new title in green, the forum-path link in purple and the
                // other-domain link in red.
                string marked = localweb.ungbk(rule.getchangehtml(web.url("/index.html")));
                Assert.Contains("<font color=\"green\">第二条本地新闻标题</font>", marked);
                Assert.Contains("<font color=\"purple\">论坛里面的讨论帖子</font>", marked);
                Assert.Contains("<font color=\"red\">体育</font>", marked);
                // short links written out in full take more than twice the page's size
                web.page("/links.html", string.Concat(Enumerable.Repeat("<a href=\"/n/1.html\">新</a>", 30)));
                marked = localweb.ungbk(rule.getchangehtml(web.url("/links.html")));
                // Splitting on the full URL gives one more piece than it has matches, so Length -
                // 1 counts the rewritten links; all 30 should be rewritten.
                Assert.Equal(30, marked.Split(new[] { web.url("/n/1.html") }, StringSplitOptions.None).Length - 1);
                // "//host/path" keeps the page's scheme and leaves its host
                Assert.Equal("http://g.cn/css/a.css", localweb.ungbk(html_operate.bytes_addhttp(gbk("//g.cn/css/a.css"), gbk("http://a.com/x/y.html"))));
                // a round of the list fetches every start URL that takes part, not just the first
                rule.initurllist.initurllist[1].url = web.url("/sport/");
                rule.circledownload();
                Assert.Contains(web.requests, r => r.Contains("/sport/"));

                // Saving, then loading into a new object, checks that the gathered URLs, domain
                // states and both screens survive the file.
                string file = Path.Combine(TempFolder.Create(), "rule.url");
                Assert.True(rule.savetofile(file));
                belnelix_news_initurl back = new belnelix_news_initurl();
                Assert.True(back.loadfromfile(file));
                Assert.Equal("127.0.0", back.rulename);
                Assert.Equal(2, back.initurllist.initurllist.Count);
                Assert.Equal(home.url_gather.gathercount(), back.initurllist.initurllist[0].url_gather.gathercount());
                // The start page's own domain is expected at state 1 after the downloads.
                Assert.Equal(1, back.domainlist.getdomainstate("127.0.0.1" + p));
                Assert.False(back.screenurl.checkdomain(web.url("/bbs/9.html")));
                Assert.False(back.screengather.checkdomain("localhost"));
                Assert.True(back.screengather.checkdomain("127.0.0.5"));
                // the next pass of the reloaded rule finds nothing new
                Assert.Equal(0, back.download(back.initurllist.initurllist[0], true));
            }
        }

        [Fact]
        public void ExtractionRulesCutFieldsAndFollowNextPages()
        {
            using (localweb web = new localweb())
            {
                // The next-page link is relative ("2.html") and must resolve against /a/.
                web.page("/a/1.html", "<h1>文章标题</h1><div id=\"c\">第一页<b>正文</b>。</div><a href=\"2.html\">下一页</a>");
                web.page("/a/2.html", "<h1>文章标题</h1><div id=\"c\">第二页正文。</div>");

                distillcontent rule = new distillcontent();
                catchsinglecon title = new catchsinglecon("标题");
                title.catchrule.add_operate(new operate_single(0x80, gbk("<h1>"), gbk("</h1>")));
                catchsinglecon body = new catchsinglecon("内容");
                body.catchrule.add_operate(new operate_single(0x80, gbk("<div id=\"c\">"), gbk("</div>")));
                // The expected body "第一页正文。" shows the <b> tags removed by this second rule.
                body.dealwithrule.add_operate(new operate_single(1, gbk("<"), gbk(">")));
                rule.catchlist.Add(title);
                rule.catchlist.Add(body);
                // Setting multirun and a multigather rule makes getcontent follow the link matched
                // by that pattern.
                rule.multirun = 1;
                rule.multigather.add_operate(new operate_single(5, gbk("<a[^>]*>下一页</a>"), gbk("")));
                string file = Path.Combine(TempFolder.Create(), "rule.dis");
                // Only the loaded copy is used below, so every rule field must survive savetofile
                // and loadfromfile.
                Assert.True(rule.savetofile(file));

                distillcontent loaded = new distillcontent();
                Assert.True(loaded.loadfromfile(file));
                int pages = 0;
                // pages should count both fetched pages, and the content fields of both pages
                // should be joined in order.
                Assert.True(loaded.getcontent(web.url("/a/1.html"), ref pages, true));
                Assert.Equal(2, pages);
                Assert.Equal("文章标题", loaded.showcatchlist("标题").result);
                Assert.Equal("第一页正文。第二页正文。", loaded.showcatchlist("内容").result);
                // A base tag is expected to win over the page's own URL.
                Assert.Equal("https://a.com/news/", localweb.ungbk(belnelix_distill_function.getbaseurl(gbk("<base href=\"https://a.com/news/\">"), gbk("http://b.com/x.html"))));

                // Both <i> matches are taken: ret counts 2, and result joins them as "甲乙".
                ret_stringoperate all = belnelix_distill_function.catchcontent("<i>甲</i><i>乙</i>", 0, "<i>", "</i>", false, false, true);
                Assert.Equal(2, all.ret);
                Assert.Equal("甲乙", all.result);
            }
        }

        [Fact]
        public void HtmlBecomesWmlAndWapPagesAreRead()
        {
            // Judging by the expected strings, < > " are escaped as entities and spaces become
            // full-width spaces.
            Assert.Equal("价格&lt;5元　&lt;a　href=&quot;/x&quot;&gt;未完",
                belnelix_htmltowml.htmltowmlcontent(gbk("价格<5元 <a href=\"/x\">未完")));
            // A complete <a> link is kept and followed by <br/>, while the unterminated <img is
            // escaped as text.
            Assert.Equal("<a href=\"/x\">看</a><br/>甲&lt;img　src=&quot;p&quot;",
                belnelix_htmltowml.htmltowmlcontent(gbk("<a href=\"/x\">看</a>甲<img src=\"p\"")));
            Assert.Equal("&lt;b&gt;A＆B&lt;/b&gt;",
                belnelix_htmltowml.htmltowmltitle(gbk("<b>A&B</b>")));
            // content cut off after "&#", "<img src=" or a lead byte ends without reading past it
            Assert.Equal("A＆#", belnelix_htmltowml.htmltowmlcontent(gbk("A&#")));
            Assert.Equal("甲&lt;img　src=", belnelix_htmltowml.htmltowmlcontent(gbk("甲<img src=")));
            // A lone lead byte at the end (0xC4 with no second byte) should be dropped.
            Assert.Equal("A", belnelix_htmltowml.htmltowmltitle(new byte[] { (byte)'A', 0xC4 }));

            using (localweb web = new localweb())
            {
                // A UTF-8 WML card with an xml declaration; of its two links only a.wml is
                // expected among the gathered URLs.
                web.page("/w/index.wml", null, "", Encoding.UTF8.GetBytes(
                    "<?xml version=\"1.0\"?><wml><card><p>手机新闻正文<a href=\"a.wml\">下一篇</a><a href=\"g.jar\">游戏</a></p></card></wml>"));
                wap_analyse_single wap = new wap_analyse_single("首页", web.url("/w/index.wml"), 0, null);
                bool moved = false;
                Assert.True(wap.downloadurl(new belnelix_http(), ref moved));
                Assert.True(wap.ifiswap());
                Assert.Equal("手机新闻正文", wap.getcontent());
                catchurllist found = new catchurllist();
                wap.geturl(found);
                // a.wml resolves against /w/, and g.jar does not appear in the result.
                Assert.Equal(new[] { web.url("/w/a.wml") }, found.urllist.Select(u => u.showurl()).ToArray());
            }

            // duplicate WAP articles are told apart by the bit counts of their characters (0xFF holds 8)
            wap_page_list seen = new wap_page_list();
            // pages[0] and pages[2] share this array, while pages[1] gets a separate array of the
            // same length.
            byte[] full = new byte[864];
            full[0] = 0xFF;
            single_wap_page[] pages = new single_wap_page[3];
            for (int i = 0; i < 3; i++)
            {
                pages[i] = new single_wap_page();
                // Each page receives seen.suoying.
                pages[i].initsingle("u" + i, "t", 1, 1, i == 1 ? new byte[864] : full, seen.suoying);
            }
            Assert.True(seen.checkwap_and_addsingle(pages[0]));
            Assert.True(seen.checkwap_and_addsingle(pages[1]));
            // The third page has the same bytes as the first, so the list is expected to reject
            // it.
            Assert.False(seen.checkwap_and_addsingle(pages[2]));
        }

        [Fact]
        public void NovelPageAndChaptersAreParsed()
        {
            using (localweb web = new localweb())
            {
                // Arbitrary bytes served as the cover image, compared byte for byte after the
                // download and after the reload.
                byte[] cover = { 0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2, 3 };
                web.page("/book/1.html", "<h1>测试小说</h1><span>作者：某作者</span><em>玄幻</em>" +
                    "<a class=\"cat\" href=\"list.html\">目录</a><div class=\"pic\"><img src=\"/cover.png\"></div>" +
                    "<div class=\"intro\">这是简介。</div>");
                web.page("/cover.png", null, "", cover);
                web.page("/book/c1.html", "<div id=\"content\">第一章正文<br/>第二段</div>");
                web.page("/book/c3.html", "<p>页面改版了</p>");

                distillcontent bookrule = new distillcontent();
                // One row per field: the field name, its start marker and its end marker.
                string[,] fields = { { "书名", "<h1>", "</h1>" }, { "作者", "作者：", "</span>" }, { "类别", "<em>", "</em>" },
                    { "目录", "class=\"cat\" href=\"", "\">" }, { "图片", "<div class=\"pic\">", "</div>" },
                    { "简介", "<div class=\"intro\">", "</div>" } };
                for (int i = 0; i < fields.GetLength(0); i++)
                {
                    catchsinglecon f = new catchsinglecon(fields[i, 0]);
                    f.catchrule.add_operate(new operate_single(0x80, gbk(fields[i, 1]), gbk(fields[i, 2])));
                    bookrule.catchlist.Add(f);
                }
                // The 图片 field gets a second rule; the test then expects the img src resolved to
                // an absolute URL.
                bookrule.showcatchlist("图片").dealwithrule.add_operate(new operate_single(4, gbk("<img"), gbk("src")));

                novelinfo book = new novelinfo();
                Assert.True(book.initfromurl(web.url("/book/1.html"), bookrule));
                Assert.Equal("测试小说", book.bookname);
                Assert.Equal("某作者", book.bookauthor);
                Assert.Equal("玄幻", book.bookstyle);
                // The relative "list.html" is expected to resolve against /book/.
                Assert.Equal(web.url("/book/list.html"), book.bookcatalogue);
                Assert.Equal(web.url("/cover.png"), book.bookpicurl);
                Assert.Equal(cover, book.bookpiccontent);
                Assert.Equal("这是简介。", book.booksynopsis);
                // An unregistered book page should make initfromurl fail.
                Assert.False(new novelinfo().initfromurl(web.url("/book/none.html"), bookrule));

                string file = Path.Combine(TempFolder.Create(), "book.info");
                // The compressed save and load must keep both the text fields and the cover bytes.
                Assert.True(book.savetofile_Compress(file));
                novelinfo back = new novelinfo();
                Assert.True(back.loadfromfile_Compress(file));
                Assert.Equal("某作者", back.bookauthor);
                Assert.Equal(cover, back.bookpiccontent);

                distillcontent chapterrule = new distillcontent();
                catchsinglecon text = new catchsinglecon("内容");
                // minlen is set to 2 on the chapter text field.
                text.minlen = 2;
                text.catchrule.add_operate(new operate_single(0x80, gbk("<div id=\"content\">"), gbk("</div>")));
                // The expected chapter text shows each <br/> turned into "\n".
                text.dealwithrule.add_operate(new operate_single(2, gbk("<br/>"), gbk("\n")));
                chapterrule.catchlist.Add(text);
                belnelix_http http = new belnelix_http();
                vipnovelchapter[] chapters = new vipnovelchapter[4];
                // c1 has content, c2 is unregistered (404), c3 lacks the content div, and c4 is
                // marked through addchapter's third argument.
                string[] urls = { "/book/c1.html", "/book/c2.html", "/book/c3.html", "/book/c4.html" };
                for (int i = 0; i < 4; i++)
                {
                    chapters[i] = new vipnovelchapter();
                    // Only the fourth chapter gets 1 as the third argument.
                    chapters[i].addchapter(web.url(urls[i]), "第" + (i + 1) + "章", i == 3 ? 1 : 0);
                }
                Assert.True(chapters[0].downloadcontent(chapterrule, http));
                Assert.Equal(1, chapters[0].getchapterstate());
                Assert.Equal("第一章正文\n第二段", chapters[0].getcontent());
                Assert.True(chapters[1].downloadcontent(chapterrule, http));
                Assert.Equal(2, chapters[1].getchapterstate());        // page missing
                Assert.True(chapters[2].downloadcontent(chapterrule, http));
                Assert.Equal(3, chapters[2].getchapterstate());        // content not found
                // The chapter marked with 1 should not download, and its state should stay 0.
                Assert.False(chapters[3].downloadcontent(chapterrule, http));
                Assert.Equal(0, chapters[3].getchapterstate());        // VIP chapters are not fetched
            }
        }
    }
}
