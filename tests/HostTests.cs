using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using babygetname;
using c_namefunction;
using dalridor;
using WFApp_SqlCon;
using Xunit;

namespace tests
{
    /// <summary>
    /// The jobs that talk to something outside the project, run against the stand-ins in stubs/
    /// (started here on a free port of 127.0.0.1) and against the MariaDB that .ci/run sets up.
    /// </summary>
    public class HostTests
    {
        const string mariadb = "Driver={MariaDB Unicode};Server=localhost;Database=dalridor_test;Uid=dalridor;Pwd=dalridor;";

        sealed class standin : IDisposable
        {
            Process process;
            public int port;

            public standin(string script, string option, string dir)
            {
                string stubs = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
                ProcessStartInfo info = new ProcessStartInfo("python3", string.Format("-u \"{0}\" --port 0 {1} \"{2}\"", Path.Combine(stubs, "stubs", script), option, dir));
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                process = Process.Start(info);
                port = Convert.ToInt32(process.StandardOutput.ReadLine().Split(':')[1]);
            }

            public void Dispose()
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        static string get(string url)
        {
            belnelix_http http = new belnelix_http();
            http.initurl(url);
            Assert.True(http.autodownload());
            return Encoding.GetEncoding(936).GetString(http.htmlcontent);
        }

        [Fact]
        public void UpdateServerOffersNewerVersionAndRefusesActivation()
        {
            using (standin server = new standin("updateserver.py", "--reports", Path.Combine(TempFolder.Create(), "reports.txt")))
            {
                // w_main.countusernamethread: version.html read by versionupdate.
                versionupdate version = new versionupdate();
                Assert.True(version.initfromhtml(get(string.Format("http://127.0.0.1:{0}/version.html", server.port))));
                Assert.True(version.needupdte("1.0.0.0"));
                Assert.StartsWith("http://", version.getupdateurl());

                // w_check_userstyle.user_register (a WPF window, not run here) sends this request
                // and takes only a 20-character reply as a key.
                string reply = get(string.Format("http://127.0.0.1:{0}/update?codeinfo={1}&computermark=MMMMMMMMMJ&edition=1.0.0.0", server.port, "ABCDEFGHIJ0123456789"));
                Assert.Contains(reply, new[] { "error01", "error02", "error03", "error04" });
            }
        }

        [Fact]
        public async Task FileStoreGivesBackUploadByItsIds()
        {
            using (standin server = new standin("fileserver.py", "--store", TempFolder.Create()))
            {
                byte[] content = new byte[300000];
                new Random(5).NextBytes(content);
                con_server_single store = new con_server_single("127.0.0.1", server.port, "babyname");
                // refercontenttoserver retries without end on any failure.
                Task<string> upload = Task.Run(() => store.refercontenttoserver(content));
                Assert.Same(upload, await Task.WhenAny(upload, Task.Delay(30000)));
                string ids = await upload;
                Assert.Matches("^fid=[0-9]{10}&rid=[0-9A-Za-z]{10}$", ids);
                store.closecon();

                con_server_single reader = new con_server_single("127.0.0.1", server.port, "babyname");
                Assert.Equal(content, reader.getcontentforserveroncetry(ids));
                // Ids nothing was stored under give null, not an empty array.
                Assert.Null(reader.getcontentforserveroncetry("fid=0000000000&rid=AAAAAAAAAA"));
            }
        }

        [Fact]
        public void SolarTimeWestOf120IsEarlier()
        {
            DateTime clock = new DateTime(2024, 2, 11, 12, 0, 0);
            // 30 degrees west of 120°E is two hours of mean solar time; in mid-February the
            // equation of time takes about 14 minutes more.
            Assert.Equal(clock.AddHours(-2), countsolartime.falsesolartime(90, clock));
            DateTime solar = countsolartime.solartime(90, clock);
            Assert.InRange(solar, clock.AddMinutes(-135), clock.AddMinutes(-133));
        }

        [Fact]
        public void SqlConKeepsBinaryRow()
        {
            SqlCon sql = new SqlCon();
            Assert.True(sql.mysqlConnect(mariadb));
            string table = "hosts_" + Guid.NewGuid().ToString("N");
            try
            {
                Assert.True(sql.ExcSql("CREATE TABLE " + table + " (id INT AUTO_INCREMENT PRIMARY KEY, title VARCHAR(50), data BLOB)"));
                byte[] data = new byte[] { 0, 255, 1, 128, 0, 39, 92 };
                Assert.True(sql.savebinary("INSERT INTO " + table + " (title, data) VALUES (?, ?)", data, "@data", "宝宝", "@title"));

                DataSet rows = sql.selectData("SELECT title FROM " + table);
                Assert.Equal("宝宝", rows.Tables[0].Rows[0]["title"]);
                Assert.Equal(data, sql.getbinary("SELECT data FROM " + table));
                // gettb first runs SET NAMES GBK (which this ODBC driver refuses), then its own query.
                Assert.Equal("宝宝", sql.gettb("SELECT title FROM " + table, 0, 10, "t").Rows[0][0]);
            }
            finally
            {
                sql.ExcSql("DROP TABLE " + table);
                sql.CloseConnect();
            }
        }
    }
}
