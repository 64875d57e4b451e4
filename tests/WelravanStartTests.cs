using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using babygetname;
using dalridor;
using Xunit;

namespace tests
{
    /// <summary>The start behind the checks: initform on the shipped data; the paths that end the program run as a child process.</summary>
    [Collection("welravan")]
    public class WelravanStartTests
    {
        [Fact]
        public void InitformLoadsEveryListAndBuildsTheRequirements()
        {
            WelravanHarness w = WelravanHarness.Main;
            // Runs on the UI thread because it reads the form's fields and its Text.
            w.Run(() =>
            {
                mainform f = w.Form;
                Assert.NotNull(f.localdict.get_single_dict("王"));
                Assert.NotEmpty(f.localnames.list);
                Assert.NotEmpty(f.blessing_list.list);
                Assert.True(f.famouslist.getnum() > 0);
                Assert.NotNull(f.dictsound_list.getsound("wang2"));
                Assert.Contains("白羊座", w.Get<stars>("starlist").showhtml("白羊座"));
                Assert.True(w.Get<requirelist>("requirelists").change("坏名声屏蔽", true));
                Assert.Equal(0, f.usestyle);   // trial: no key
                Assert.StartsWith("新科技宝宝取名 v", f.Text);
            });
            // Messages holds every box text since the harness started, so this expects none shown
            // up to now.
            Assert.Empty(w.Messages);
        }

        /// <summary>
        /// Loads setting.ini from folder, after the child has written it.
        /// </summary>
        static project_parameter settings(string folder)
        {
            project_parameter p = new project_parameter();
            p.loadinifile(folder);
            return p;
        }

        /// <summary>
        /// One case deletes star.data and leaves nowtime empty; the other keeps every data file and
        /// stores a nowtime after the cut-off.
        /// </summary>
        [Theory]
        [InlineData("star.data", "", "星座文件不存在!")]
        [InlineData(null, "2016-2-1", "版本过期，请下载最新版")]
        public void MissingDataFileOrStoredTimeAfterTheCutOffEndsTheProgram(string missing, string nowtime, string message)
        {
            string folder = WelravanHarness.NewFolder(p => p.nowtime = nowtime);
            if (missing != null) File.Delete(Path.Combine(folder, "data", missing));
            int? exitcode;
            List<string> messages = WelravanHarness.RunProgram(folder, "update.invalid", 60, out exitcode);
            // A normal exit with code 0, and the box text that came first.
            Assert.Equal(0, exitcode);
            Assert.Equal(message, messages[0]);
            Assert.Equal(1, settings(folder).runtime);   // ended before Shown counts the start
        }

        [Fact]
        public void ReportReachesTheUpdateServerWhoseDateIsStoredAndExpiresTheVersion()
        {
            string folder = WelravanHarness.NewFolder(null), reports = Path.Combine(folder, "reports.txt");
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            ProcessStartInfo info = new ProcessStartInfo("python3", string.Format("-u \"{0}\" --port 8080 --reports \"{1}\"", Path.Combine(stubs, "stubs", "updateserver.py"), reports));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process server = Process.Start(info))
            {
                try
                {
                    // ReadLine blocks until the stub prints its first line; any other line fails
                    // here before the child starts.
                    Assert.Equal("listening on 127.0.0.1:8080", server.StandardOutput.ReadLine());   // port 8080 free
                    int? exitcode;
                    List<string> messages = WelravanHarness.RunProgram(folder, "127.0.0.1", 60, out exitcode);
                    // Ended in time. Not its code: after Environment.Exit on the report thread, Mono's GDI+
                    // finalizers may still fail while the window thread runs, and abort the process.
                    Assert.NotNull(exitcode);
                    Assert.Equal(new[] { "版本过期，http://www.babyname.example下载最新版" }, messages.GetRange(0, 1));
                    // The child runs on this machine, so its reported computermark must equal this
                    // process's GetCPUMD5, between tabs.
                    Assert.Contains("\tcomputermark=" + belnelix_user_code.GetCPUMD5() + "\t", File.ReadAllText(reports));
                    // The date the stub answered was stored as nowtime within the last five
                    // minutes.
                    Assert.InRange(Convert.ToDateTime(settings(folder).nowtime), DateTime.Now.AddMinutes(-5), DateTime.Now);
                }
                finally
                {
                    // Kills the stub only if still running, then waits so it has ended before
                    // disposal.
                    if (!server.HasExited) server.Kill();
                    server.WaitForExit();
                }
            }
        }
    }
}
