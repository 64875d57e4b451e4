/*
 * Runs a lucky-draw picker in WPF. Each control_randy wraps one Grid slot whose image, radio
 * button and text block it finds by name prefix. wpf_randy_select shuffles a list of names and
 * switches the slots between disabled, treasure-box, baby-picture and result views. Call
 * addcontrol for each slot grid and set exefilename, then init with the names, then
 * initrandyselect to draw; select takes the chosen slot position. With more than eight names the
 * first select only moves from boxes to pictures, and a later select reveals a name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.IO;

namespace babygetname
{
    /// <summary>
    /// A name paired with a random sort key that is used to shuffle the list.
    /// </summary>
    public class single_randy
    {
        public string totalname;
        public int index = 0;
    }
    public class control_randy
    {
        public Grid g_randy = null;
        public Image image_randy = null;
        public RadioButton rb_randy = null;
        public TextBlock tb_randy = null;

        /// <summary>
        /// Scans only the direct children of grandy; a child matches when its Name starts with the
        /// prefix, and a later match replaces an earlier one. It returns false unless all three
        /// controls were found, though g_randy is kept either way.
        /// </summary>
        public bool init(Grid grandy)
        {
            if (grandy == null) return false;
            this.g_randy = grandy;
            foreach (var oneuic in grandy.Children)
            {
                if (oneuic is Image)
                {
                    string name = (oneuic as Image).Name;
                    if (name.IndexOf("image_randy") == 0)
                    {
                        this.image_randy = oneuic as Image;
                    }
                }
                if (oneuic is RadioButton)
                {
                    string name = (oneuic as RadioButton).Name;
                    if (name.IndexOf("rb_randy") == 0)
                    {
                        this.rb_randy = oneuic as RadioButton;
                    }
                }
                if (oneuic is TextBlock)
                {
                    string name = (oneuic as TextBlock).Name;
                    if (name.IndexOf("tb_randy") == 0)
                    {
                        this.tb_randy = oneuic as TextBlock;
                    }
                }
            }
            if (this.g_randy == null || this.image_randy == null || this.rb_randy == null || this.tb_randy == null)
            {
                return false;
            }
            return true;
        }

        //0 不选 1 抽取 2显示
        public void show_0(int showstyle, string exefilename,int thispos)
        {
            // Style 0 disables the slot: it shows notuse.png, unchecks and hides the radio button
            // and disables the grid. Any other style shows box.png with a teaser label picked by
            // thispos, and a thispos outside 0 to 7 keeps the previous Content. Images load only
            // if the file exists under exefilename, which is used as a directory.
            if (showstyle == 0)
            {
                string picfilename = exefilename + "\\image\\babypic\\notuse.png";
                if (File.Exists(picfilename))
                {
                    BitmapImage temp = new BitmapImage();
                    temp.BeginInit();
                    temp.UriSource = new Uri(picfilename, UriKind.Absolute);
                    temp.EndInit();
                    image_randy.Source = temp;
                }
                this.rb_randy.IsChecked = false;
                this.rb_randy.Visibility = System.Windows.Visibility.Hidden;
                this.tb_randy.Visibility = System.Windows.Visibility.Hidden;
                this.g_randy.IsEnabled = false;
            }
            else
            {
                string picfilename = string.Format("{0}\\image\\babypic\\box.png", exefilename);
                if (File.Exists(picfilename))
                {
                    BitmapImage temp = new BitmapImage();
                    temp.BeginInit();
                    temp.UriSource = new Uri(picfilename, UriKind.Absolute);
                    temp.EndInit();
                    image_randy.Source = temp;
                }
                this.rb_randy.IsChecked = false;
                this.rb_randy.Visibility = System.Windows.Visibility.Visible;
                switch (thispos)
                {
                    case 0:
                        this.rb_randy.Content = "这是个宝盒";
                        break;
                    case 1:
                        this.rb_randy.Content = "选这个没错";
                        break;
                    case 2:
                        this.rb_randy.Content = "呵呵，选我吧";
                        break;
                    case 3:
                        this.rb_randy.Content = "亲，点我一下";
                        break;
                    case 4:
                        this.rb_randy.Content = "看过来";
                        break;
                    case 5:
                        this.rb_randy.Content = "选我";
                        break;
                    case 6:
                        this.rb_randy.Content = "必须点我一下";
                        break;
                    case 7:
                        this.rb_randy.Content = "我有内涵";
                        break;

                }
                this.tb_randy.Visibility = System.Windows.Visibility.Hidden;
                this.g_randy.IsEnabled = true;
            }
        }
        /// <summary>
        /// Style 0 gives the same disabled view as show_0, and style 1 shows baby_{pos}.png with a
        /// label for pos 0 to 7. Style 2 writes the chosen name into tb_randy and swaps the radio
        /// button for it, leaving the image and enabled state as they were. Any other style changes
        /// nothing.
        /// </summary>
        public void show(int showstyle, string exefilename,int pos,string name)
        {
            if (showstyle == 0)
            {
                string picfilename = exefilename + "\\image\\babypic\\notuse.png";
                if (File.Exists(picfilename))
                {
                    BitmapImage temp = new BitmapImage();
                    temp.BeginInit();
                    temp.UriSource = new Uri(picfilename, UriKind.Absolute);
                    temp.EndInit();
                    image_randy.Source = temp;
                }
                this.rb_randy.IsChecked = false;
                this.rb_randy.Visibility = System.Windows.Visibility.Hidden;
                this.tb_randy.Visibility = System.Windows.Visibility.Hidden;
                this.g_randy.IsEnabled = false;
            }
            else if (showstyle == 1)
            {
                string picfilename = string.Format("{0}\\image\\babypic\\baby_{1}.png", exefilename, pos);
                if (File.Exists(picfilename))
                {
                    BitmapImage temp = new BitmapImage();
                    temp.BeginInit();
                    temp.UriSource = new Uri(picfilename, UriKind.Absolute);
                    temp.EndInit();
                    image_randy.Source = temp;
                }
                this.rb_randy.IsChecked = false;
                this.rb_randy.Visibility = System.Windows.Visibility.Visible;
                switch (pos)
                {
                    case 0:
                        this.rb_randy.Content = "可爱";
                        break;
                    case 1:
                        this.rb_randy.Content = "早睡早起";
                        break;
                    case 2:
                        this.rb_randy.Content = "艺术范";
                        break;
                    case 3:
                        this.rb_randy.Content = "娱乐下";
                        break;
                    case 4:
                        this.rb_randy.Content = "天使";
                        break;
                    case 5:
                        this.rb_randy.Content = "休息了";
                        break;
                    case 6:
                        this.rb_randy.Content = "打电话";
                        break;
                    case 7:
                        this.rb_randy.Content = "飞翔";
                        break;

                }
                this.tb_randy.Visibility = System.Windows.Visibility.Hidden;
                this.g_randy.IsEnabled = true;
            }
            else if (showstyle == 2)
            {
                string temp = string.Format("你选择的名字：{0}", name);
                this.tb_randy.Text = temp;
                this.rb_randy.Visibility = System.Windows.Visibility.Hidden;
                this.tb_randy.Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
    public class wpf_randy_select
    {
        public string exefilename = "";
        /// <summary>
        /// Holds slots in the order addcontrol accepted them; a grid whose init fails is not added.
        /// </summary>
        private List<control_randy> controls = new List<control_randy>();
        public bool addcontrol(Grid item)
        {
            control_randy temp = new control_randy();
            if (temp.init(item) == true)
            {
                controls.Add(temp);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Both keys are non-negative Random.Next values, so the difference cannot overflow and the
        /// sort is ascending by key.
        /// </summary>
        private static int comparebyindex(single_randy x, single_randy y)
        {
            return x.index - y.index;
        }
        private List<single_randy> namelist = new List<single_randy>();
        //orderpos 开始抽取的时候0，未开始为1
        private int orderpos = 0;
        //盒子个数
        private int boxnum = 1;
        /// <summary>
        /// Shuffles by giving each name a random key and sorting on it, with the current
        /// millisecond (0 to 999) as seed. Up to eight names skip the box stage (orderpos 1, one
        /// box). More names start at orderpos 0 with one box per eight names rounded up, so 20
        /// names give 3 boxes.
        /// </summary>
        public void init(List<string> names)
        {
            namelist.Clear();
            Random ran = new Random(DateTime.Now.Millisecond);
            foreach (string one in names)
            {
                single_randy temp = new single_randy();
                temp.totalname = one;
                temp.index = ran.Next();
                this.namelist.Add(temp);
            }
            namelist.Sort(comparebyindex);
            if (namelist.Count <= 8)
            {
                orderpos = 1;
                boxnum = 1;
            }
            else
            {
                orderpos = 0;
                boxnum = (int)Math.Ceiling((double)namelist.Count / 8);

            }
        }
        //显示未抽取的情况，带宝盒，名字的数目可以被8整除
        public void initrandyselect()
        {
            // Before the draw the first boxnum slots show boxes and the rest are disabled.
            // Afterwards numper, the name count divided by boxnum, slots show pictures; with 20
            // names and 3 boxes, numper is 6 by integer division.
            if (orderpos == 0)
            {
                for (int i = 0; i < controls.Count; i++)
                {
                    if (i < boxnum)
                    {
                        controls[i].show_0(1, exefilename,i);
                    }
                    else
                    {
                        controls[i].show_0(0, exefilename,i);
                    }
                }
            }
            else
            {
                int numper = this.namelist.Count / boxnum;
                for (int i = 0; i < controls.Count; i++)
                {
                    if (i < numper)
                    {
                        controls[i].show(1, exefilename, i, "");
                    }
                    else
                    {
                        controls[i].show(0, exefilename, 0, "");

                    }
                }
            }

        }
        //选择名字
        public bool select(int pos)
        {
            //第一次选择，变为直接显示未抽取方式，返回false 表示并未选择名字
            if (orderpos == 0)
            {
                orderpos++;
                initrandyselect();
                return false;
            }
            //真正的选取了已经,返回true表示选择了一个名字
            int numper = this.namelist.Count / boxnum;
            // Reveals namelist[pos] from the shuffled order in slot pos and disables the other
            // first numper slots; if pos is not below the name count nothing changes, yet true is
            // still returned.
            if (this.namelist.Count > pos)
            {
                for (int i = 0; i < numper; i++)
                {
                    if (i == pos)
                    {
                        controls[pos].show(2, exefilename, 0, this.namelist[pos].totalname);
                    }
                    else
                    {
                        controls[i].show(0, exefilename, 0, "");
                    }
                }
            }
            return true;
        }
    }
}
