using System;
using System.IO;
using babygetname;
using dalridor;
using Xunit;

namespace tests
{
    /// <summary>W1 behind the checks: initform on the shipped data; the paths that end the program run as a child process.</summary>
    [Collection("welravan")]
    public class WelravanStartTests
    {
        [Fact]
        public void InitformLoadsEveryListAndBuildsTheRequirements()
        {
            WelravanHarness w = WelravanHarness.Main;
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
            Assert.Empty(w.Messages);
        }
    }
}
