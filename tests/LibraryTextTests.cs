/*
 * Checks the dalridor text, logging, UDP, similarity and image helpers, one independent fact per
 * area, turning Chinese input into code page 936 bytes with gbk wherever a helper takes bytes. The
 * UDP facts bind loopback sockets to port 0 and pass the port the system chose to the code under
 * test. The name-check fact plays the server on a background thread that feeds each datagram to a
 * one_and_only store and answers the sender.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using dalridor;
using Xunit;

namespace tests
{
    public class LibraryTextTests
    {
        static byte[] gbk(string s) { return Encoding.GetEncoding(936).GetBytes(s); }

        [Fact]
        public void ChineseTextHelpers()
        {
            // 选 and 训 both give X, while 压, a few GBK codes later as the notes show, gives Y; a
            // non-Chinese character gives an empty string.
            Assert.Equal("A", Belnelix_Chinese.ChineseCap('啊'));
            Assert.Equal("X", Belnelix_Chinese.ChineseCap('选'));     // 0xD1A1
            Assert.Equal("X", Belnelix_Chinese.ChineseCap('训'));     // 0xD1B5
            Assert.Equal("Y", Belnelix_Chinese.ChineseCap('压'));     // 0xD1B9
            Assert.Equal("", Belnelix_Chinese.ChineseCap('a'));

            // The second argument is the byte count to check: the two characters are 6 bytes in
            // UTF-8 but 4 in GBK. A lone 0xA1 after an ASCII letter has no lead byte, so it fails
            // too.
            Assert.Equal(1UL, belnelix_encode.IsUTF8(Encoding.UTF8.GetBytes("你好"), 6));
            Assert.Equal(0UL, belnelix_encode.IsUTF8(gbk("你好"), 4));
            Assert.Equal(0UL, belnelix_encode.IsUTF8(new byte[] { (byte)'A', 0xA1, (byte)'B' }, 3));
            // Both reference forms are decoded, decimal 20320 being U+4F60 and hex 597D being
            // U+597D, while the plain ! is copied through unchanged.
            Assert.Equal("你好!", Encoding.UTF8.GetString(belnelix_encode.ToChangeCode(Encoding.ASCII.GetBytes("&#20320;&#x597D;!"))));

            GetQueryString query = new GetQueryString("http://www/page/index?id=2345&time=345");
            // Keys match without regard to case, and a missing key gives null; the next URL shows
            // that comma-separated pairs after # are parsed as well.
            Assert.Equal("2345", query.getguery("ID"));
            Assert.Null(query.getguery("name"));
            query = new GetQueryString("http://www/page/index#time=345,id=2345");
            Assert.Equal("345", query.getguery("time"));
            Assert.Equal("2345", query.getguery("id"));

            // Starting at true lets the assert below show that SourceTime clears the flag when it
            // finds a year in the text.
            bool yearmissing = true;
            Assert.Equal(new DateTime(2011, 12, 28).ToString(), TraditionalToSimplified.SourceTime("发布于2011年12月28日", ref yearmissing));
            Assert.False(yearmissing);
            Assert.True(TraditionalToSimplified.IsBG2312('中'));
            Assert.False(TraditionalToSimplified.IsBG2312('a'));
        }

        // log files rotate after lognum lines and are renamed when closed
        [Fact]
        public void LogRotatesAndMonitorSendsOverUdp()
        {
            string dir = TempFolder.Create();
            using (UdpClient monitor = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // The timeout turns a datagram that never arrives into a failure instead of a
                // hang.
                monitor.Client.ReceiveTimeout = 5000;
                int port = ((IPEndPoint)monitor.Client.LocalEndPoint).Port;
                monitorlog log = new monitorlog("127.0.0.1", port, 1, "测试员", "取名", "welravan.exe");
                // With lognum 2 the first two lines fill one file and the third starts a second.
                Assert.True(log.init(dir, "log", false, 2));
                Assert.True(log.outlog("第一行"));
                // Passing false keeps this line local, so no datagram is sent and the second
                // Receive gets the third line.
                Assert.True(log.outlog("只写本地", false));
                Assert.True(log.outlog("第三行"));
                // This must run before the directory is listed, so that both files are complete.
                log.closelog();

                IPEndPoint from = null;
                MonitorMSG msg = new MonitorMSG();
                msg.init(monitor.Receive(ref from));
                Assert.Equal(2, msg.MsgType);
                Assert.Equal("测试员", msg.Author);
                Assert.Equal("第一行", msg.Content);
                Assert.Equal("welravan.exe", msg.FullPath);
                msg.init(monitor.Receive(ref from));
                Assert.Equal("第三行", msg.Content);
            }
            // Name order puts the earlier file first, as the content asserts expect; lines are GBK
            // with CRLF ends.
            string[] files = Directory.GetFiles(dir).OrderBy(f => f).ToArray();
            Assert.Equal(2, files.Length);
            Assert.All(files, f => Assert.EndsWith(".log", f));
            Assert.Equal("第一行\r\n只写本地\r\n", File.ReadAllText(files[0], Encoding.GetEncoding(936)));
            Assert.Equal("第三行\r\n", File.ReadAllText(files[1], Encoding.GetEncoding(936)));
        }

        // the UDP name check against a one_and_only store served on loopback
        [Fact]
        public void NameCheckOverUdpAddsThenFinds()
        {
            one_and_only store = new one_and_only();
            Assert.True(store.one_and_only_initformhislist(12, TempFolder.Create(), 2, null));
            // Queries are tagged with this mark, and one with another mark is answered 0.
            store.setcheckmark("批次1");
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)server.Client.LocalEndPoint).Port;
                // Disposing the socket when the using block ends makes Receive throw, and the
                // empty catch then ends the loop; IsBackground keeps the thread from holding the
                // process open.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            IPEndPoint from = null;
                            checkcononlysingle single = new checkcononlysingle("", 0, "");
                            single.init(server.Receive(ref from));
                            store.check_con_single(single);
                            byte[] back = single.madetobyte();
                            server.Send(back, back.Length, from);
                        }
                    }
                    catch { }
                }) { IsBackground = true }.Start();

                // Traced answers: a new name in mode 0 gives 1, the same name again gives 2 in
                // either mode, an unknown name in mode 1 gives 3, and another mark gives 0.
                Assert.Equal(1, checkcononlysingle.checkconfromserver("王浩然", "127.0.0.1", port, 0, "批次1"));
                Assert.Equal(2, checkcononlysingle.checkconfromserver("王浩然", "127.0.0.1", port, 0, "批次1"));
                Assert.Equal(2, checkcononlysingle.checkconfromserver("王浩然", "127.0.0.1", port, 1, "批次1"));
                Assert.Equal(3, checkcononlysingle.checkconfromserver("李思远", "127.0.0.1", port, 1, "批次1"));
                Assert.Equal(0, checkcononlysingle.checkconfromserver("李思远", "127.0.0.1", port, 0, "批次2"));
            }
            // Only the first name was stored; the mode 1 and other-mark queries added nothing.
            Assert.Equal(1, store.show_his_num());
        }

        [Fact]
        public void NearIdenticalNewsAreSimilarAndGroupTogether()
        {
            string a = "本市今天召开新闻发布会，宣布新建三所小学和两所中学。预计明年秋季开学，可以增加学位五千多个。";
            string b = "本市今天召开新闻发布会，宣布新建三所小学和两所中学。预计明年秋季开学，可增加学位五千个左右。";
            string c = "昨晚的足球比赛中，主队凭借下半场的两个进球逆转取胜。球迷们在看台上欢呼了很久才离开。";
            belnelix_compare_content compare = new belnelix_compare_content();
            // Text passes through html_get_straight_matter and then html_get_character.
            // comparesimilar gives a ratio, above 0.8 for the near copy and below 0.3 for the
            // unrelated report.
            Func<string, byte[]> character = s => html_operate.html_get_character(html_operate.html_get_straight_matter(gbk(s)));
            Assert.True(compare.comparesimilar(character(a), character(b)) > 0.8);
            Assert.True(compare.comparesimilar(character(a), character(c)) < 0.3);

            string[] titles = { "本市新建三所小学两所中学明年秋季开学", "本市新建三所小学两所中学明年开学", "主队下半场两球逆转取胜球迷欢呼" };
            index_list index = new index_list();
            group_list groups = new group_list();
            int[] ids = new int[3];
            for (int i = 0; i < 3; i++)
            {
                // Titles become int feature arrays. Third argument 0 lets checkandaddsingle open a
                // group when nothing matches, and the single then carries its group id.
                int[] eigen = similarcontentcompare.geteigenvalue2(similarcontentcompare.sentencetitle(titles[i]));
                contentgeteigen single = new contentgeteigen(i, eigen, 0);
                Assert.Equal(i != 1, index.checkandaddsingle(single));   // true when a new group is made
                ids[i] = single.show_groupid();
                groups.addsingle(ids[i], titles[i], "/wap/" + i);
            }
            Assert.Equal(ids[0], ids[1]);
            Assert.NotEqual(ids[0], ids[2]);
            // group_list keeps the first title and URL given for a group; the second title added
            // to that group replaces neither.
            Assert.Equal(titles[0], groups.showgroupid(ids[0]));
            Assert.Equal("/wap/0", groups.showwapurl(ids[1]));

            // The mode 1 probe still receives the id of the group whose title matches.
            contentgeteigen probe = new contentgeteigen(9, similarcontentcompare.geteigenvalue2(similarcontentcompare.sentencetitle(titles[2])), 1);
            index.checkandaddsingle(probe);
            Assert.Equal(ids[2], probe.show_groupid());
            Assert.Equal(2, index.show_have_groupnum());              // check mode adds no group
        }

        /// <summary>
        /// Builds a 64 by 48 gray PNG. The gradient below peaks at 63*2 + 47*2 = 220, within the 0
        /// to 255 range that Color.FromArgb accepts.
        /// </summary>
        static byte[] picture(Func<int, int, int> gray)
        {
            using (Bitmap bmp = new Bitmap(64, 48))
            {
                for (int x = 0; x < 64; x++)
                    for (int y = 0; y < 48; y++)
                    {
                        int g = gray(x, y);
                        bmp.SetPixel(x, y, Color.FromArgb(g, g, g));
                    }
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        [Fact]
        public void ImageFingerprintAndThumbnail()
        {
            byte[] pic = picture((x, y) => x * 2 + y * 2);
            string mark = belnelix_20111228_belnelix_img_sift.GetBmpHashCode(pic);
            Assert.Equal(16, mark.Length);
            // touched changes one pixel and mirrored reverses the gradient. With the 1, 3, 3
            // limits only the first counts as the same picture, and non-image bytes hash to null.
            string touched = belnelix_20111228_belnelix_img_sift.GetBmpHashCode(picture((x, y) => x == 5 && y == 5 ? 0 : x * 2 + y * 2));
            string mirrored = belnelix_20111228_belnelix_img_sift.GetBmpHashCode(picture((x, y) => (63 - x) * 2 + y * 2));
            Assert.True(belnelix_20111228_belnelix_img_sift.IsSamePicture(mark, touched, 1, 3, 3));
            Assert.False(belnelix_20111228_belnelix_img_sift.IsSamePicture(mark, mirrored, 1, 3, 3));
            Assert.Null(belnelix_20111228_belnelix_img_sift.GetBmpHashCode(gbk("不是图片")));

            byte[] jpg = null;
            int ver = -1;
            // The 32 by 32 bound keeps the 4:3 shape, so 64 by 48 halves to 32 by 24; ver goes
            // from -1 to 0.
            Assert.True(belnelix_20111228_belnelix_img_sift.PicToJpg(pic, ref jpg, 32, 32, ref ver));
            Assert.Equal(0, ver);
            using (Image thumb = Image.FromStream(new MemoryStream(jpg)))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, thumb.RawFormat.Guid);
                Assert.Equal(new Size(32, 24), thumb.Size);
            }
        }
    }
}
