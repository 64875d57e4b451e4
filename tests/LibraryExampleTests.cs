/*
 * Serves one fixed news page on a local web server, runs the README library example against it,
 * and checks what it prints. Each print goes both to a list and to the test output, and the list
 * is then compared with four expected lines in order: two links, the cleaned text and its WML
 * form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dalridor;
using Xunit;
using Xunit.Abstractions;

namespace tests
{
    /// <summary>
    /// The README's "Library example", run against a page served on 127.0.0.1.
    /// </summary>
    public class LibraryExampleTests
    {
        readonly ITestOutputHelper output;
        public LibraryExampleTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void LibraryExample()
        {
            // Disposing localweb at the end of the using block ends the served pages.
            using (localweb web = new localweb())
            {
                web.page("/news/1.html", "<html><body><a href=\"/\">首页</a><div id=\"text\"><p>今天晴，气温25度。</p>" +
                    "<script>ad()</script><p>明天\"多云\"转晴。</p></div><a href=\"2.html\">明天的天气</a></body></html>");
                string url = web.url("/news/1.html");
                List<string> printed = new List<string>();
                // Printed lines are kept so the assertion can compare them; the test output only
                // shows them.
                Action<string> print = s => { printed.Add(s); output.WriteLine(s); };

                // README example
                Encoding gbk = Encoding.GetEncoding(936);
                belnelix_http http = new belnelix_http();
                http.initurl(url);
                if (http.autodownload())
                {
                    // The page URL is passed as GBK bytes so relative links can be resolved
                    // against it: "2.html" on /news/1.html becomes /news/2.html.
                    byte[] page = http.htmlcontent, parent = gbk.GetBytes(http.sourceurl);

                    catchurllist links = new catchurllist();
                    links.catchurl(page, parent);
                    foreach (urlinfo link in links.urllist)
                        print("link: " + link.showlabel() + " " + link.showurl());

                    // cut the text between the prefix and the postfix, then clean it: the rule added last is tried first
                    catchsinglecon text = new catchsinglecon("正文");
                    // Only the part between the text div and the first following </div> is cut.
                    text.catchrule.add_operate(new operate_single(0x80, gbk.GetBytes("<div id=\"text\">"), gbk.GetBytes("</div>")));
                    text.dealwithrule.add_operate(new operate_single(1, gbk.GetBytes("<"), gbk.GetBytes(">")));
                    text.dealwithrule.add_operate(new operate_single(1, gbk.GetBytes("<script"), gbk.GetBytes("</script>")));
                    text.dealwithrule.add_operate(new operate_single(2, gbk.GetBytes("</p>"), gbk.GetBytes("<br/>")));
                    distillcontent rule = new distillcontent();
                    rule.catchlist.Add(text);
                    rule.getcontent(page, parent);
                    print("text: " + rule.showcatchlist("正文").result);
                    // The WML form differs from the text only where quotes become &quot;.
                    print("wml:  " + belnelix_htmltowml.htmltowmlcontent(gbk.GetBytes(rule.showcatchlist("正文").result)));
                }
                // end of README example

                string host = "http://127.0.0.1:" + web.port;
                // Links are expected in page order and as absolute URLs on the local host; the
                // script and its ad() call are gone from the text.
                Assert.Equal(new[] {
                    "link: 首页 " + host + "/",
                    "link: 明天的天气 " + host + "/news/2.html",
                    "text: 今天晴，气温25度。<br/>明天\"多云\"转晴。<br/>",
                    "wml:  今天晴，气温25度。<br/>明天&quot;多云&quot;转晴。<br/>" }, printed);
            }
        }
    }
}
