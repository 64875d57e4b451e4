/*
 * Drives mainform's evaluation, birthday and reading tools: text boxes are set on the UI thread,
 * the click handler is called through the harness, and results are read back from rendered HTML
 * through WelravanGuideTests.Html or from grids and fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    /// <summary>Name evaluation, birthday analysis and reading aloud, through mainform as Main creates it.</summary>
    [Collection("welravan")]
    public class WelravanToolTests
    {
        [Fact]
        public void EvaluationTabScoresATypedNameAndFindsFamousNamesakes()
        {
            WelravanHarness w = WelravanHarness.Main;
            w.Run(() =>
            {
                // Selects the evaluation tab before typing the name.
                w.Get<TabControl>("tc_main").SelectedTab = w.Get<TabPage>("tp_checkname");
                w.Get<TextBox>("tb_surname").Text = "王";
                w.Get<TextBox>("tb_name").Text = "翔";
            });
            w.Call("btn_estimate_Click", null, EventArgs.Empty);
            // Kept to compare with the estimate for the same name typed with spaces.
            string estimate = w.Run(() => WelravanGuideTests.Html(w.Get<WebBrowser>("wb_nameestimate_estimateshow")));
            Assert.Contains("总分", estimate);
            Assert.Contains("翔", w.Run(() => WelravanGuideTests.Html(w.Get<WebBrowser>("wb_dict_infoshow"))));
            Assert.Contains("刘翔", w.Run(() => w.Get<DataGridView>("dgv_nameestimate_similarname").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList()));

            // Spaces typed around the names change neither the estimate nor the namesakes.
            w.Run(() => { w.Get<TextBox>("tb_surname").Text = " 王"; w.Get<TextBox>("tb_name").Text = "翔 "; });
            w.Call("btn_estimate_Click", null, EventArgs.Empty);
            // Identical HTML shows the added spaces change nothing in the estimate.
            Assert.Equal(estimate, w.Run(() => WelravanGuideTests.Html(w.Get<WebBrowser>("wb_nameestimate_estimateshow"))));
            Assert.Contains("刘翔", w.Run(() => w.Get<DataGridView>("dgv_nameestimate_similarname").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList()));
        }

        [Fact]
        public void BirthdayAnalysisShowsThePillarsAndTheStarSign()
        {
            WelravanHarness w = WelravanHarness.Main;
            // 16:00 on 2024-02-04 is before 立春 (16:27): still the 癸卯 year and the 乙丑 month.
            w.Run(() => { w.Get<TextBox>("tb_birthday").Text = "2024-02-04"; w.Get<ComboBox>("cbb_time").SelectedIndex = 16; });
            w.Call("btn_jisuan_Click", null, EventArgs.Empty);
            string bazi = w.Run(() => WelravanGuideTests.Html(w.Get<WebBrowser>("wb_showbazi")));
            // The four pillars must appear as adjacent cells of one row, in this order.
            Assert.Contains("<td>癸卯</td><td>乙丑</td><td>戊戌</td><td>庚申</td>", bazi);
            Assert.Contains("水瓶座", w.Run(() => WelravanGuideTests.Html(w.Get<WebBrowser>("wb_star_show"))));
        }

        [Fact]
        public void ReadingANameAloudPlaysItsSound()
        {
            WelravanHarness w = WelravanHarness.Main;
            // The current player object; a new one shows the name was played.
            object before = w.Get<object>("sndPlayer");
            w.Run(() => { w.Get<TextBox>("tb_surname").Text = "王"; w.Get<TextBox>("tb_name").Text = "浩宇"; });
            w.Call("btn_read_Click", null, EventArgs.Empty);
            // The player thread takes the name's WAV from the queue and plays it through a new SoundPlayer.
            Stopwatch time = Stopwatch.StartNew();
            // Polls every 100 ms for up to 20 s until the player thread replaces sndPlayer.
            while (ReferenceEquals(w.Get<object>("sndPlayer"), before) && time.Elapsed.TotalSeconds < 20)
                Thread.Sleep(100);
            Assert.NotSame(before, w.Get<object>("sndPlayer"));
            // No recorded box asked for input, so both names were read from the text boxes.
            Assert.DoesNotContain(w.Messages, m => m.Contains("请输入"));
        }
    }
}
