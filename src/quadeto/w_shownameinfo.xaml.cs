/*
 * Shows the full details of one surname and name in a window. The caller sets main, surname, name
 * and totalwuhang first, because the handlers read the dictionaries, lists and settings held by
 * main. On load the window hides, runs a modal loader that is given this window, and then relies
 * on famouslist having been filled by threadloadnameinfo. It then builds one row per famouslist
 * entry, fills each rich text box from wpf_showinfo_function and getwuhang, draws totalwuhang, and
 * becomes visible. Selecting a row shows that entry's details, and commands close the window or
 * read the name aloud.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using babygetname;

namespace quadeto
{
    public partial class w_shownameinfo : Window
    {
        public w_main main = null;
        public String surname = "";
        public String name = "";
        public wuhang totalwuhang = null;
        /// <summary>
        /// Rows of lb_show_famousperson are added in this list's order, which lets the selection
        /// handler index it by SelectedIndex.
        /// </summary>
        private List<singlefamous> famouslist = null;

        public w_shownameinfo()
        {
            InitializeComponent();
        }

        private void w_close(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        // 朗读姓名
        private void window_read(object sender, EventArgs e)
        {
            // Each character of the full name is looked up on its own, characters missing from the
            // dictionary are skipped, and the found entries go to getnamesound with the surname
            // length.
            String totalname = this.surname + this.name;
            List<single_dict> dicts = new List<single_dict>();
            foreach (char c in totalname)
            {
                single_dict single = this.main.localdict.get_single_dict(c.ToString());
                if (single != null) dicts.Add(single);
            }
            this.main.addread(this.main.dictsound_list.getnamesound(dicts, this.surname.Length));
        }

        private void w_shownameinfo_load(object sender, RoutedEventArgs e)
        {
            // Stays hidden while ShowDialog blocks on the loader and while the content below is
            // built, and is shown only at the end.
            this.Visibility = Visibility.Hidden;
            w_loadnameinfo loader = new w_loadnameinfo();
            loader.showinfo = this;
            loader.Owner = this;
            loader.ShowDialog();

            // With no entries only the text block is shown; otherwise the list box is shown and
            // rebuilt.
            if (this.famouslist.Count == 0)
            {
                this.tb_show_similarfamous.Visibility = Visibility.Visible;
            }
            else
            {
                this.lb_show_famousperson.Visibility = Visibility.Visible;
                this.lb_show_famousperson.Items.Clear();
                foreach (singlefamous famous in this.famouslist)
                {
                    // Each row is a two-column grid: an auto-width column with the name at size
                    // 20, and a default star column with the wrapped detail text at size 14.
                    Grid grid = new Grid();
                    ColumnDefinition column = new ColumnDefinition();
                    column.Width = GridLength.Auto;
                    grid.ColumnDefinitions.Add(column);
                    grid.ColumnDefinitions.Add(new ColumnDefinition());

                    TextBlock text = new TextBlock();
                    text.TextWrapping = TextWrapping.Wrap;
                    text.FontFamily = new FontFamily("宋体,Times New Roman");
                    text.FontSize = 20;
                    text.Text = famous.famousname;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    Grid.SetColumn(text, 0);
                    grid.Children.Add(text);

                    text = new TextBlock();
                    text.TextWrapping = TextWrapping.Wrap;
                    text.FontFamily = new FontFamily("宋体,Times New Roman");
                    text.FontSize = 14;
                    text.Text = famous.wpf_show_name();
                    Grid.SetColumn(text, 1);
                    grid.Children.Add(text);

                    this.lb_show_famousperson.Items.Add(grid);
                }
                this.lb_show_famousperson.SelectedIndex = 0;
            }

            // Each rich text box is cleared and refilled with the blocks of a document built by
            // wpf_showinfo_function.
            this.shownamemeaning.Document.Blocks.Clear();
            this.shownamemeaning.Document.Blocks.AddRange(wpf_showinfo_function.show_name_meaning(this.main.localdict, this.surname, this.name).Blocks.ToArray());

            this.shownameusecount.Document.Blocks.Clear();
            this.shownameusecount.Document.Blocks.AddRange(wpf_showinfo_function.show_name_usecount(this.main.localnames, this.surname, this.name).Blocks.ToArray());

            this.showauthorreview.Document.Blocks.Clear();
            this.showauthorreview.Document.Blocks.AddRange(wpf_showinfo_function.show_name_authorreview(this.main.localdict, this.surname, this.name).Blocks.ToArray());

            wpf_showinfo_function.drawwuhangintoImage(this.drawwuhang, this.totalwuhang);
            // The wuhang text is built from the whole name and then turned into a document for the
            // box.
            String wuhanginfo = this.getwuhang(this.surname + this.name, this.main.localdict, this.main.babyinfo);
            this.rtb_wuhanginfo.Document.Blocks.Clear();
            this.rtb_wuhanginfo.Document.Blocks.AddRange(wpf_showinfo_function.show_name_wuhanginfo(wuhanginfo).Blocks.ToArray());

            this.synthesizeshow.Document.Blocks.Clear();
            this.synthesizeshow.Document.Blocks.AddRange(wpf_showinfo_function.show_name_synthesize(this.main.localdict, this.surname, this.name, this.main.words, this.main.localnames, this.main.blessing_list, this.main.famouspersonlist).Blocks.ToArray());

            this.Visibility = Visibility.Visible;
            this.main.Focus();
            // The tab chosen last time, kept in main.projectvalue.infoselectindex, is selected
            // again.
            this.infotab.SelectedIndex = this.main.projectvalue.infoselectindex;
        }

        // 生成姓名五行说明
        public String getwuhang(String totalname, dictlist localdict, WpfBabyInfo babyinfo)
        {
            // Builds plain text: a reminder when no birthday is set, then one dictionary line per
            // character, with each character's wuhang values summed into namewuhang.
            StringBuilder ret = new StringBuilder(1024);
            if (babyinfo.getbirthday() == "")
            {
                ret.Append("温馨提示：五行打分必须结合宝宝的生辰，请通过取名向导设置宝宝出生时间。");
            }
            ret.AppendFormat("{0}五行：\r\n", totalname);
            ret.Append("（汉字五行共有3种划分方式，以下按部首划分）\r\n");

            wuhang namewuhang = new wuhang();
            foreach (char c in totalname)
            {
                wuhang singlewuhang = new wuhang();
                ret.Append(localdict.wpf_outwuhang(c.ToString(), singlewuhang));
                namewuhang.add(singlewuhang);
            }
            ret.AppendFormat("姓名五行:{0}\r\n", namewuhang.outshow());

            // An empty birthday string means the birthday is unset and skips the whole birth part.
            if (babyinfo.getbirthday() != "")
            {
                chinesedatetime datetime = new chinesedatetime();
                // Both strings must parse with Convert.ToDateTime; the applied time goes first and
                // the entered birthday second.
                datetime.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                wuhang birthwuhang = new wuhang();
                datetime.getinfo(birthwuhang);
                // When the strings are equal, the date is shown formatted to the hour; otherwise
                // the applied string is printed as stored under a true solar time label.
                if (babyinfo.getbirthday() == babyinfo.getapplybirthday())
                {
                    ret.AppendFormat("生辰:{0}\r\n", Convert.ToDateTime(babyinfo.getapplybirthday()).ToString("yyyy年MM月dd日H点"));
                }
                else
                {
                    ret.AppendFormat("生辰（真太阳时）:{0}\r\n", babyinfo.getapplybirthday());
                }
                // Line-break tags are stripped because this text is plain.
                ret.Append(birthwuhang.namesuggest().Replace("<br/>", ""));
                // Adding the birth values before the last three lines makes the combined line, the
                // score and the scoring text cover name and birth together.
                namewuhang.add(birthwuhang);
                ret.AppendFormat("综合五行:{0}\r\n", namewuhang.outshow());
                ret.AppendFormat("平衡打分:{0}\r\n", namewuhang.marking());
                ret.Append(namewuhang.markingstr());
            }
            return ret.ToString();
        }

        public void threadloadnameinfo()
        {
            // Touches no controls; it only stores the lookup result that the load handler reads.
            this.famouslist = this.main.famouspersonlist.showsimilarfamousperson(this.surname, this.name, this.main.localdict, this.main.dictsoundgroup);
        }

        private void lb_showfamousperson_click(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Returns quietly when the list is empty, nothing is selected (-1), or the index
                // passes the end of famouslist.
                if (this.lb_show_famousperson.Items.Count == 0) return;
                int index = this.lb_show_famousperson.SelectedIndex;
                if (index == -1) return;
                if (this.famouslist.Count <= index) return;

                singlefamous famous = this.famouslist[index];
                FlowDocument doc = new FlowDocument();
                Paragraph paragraph;
                Run run;
                if (famous == null)
                {
                    paragraph = new Paragraph();
                    run = new Run("名人未选择");
                    paragraph.Inlines.Add(run);
                    doc.Blocks.Add(paragraph);
                }
                else
                {
                    paragraph = new Paragraph();
                    paragraph.FontWeight = FontWeights.Bold;
                    run = new Run(String.Format("{0}相关简介：", famous.famousname));
                    paragraph.Inlines.Add(run);
                    doc.Blocks.Add(paragraph);

                    paragraph = new Paragraph();
                    // An empty picture URL skips the image. Otherwise the picture is loaded from
                    // an absolute URI into a figure 120 wide, anchored at the page's left, with
                    // the info text flowing beside it.
                    if (famous.famouspicurl != "")
                    {
                        Image image = new Image();
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.UriSource = new Uri(famous.famouspicurl, UriKind.Absolute);
                        bitmap.EndInit();
                        image.Source = bitmap;
                        BlockUIContainer container = new BlockUIContainer();
                        container.Child = image;
                        Figure figure = new Figure();
                        figure.Width = new FigureLength(120);
                        figure.Padding = new Thickness(10);
                        figure.HorizontalAnchor = FigureHorizontalAnchor.PageLeft;
                        figure.Blocks.Add(container);
                        paragraph.Inlines.Add(figure);
                    }
                    run = new Run(String.Format("{0}", famous.famousinfo));
                    paragraph.Inlines.Add(run);
                    doc.Blocks.Add(paragraph);
                }
                this.rtb_show_famous.Document.Blocks.Clear();
                this.rtb_show_famous.Document.Blocks.AddRange(doc.Blocks.ToArray());
            }
            catch (Exception ex)
            {
                // Any failure, such as a malformed picture URL that new Uri rejects, shows only
                // the exception's Source.
                MessageBox.Show(ex.Source, "错误警告");
            }
        }

        // 打开五行帮助页面
        private void gotohtml(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Opens the help page with the system's default handler; if that fails, a message
                // asks the user to open the site by hand.
                System.Diagnostics.Process.Start("http://www.namehelp.example/wuhanghelp/wuhangcatalog.html");
            }
            catch
            {
                MessageBox.Show("打开官网失败,请手动至http://www.namehelp.example");
            }
        }

        private void CommandBinding_closewindow_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Both commands are enabled only while this window is active.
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
            this.Close();
        }

        private void CommandBinding_readwindow_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The read handler ignores its arguments, so null is passed for both.
            this.window_read(null, null);
        }
    }
}
