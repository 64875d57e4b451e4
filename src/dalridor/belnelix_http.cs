/*
 * Fetches a web page over a raw TCP socket with hand-written HTTP/1.0 GET requests, either
 * directly or through a proxy set by the two-argument constructor. initurl must be called first:
 * it splits the URL into host, port, path and resolved address. download then uses these to send
 * the request, read the response through socketreceive into a buffer that grows on retry, and
 * split the result into header text in httphead and body bytes in htmlcontent. http_estate and
 * head_estateline read the status code and header values back out of httphead. The two
 * autodownload overloads drive this loop with gzip decoding and 301/302 redirects, and the
 * parameterless one also merges a linked .txt file into pages from certain hosts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
namespace dalridor
{
    /// <summary>
    /// Instance fields hold the state of the current request, and initurl and download overwrite
    /// them, so results must be read before the next initurl call.
    /// </summary>
    public class belnelix_http
    {

        public string sourceurl;
        /// <summary>
        /// Address text from domain2ip; on a lookup failure it holds the exception message instead,
        /// and download then fails when parsing it.
        /// </summary>
        public string ip;
        public int port;
        public string host;
        /// <summary>
        /// Path and query after the authority, sent as the request target in direct mode; '/' when
        /// the URL has none.
        /// </summary>
        public string childurl;
        /// <summary>
        /// Optional raw header block, decoded as GBK and sent verbatim after the request line in
        /// direct mode. Nothing is appended after it, so it must include Host and end with the
        /// blank line that closes the request.
        /// </summary>
        public byte[] gethttphead;
        /// <summary>
        /// Response body only; autodownload replaces it with the decompressed bytes when the
        /// response is gzip-encoded.
        /// </summary>
        public byte[] htmlcontent;
        /// <summary>
        /// Status line and headers up to and including the blank line, decoded as ASCII.
        /// </summary>
        public string httphead;
        /// <summary>
        /// An empty proxyip means a direct connection; otherwise every request goes to
        /// proxyip:proxyport.
        /// </summary>
        private string proxyip = "";
        private int proxyport = 80;
        /// <summary>
        /// Sent as the Referer header when set, as long as no custom header block is given.
        /// </summary>
        public string parenturl = null;
        public belnelix_http()
        {
            gethttphead = null;

        }
        public belnelix_http(byte[] gethead)
        {
            gethttphead = gethead;

        }
        public belnelix_http(string ip, int port)
        {
            proxyip = ip;
            proxyport = port;

        }

        /// <summary>
        /// Returns the number between the first two spaces of the status line, so 'HTTP/1.1 302
        /// Found' gives 302. An empty head, a missing space or a non-numeric field gives 0, and a
        /// null head or a failed parse reaches 0 through the catch.
        /// </summary>
        public int http_estate()
        {
            try
            {

                if (httphead == "")
                    return 0;
                int index = httphead.IndexOf(" ");
                if (index == -1)
                    return 0;
                string statuscode = httphead.Remove(0, index + 1);
                index = statuscode.IndexOf(" ");
                if (index == -1)
                    return 0;
                statuscode = statuscode.Remove(index);
                return Convert.ToInt32(statuscode);
            }
            catch
            {
                return 0;
            }
        }

        public string head_estateline(string sign)
        {
            try
            {

                char[] split = { '\r', '\n' };
                string[] a = httphead.Split(split);
                if (a.Length <= 1)
                    return "";
                sign += ":";
                for (int i = 1; i < a.Length; i++)
                {

                    int index = a[i].IndexOf(sign);
                    if (index == 0)
                    {
                        string r = a[i].Remove(0, sign.Length);
                        r = r.Trim();
                        return r;

                    }


                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        public static string getdomain(string url)
        {
            try
            {
                Regex r = new Regex("(?<=http://)[^/?]*");
                Match m = r.Match(url);
                if (m.Success)
                {
                    return (m.Value);

                }

                return null;
            }
            catch
            {
                return null;
            }
        }
        public bool initurl(string url)
        {
            bool r = false;
            sourceurl = "";
            ip = "";
            port = 0;
            host = "";
            childurl = "";
            this.htmlcontent = null;
            httphead = "";
            try
            {
                this.htmlcontent = null;
                httphead = "";

                Regex r1 = new Regex("(?<=http://)[^/?]*", RegexOptions.IgnoreCase);
                Match m = r1.Match(url);
                if (m.Success)
                {
                    // Everything after the authority becomes the request target, so a URL ending
                    // at the host gets '/', and one followed directly by a query such as '?id=1'
                    // keeps that query as it is.
                    childurl = url.Remove(0, m.Index + m.Length);
                    if (childurl.Length == 0)
                        childurl = "/";
                    string testip = m.Value;
                    char[] split = { ':' };
                    string[] aa = testip.Split(split);
                    if (aa.Length == 2)
                    {
                        port = Convert.ToInt32(aa[1]);
                    }
                    else
                    {
                        port = 80;
                    }
                    host = aa[0];
                    // Resolution happens here, but a DNS failure still returns true, so it shows
                    // up later as a download failure.
                    ip = domain2ip(aa[0]);
                    r = true;
                    sourceurl = url;
                    return r;
                }

                return r;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Sends one GET and reads the whole response, retrying on a fresh connection with a buffer
        /// ten times larger whenever socketreceive reports a full buffer (-2): 200000 bytes first,
        /// then 2000000, and so on. Returns false on a connection or receive failure, an empty
        /// response, or a response with no blank line after the headers.
        /// </summary>
        public bool download()
        {
            int packagesize = 20000;
            try
            {

                bool ifredo = true;
                int length = -1;
                byte[] content = null;
                while (ifredo)
                {
                    packagesize *= 10;

                    IPAddress address = null;
                    IPEndPoint endpoint = null;

                    if (proxyip == "")
                    {
                        address = IPAddress.Parse(this.ip);
                        endpoint
                        = new IPEndPoint(address, this.port);
                    }
                    else
                    {
                        address = IPAddress.Parse(proxyip);
                        endpoint
                        = new IPEndPoint(address, proxyport);
                    }

                    Socket curSocket = null;

                    // The socket is IPv4 only, which is why domain2ip prefers an IPv4 address.
                    curSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                           ProtocolType.Tcp);

                    curSocket.Connect(endpoint);
                    string messg;
                    if (proxyip == "")
                    {
                        // Without a custom header block a fixed header set is sent, with
                        // Connection: close so that the server ends the stream; socketreceive
                        // treats the close as the end of the response.
                        if (this.gethttphead == null)
                        {
                            if (parenturl == null)
                                messg = String.Format("GET {0} HTTP/1.0\r\nuser-agent: Opera/9.23 (Windows NT 5.1; U;zh-cn)\r\nAccept: */*\r\nHost: {1}\r\nConnection: close\r\n\r\n", childurl, host);
                            else
                                messg = String.Format("GET {0} HTTP/1.0\r\nReferer:{1}\r\nuser-agent: Opera/9.23 (Windows NT 5.1; U;zh-cn)\r\nAccept: */*\r\nHost: {2}\r\nConnection: close\r\n\r\n", childurl, parenturl, host);

                        }
                        else
                        {
                            messg = String.Format("GET {0} HTTP/1.0\r\n{1}",
                            childurl, Encoding.GetEncoding(936).GetString(gethttphead));
                        }

                    }
                    else
                    {
                        // Through a proxy the full source URL is the request target, as HTTP
                        // proxies expect, and neither the custom header block nor the Referer is
                        // used.
                        messg = String.Format("GET {0} HTTP/1.0\r\nuser-agent: Opera/9.23 (Windows NT 5.1; U;zh-cn)\r\nAccept: */*\r\nHost: {1}\r\nConnection: close\r\n\r\n", sourceurl, host);
                    }
                    byte[] SendMsg = Encoding.ASCII.GetBytes(messg);
                    curSocket.Send(SendMsg, SendMsg.Length, SocketFlags.None);
                    content = new byte[packagesize];
                    Array.Clear(content, 0, packagesize);

                    // length is the number of bytes received, -1 on timeout or error, or -2 when
                    // the buffer filled.
                    length = socketreceive(curSocket, content, packagesize);

                    curSocket.Shutdown(SocketShutdown.Both);
                    curSocket.Close();
                    if (length == -2)
                        ifredo = true;
                    else
                        ifredo = false;

                }
                if (length <= 0)
                    return false;
                byte[] sourcedoublenewline = System.Text.Encoding.ASCII.GetBytes("\r\n\r\n");
                // The head ends at the first '\r\n\r\n', and adding 4 puts the blank line in
                // httphead. If the blank line starts at 120 and 1120 bytes arrived, the head is
                // bytes 0 to 123 and the body is 996 bytes.
                int postion = belnelix_byte_function.bytestr(content, sourcedoublenewline);

                if (postion == -1)
                {
                    return false;
                }
                postion += 4;
                httphead = Encoding.ASCII.GetString(content, 0, postion);
                this.htmlcontent = new byte[length - postion];
                Array.Copy(content, postion, this.htmlcontent, 0, length - postion);
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Reads into content until the peer closes, the body matches Content-Length, or 10 seconds
        /// pass without data; each Poll waits at most one second. Returns the byte count, -1 on
        /// timeout or socket error, or -2 when the buffer is full so that the caller can retry with
        /// a larger one.
        /// </summary>
        public static int socketreceive(Socket client, byte[] content, int receivemaxlen)
        {

            long starttime = System.DateTime.UtcNow.Ticks;
            long currenttime = System.DateTime.UtcNow.Ticks;
            int sumlen = 0;
            int len = 0;
            byte[] sourcedoublenewline = System.Text.Encoding.ASCII.GetBytes("\r\n\r\n");
            byte[] newline = System.Text.Encoding.ASCII.GetBytes("\r\n");
            byte[] lengthmark = System.Text.Encoding.ASCII.GetBytes("Content-Length: ");
            // Ticks are 100 ns, so dividing by 10000000 gives seconds; starttime is reset after
            // each chunk, which makes this an idle timeout rather than a total one.
            while ((currenttime - starttime) / 10000000 < 10)
            {
                try
                {
                    if (client.Poll(1000000, SelectMode.SelectRead))
                    {

                        //字符流接收           
                        len = client.Receive(content, sumlen, receivemaxlen-sumlen, SocketFlags.None);
                        // Checked after Receive, so -2 is reported only on the pass after sumlen
                        // has reached the buffer size.
                        if(receivemaxlen==sumlen)
                            return -2;
                        // A zero-length read means the peer closed the connection, which ends a
                        // Connection: close response.
                        if (len == 0)
                            return sumlen;
                        sumlen += len;
                        len = 0;
                        starttime = System.DateTime.UtcNow.Ticks;

                        // Early finish: once the header end is found, the body length so far is
                        // compared with the value after 'Content-Length: ', which must appear in
                        // exactly that case with a single space. With the blank line at 150
                        // (length 154) and Content-Length 1000, the call returns when sumlen
                        // reaches 1154.
                        int length = belnelix_byte_function.bytestr(content, sourcedoublenewline);
                        if (length != -1)
                        {
                            length += 4;
                            int lengthpos = belnelix_byte_function.bytestr(content, lengthmark);
                            if (lengthpos != -1)
                            {
                                int bodylen = belnelix_byte_function.bytetoint(content, lengthpos + lengthmark.Length);
                                if (bodylen == sumlen - length)
                                    return sumlen;
                            }
                        }
                    }
                }
                catch
                {
                    return -1;
                }

                currenttime = System.DateTime.UtcNow.Ticks;
            }
            return -1;
        }

        /// <summary>
        /// The pattern is not anchored, so any string that contains four dot-separated numbers from
        /// 0 to 255 counts, not only a bare address.
        /// </summary>
        public static bool ifip(string str)
        {
            try
            {

                Regex re = new Regex("((?:(?:25[0-5]|2[0-4]\\d|((1\\d{2})|([1-9]?\\d)))\\.){3}(?:25[0-5]|2[0-4]\\d|((1\\d{2})|([1-9]?\\d))))");
                if (re.IsMatch(str))
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns str unchanged when ifip accepts it; otherwise resolves it through DNS and takes
        /// the first IPv4 address or, when there is none, the first address returned. Any failure,
        /// including an empty address list, returns the exception's message text instead of an
        /// address.
        /// </summary>
        public static string domain2ip(string str)
        {

            string Ip = "";
            if (ifip(str))
            {
                Ip = str;
                return Ip;
            }

            try
            {
                IPHostEntry obtainip = Dns.GetHostEntry(str);
                IPAddress[] address = obtainip.AddressList;
                Ip = address[0].ToString();
                foreach (IPAddress a in address)
                {
                    if (a.AddressFamily == AddressFamily.InterNetwork)
                    {
                        Ip = a.ToString();
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                Ip = e.Message;
            }



            return Ip;
        }

        /// <summary>
        /// Downloads sourceurl, following 301 and 302 redirects and decompressing gzip bodies, and
        /// returns true only on a final 200. if_form_feed is set to true once a redirect is seen,
        /// even when the chain fails later.
        /// </summary>
        public bool autodownload(ref bool if_form_feed)
        {
            int redirects = 0;
            if_form_feed = false;
            try
            {
                while (download())
                {
                    // redirects is checked after each successful download, so six redirects are
                    // followed, and the response reached after the sixth is discarded with a false
                    // result, even if it is a 200.
                    if (redirects > 5)
                        break;
                    int state = http_estate();
                    string contentencoding = head_estateline("Content-Encoding");
                    contentencoding = contentencoding.Trim();
                    // Content-Encoding must be exactly 'gzip'. The body is inflated 100 bytes at a
                    // time into memory and replaces htmlcontent before the status is acted on, so
                    // redirect bodies are decompressed too.
                    if (contentencoding == "gzip")
                    {
                        MemoryStream zipped = new MemoryStream();
                        zipped.Write(this.htmlcontent, 0, this.htmlcontent.Length);
                        zipped.Position = 0;
                        GZipStream unzip = new GZipStream(zipped, CompressionMode.Decompress);
                        MemoryStream unzipped = new MemoryStream();
                        byte[] buffer = new byte[100];
                        int readlen;
                        while ((readlen = unzip.Read(buffer, 0, 100)) != 0)
                        {
                            unzipped.Write(buffer, 0, readlen);
                        }
                        zipped.Close();
                        unzip.Close();
                        byte[] result = unzipped.ToArray();
                        unzipped.Close();
                        this.htmlcontent = null;
                        this.htmlcontent = result;
                    }
                    if (state == 200)
                        return true;
                    if (state == 301 || state == 302)
                    {
                        try
                        {
                            if_form_feed = true;
                            // The Location value is combined with the current sourceurl by
                            // html_operate.bytes_addhttp through GBK bytes, and initurl resets the
                            // fields for the next download. initurl's result is ignored, so a
                            // location it cannot parse ends the loop when the next download fails.
                            string location = head_estateline("Location");
                            string newurl = Encoding.GetEncoding(936).GetString(html_operate.bytes_addhttp(Encoding.GetEncoding(936).GetBytes(location), Encoding.GetEncoding(936).GetBytes(sourceurl)));
                            initurl(newurl);
                            redirects++;
                        }
                        catch
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Any other status ends with false, and its head and body remain in
                        // httphead and htmlcontent.
                        break;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Same download, gzip and redirect loop without the redirect flag. On a 200 from certain
        /// hosts it also looks for a linked .txt resource in the page and merges that text in.
        /// </summary>
        public bool autodownload()
        {
            int redirects = 0;
            try
            {
                while (download())
                {
                    if (redirects > 5)
                        break;
                    int state = http_estate();
                    string contentencoding = head_estateline("Content-Encoding");
                    contentencoding = contentencoding.Trim();
                    if (contentencoding == "gzip")
                    {
                        MemoryStream zipped = new MemoryStream();
                        zipped.Write(this.htmlcontent, 0, this.htmlcontent.Length);
                        zipped.Position = 0;
                        GZipStream unzip = new GZipStream(zipped, CompressionMode.Decompress);
                        MemoryStream unzipped = new MemoryStream();
                        byte[] buffer = new byte[100];
                        int readlen;
                        while ((readlen = unzip.Read(buffer, 0, 100)) != 0)
                        {
                            unzipped.Write(buffer, 0, readlen);
                        }
                        zipped.Close();
                        unzip.Close();
                        byte[] result = unzipped.ToArray();
                        unzipped.Close();
                        this.htmlcontent = null;
                        this.htmlcontent = result;
                    }
                    if (state == 200)
                    {
                        string contenttype;
                        string html;
                        ret_stringoperate found;
                        // IndexOf > 0 requires the name to appear after the start of host, so a
                        // subdomain matches but the bare name does not. The body is decoded as
                        // UTF-8 when the Content-Type value contains 'utf-8' (case-sensitive, and
                        // again not at index 0), and as GBK otherwise.
                        if (host.IndexOf("qidian.com") > 0 || host.IndexOf("qdmm.com") > 0)
                        {
                            contenttype = head_estateline("Content-Type");
                            html = "";
                            if (contenttype.IndexOf("utf-8") > 0)
                                html = Encoding.UTF8.GetString(this.htmlcontent);
                            else
                                html = Encoding.GetEncoding(936).GetString(this.htmlcontent);
                            // catchcontent gets start and end patterns around a script src that
                            // ends in .txt. When ret is 1, result serves as the URL stem and
                            // con_offset as the insertion point in html.
                            found = belnelix_distill_function.catchcontent(html, 0, "<script[\\S\\s]*?src=[\"'](?=[^>\"']*?txt|[^>\"']*?TXT)", "\\.txt[\"'][^>]*?>|\\.TXT[\"'][^>]*?>", false, false, false);
                            if (found.ret == 1)
                            {
                                string oldurl = sourceurl;
                                // The nested autodownload call reuses this object and overwrites
                                // host, ip, childurl, httphead and htmlcontent; only sourceurl is
                                // restored afterwards. On success the fetched text, decoded as
                                // GBK, is wrapped in the marker strings and inserted into the
                                // page, and the page is stored as GBK bytes either way.
                                initurl(found.result + ".txt");
                                if (autodownload())
                                {
                                    html = html.Insert(found.con_offset, String.Format("< down_2_ben >{0}< down_2_end >", Encoding.GetEncoding(936).GetString(this.htmlcontent)));
                                }
                                this.htmlcontent = Encoding.GetEncoding(936).GetBytes(html);
                                sourceurl = oldurl;
                            }
                        }
                        else if (host.IndexOf("bookabc.net") > 0)
                        {
                            contenttype = head_estateline("Content-Type");
                            html = "";
                            if (contenttype.IndexOf("utf-8", StringComparison.CurrentCultureIgnoreCase) > 0)
                                html = Encoding.UTF8.GetString(this.htmlcontent);
                            else
                                html = Encoding.GetEncoding(936).GetString(this.htmlcontent);
                            // For the host matched here, the script-call pattern yields a stem
                            // that is appended to a fixed text-server address. If that download
                            // succeeds the page is replaced entirely by the wrapped text,
                            // otherwise it is kept; either way it is stored as UTF-8, and
                            // sourceurl is not restored.
                            found = belnelix_distill_function.catchcontent(html, 0, "outputTxt\\([\"'](?=[^>\"']*?txt|[^>\"']*?TXT)", "\\.txt|\\.TXT", false, false, false);
                            if (found.ret == 1)
                            {
                                initurl("http://txt.exbib.net:8090/u/txt/" + found.result + ".txt");
                                if (autodownload())
                                {
                                    html = String.Format("< down_2_ben >{0}< down_2_end >", Encoding.GetEncoding(936).GetString(this.htmlcontent));
                                }
                            }
                            this.htmlcontent = Encoding.UTF8.GetBytes(html);
                        }
                        // Any other 200 returns with the body as received, after gzip handling.
                        return true;
                    }
                    if (state == 301 || state == 302)
                    {
                        try
                        {
                            // Redirects are resolved the same way as in the other overload, and
                            // initurl's result is ignored here as well.
                            string location = head_estateline("Location");
                            string newurl = Encoding.GetEncoding(936).GetString(html_operate.bytes_addhttp(Encoding.GetEncoding(936).GetBytes(location), Encoding.GetEncoding(936).GetBytes(sourceurl)));
                            initurl(newurl);
                            redirects++;
                        }
                        catch
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

    }
}
