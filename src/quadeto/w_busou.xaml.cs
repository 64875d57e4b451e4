/*
 * A WPF dialog edits a selection of busou entries, held as TextBlocks in show_selectbusou, and
 * hands them back to the caller through busou and inputsuc. On load the selected list is rebuilt
 * from the busou string, and the stroke list is filled if the combo box already has an index.
 * Entries reach the selected list in three ways: copied from the stroke list (show_busou), typed
 * into addsinglebusou, or added from a fixed preset string. Choosing a selected entry fills dicts
 * from localdict. input_ok joins the entries back into busou and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;

namespace quadeto
{
    /// <summary>
    /// w_busou.xaml 的交互逻辑
    /// </summary>
    public partial class w_busou : Window
    {
        /// <summary>
        /// Set only by input_ok. The caller should read busou only when this is true.
        /// </summary>
        public bool inputsuc = false;
        /// <summary>
        /// Must be set before the window loads, because both the stroke list and the character list
        /// read from it.
        /// </summary>
        public babygetname.dictlist localdict = null;
        public string busou = "";

        public w_busou()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Because the selected list is seeded from busou, a caller can prefill the dialog by
        /// setting busou before showing the window.
        /// </summary>
        private void w_message_load(object sender, RoutedEventArgs e)
        {
            // Fills the stroke list if an index is already selected; otherwise it returns at once.
            cbb_selectbusou_DropDownClosed(null,null);
            // busou is split into single characters. A multi-character entry joined by input_ok
            // therefore comes back as separate entries.
            foreach (var each in busou)
            {
                TextBlock tb = new TextBlock();
                tb.TextWrapping = TextWrapping.Wrap;
                tb.FontFamily = new FontFamily("宋体,Times New Roman");
                tb.FontSize = 14;
                tb.Text = each.ToString();
                this.show_selectbusou.Items.Add(tb);
            }

            this.addsinglebusou.Focus();
        }

        /// <summary>
        /// Closing here leaves inputsuc false and busou holding whatever the caller set.
        /// </summary>
        private void close_input(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void input_ok(object sender, RoutedEventArgs e)
        {
            // busou is reset so that the joined text replaces the old value instead of being
            // appended to it. Entries keep their list order, so "木" followed by "氵" gives "木氵".
            busou = "";
            for (int i = 0; i < show_selectbusou.Items.Count; i++)
            {
                TextBlock tb = show_selectbusou.Items[i] as TextBlock;
                // Entries are concatenated with no separator.
                busou +=  tb.Text;
            }
            this.inputsuc = true;
            this.Close();
        }


        private void cbb_selectbusou_DropDownClosed(object sender, EventArgs e)
        {
            // Also called from w_message_load with null arguments, which this handler never reads.
            if (this.cbb_selectbusoubihua.SelectedIndex == -1) return;

            babygetname.busoulist busoulist = new babygetname.busoulist();
            // SelectedIndex is zero-based, so index 0 requests 1 stroke.
            List<string> re = busoulist.getbihua(localdict, this.cbb_selectbusoubihua.SelectedIndex + 1);


            // The list is cleared before refilling, so choosing a new stroke count replaces the
            // shown entries.
            this.show_busou.Items.Clear();
            foreach (string s in re)
            {
                TextBlock tb = new TextBlock();
                tb.TextWrapping = TextWrapping.Wrap;
                tb.FontFamily = new FontFamily("宋体,Times New Roman");
                tb.FontSize = 14;
                tb.Text = s;
                show_busou.Items.Add(tb);
            }
            
        }

        /// <summary>
        /// Copies the highlighted entry of show_busou into the selected list. A new TextBlock is
        /// built because a WPF element can belong to only one logical parent, so one element can't
        /// sit in both lists.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (this.show_busou.SelectedIndex == -1) return;
            TextBlock tb = this.show_busou.Items[show_busou.SelectedIndex] as TextBlock;
            string tbstr = tb.Text;

            bool contain = false;
            // Duplicates are judged by exact text, and an existing entry is not added again.
            for (int i = 0; i < show_selectbusou.Items.Count; i++)
            {
                TextBlock tbtemp = show_selectbusou.Items[i] as TextBlock;
                if (tbtemp.Text == tbstr)
                {
                    contain = true;
                    break;
                }
            }

            if (!contain)
            {
                TextBlock newtb = new TextBlock();
                newtb.TextWrapping = TextWrapping.Wrap;
                newtb.FontFamily = new FontFamily("宋体,Times New Roman");
                newtb.FontSize = 14;
                newtb.Text = tbstr;
                this.show_selectbusou.Items.Add(newtb);
            }

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

            if (this.show_selectbusou.SelectedIndex == -1)
                return;

            // Removes only the highlighted entry. With nothing highlighted, the early return
            // leaves the list unchanged.
            this.show_selectbusou.Items.RemoveAt(this.show_selectbusou.SelectedIndex);
        }

        private void show_selectbusou_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Removing the selected item triggers this with index -1, which leaves the character
            // list unchanged.
            if (show_selectbusou.SelectedIndex == -1) return;

            TextBlock tb = this.show_selectbusou.Items[show_selectbusou.SelectedIndex] as TextBlock;
            string tbstr = tb.Text;

            // localdict must not be null at this point, or the call throws. The result fills
            // dicts, and the old contents are cleared first.
            List<string> nowshow =  localdict.getbusoudict(tbstr);
            this.dicts.Items.Clear();
            foreach (string s in nowshow)
            {
                TextBlock tb1 = new TextBlock();
                tb1.TextWrapping = TextWrapping.Wrap;
                tb1.FontFamily = new FontFamily("宋体,Times New Roman");
                tb1.FontSize = 14;
                tb1.Text = s;
                dicts.Items.Add(tb1);
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            string tbstr = this.addsinglebusou.Text;
            // Typed text is added as one entry even if it has several characters.
            if (tbstr.Length == 0) return;

            // Uses the same exact-text duplicate check as Button_Click.
            bool contain = false;
            for (int i = 0; i < show_selectbusou.Items.Count; i++)
            {
                TextBlock tbtemp = show_selectbusou.Items[i] as TextBlock;
                if (tbtemp.Text == tbstr)
                {
                    contain = true;
                    break;
                }
            }

            if (!contain)
            {
                TextBlock newtb = new TextBlock();
                newtb.TextWrapping = TextWrapping.Wrap;
                newtb.FontFamily = new FontFamily("宋体,Times New Roman");
                newtb.FontSize = 14;
                newtb.Text = tbstr;
                this.show_selectbusou.Items.Add(newtb);
            }

            // The box is cleared even when the typed text was already selected and so not added.
            this.addsinglebusou.Text = "";
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // Each preset button hands a fixed character string to addbusou. The other preset
            // handlers below differ only in the string they pass.
            string addstr = "匕刀刂弋钅金";
            addbusou(addstr);
        }
        private void addbusou(string addstr)
        {
            // Each character is added separately, in string order, skipping those already
            // selected.
            foreach (var c in addstr)
            {
                string s = c.ToString();
                // The check runs against the current list, which includes characters added earlier
                // in this same call. A character repeated within addstr is therefore added once.
                bool contain = false;
                for (int i = 0; i < show_selectbusou.Items.Count; i++)
                {
                    TextBlock tbtemp = show_selectbusou.Items[i] as TextBlock;
                    if (tbtemp.Text == s)
                    {
                        contain = true;
                        break;
                    }
                }

                if (!contain)
                {
                    TextBlock newtb = new TextBlock();
                    newtb.TextWrapping = TextWrapping.Wrap;
                    newtb.FontFamily = new FontFamily("宋体,Times New Roman");
                    newtb.FontSize = 14;
                    newtb.Text = s;
                    this.show_selectbusou.Items.Add(newtb);
                }
            }
        }

        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            string addstr = "艹禾瓜米木竹";
            addbusou(addstr);
        }

        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            string addstr = "冫氵水雨";
            addbusou(addstr);
        }

        private void Button_Click_6(object sender, RoutedEventArgs e)
        {
            string addstr = "灬火日光";
            addbusou(addstr);
        }

        private void Button_Click_7(object sender, RoutedEventArgs e)
        {
            string addstr = "土山石玉";
            addbusou(addstr);
        }

        private void input_clear(object sender, RoutedEventArgs e)
        {
            // Only the on-screen selection is cleared. busou and inputsuc stay unchanged until
            // input_ok runs.
            this.show_selectbusou.Items.Clear();
        }
        //添加快捷键ESC退出界面
        private void CommandBinding_closewindow_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Escape closes the window only while it is active.
            if (this.IsActive)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void CommandBinding_closewindow_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Closing through Escape, like close_input, does not set inputsuc.
            this.Close();
        }
    }

}
