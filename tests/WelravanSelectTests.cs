/*
 * Drives the shared mainform through WelravanHarness: a test sets radio buttons and text boxes on
 * the UI thread, calls private click handlers by name, and registers a one-shot dialog handler
 * before the call that opens that dialog. The candidate list file userdata/王.data is deleted, or
 * rewritten with another version string, to force a rebuild, and a rebuild is detected by
 * form_rateprogress appearing. Filters are checked through totalcanuse and the names left in
 * dgv_selectname_show. The three menu tools are checked by filling their dialogs inside the
 * handler, then reading the result before closing them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using babygetname;
using Xunit;

namespace tests
{
    /// <summary>Self-service selection and the menu tools behind the checks, through mainform as Main creates it.</summary>
    [Collection("welravan")]
    public class WelravanSelectTests
    {
        /// <summary>
        /// Reads any instance field of any form, public or private, by reflection; the harness's
        /// Get only reaches mainform, so dialogs need this. An unknown name makes GetField return
        /// null and GetValue throw a NullReferenceException.
        /// </summary>
        static T field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Reads the grid on the UI thread and drops the first character of each first-column
        /// value, e.g. "王浩宇" gives "浩宇"; an empty cell value would throw here.
        /// </summary>
        static string[] shownnames(WelravanHarness w)
        {
            return w.Run(() => w.Get<DataGridView>("dgv_selectname_show").Rows.Cast<DataGridViewRow>()
                .Select(row => row.Cells[0].Value.ToString().Substring(1)).ToArray());
        }

        [Fact]
        public void CandidateListIsBuiltSavedAndLoadedAgainAndAStaleFileIsBuiltAnew()
        {
            WelravanHarness w = WelravanHarness.Main;
            mainform f = w.Form;
            string file = Path.Combine(f.inifilepath, "userdata", "王.data");
            // Checking rb_boy first makes the later rb_girl assignment a real change, since a
            // RadioButton raises CheckedChanged only when Checked actually changes.
            w.Run(() => w.Get<RadioButton>("rb_boy").Checked = true);
            w.Call("button3_Click_1", null, EventArgs.Empty);
            // Deleted after the handler call, so the next gender choice cannot load the file and
            // has to build the list again.
            File.Delete(file);
            bool progress = false;
            // The handler is removed by the harness after one use, so it is registered again below
            // for the second build.
            w.OnDialog<form_rateprogress>(dialog => progress = true);
            // 女性: built with its progress, saved, then loaded by main_select_run and sorted for girls.
            w.Run(() => w.Get<RadioButton>("rb_girl").Checked = true);
            Assert.True(progress);
            // The saved file must load back with the form's FileVersion, the same check the stale
            // file below fails.
            Assert.True(new selectnamelist().loadfromfile_Compress(file, f.FileVersion));
            // All local names are candidates when no filter is set.
            Assert.Equal(f.localnames.list.Count, f.allselectname.shownum());
            Assert.Equal("女性", w.Run(() => w.Get<DataGridView>("dgv_selectname_show").Rows[0].Cells[2].Value));

            // A file of another version fails to load: main_select_run drops it and the list is built anew.
            f.allselectname.savetofile_Compress(file, "0.0.0.0");
            // Reset so the assert below proves a second build, not the first.
            progress = false;
            w.OnDialog<form_rateprogress>(dialog => progress = true);
            w.Run(() => w.Get<RadioButton>("rb_boy").Checked = true);
            Assert.True(progress);
            Assert.True(new selectnamelist().loadfromfile_Compress(file, f.FileVersion));
            Assert.Equal("男性", w.Run(() => w.Get<DataGridView>("dgv_selectname_show").Rows[0].Cells[2].Value));
            Assert.Equal(f.localnames.list.Count, w.Get<int>("totalcanuse"));
        }

        [Fact]
        public void RadicalsChosenInTheDialogAndADragonYearChoiceNarrowTheGrid()
        {
            WelravanHarness w = WelravanHarness.Main;
            mainform f = w.Form;
            w.Call("button3_Click_1", null, EventArgs.Empty);
            // The unfiltered count is the upper bound that the narrowed counts below must stay
            // under.
            int all = w.Get<int>("totalcanuse");

            // 取消 keeps the radicals; 水 then 确定 hands them back and the grid keeps only names with one.
            w.OnDialog<form_select_busou>(dialog => field<Button>(dialog, "btn_cancel").PerformClick());
            w.Call("btn_selectname_busouchange_Click", null, EventArgs.Empty);
            Assert.Equal("", w.Run(() => w.Get<TextBox>("tb_selectname_busou").Text));
            w.OnDialog<form_select_busou>(dialog =>
            {
                field<Button>(dialog, "btn_shui").PerformClick();
                field<Button>(dialog, "btn_ok").PerformClick();
            });
            w.Call("btn_selectname_busouchange_Click", null, EventArgs.Empty);
            Assert.Equal("冫氵水雨", w.Run(() => w.Get<TextBox>("tb_selectname_busou").Text));
            int water = w.Get<int>("totalcanuse");
            // Between 1 and all - 1: the radical filter removes some names but not every one.
            Assert.InRange(water, 1, all - 1);
            // Each shown name needs at least one character whose dictionary radical (busou) is
            // among the four chosen.
            Assert.All(shownnames(w), name => Assert.Contains(name, c => "冫氵水雨".Contains(f.localdict.get_single_dict(c.ToString()).busou)));

            // Dragon year, the last choice (日月): the filters are reset first, then the 日 and 月 radicals apply.
            w.OnDialog<form_year_select>(dialog =>
            {
                field<ComboBox>(dialog, "cbb_selectyearitem").SelectedIndex = 4;
                field<Button>(dialog, "btn_ok").PerformClick();
            });
            w.Call("btn_longbaobao_Click", null, EventArgs.Empty);
            Assert.Equal("日月", w.Run(() => w.Get<TextBox>("tb_selectname_busou").Text));
            Assert.InRange(w.Get<int>("totalcanuse"), 1, all - 1);
            Assert.All(shownnames(w), name => Assert.Contains(name, c => "日月".Contains(f.localdict.get_single_dict(c.ToString()).busou)));
            // Called again so the shared form is left after the same call the tests start with.
            w.Call("button3_Click_1", null, EventArgs.Empty);
        }

        [Fact]
        public void DictionaryPoemAndKnowledgeFormsShowContent()
        {
            WelravanHarness w = WelravanHarness.Main;
            string dict = null, poem = null, topic = null, knowledge = null;
            // Runs on the UI thread from the harness's timer; the dialog must be closed here or
            // the Call below times out after 60 s.
            w.OnDialog<form_show_dict>(dialog =>
            {
                field<TextBox>(dialog, "tb_dict").Text = "浩";
                field<Button>(dialog, "btn_search").PerformClick();
                dict = field<TextBox>(dialog, "tb_dictinfo").Text;
                dialog.Close();
            });
            w.Call("汉语字典ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("浩 拼音:hào", dict);
            Assert.Contains("部首:氵", dict);
            Assert.Contains("水大", dict);

            w.OnDialog<form_show_poem>(dialog =>
            {
                TreeView tree = field<TreeView>(dialog, "tv_poem");
                // Selecting the node is all it takes: the test reads tb_poemshow right after, so
                // it relies on the dialog filling it on selection.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "唐").Nodes.Cast<TreeNode>().First(n => n.Text == "柳宗元");
                poem = field<TextBox>(dialog, "tb_poemshow").Text;
                dialog.Close();
            });
            w.Call("古今诗词ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("江雪\r\n唐·柳宗元", poem);
            Assert.Contains("独钓寒江雪", poem);

            w.OnDialog<form_knowledge>(dialog =>
            {
                ListBox titles = field<ListBox>(dialog, "lb_title");
                // The last title is taken, so the test needs no knowledge of any title's text.
                titles.SelectedIndex = titles.Items.Count - 1;
                topic = titles.Items[titles.SelectedIndex].ToString();
                knowledge = field<TextBox>(dialog, "tb_content").Text;
                dialog.Close();
            });
            w.Call("toolStripMenuItem2_Click", null, EventArgs.Empty);
            knowledgelist shipped = new knowledgelist();
            // The shipped file is loaded on its own, so the expected text comes from the same data
            // the dialog reads.
            Assert.True(shipped.loadfromfile_Compress(Path.Combine(w.Folder, "data", "knowledge.data")));
            Assert.StartsWith(topic + "\r\n\r\n", knowledge);
            // Compares only the first stored line, trimmed of the '\r' and spaces that Split('\n')
            // leaves.
            Assert.Contains(shipped.getcontent(topic).Split('\n')[0].Trim(), knowledge);
        }
    }
}
