/*
 * Drives the welravan main form as a user would. A shared harness owns the form, runs code against
 * its controls, and answers each dialog with a callback registered before the click that opens it.
 * Reflection helpers reach private fields and event handlers by name. The guide fact walks the
 * baby-info wizard and the recommendation list on the shared form. The shortlist fact runs the
 * program twice as a child process, so the saved .user file must carry the list across restarts.
 * The last fact reads the HTML each detail tab was given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using babygetname;
using dalridor;
using Xunit;

namespace tests
{
    /// <summary>Guided recommendation, name details and the 备选 list, through mainform as Main creates it.</summary>
    [Collection("welravan")]
    public class WelravanGuideTests
    {
        /// <summary>
        /// Includes non-public members, so fields and handlers private to the forms can be reached.
        /// </summary>
        const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, any).GetValue(o); }
        /// <summary>
        /// Searches all nested controls and takes the first match.
        /// </summary>
        static T Find<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }
        /// <summary>
        /// Handlers receive a null sender and empty event args.
        /// </summary>
        static void Invoke(mainform f, string method) { f.GetType().GetMethod(method, any).Invoke(f, new object[] { null, EventArgs.Empty }); }
        static List<string> Rows(mainform f)
        {
            // Reads the text of each row's first cell.
            return Field<DataGridView>(f, "dgv_shownames").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
        }

        /// <summary>The candidate list as form_rateprogress builds it, when the 自助取名 dialogs left none.</summary>
        static void Candidates(mainform f)
        {
            // Returns at once when names are already loaded, so calling it again on the shared
            // form does not rebuild the list.
            if (f.allselectname.shownum() > 0) return;
            f.allselectname.init(f.projectparameter.surname, f.localnames, f.localdict, f.famouslist, f.words);
            f.allselectname.initrun(1);
        }

        [Fact]
        public void WizardPagesOnANewBabyInfoEndInRecommendationsFor王()
        {
            WelravanHarness w = WelravanHarness.Main;
            mainform f = w.Form;
            w.Run(() =>
            {
                // Starts on the guide tab with a new babyinfo and the saved flag at 0, so the
                // wizard begins from defaults.
                w.Get<TabControl>("tc_main").SelectedTab = w.Get<TabPage>("tp_nameguide");
                Candidates(f);
                f.babyinfo = new babyname_babyinfo();
                f.projectparameter.babyinfo = 0;
            });
            // 取消 on the first page abandons the walk: nothing saved, no recommendation buttons
            w.OnDialog<form_change_babyinfo>(d => Find<Button>(d, "btn_cancel").PerformClick());
            w.Call("btn_baby_setting_Click", null, EventArgs.Empty);
            Assert.Equal(0, f.projectparameter.babyinfo);
            Assert.False(w.Run(() => w.Get<Button>("btn_tuijian").Visible));

            List<int> pages = new List<int>();
            Action<form_change_babyinfo> page = null;
            // Each page arrives as a new dialog, so the callback records its page number and
            // registers itself again until the last page, 6.
            page = d =>
            {
                int n = d.babyinfo.changeoperate;
                pages.Add(n);
                if (n < 6) w.OnDialog(page);
                if (n == 0) { Find<RadioButton>(d, "rb_girl").Checked = true; Find<CheckBox>(d, "cb_sexname").Checked = true; }
                // Hour index 8 becomes 08:00:00 in the stored birthday.
                if (n == 1) { Find<RadioButton>(d, "rb_havebirthday").Checked = true; Find<DateTimePicker>(d, "dtp_birthday").Value = new DateTime(2012, 3, 15); Find<ComboBox>(d, "cbb_hour").SelectedIndex = 8; }
                // Only the last character of the father's name is expected to be stored.
                if (n == 2) { Find<TextBox>(d, "tb_fathersurname").Text = "王"; Find<TextBox>(d, "tb_fathername").Text = "建文"; }
                if (n == 3) Find<RadioButton>(d, "rb_famo_nodict").Checked = true;
                if (n == 5) Find<CheckBox>(d, "cb_blessing1").Checked = true;
                if (n == 6) Find<TextBox>(d, "tb_nousedict").Text = "明";
                // back once from the parents' page, which keeps what page 1 set
                Find<Button>(d, n == 6 ? "btn_ok" : (n == 2 && pages.Count == 3 ? "btn_front" : "btn_next")).PerformClick();
            };
            w.OnDialog(page);
            w.Call("btn_baby_setting_Click", null, EventArgs.Empty);

            // Back is pressed only on the first visit to page 2, when pages holds three entries,
            // which gives the repeated 1, 2 in the middle.
            Assert.Equal(new[] { 0, 1, 2, 1, 2, 3, 4, 5, 6 }, pages);
            babyname_babyinfo b = f.babyinfo;
            // rb_girl gives sex 2, and rb_famo_nodict gives fa_mo_dict 0.
            Assert.Equal(new object[] { 2, 1, "2012-03-15 08:00:00", "王", "文", 0, "明" },
                new object[] { b.sex, b.sexname, b.birthday, b.fathersurname, b.fathername, b.fa_mo_dict, b.nousedict });
            Assert.Equal((UInt64)2, b.blessing);
            // the five elements page starts from the birth chart: missing ones favoured, strong ones avoided
            chinesedatetime chart = new chinesedatetime();
            chart.calculate(new DateTime(2012, 3, 15, 8, 0, 0));
            wuhang birth = new wuhang();
            chart.getinfo(birth);
            for (int i = 0; i < 5; i++)
                Assert.Equal(new[] { birth.xi(i), birth.ji(i) }, new[] { b.get_usewuhang(i), b.get_usewuhang(i + 5) });
            Assert.Equal(1, f.projectparameter.babyinfo);
            Assert.True(File.Exists(Path.Combine(w.Folder, "userdata", "babyinfo.data")));

            // style1 is the recommendation count under the default order.
            int style1 = f.recommendname.shownum();
            List<string> first = w.Run(() => Rows(f));
            Assert.NotEmpty(first);
            Assert.True(first.Count <= 18 && first.All(n => n.StartsWith("王")));
            Assert.True(w.Run(() => w.Get<Button>("btn_tuijian").Visible && w.Get<Button>("btn_commentinit").Visible));
            // 更换一批 goes through the list in batches of 18 and starts over after the last
            for (int i = 0; i < (style1 + 17) / 18; i++) w.Call("btn_tuijian_Click", null, EventArgs.Empty);
            Assert.Equal(first, w.Run(() => Rows(f)));
            // 五行排序 lists again with style 3, whose score limit is lower; 推荐排序 goes back to style 1
            w.Run(() => w.Get<RadioButton>("rb_paixu3").Checked = true);
            Assert.True(f.recommendname.shownum() > style1);
            w.Run(() => w.Get<RadioButton>("rb_paixu1").Checked = true);
            // The list is rebuilt on each order change, so the count returns to style1.
            Assert.Equal(style1, f.recommendname.shownum());

            // a double-click opens the details of the row's name
            string opened = null;
            // The dialog records which name it opened and closes at once.
            w.OnDialog<shownameinfo>(d => { opened = d.sur + d.childname; d.Close(); });
            // Choosing row 1 rather than row 0 shows that the handler uses the current cell.
            w.Run(() => { DataGridView grid = w.Get<DataGridView>("dgv_shownames"); grid.CurrentCell = grid.Rows[1].Cells[0]; });
            w.Call("dgv_shownames_CellDoubleClick", null, null);
            Assert.Equal(w.Run(() => Rows(f))[1], opened);

            // 初始化 undoes it all
            w.Call("btn_babyinfo_init_Click", null, EventArgs.Empty);
            Assert.Equal(0, f.projectparameter.babyinfo);
            // Initialising restores the defaults: flag 0, sex 1, an empty grid and hidden buttons.
            Assert.Equal(1, f.babyinfo.sex);
            Assert.Empty(w.Run(() => Rows(f)));
            Assert.False(w.Run(() => w.Get<Button>("btn_tuijian").Visible));
        }

        /// <summary>Child process: welravan as Main starts it; once shown, the recommendation for the default baby
        /// info and the 备选 operations named in a[1..] (add0, add1: 加入备选 on that row; del0: 删除单个 on the
        /// first; clear: 清空备选), printing lb_waitselect after each; closing then saves the .user file.</summary>
        internal static void ShortlistChild(string[] a)
        {
            // Runs in its own process, so each run starts from the files the previous run left.
            // a[0] sets serverip; the caller passes a name under the reserved .invalid domain,
            // which never resolves.
            mainform f = new mainform();
            f.serverip = a[0];
            typeof(WelravanHarness).GetMethod("Answer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { f, null, true });
            // Work starts in Shown, after loading has restored the shortlist that the first
            // printed line reports.
            f.Shown += (s, e) =>
            {
                ListBox wait = Field<ListBox>(f, "lb_waitselect");
                Console.WriteLine("restored:" + string.Join(",", wait.Items.Cast<object>()));
                Candidates(f);
                Invoke(f, "button1_Click");
                DataGridView grid = Field<DataGridView>(f, "dgv_shownames");
                foreach (string op in a.Skip(1))
                {
                    // The digit after add picks the row, so add1 selects row 1.
                    if (op.StartsWith("add")) { grid.CurrentCell = grid.Rows[op[3] - '0'].Cells[0]; Invoke(f, "加入备选ToolStripMenuItem_Click"); }
                    if (op == "del0") { wait.SelectedIndex = 0; Invoke(f, "删除单个ToolStripMenuItem_Click"); }
                    if (op == "clear") Invoke(f, "清空备选ToolStripMenuItem1_Click");
                    Console.WriteLine(op + ":" + string.Join(",", wait.Items.Cast<object>()));
                }
                // Closing ends Application.Run, so the process exits.
                f.Close();
            };
            Application.Run(f);
        }

        static Dictionary<string, string> RunShortlist(string folder, params string[] ops)
        {
            int? exitcode;
            List<string> output = WelravanHarness.RunChild(folder, 120, out exitcode,
                new[] { "WelravanGuideTests.ShortlistChild", "update.invalid" }.Concat(ops).ToArray());
            // A null exit code means the child did not end.
            if (exitcode == null) Assert.Fail("the program did not end");
            Dictionary<string, string> lines = new Dictionary<string, string>();
            // Only lines with a colon are kept, keyed by the text before the first colon; a later
            // line with the same key replaces an earlier one.
            foreach (string l in output.Where(l => l.Contains(":")))
                lines[l.Substring(0, l.IndexOf(':'))] = l.Substring(l.IndexOf(':') + 1);
            return lines;
        }

        static List<string> Saved(string folder)
        {
            userselectresult saved = new userselectresult();
            // The file is named after the surname.
            Assert.True(saved.loadfromfile_Compress(Path.Combine(folder, "userdata", "王.user")));
            return saved.list;
        }

        [Fact]
        public void ShortlistMenusChangeTheListAndTheSavedUserFile()
        {
            string folder = WelravanHarness.NewFolder(null);
            Dictionary<string, string> run = RunShortlist(folder, "add0", "add1", "del0");
            string[] added = run["add1"].Split(',');
            // Two adds give two names, and del0 removes the first, leaving the second name added.
            Assert.Equal(new[] { 1, 2, 1 }, new[] { "add0", "add1", "del0" }.Select(op => run[op].Split(',').Length));
            Assert.Equal(added[1], run["del0"]);
            // The list shows full names, but the file keeps them without the one-character
            // surname.
            Assert.Equal(new[] { added[1].Substring(1) }, Saved(folder));

            // after a restart the list holds the saved name; 清空备选 empties it and the file
            run = RunShortlist(folder, "clear");
            // After the restart the saved name is back until clear removes it from both the list
            // and the file.
            Assert.Equal(added[1], run["restored"]);
            Assert.Equal("", run["clear"]);
            Assert.Empty(Saved(folder));
        }

        internal static string Html(WebBrowser wb)
        {
            // Mono's WebBrowser shows nothing here and keeps the stream it was given.
            MemoryStream data = (MemoryStream)typeof(WebBrowser).GetField("data", any).GetValue(wb);
            // The text is decoded as GBK, and a missing stream gives an empty string.
            return data == null ? "" : Encoding.GetEncoding(936).GetString(data.ToArray());
        }

        [Fact]
        public void ShownameinfoFillsItsTabsForOneName()
        {
            WelravanHarness w = WelravanHarness.Main;
            Dictionary<string, string> tabs = new Dictionary<string, string>();
            List<string> famous = null;
            w.OnDialog<shownameinfo>(d =>
            {
                foreach (string wb in new[] { "wb_estimate", "wb_critique", "wb_dictinfo", "wb_wuhang", "wb_famous" })
                    tabs[wb] = Html(Find<WebBrowser>(d, wb));
                famous = Find<DataGridView>(d, "dgv_famous").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
                tabs["title"] = d.Text;
                d.Close();
            });
            // The dialog is opened directly for one name, with the main form and the local names
            // it reads from.
            w.Run(() => new shownameinfo { sur = "王", childname = "翔", main = w.Form, localnames = w.Form.localnames }.ShowDialog());
            Assert.Equal("王翔 名字详情", tabs["title"]);
            Assert.Contains("总分", tabs["wb_estimate"]);
            Assert.Contains("2011年全国统计", tabs["wb_critique"]);
            Assert.Contains("翔", tabs["wb_dictinfo"]);
            Assert.Contains("王翔</font><font size=2>五行分析", tabs["wb_wuhang"]);
            Assert.Contains("刘翔", famous);
            Assert.Contains(famous[0] + " 相关简介", tabs["wb_famous"]);
        }
    }
}
