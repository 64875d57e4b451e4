/*
 * Runs the main window of a baby-naming program. On load it prepares per-user folders under
 * Documents, reads the settings and saved baby info, loads the name and dictionary data through
 * modal dialogs, and builds the candidate pool for the baby's surname. It then shows nine name
 * slots filled page by page by a recommender. Recommendations come either from the baby info or
 * from a requirelist that the requirement-tab handlers edit, and nearly every change ends in
 * initrecommendandshow, which rebuilds the list and redraws the current page. A shortlist of
 * chosen names (userselect) is displayed, read aloud through a locked queue drained by a playback
 * thread, and written to disk on close. A second thread fetches version information and a server
 * time, repeating every two minutes until it obtains a time, and it can end the process; the
 * usestyle mode set at startup decides which actions are allowed.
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
using System.Windows.Shapes;
using System.IO;
using System.Threading;
using babygetname;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using dalridor;

namespace quadeto
{
    /// <summary>
    /// w_main.xaml 的交互逻辑
    /// </summary>
    public partial class w_main : System.Windows.Window
    {
        //debug不为0表示为debug模式
        private int debug = 0;

        /// <summary>
        /// Only builds the XAML tree and wires the handlers. Paths, data files, the recommender and
        /// both worker threads are set up later in Window_Loaded, so fields such as exefilepath,
        /// userdatapath and wpfrecommend stay null until that handler has run.
        /// </summary>
        public w_main()
        {
            InitializeComponent();
        }

        #region 用户数据

        #region 用户路径

        //用户目录
        public string user_file_path;
        /// <summary>
        /// Per-user data folder, the wpfuserdata subfolder of user_file_path. The saved baby info,
        /// the shortlist file and the per-surname candidate file are all built from this path, so
        /// it must be set before any of them is read or written.
        /// </summary>
        public string userdatapath;

        //可执行文件目录
        public string exefilepath;

        //版本号
        public string FileVersion;

        //使用样式
        public int usestyle = 0;

        /// <summary>
        /// Settings object read from user_file_path during Window_Loaded, before the mode dialog
        /// that receives it. Its readsound, saveselect and ifshowupdate flags are compared with 1
        /// by handlers in this window. The settings tab writes changes back with saveinifile.
        /// </summary>
        public project_parameter projectvalue = new project_parameter();

        /// <summary>
        /// Captured once when the window object is constructed, before Window_Loaded runs.
        /// </summary>
        DateTime nowtime = DateTime.Now;
        /// <summary>
        /// Reference time for the expiry check in countusernamethread.
        /// </summary>
        DateTime musetupdatetime = Convert.ToDateTime("2015-1-1");
        #endregion

        #region  消息队列
        //消息队列
        Queue<Stream> readqueue = new Queue<Stream>();

        //锁定的添加
        public void addread(Stream read)
        {
            // addread is called from UI handlers while getread runs on the playback thread.
            // Queue<T> does no locking of its own, so addread, getread and clearread all take this
            // same lock on readqueue.
            lock (readqueue)
            {
                // A null stream is dropped here, so callers can pass the result of getnamesound
                // without checking it.
                if (read == null) return;
                readqueue.Enqueue(read);
            }
        }
        //锁定的获取
        private Stream getread()
        {
            lock (readqueue)
            {
                try
                {
                    // Returns null when the queue is empty. readthread treats null as nothing to
                    // play.
                    if (readqueue.Count > 0)
                    {
                        // Hands back the oldest clip, so names play in the order their buttons
                        // were pressed.
                        return readqueue.Dequeue();
                    }
                    return null;
                }
                catch
                {
                    // An exception while dequeuing is also reported as null, so the playback loop
                    // just sleeps and polls again instead of stopping.
                    return null;
                }
            }
        }

        /// <summary>
        /// Discards every clip still waiting, under the same lock, without playing any of them. A
        /// clip the player has already taken from the queue keeps playing until PlaySync returns.
        /// </summary>
        private void clearread()
        {
            lock (readqueue)
            {
                readqueue.Clear();
            }
        }

        //声音播放器
        private System.Media.SoundPlayer sndPlayer = null;
        //将流转成byteArray
        private byte[] streamtobyte(Stream i)
        {
            // Rewinds before and after reading, so the SoundPlayer built from the same stream
            // starts at its first byte. The cast to int limits this to streams shorter than 2 GB.
            byte[] by = new byte[i.Length];
            i.Seek(0, System.IO.SeekOrigin.Begin);
            i.Read(by, 0, (int)i.Length);
            i.Seek(0, System.IO.SeekOrigin.Begin);
            return by;
        }

        /// <summary>
        /// Plays queued streams one at a time on its own thread. PlaySync blocks until a clip ends,
        /// so names queued in quick succession are read in order rather than cut off. An empty
        /// queue is polled every 100 ms. Any exception pauses for 1 s and restarts the loop.
        /// </summary>
        private void readthread()
        {
            while (true)
            {
                try
                {
                    //不断循环播放
                    while (true)
                    {
                        // Does not block: getread returns at once, with null when nothing is
                        // queued, and the 100 ms sleep below sets the polling rate.
                        Stream read = getread();
                        if (read == null)
                        {
                            Thread.Sleep(100);
                            continue;
                        }
                        //获取读取时间
                        //声音长度
                        byte[] byvalue = streamtobyte(read);
                        // The stream is first copied into a byte array so singlewav can parse the
                        // clip and report its length through time(). streamtobyte leaves the
                        // stream rewound, so the player built from the same stream below still
                        // starts at the first byte.
                        singlewav t = new singlewav();
                        t.initfrombyte(byvalue);
                        int readtime = t.time();
                        readtime += 500;
                        // A new SoundPlayer is made for each clip and disposed once PlaySync
                        // returns. The field sndPlayer therefore holds only the most recent
                        // player.
                        sndPlayer = new System.Media.SoundPlayer(read);
                        sndPlayer.PlaySync();
                        sndPlayer.Dispose();
                    }
                }
                catch
                {
                    // A stream that failed while playing has already been dequeued. After the
                    // pause the loop moves on to the next clip rather than retrying the same one.
                    Thread.Sleep(1000);
                }
            }
        }

        #endregion

        //警报信息
        //1:用户目录创建失败
        //4:宝宝信息文件保存失败
        //8:名字显示控件初始化失败
        public int warningcode = 0;
        /// <summary>
        /// Set whenever a warningcode bit is set.
        /// </summary>
        public Boolean referwarning = false;

        //系统版本号
        public string SystemVersion = "";

        
        /// <summary>
        /// Label for the load step in progress. This starting text stays until load_data_fromfile
        /// replaces it at its first step, and that method overwrites it again before reading each
        /// later file.
        /// </summary>
        public string initloaddes = "加载《取名资料库》...";


        //取名资料数据
        public wordlist words = new wordlist();
        //优化后的字典
        public babygetname.dictlist localdict = new dictlist();
        /// <summary>
        /// Name data read from names.data when debug is 0. allselectname.init takes it to build the
        /// candidate pool, and shownamelistinfo asks it for the poem line of a name.
        /// </summary>
        public babygetname.namelist localnames = new namelist();
        /// <summary>
        /// Pronunciation groups from soundgroup.data. famouspersonlist.initfromfile takes this
        /// object as an argument, so load_data_fromfile reads it before the famous-person file.
        /// </summary>
        public babygetname.wpf_sound_similar dictsoundgroup = new babygetname.wpf_sound_similar();
        /// <summary>
        /// Famous-person data, built by initfromfile from famous.data together with localdict and
        /// dictsoundgroup.
        /// </summary>
        public babygetname.wpf_babyname_famous famouspersonlist = new babygetname.wpf_babyname_famous();
        //取名候选库
        public babygetname.selectnamelist allselectname = new selectnamelist();

        //祝福词列表
        public dalridor.blessinglist blessing_list = new dalridor.blessinglist();

        /// <summary>
        /// Source of the spoken clips. getnamesound turns a list of dictionary entries plus the
        /// surname length into a stream, and addread queues that stream for the playback thread.
        /// </summary>
        public dictsoundlist dictsound_list = new dictsoundlist();

        /// <summary>
        /// Area data read from area.data and passed to every w_guide page that init_babyinfo opens.
        /// </summary>
        public dalridor.baby_area_list areadata = new dalridor.baby_area_list();

        //宝宝信息
        public babygetname.WpfBabyInfo babyinfo = new WpfBabyInfo();

        //姓名需求
        public babygetname.requirelist userrequire = null;

        /// <summary>
        /// While false, the requirement handlers return at once. init_require clears it during a
        /// reset.
        /// </summary>
        public bool showclickchange = true;
        //用户选中的名字
        public babygetname.wpf_userselectresult userselect = new babygetname.wpf_userselectresult();       
        //用户选中列表是否已从文件加载
        private bool userselectloaded = false;


        //9个姓名显示列表
        public control_shownamelist shownamelist = new control_shownamelist();

        //8个姓名查看列表
        public wpf_randy_select userrandyselect = new wpf_randy_select();

        //姓名推荐
        public babygetname.wpf_recommend wpfrecommend = null;

        /// <summary>
        /// Stays null until the update thread finds a newer version. timer_Tick checks it every two
        /// seconds on the UI thread and reads getversion from it.
        /// </summary>
        public versionupdate needupdate = null;
        /// <summary>
        /// A DispatcherTimer raises Tick on the UI thread, so timer_Tick can change controls and
        /// open dialogs directly, without Invoke.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();

        #endregion

        /// <summary>
        /// selectstyle is the index of the t_baby_info tab. 0 ranks by baby info using sortstyle.
        /// Any other value filters by userrequire using sexsortstyle.
        /// </summary>
        public void initrecommendandshow(int sortstyle,int selectstyle,int sexsortstyle)
        {
            if (selectstyle == 0)
            {
                // Ranks the candidate pool against the current baby info in the chosen sort order.
                // sexsortstyle plays no part on this path.
                wpfrecommend.getlistbaseofbabyinfo(allselectname, babyinfo, localdict, sortstyle);
            }
            else
            {
                // The requirement path passes userrequire and the sex filter and ignores
                // sortstyle. Window_Loaded creates userrequire just before the first rebuild, so
                // after startup it is not null here.
                wpfrecommend.getlistbaseofrequire(allselectname, userrequire, localdict,sexsortstyle);
            }
        }

        /// <summary>
        /// 生成推荐列表并显示当前页
        /// </summary>
        private void initrecommendandshow()
        {
            // Builds the list inside a modal dialog, then shows the page the recommender is on.
            // tb_pagenum is 1-based while getpage is 0-based: getpage 0 shows "1".
            w_init_recommend initwindow = new w_init_recommend();
            // The dialog receives this window and the three style values before it is shown.
            // ShowDialog blocks until it closes, and the page below is drawn from the recommender
            // afterwards.
            initwindow.main = this;
            initwindow.sortstyle = getsortstyle();
            initwindow.sexsortstyle = getsexsortstyle();
            initwindow.selectstyle = t_baby_info.SelectedIndex;
            initwindow.Owner = this;
            initwindow.ShowDialog();
            // showatpage fills the slots in shownamelist for the recommender's current page and
            // returns the summary text. The t_baby_info tab index tells it which of the two
            // sources built the list.
            tb_recommend_info.Text = wpfrecommend.showatpage(shownamelist, babyinfo, userselect, localdict, t_baby_info.SelectedIndex, this);
            tb_pagenum.Text = (wpfrecommend.getpage() + 1).ToString();
        }

        /// <summary>
        /// 0 is recommended order, 1 random, 2 five-element order.
        /// </summary>
        private int getsortstyle()
        {
            // 0 stays when the recommended-order radio is checked, and also when neither of the
            // other two radios is checked.
            int sortstyle = 0;
            if (rb_randon.IsChecked==true)
            {
                sortstyle = 1;
            }
            else if (rb_Taoism.IsChecked == true)
            {
                sortstyle = 2;
            }
            return sortstyle;
        }

        /// <summary>
        /// Reads the sex radios on the requirement tab and turns them into the filter passed on the
        /// requirement path.
        /// </summary>
        private int getsexsortstyle()
        {
            // 1 is boy and 2 is girl. The initial value is always overwritten.
            int sexsortstyle = 1;
            // Any state other than the boy radio being checked, including both radios clear,
            // yields 2.
            if (rb_require_boysex.IsChecked == true)
            {
                sexsortstyle = 1;
            }
            else 
            {
                sexsortstyle = 2;
            }
            return sexsortstyle;
        }

        /// <summary>
        /// Shows the baby info panel and sets the buttons for the current state. On its first run
        /// it also loads the saved shortlist, which is why Window_Loaded calls it before
        /// show_select_name. It runs again after each edit or reset of the baby info.
        /// </summary>
        public void showbabyinfobutton()
        {
            try
            {
                //加载用户选中列表
                string selectfilename = string.Format("{0}\\userselect.user", userdatapath);
                // Reads the saved shortlist only the first time this runs.
                if (!userselectloaded && File.Exists(selectfilename))
                {
                    // The load result is ignored. A failed read leaves userselect as it was, and
                    // the flag below is set anyway, so the file is not tried again during this
                    // run.
                    userselect.loadfromfile_Compress(selectfilename);
                }
                userselectloaded = true;

                // The old text is cleared first, so the repeated calls after each edit or reset do
                // not pile up copies of the info.
                f_showbabyinfo.Document.Blocks.Clear();
                // ToArray takes a snapshot of the generated blocks before they are added to the
                // displayed document.
                f_showbabyinfo.Document.Blocks.AddRange(babyinfo.showbabyinfo(localdict).Blocks.ToArray());
                // ifinit 0 means no baby info yet. The button then offers the guide, and the reset
                // button and sort box are hidden.
                if (babyinfo.ifinit == 0)
                {
                    // One button serves both jobs. init_babyinfo reads babyinfo.ifinit to decide
                    // whether the click needs mode 10.
                    btn_changebabyinfo.Content = "取名导向";
                    btn_init_babyinfo.Visibility = Visibility.Hidden;
                    gb_sortstyle.Visibility = Visibility.Hidden;
                }
                else
                {
                    btn_changebabyinfo.Content = "修改宝宝信息";
                    btn_init_babyinfo.Visibility = Visibility.Visible;
                    gb_sortstyle.Visibility = Visibility.Visible;
                }
            }
            catch(Exception ee)
            {
                // Shows only the stack trace, without the exception message. Controls keep
                // whatever state they reached before the failure.
                MessageBox.Show("初始宝宝信息错误！" + ee.StackTrace);
            }
        }

        //加载历史数据信息
        public void load_data_fromfile()
        {
            // Each file is optional. A missing or unreadable file shows a message and loading
            // continues with the rest. initloaddes holds the text for the step in progress.
            try
            {

                //读取祝福词文件
                this.initloaddes = "加载《婴儿祝福词列表》...";
                // Data files sit in a data folder beside the executable, not under the user
                // folder. The path is joined by plain string concatenation with a backslash.
                string blessfile = exefilepath + "\\data\\blessing.data";
                if (!System.IO.File.Exists(blessfile))
                {
                    System.Windows.MessageBox.Show("祝福词文件不存在!");
                }
                else
                {
                    // A false return shows a message, and loading goes on with the next file.
                    if (!blessing_list.loadfromfile_Compress(blessfile))
                    {
                        System.Windows.MessageBox.Show("祝福词文件加载错误!");
                    }
                }

                //读取字典文件
                this.initloaddes = "加载《字典文件》...";
                string dictfile = exefilepath + "\\data\\dictinfo.data";
                if (!System.IO.File.Exists(dictfile))
                {
                    System.Windows.MessageBox.Show("字典文件不存在!");
                }
                else
                {
                    // localdict is needed later by famouspersonlist, allselectname, the
                    // requirement handlers and the name views, so its load comes before all of
                    // those steps.
                    if (!localdict.loadfromfile_Compress(dictfile))
                    {
                        System.Windows.MessageBox.Show("字典文件加载错误!");
                    }
                }

                // Forces a collection between large loads, so temporaries are freed before the
                // next file is read.
                try
                {
                    System.GC.Collect();
                }
                catch
                {

                }

                //读取相似发音
                this.initloaddes = "加载《声音文件》...";
                string soundgroupfile = exefilepath + "\\data\\soundgroup.data";
                if (!System.IO.File.Exists(soundgroupfile))
                {
                    System.Windows.MessageBox.Show("发音分组文件不存在!");
                }
                else
                {
                    if (!dictsoundgroup.loadfromfile_Compress(soundgroupfile))
                    {
                        System.Windows.MessageBox.Show("发音分组资料库加载出错！");
                    }
                }


                //读取取名词典
                this.initloaddes = "加载《取名词典》...";
                string wordfile = exefilepath + "\\data\\word.data";
                if (!System.IO.File.Exists(wordfile))
                {
                    System.Windows.MessageBox.Show("词典文件不存在!");
                }
                else
                {
                    // words is one of the three inputs that allselectname.init takes in
                    // Window_Loaded, along with localnames and localdict.
                    if (!words.loadfromfile_Compress(wordfile))
                    {
                        System.Windows.MessageBox.Show("词典文件加载错误!");
                    }
                }

                // A nonzero debug skips the famous-person, name, pronunciation and area data.
                if (debug == 0)
                {
                    //读取名人
                    this.initloaddes = "加载《名人资料库》...";
                    string famousfile = exefilepath + "\\data\\famous.data";
                    if (!System.IO.File.Exists(famousfile))
                    {
                        System.Windows.MessageBox.Show("名人资料库不存在!");
                    }
                    else
                    {
                        // Needs localdict and dictsoundgroup, so it must stay after both loads. A
                        // return of 0 means failure.
                        if (famouspersonlist.initfromfile(famousfile, localdict, dictsoundgroup) == 0)
                        {
                            // Only a 0 return is treated as failure. Any other value lets loading
                            // continue without a message.
                            System.Windows.MessageBox.Show("名人资料库加载出错！");
                        }
                    }

                    try
                    {
                        System.GC.Collect();
                    }
                    catch
                    {

                    }

                    //读取名字库
                    this.initloaddes = "加载《名字库》...";
                    string namesfile = exefilepath + "\\data\\names.data";
                    if (!System.IO.File.Exists(namesfile))
                    {
                        System.Windows.MessageBox.Show("名字文件不存在!");
                    }
                    else
                    {
                        // If the names file is missing or fails, localnames stays as constructed,
                        // and allselectname.init still runs with it later.
                        if (!localnames.loadfromfile_Compress(namesfile))
                        {
                            System.Windows.MessageBox.Show("名字文件加载错误!");
                        }
                    }


                    //读取发音
                    this.initloaddes = "加载《发音库》...";
                    string dictsoundfile = exefilepath + "\\data\\dictsound.data";
                    if (!System.IO.File.Exists(dictsoundfile))
                    {
                        System.Windows.MessageBox.Show("发音文件不存在!");
                    }
                    else
                    {
                        if (!dictsound_list.loadfromfile_Compress(dictsoundfile))
                        {
                            System.Windows.MessageBox.Show("发音文件加载错误!");
                        }
                    }

                    try
                    {
                        System.GC.Collect();
                    }
                    catch
                    {

                    }

                    this.initloaddes = "加载《地区库》...";
                    string areafile = exefilepath + "\\data\\area.data";
                    // This file has no existence check, so a missing file goes straight to
                    // loadfromfile_Compress.
                    if (!areadata.loadfromfile_Compress(areafile))
                    {
                        System.Windows.MessageBox.Show("发音文件加载错误!");
                    }
                }

            }
            catch
            {
                // An exception in any step stops the remaining loads.
                System.Windows.MessageBox.Show("加载历史资料错误！");
            }
        }

        #region 拖动窗体大小

        /// <summary>
        /// True from mouse down on the resize strip until mouse up. window_Widen resizes only while
        /// it is set.
        /// </summary>
        bool isWiden = false;
        /// <summary>
        /// Mouse-down on the resize strip only raises the flag. Mouse capture is taken later, on
        /// the first move in window_Widen.
        /// </summary>
        private void window_initiateWiden(object sender, MouseEventArgs e)
        {
            isWiden = true;
        }

        /// <summary>
        /// Mouse-up on the strip ends resizing.
        /// </summary>
        private void window_endWiden(object sender, MouseEventArgs e)
        {
            // The flag is cleared and the capture released together, so later moves over the strip
            // no longer change the width.
            isWiden = false;
            Rectangle rectangle = (Rectangle)sender;
            rectangle.ReleaseMouseCapture();
        }

        /// <summary>
        /// Mouse-move on the strip. While isWiden is set, the window width follows the cursor's X
        /// position measured from the window's own left edge.
        /// </summary>
        private void window_Widen(object sender, MouseEventArgs e)
        {
            Rectangle rectangle = (Rectangle)sender;
            if (isWiden)
            {
                rectangle.CaptureMouse();
                // The 5 added is the grip width, so the right edge follows the cursor: a cursor at
                // X 955 gives width 960. CaptureMouse keeps MouseMove arriving after the cursor
                // leaves the 5-pixel strip.
                double width = e.GetPosition(this).X + 5;
                // Skips a zero or negative width, which occurs when the captured cursor moves left
                // of the window. Example: a cursor at X -10 gives -5, which is skipped, and the
                // width stays as it was.
                if (width > 0)
                    Width = width;
            }
        } 

        #endregion

        #region 标题栏与图标效果

        /// <summary>
        /// WindowStyle None leaves no system title bar, so dragging is started here.
        /// </summary>
        private void title_bar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left mouse button to be down, which this event guarantees. The
            // call returns when the button is released.
            DragMove();
        }

        /// <summary>
        /// Hover effect shared by the images this handler is bound to. The sender is cast to Image,
        /// so the handler is for Image controls only.
        /// </summary>
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            Image im = (Image)sender;
            // A new glow effect object is attached on each enter, and the leave handler removes it
            // by setting null.
            im.BitmapEffect = new System.Windows.Media.Effects.OuterGlowBitmapEffect();
        }

        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            Image im = (Image)sender;
            im.BitmapEffect = null;
        }

        #endregion

        #region 按钮响应事件

        /// <summary>
        /// 退出程序按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closing leads to window_closed, which saves the shortlist and ends the process.
            this.Close();
        }

        /// <summary>
        /// 窗体加载响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                // Startup order matters. The window stays hidden while the setup dialogs run, and
                // each step relies on fields filled by the steps before it.
                if (debug != 0)
                {
                    // Marks the title in debug mode, where load_data_fromfile skips the
                    // famous-person, name, pronunciation and area files.
                    title_bar.Text += "(调试模式)";
                }

                //默认隐藏窗口
                program_main.Visibility = Visibility.Hidden;

                //获取可执行文件目录
                exefilepath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                //创建用户目录
                user_file_path = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // Profile data goes under Documents\bralelia. userdatapath below is its
                // wpfuserdata subfolder.
                user_file_path += "\\bralelia";

                // A failure to create the folder only shows a message and sets a warning bit.
                // Startup goes on, and later saves into the folder report their own failures.
                try
                {
                    //如果目录不存在则创建目录
                    if (!Directory.Exists(user_file_path))
                    {
                        Directory.CreateDirectory(user_file_path);
                    }
                }
                catch
                {
                    MessageBox.Show("用户目录创建失败：" + user_file_path, "错误提示！");
                    // Bit 1 of warningcode. The whole code is sent with the update report.
                    warningcode |= 1;
                    referwarning = true;
                }

                SystemVersion = Wpf_program_function.GetsystemVersion();
                //获取版本号
                FileVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // Shows the running assembly version. timer_Tick later replaces this text with
                // both versions once a newer one is known.
                tb_program_version.Text = String.Format("当前版本号：{0}",FileVersion);

                userdatapath = user_file_path + "\\wpfuserdata";

                //如果目录不存在则创建目录
                try
                {
                    if (!Directory.Exists(userdatapath))
                    {
                        Directory.CreateDirectory(userdatapath);
                    }
                }
                catch
                {
                    MessageBox.Show("用户目录创建失败：" + userdatapath, "错误提示！");
                    warningcode |= 1;
                    referwarning = true;
                }

                //初始化设置信息
                projectvalue.loadinifile(user_file_path);

                //软件状态修正
                w_check_userstyle checkuserstylewindow = new w_check_userstyle();
                // projectvalue must be loaded before this dialog, which receives it. operatestyle
                // 0 starts welravan.exe and closes this program. operatestyle 2 sets usestyle to
                // 10, which unlocks paging, sorting, the requirement tab and the other gated
                // actions.
                checkuserstylewindow.projectparameter = projectvalue;
                checkuserstylewindow.Owner = this;
                // The mode dialog runs before any data file is read, so choosing to switch
                // programs ends without the heavy loads.
                checkuserstylewindow.ShowDialog();
                // A result other than 0 or 2 leaves usestyle at its initial 0. In that restricted
                // mode the gated handlers open showwarningandintofree instead of acting.
                if (checkuserstylewindow.operatestyle == 0)
                {
                    try
                    {
                        Process.Start(string.Format("{0}\\welravan.exe", exefilepath));
                    }
                    catch
                    {
                        MessageBox.Show("自动运行失败，请手动运行《welravan》");
                    }
                    // Calling Close inside Loaded raises Closed. window_closed then ends the
                    // process, so nothing after this line runs.
                    Close();
                }
                else if (checkuserstylewindow.operatestyle == 2)
                {
                    usestyle = 10;
                }

                //加载宝宝信息
                string savebabyinfofilename = userdatapath + "\\babyinfo.data";
                if (File.Exists(savebabyinfofilename))
                {
                    // A file that fails to load is replaced by a fresh record written over it. The
                    // old data is not kept.
                    if (!babyinfo.loadfromfile_Compress(savebabyinfofilename))
                    {
                        w_showmessage showmessage = new w_showmessage();
                        showmessage.init("温馨提示", "新版本不支持加载旧版宝宝信息，请重新填写", 0);
                        showmessage.Owner = this;
                        showmessage.ShowDialog();
                        // The object that failed to load is discarded, and a fresh record replaces
                        // it in memory before it is written over the old file.
                        babyinfo = new WpfBabyInfo();
                        babyinfo.savetofile_Compress(savebabyinfofilename);
                    }
                }
                else
                {
                    // With no file yet, an empty record is written at once, so the next start
                    // finds a file to load.
                    if (!babyinfo.savetofile_Compress(savebabyinfofilename))
                    {
                        MessageBox.Show("初始化宝宝信息失败：" + savebabyinfofilename, "错误提示！");
                        warningcode |= 4;
                        referwarning = true;
                    }
                }
                // Must run before the surname prompt and allselectname.init, which read localdict,
                // localnames and words.
                w_loaddata loadwindow = new w_loaddata();
                // The dialog gets this window as main and blocks until it closes. The code after
                // ShowDialog treats the data as loaded.
                loadwindow.main = this;
                loadwindow.Owner = this;
                loadwindow.ShowDialog();

                //检查宝宝姓氏的合法性
                if (babyinfo.babysurname == "")
                {
                    // An empty surname would break everything keyed by it. The candidate file name
                    // and the shortlist display both use babysurname.
                    w_getsurname getsurn = new w_getsurname();
                    // The prompt is given localdict, which is why the data load has to finish
                    // before it.
                    getsurn.initwindow(babyinfo.babysurname, localdict);
                    getsurn.Owner = this;
                    getsurn.ShowDialog();
                    // The returned surname is saved at once, so a non-empty result skips this
                    // prompt on the next start.
                    babyinfo.babysurname = getsurn.getsurname();
                    if (!babyinfo.savetofile_Compress(savebabyinfofilename))
                    {
                        MessageBox.Show("初始化宝宝信息失败：" + savebabyinfofilename, "错误提示！");
                        warningcode |= 4;
                        referwarning = true;
                    }
                }

                //选中名字文件名
                string selectnamefilename = string.Format("{0}\\{1}.data", userdatapath, babyinfo.babysurname);
                // The candidate file name includes the surname, so each surname has its own file.
                allselectname.init(babyinfo.babysurname, localnames, localdict, words);

                // The dialog gets this window and the per-surname file name. Afterwards an empty
                // allselectname.list is the only failure check.
                w_init_namelist init_list_window = new w_init_namelist();
                init_list_window.main = this;
                init_list_window.selectfilename = selectnamefilename;
                init_list_window.Owner = this;
                init_list_window.ShowDialog();
                if (allselectname.list.Count == 0)
                {
                    // Startup continues after this message with an empty candidate pool.
                    MessageBox.Show("可选名字列表初始化失败!");
                }

                //显示可执行窗口
                program_main.Visibility = Visibility.Visible;
                // The window becomes visible before the slots are registered and before the
                // recommender is sized from lb_showname.ActualHeight.
                this.Show();

                //先打开姓名显示窗口
                showbabyinfobutton();
                
                //显示用户选择了的名字
                show_select_name();

                //显示名字显示最小单元
                if (!shownamelist.addsingle(g_showname_1))
                {
                    // Bit 8 of warningcode. Slots are registered in the order g_showname_1 to 9.
                    // showdata later finds a slot from the name of the clicked control.
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!shownamelist.addsingle(g_showname_2))
                {
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!shownamelist.addsingle(g_showname_3))
                {
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!shownamelist.addsingle(g_showname_4))
                {
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!shownamelist.addsingle(g_showname_5))
                {
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!shownamelist.addsingle(g_showname_6))
                {
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!shownamelist.addsingle(g_showname_7))
                {
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!shownamelist.addsingle(g_showname_8))
                {
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!shownamelist.addsingle(g_showname_9))
                {
                    System.Windows.MessageBox.Show("初始化名字显示列表失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }

                //初始化名字查看窗口
                userrandyselect.exefilename = exefilepath;
                // Registration order g_randy_1 to 8 gives the indexes 0 to 7 that
                // user_randy_select passes to select.
                if (!userrandyselect.addcontrol(g_randy_1))
                {
                    System.Windows.MessageBox.Show("初始化随机显示失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!userrandyselect.addcontrol(g_randy_2))
                {
                    System.Windows.MessageBox.Show("初始化随机显示失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!userrandyselect.addcontrol(g_randy_3))
                {
                    System.Windows.MessageBox.Show("初始化随机显示失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!userrandyselect.addcontrol(g_randy_4))
                {
                    System.Windows.MessageBox.Show("初始化随机显示失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!userrandyselect.addcontrol(g_randy_5))
                {
                    System.Windows.MessageBox.Show("初始化随机显示失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!userrandyselect.addcontrol(g_randy_6))
                {
                    System.Windows.MessageBox.Show("初始化随机显示失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!userrandyselect.addcontrol(g_randy_7))
                {
                    System.Windows.MessageBox.Show("初始化随机显示失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }
                if (!userrandyselect.addcontrol(g_randy_8))
                {
                    System.Windows.MessageBox.Show("初始化随机显示失败", "错误提示！");
                    warningcode |= 8;
                    referwarning = true;
                }

                //初始化推荐列表
                wpfrecommend = new wpf_recommend(shownamelist.initheight(lb_showname.ActualHeight));               
                //姓名需求
                userrequire = new requirelist(localdict);
                //初始化姓名推荐
                initrecommendandshow();

                // Outside mode 10, the title is marked and the whole requirement tab is disabled.
                if (usestyle != 10)
                {
                    // Marks the title as not activated whenever the mode is not 10.
                    title_bar.Text += "(未激活)";
                    tb_person_require.IsEnabled = false;
                }

                //创建读取线程
                Thread readthreadtask = new Thread(readthread);
                // Highest priority keeps playback from stalling behind UI and loading work.
                readthreadtask.Priority = ThreadPriority.Highest;
                // The playback thread needs only readqueue, which the read handlers fill later. It
                // is a foreground thread, and its loop has no exit.
                readthreadtask.Start();

                //创建更新拉取
                readthreadtask = new Thread(countusernamethread);
                // The same variable is reused for the update thread, which runs
                // countusernamethread.
                readthreadtask.Start();

                //启动定时器
                timer.Interval = TimeSpan.FromMilliseconds(2000);
                // Every 2000 ms, until an update result arrives.
                timer.Tick += new EventHandler(timer_Tick);
                // The timer starts after the update thread, so the first check comes no sooner
                // than two seconds later.
                timer.Start();

                //如果宝宝信息为初始化状态则弹出初始化宝宝信息窗口
                if (babyinfo.ifinit == 0)
                {
                    // Offered only while no baby info has been saved.
                    w_showmessage messagewindow = new w_showmessage();
                    // Style 1 makes a yes/no message, and ifok below reports which button was
                    // pressed.
                    messagewindow.init("操作提示", "宝宝信息不完整，是否填写宝宝信息", 1);
                    messagewindow.Owner = this;
                    messagewindow.ShowDialog();
                    if (messagewindow.ifok())
                    {
                        // A null sender and null arguments are passed because init_babyinfo reads
                        // neither.
                        init_babyinfo(null, null);
                    }
                }



            }
            catch(Exception ee)
            {
                // Any failure during startup only shows the stack trace. Fields set after the
                // failing step stay at their initial values.
                MessageBox.Show(ee.StackTrace,"错误请联系作者");
            }
        }

        /// <summary>
        /// Polls every 2 seconds for the result of the update thread. On the first non-null result
        /// the label shows both versions. The hint window appears only when ifshowupdate is 1. The
        /// timer then stops, so the hint is offered at most once per run.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            //程序更新
            if (needupdate != null)
            {
                // The label shows the running version first and, in parentheses, the newer version
                // from getversion, both prefixed with V.
                tb_program_version.Text = String.Format("当前版本号：V{0}（V{1}）",FileVersion,needupdate.getversion());

                // The empty branch means that, with hints turned off in the settings, only the
                // label changes.
                if (projectvalue.ifshowupdate != 1)
                {
                }
                else
                {
                    // Modal hint window that receives this window as main.
                    w_updatehint hintwindow = new w_updatehint();
                    hintwindow.main = this;
                    hintwindow.Owner = this;
                    hintwindow.ShowDialog();
                }
                timer.Stop();
            }
        }

        #region 操作按钮响应事件

        #region  宝宝资料维护函数


        /// <summary>
        /// 1:修改宝宝资料界面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void init_babyinfo(object sender, RoutedEventArgs e)
        {
            // Editing saved info needs mode 10. Filling it in the first time (ifinit 0) is allowed
            // in any mode.
            if (babyinfo.ifinit == 1)
            {
                if (usestyle != 10)
                {
                    showwarningandintofree();
                    return;
                }
            }
            // ifsuccess starts true. If maxposition is 0 or less the loop never runs, and the info
            // is saved as complete without showing any page.
            bool ifsuccess = true;
            // Reset to 0 so the guide starts at its first page. Nothing in this loop changes it,
            // so only the w_guide pages, which receive babyinfo, can move it forward.
            babyinfo.changeposition = 0;
            // Repeats guide pages until babyinfo.changeposition reaches maxposition. The loop ends
            // early only when a page reports failure.
            while (babyinfo.changeposition < babyinfo.maxposition)
            {
            
                // Each pass opens a new guide window on the same babyinfo object, so values set on
                // earlier pages carry over to later ones.
                w_guide guidewindow = new w_guide();
                guidewindow.init(babyinfo, exefilepath, localdict, areadata);
                guidewindow.Owner = this;
                guidewindow.ShowDialog();
                if (!guidewindow.ifsuc())
                {
                    ifsuccess=false; break;
                }
                
            }            

            string savebabyinfofilename = userdatapath + "\\babyinfo.data";
            if (ifsuccess)
            {
                // ifinit becomes 1 only after the guide finished without a failed page. From then
                // on showbabyinfobutton shows the edit layout, and editing needs mode 10.
                babyinfo.ifinit = 1;
                if (!babyinfo.savetofile_Compress(savebabyinfofilename))
                {
                    MessageBox.Show("保存宝宝信息失败：" + savebabyinfofilename, "错误提示！");
                    warningcode |= 4;
                    referwarning = true;
                }
                // The info panel is redrawn before the recommendations are rebuilt from the new
                // data.
                showbabyinfobutton();
                initrecommendandshow();
            }
            else
            {
                // On cancel, the in-memory edits are discarded by reloading the saved file.
                babyinfo = new WpfBabyInfo();
                // The reload result is ignored. If the saved file cannot be read, babyinfo is left
                // as a fresh empty record.
                babyinfo.loadfromfile_Compress(savebabyinfofilename);
            }
        }
        /// <summary>
        /// Reset button for the baby info. It needs mode 10, then replaces the info with an empty
        /// record that keeps the surname, saves it and rebuilds the list.
        /// </summary>
        private void initbabyinfoclick(object sender, RoutedEventArgs e)
        {
            if (usestyle != 10)
            {
                showwarningandintofree();
                return;
            }
            WpfBabyInfo newbabyinfo = new WpfBabyInfo();
            // Only the surname survives a reset.
            newbabyinfo.babysurname = babyinfo.babysurname;
            babyinfo = newbabyinfo;
            string savebabyinfofilename = userdatapath + "\\babyinfo.data";
            // The reset record is saved right away, so a restart also sees the cleared info.
            if (!babyinfo.savetofile_Compress(savebabyinfofilename))
            {
                MessageBox.Show("保存宝宝信息失败：" + savebabyinfofilename, "错误提示！");
                warningcode |= 4;
                referwarning = true;
            }
            // The redraw shows the reset record's state, and the list is rebuilt from it.
            showbabyinfobutton();
            initrecommendandshow();
        }

        #endregion

        #region 进入向导函数
        /// <summary>
        /// 2:进入向导窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void I_select_guide_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Tab 0 of t_main with sub-tab 0 makes initrecommendandshow read a selectstyle of 0
            // and rank by baby info.
            t_main.SelectedIndex = 0;
            t_baby_info.SelectedIndex = 0;
            gb_sortstyle.Visibility = Visibility.Visible;
            initrecommendandshow();
        }
        #endregion

        #region  进入要求选择姓名
        /// <summary>
        /// 3:进入指定个人取名主窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void I_select_hand_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Sub-tab 1 sends initrecommendandshow down the requirement path. The sort box is
            // hidden because that path does not use the sort style.
            t_main.SelectedIndex = 0;
            t_baby_info.SelectedIndex = 1;
            gb_sortstyle.Visibility = Visibility.Hidden;
            initrecommendandshow();
        }

        #region  名字友好展示

        /// <summary>
        /// 显示名字详细信息界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_show_nameinfo(object sender, RoutedEventArgs e)
        {
            Button cb = sender as Button;
            // showdata finds the slot from the clicked control's name (b_show_info_N), so renaming
            // these controls breaks the lookup.
            wpf_showname info = shownamelist.showdata(cb.Name);
            // A null result, when no name is found for the clicked control, ends the handler
            // without reading aloud or opening anything.
            if (info != null)
            {
                //朗读
                if (projectvalue.readsound == 1)
                {
                    // Characters not in localdict are skipped. The surname length tells
                    // getnamesound where the given name starts.
                    string showname = info.surname + info.name;
                    List<single_dict> dictlist = new List<single_dict>();
                    foreach (char nc in showname)
                    {
                        single_dict sd = localdict.get_single_dict(nc.ToString());
                        if (sd == null) continue;
                        dictlist.Add(sd);
                    }
                    addread(dictsound_list.getnamesound(dictlist, info.surname.Length));
                }

                // The details window gets the surname and name separately, plus this window as
                // main.
                w_shownameinfo showinfowindow = new w_shownameinfo();
                showinfowindow.main = this;
                showinfowindow.surname = info.surname;
                showinfowindow.name = info.name;
                // An empty birthday means no date, and the five-element total is built only when
                // one exists. It adds each character's elements, then those of the chart
                // calculated from the two dates. Both dates must parse with Convert.ToDateTime.
                if (babyinfo.getbirthday() != "")
                {
                    wuhang cur = new wuhang();
                    string totalname = info.surname + info.name;
                    foreach(char nc in totalname)
                    {
                        wuhang w = new wuhang();
                        // outwuhang writes one character's element values into w, which is then
                        // added to the running total cur. The surname's characters are counted
                        // too.
                        localdict.outwuhang(nc.ToString(), w);
                        cur.add(w);
                    }
                    //初始化八字
                    chinesedatetime cd = new chinesedatetime();
                    cd.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                    wuhang ww = new wuhang();
                    cd.getinfo(ww);
                    // The chart's elements from getinfo are added last, on top of the characters'
                    // totals.
                    cur.add(ww);

                    // Left unset when no birthday is stored, so the details window gets no total
                    // in that case.
                    showinfowindow.totalwuhang = cur;
                }
                showinfowindow.Owner = this;
                showinfowindow.ShowDialog();
            }
        }

        /// <summary>
        /// 朗读姓名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_show_read(object sender, RoutedEventArgs e)
        {
            // Plays the name whatever the readsound setting is, unlike the detail and double-click
            // handlers, which check it first.
            Button cb = sender as Button;
            wpf_showname info = shownamelist.showdata(cb.Name);
            if (info != null)
            {
                string showname = info.surname + info.name;
                List<single_dict> dictlist = new List<single_dict>();
                foreach (char nc in showname)
                {
                    single_dict sd = localdict.get_single_dict(nc.ToString());
                    if (sd == null) continue;
                    dictlist.Add(sd);
                }
                addread(dictsound_list.getnamesound(dictlist, info.surname.Length));
            }
        }
        #endregion


        /// <summary>
        /// Check box in each slot. It adds the slot's name to the shortlist or removes it, then
        /// redraws the list and saves it when autosave is on.
        /// </summary>
        private void cb_show_select(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // The check box's name, like the buttons' names, identifies the slot through showdata.
            wpf_showname info = shownamelist.showdata(cb.Name);
            if (info != null)
            {
                // A shortlist entry is the given name plus "(通用)", "(男)" or "(女)", for babysex 0,
                // 1 or any other value. Checking and unchecking must build the same string for del
                // to find it. The surname is not stored; it is prepended when shown.
                string selectname = info.name +"(";
                if (info.babysex == 0)
                {
                    selectname += "通用";
                }
                else if (info.babysex == 1)
                {
                    selectname += "男";
                }
                else
                {
                    selectname += "女";
                }
                selectname += ")";
                // add runs when the box becomes checked and del when it is cleared, each followed
                // by a redraw of the shortlist.
                if (cb.IsChecked == true)
                {
                    userselect.add(selectname);
                    show_select_name();
                }
                else
                {
                    userselect.del(selectname);
                    show_select_name();
                }
                //保存选中姓名
                if (projectvalue.saveselect == 1)
                {
                    // Autosave happens only when saveselect is 1.
                    menu_save_nomessage();
                }
            }
        }

        #endregion

        #region 关闭程序

        /// <summary>
        /// Closed handler. It is reached from the exit button, the surname change, the switch to
        /// the companion program and the mode dialog's switch path.
        /// </summary>
        private void window_closed(object sender, EventArgs e)
        {
            // The same file name that showbabyinfobutton loads from, so the shortlist saved here
            // is restored at the next start.
            string showselectnamefilelist = string.Format("{0}\\userselect.user", userdatapath);
            // The shortlist is written on every close. Clearing or deleting entries therefore
            // reaches the file at exit even without a manual save.
            if (!userselect.savetofile_Compress(showselectnamefilelist))
            {
                // The process still exits below after this message.
                MessageBox.Show("备选文件保存失败！");
            }
            // Environment.Exit also ends the sound loop and the update loop. Both are threads that
            // never return on their own.
            Environment.Exit(0);
        }

        #endregion

        #region 显示备选姓名

        /// <summary>
        /// Rebuilds lb_userselectname from userselect.list, prepending the current surname to each
        /// entry.
        /// </summary>
        private void show_select_name()
        {
            // With an empty shortlist, a single placeholder "(未选择姓名)" is listed. The menu handlers
            // cut at its leading "(", which leaves an empty string, and then do nothing. Otherwise
            // items follow userselect.list order, which menu_delete depends on.
            lb_userselectname.Items.Clear();
            // The placeholder is a TextBlock like the real entries, so the menu handlers treat it
            // the same way until their empty-text check.
            if (userselect.list.Count == 0)
            {
                TextBlock tb = new TextBlock();
                tb.TextWrapping = TextWrapping.Wrap;
                // Each entry gets its own FontFamily object. The family string lists two families,
                // the second as a fallback.
                tb.FontFamily = new FontFamily("宋体,Times New Roman");
                tb.FontSize = 14;
                tb.Text = "(未选择姓名)";
                lb_userselectname.Items.Add(tb);
            }
            else
            {
                foreach (string onename in userselect.list)
                {
                    TextBlock tb = new TextBlock();
                    tb.TextWrapping = TextWrapping.Wrap;
                    tb.FontFamily = new FontFamily("宋体,Times New Roman");
                    tb.FontSize = 14;
                    // Example: with surname "A" and the stored entry "BC(男)", the list shows
                    // "ABC(男)".
                    tb.Text = babyinfo.babysurname + onename;
                    lb_userselectname.Items.Add(tb);
                }
            }
        }

        #endregion

        #region 推荐列表响应

        /// <summary>
        /// Next-page button. It is gated by mode 10, then asks the recommender to advance and
        /// redraws on success.
        /// </summary>
        private void nextpageclick(object sender, RoutedEventArgs e)
        {
            if (usestyle != 10)
            {
                showwarningandintofree();
            }
            else
            {
                // When nextpage returns false, neither the slots nor the page number change.
                if (wpfrecommend.nextpage())
                {
                    tb_recommend_info.Text = wpfrecommend.showatpage(shownamelist, babyinfo, userselect, localdict, t_baby_info.SelectedIndex,this);
                    // The page box shows the recommender's 0-based page plus one.
                    tb_pagenum.Text = (wpfrecommend.getpage() + 1).ToString();
                }
            }
        }

        /// <summary>
        /// On yes, starts welravan.exe beside the executable and closes this program. window_closed
        /// then ends the process.
        /// </summary>
        private void showwarningandintofree()
        {
            w_showmessage messagewindow = new w_showmessage();
            // Style 1 gives the yes/no form. A no answer returns with nothing changed.
            messagewindow.init("操作提示", "试用版功能受限，是否进入免费版", 1);
            messagewindow.Owner = this;
            messagewindow.ShowDialog();
            if (messagewindow.ifok())
            {
                try
                {
                    // The companion executable is looked for beside this one. A failed start shows
                    // a message telling the user to run it by hand.
                    Process.Start(string.Format("{0}\\welravan.exe", exefilepath));
                }
                catch
                {
                    MessageBox.Show("自动开启失败，请手动进入安装目录,运行\"welravan.exe\".");
                }
                // Close runs even after a failed launch, so the program still ends once the
                // message is dismissed.
                Close();
            }
        }

        /// <summary>
        /// Previous-page button, the mirror of nextpageclick.
        /// </summary>
        private void frontpageclick(object sender, RoutedEventArgs e)
        {
            if (usestyle != 10)
            {
                showwarningandintofree();
            }
            else
            {
                // When frontpage returns false, the current page stays as it is.
                if (wpfrecommend.frontpage())
                {
                    tb_recommend_info.Text = wpfrecommend.showatpage(shownamelist, babyinfo, userselect, localdict, t_baby_info.SelectedIndex,this);
                    tb_pagenum.Text = (wpfrecommend.getpage() + 1).ToString();
                }
            }
        }
        
        #endregion

        /// <summary>
        /// Bound to both the sort radios and the sex radios. Either one rebuilds the list from the
        /// current values of both.
        /// </summary>
        private void rb_change_sort(object sender, RoutedEventArgs e)
        {
            if (usestyle != 10)
            {
                showwarningandintofree();
                return;
            }
            initrecommendandshow();
        }

        #endregion

        #region 备选菜单

        /// <summary>
        /// Shortlist menu item that opens the details window for the selected entry. It rebuilds
        /// the surname and name from the entry's displayed text.
        /// </summary>
        private void menu_shownameinfo(object sender, RoutedEventArgs e)
        {
            // -1 means no entry is selected, and a message asks for one.
            int newindex = lb_userselectname.SelectedIndex;
            if (newindex == -1)
            {
                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作提示：", "请选中备选名字", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
                return;
            }
            // The entries come from show_select_name, which adds only TextBlocks.
            TextBlock tb = lb_userselectname.Items[newindex] as TextBlock;
            string showname = tb.Text;
            // Entry text is surname + name + "(sex)". Everything from the first "(" is cut, then
            // the surname length is removed. With a 1-character surname, "XYZ(男)" gives "XYZ" and
            // the name "YZ". This assumes the surname is unchanged since the list was drawn.
            int endindex = showname.IndexOf("(");
            if (endindex >=0)
            {
                showname = showname.Remove(endindex, showname.Length - endindex);
            }
            // The placeholder item ends up empty here.
            if (showname.Length == 0) return;
            string surname = babyinfo.babysurname;
            string name = showname.Substring(surname.Length, showname.Length - surname.Length);
            w_shownameinfo showinfowindow = new w_shownameinfo();
            showinfowindow.main = this;
            showinfowindow.surname = surname;
            showinfowindow.name = name;
            if (babyinfo.getbirthday() != "")
            {
                wuhang cur = new wuhang();
                string totalname = surname+name;
                foreach (char nc in totalname)
                {
                    wuhang w = new wuhang();
                    localdict.outwuhang(nc.ToString(), w);
                    cur.add(w);
                }
                //初始化八字
                chinesedatetime cd = new chinesedatetime();
                // Both dates go through Convert.ToDateTime, and an unparsable value throws out of
                // this handler.
                cd.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                wuhang ww = new wuhang();
                cd.getinfo(ww);
                cur.add(ww);

                showinfowindow.totalwuhang = cur;
            }
            showinfowindow.Owner = this;
            showinfowindow.ShowDialog();
        }

        /// <summary>
        /// Shortlist menu item that removes the selected entry.
        /// </summary>
        private void menu_delete(object sender, RoutedEventArgs e)
        {
            int newindex = lb_userselectname.SelectedIndex;
            if (newindex == -1)
            {
                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作提示：", "请选择备选名字", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
                return;
            }
            TextBlock tb = lb_userselectname.Items[newindex] as TextBlock;
            string showname = tb.Text;
            int endindex = showname.IndexOf("(");
            if (endindex >= 0)
            {
                showname = showname.Remove(endindex, showname.Length - endindex);
            }
            // The placeholder entry leaves an empty string and stops here, so del is not called
            // with its index.
            if (showname.Length == 0) return;
            // Deletes by list position, not by text. This relies on the list box order matching
            // userselect.list.
            userselect.del(newindex);
            // The list box is rebuilt from userselect.list, which keeps the two in the same order
            // for the next delete.
            show_select_name();
        }

        /// <summary>
        /// Shortlist menu item that reads the selected entry aloud, surname included.
        /// </summary>
        private void menu_read(object sender, RoutedEventArgs e)
        {
            int newindex = lb_userselectname.SelectedIndex;
            if (newindex == -1)
            {
                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作提示：", "请选择备选名字", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
                return;
            }
            TextBlock tb = lb_userselectname.Items[newindex] as TextBlock;
            string showname = tb.Text;
            int endindex = showname.IndexOf("(");
            if (endindex >= 0)
            {
                showname = showname.Remove(endindex, showname.Length - endindex);
            }
            if (showname.Length == 0) return;
            List<single_dict> dictlist = new List<single_dict>();
            // Characters not in localdict are skipped, as in the slot handlers.
            foreach (char nc in showname)
            {
                single_dict sd = localdict.get_single_dict(nc.ToString());
                if (sd == null) continue;
                dictlist.Add(sd);
            }
            // The current surname length splits surname from name for getnamesound.
            addread(dictsound_list.getnamesound(dictlist, babyinfo.babysurname.Length));
        }

        /// <summary>
        /// Shortlist menu item that empties the shortlist in memory.
        /// </summary>
        private void menu_clear(object sender, RoutedEventArgs e)
        {
            // Not saved here. The change is written at close or by the next save.
            userselect.list.Clear();
            // The list box shows the placeholder again after clearing.
            show_select_name();
        }

        /// <summary>
        /// Shortlist menu item that saves the list and confirms.
        /// </summary>
        private void menu_save(object sender, RoutedEventArgs e)
        {

            string showselectnamefilelist = string.Format("{0}\\userselect.user", userdatapath);
            // Writes to the same file that window_closed and the autosave use.
            if (!userselect.savetofile_Compress(showselectnamefilelist))
            {
                MessageBox.Show("备选文件保存失败！");
            }
            else
            {
                w_showmessage messagewindow = new w_showmessage();
                // The confirmation appears only when the save succeeded.
                messagewindow.init("操作提示：", "保存备选文件成功", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
            }
        }

        /// <summary>
        /// Shortlist menu item that exports the list box lines to a text file the user picks.
        /// </summary>
        private void menu_savetotxt(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "*";
            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.Filter = "Text documents (.txt)|*.txt";
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // The Win32 dialog returns bool?, and only true means a file was chosen.
            bool? result = saveFileDialog.ShowDialog();
            if (result == true)
            {
                string str = saveFileDialog.FileName;
                StringBuilder showinfo = new StringBuilder(256);
                // Lines are taken from the list box rather than from userselect, so each one
                // carries the surname as displayed.
                for (int i = 0; i < lb_userselectname.Items.Count; i++)
                {
                    TextBlock tb = lb_userselectname.Items[i] as TextBlock;
                    showinfo.AppendFormat("{0}\r\n", tb.Text);
                }
                // Writes each displayed line with CRLF, encoded in code page 936 (GBK). With an
                // empty shortlist, the placeholder line is what gets written.
                dalridor.belnelix_file_operate.savefile(str, Encoding.GetEncoding(936).GetBytes(showinfo.ToString()));
            }
        }

        /// <summary>
        /// Errors are swallowed so that autosave shows no message.
        /// </summary>
        private void menu_save_nomessage()
        {
            try
            {
                string showselectnamefilelist = string.Format("{0}\\userselect.user", userdatapath);
                // A false return is ignored as well, just like an exception.
                userselect.savetofile_Compress(showselectnamefilelist);
            }
            catch
            {
            }
        }

        #endregion

        #region 个人需求界面

        /// <summary>
        /// Puts every requirement control back to its default value and enabled state.
        /// </summary>
        private void init_require()
        {

            // Suppresses the requirement handlers while the controls are reset. Callers then build
            // a new userrequire instead of replaying each change. The flag must be set back to
            // true at the end, or every requirement control stops responding.
            showclickchange = false;
            // Index 0 turns the name-form and popularity rules off in their handlers.
            cbb_require_namestyle.SelectedIndex = 0;
            cb_require_blessing.IsChecked = false;
            cbb_require_publicity.SelectedIndex = 0;
            cb_require_badinfluence.IsChecked = true;

            // These four boxes mean that a usage group is allowed, so all four checked means no
            // usage filter once user_require_usecount runs.
            cb_require_usetoomany.IsChecked = true;
            cb_require_usemany.IsChecked = true;
            cb_require_usecomment.IsChecked = true;
            cb_require_usesmall.IsChecked = true;

            cb_require_weakness.IsChecked = true;
            cb_require_oldpeom.IsChecked = false;
            cb_require_peom.IsChecked = false;
            cb_require_boyandgirl.IsChecked = false;
            cb_require_hongliang.IsChecked = false;

            // The parent names are cleared, and the avoid option with similar sounds is restored.
            tb_father_name.Text = "";
            tb_mother_name.Text = "";
            rb_uncontainfather.IsChecked = true;
            cb_fathermother_similar.IsChecked = true;

            // Both rows of element boxes, include and exclude, start unchecked.
            cb_require_jin.IsChecked = false;
            cb_require_mu.IsChecked = false;
            cb_require_shui.IsChecked = false;
            cb_require_huo.IsChecked = false;
            cb_require_tu.IsChecked = false;

            cb_require_nojin.IsChecked = false;
            cb_require_nomu.IsChecked = false;
            cb_require_noshui.IsChecked = false;
            cb_require_nohuo.IsChecked = false;
            cb_require_notu.IsChecked = false;

            // The liked and avoided character and radical fields are emptied, and the match-type
            // radios go back to the plain character match.
            tb_like_dict.Text = "";
            rb_contain.IsChecked = true;

            tb_selectname_busou.Text = "";
            tb_uncontain.Text = "";
            rb_uncontain_dict.IsChecked = true;

            tb_uncontain_busou.Text = "";
            tb_first_dict.Text = "";
            // Re-enables the text box that cb_frist_dict_Click disables while a first-character
            // lock is on.
            tb_first_dict.IsEnabled = true;
            cb_frist_dict.IsChecked = false;

            tb_second_dict.Text = "";
            tb_second_dict.IsEnabled = true;
            cb_second_dict.IsChecked = false;

            cb_require_bihua_first.IsChecked = false;
            cbb_require_bihua_first.SelectedIndex = 0;
            // Stroke counts reset to 10 for each character and 15 for the whole name. The handlers
            // fall back to 10 on text that does not parse.
            tb_require_bihuak_first.Text = "10";
            cb_require_bihuak_first.IsChecked = false;
            // The stroke handlers disable these inputs while a rule is on, so the reset enables
            // them again.
            cbb_require_bihua_first.IsEnabled = true;
            tb_require_bihuak_first.IsEnabled = true;
            cb_require_bihuak_first.IsEnabled = true;

            cb_require_bihua_second.IsChecked = false;
            cbb_require_bihua_second.SelectedIndex = 0;
            tb_require_bihuak_second.Text = "10";
            cb_require_bihuak_second.IsChecked = false;
            cbb_require_bihua_second.IsEnabled = true;
            tb_require_bihuak_second.IsEnabled = true;
            cb_require_bihuak_second.IsEnabled = true;

            cb_require_bihua_total.IsChecked = false;
            cbb_require_bihua_total.SelectedIndex = 0;
            tb_require_bihuak_total.Text = "15";
            cb_require_bihuak_total.IsChecked = false;
            cbb_require_bihua_total.IsEnabled = true;
            tb_require_bihuak_total.IsEnabled = true;
            cb_require_bihuak_total.IsEnabled = true;

            tb_first_busou.Text = "";
            tb_second_busou.Text = "";

            // The blessing boxes are cleared. Their rules disappear with the new requirelist that
            // both callers build after this reset.
            cb_blessing_pingan.IsChecked = false;
            cb_blessing_haoxue.IsChecked = false;
            cb_blessing_meili.IsChecked = false;
            cb_blessing_shentijiankang.IsChecked = false;
            cb_blessing_zhengzhi.IsChecked = false;
            cb_blessing_shiye.IsChecked = false;
            cb_blessing_guanyun.IsChecked = false;
            cb_blessing_youzhi.IsChecked = false;
            cb_blessing_caifu.IsChecked = false;
            cb_blessing_leguan.IsChecked = false;
            showclickchange = true;
        }


        /// <summary>
        /// Reset button on the requirement tab.
        /// </summary>
        private void init_user_require(object sender, RoutedEventArgs e)
        {
            // Resetting the controls leaves userrequire unchanged, so a new requirelist is built.
            init_require();
            // A new requirelist replaces the old one and drops every rule set so far. The rebuild
            // then uses it.
            userrequire = new requirelist(localdict);
            initrecommendandshow();
        }

        /// <summary>
        /// Name-form combo on the requirement tab.
        /// </summary>
        private void cbb_require_namestyle_DropDownClosed(object sender, EventArgs e)
        {
            // DropDownClosed also fires when the selection did not change, so the rule is sent
            // again each time the list closes.
            if (!showclickchange) return;
            bool ifuse = false;
            int stylevalue = 0;
            // Index 1 (single character) is sent as namestyle 1, index 2 (two different characters)
            // as namestyle 3. Index 0 turns the rule off.
            if (cbb_require_namestyle.SelectedIndex > 0)
            {
                ifuse = true;
                // Example: index 2 sends 3, and index 1 sends 1.
                stylevalue = cbb_require_namestyle.SelectedIndex == 2 ? 3 : 1;
            }
            // After the key come on or off, the character position, a style code and two strings.
            // Strings that a rule does not use are passed empty.
            userrequire.change("名字形式", ifuse, 0, stylevalue, "", "");
            initrecommendandshow();
        }

        /// <summary>
        /// Meaning-based naming toggle.
        /// </summary>
        private void cb_require_blessing_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_require_blessing.IsChecked == true)
            {
                // The two-argument form only switches a rule on or off, with no position, style or
                // values.
                userrequire.change("寓意取名", true);
            }
            else
            {
                userrequire.change("寓意取名", false);
            }
            initrecommendandshow();
        }

        /// <summary>
        /// Popularity combo on the requirement tab.
        /// </summary>
        private void cbb_require_publicity_DropDownClosed(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            //名字知名度
            bool ifuse = false;
            int stylevalue = 7;
            if (cbb_require_publicity.SelectedIndex > 0)
            {
                ifuse = true;
                // Indexes 1 to 3 (high, medium, low) become 7 to 9: "知名度一般" at index 2 sends 8.
                // Index 0 sends 7 with the rule off.
                stylevalue = cbb_require_publicity.SelectedIndex + 6;
            }
            userrequire.change("知名度取名", ifuse, 0, stylevalue, "", "");

            initrecommendandshow();
        }

        /// <summary>
        /// Bad-reputation filter toggle.
        /// </summary>
        private void cb_require_badinfluence_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_require_badinfluence.IsChecked == true)
            {
                userrequire.change("坏名声屏蔽", true);
            }
            else
            {
                userrequire.change("坏名声屏蔽", false);
            }

            initrecommendandshow();
        }

        /// <summary>
        /// Shared handler for the four usage-frequency boxes.
        /// </summary>
        private void user_require_usecount(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            // A checked box means that usage group is allowed, so each "屏蔽" rule gets the inverse.
            // All four are re-sent on any click.
            if (cb_require_usetoomany.IsChecked == true)
            {
                // Example: clearing only the first box sends true for 屏蔽常用名 and false for the
                // other three keys.
                userrequire.change("屏蔽常用名", false);
            }
            else
            {
                userrequire.change("屏蔽常用名", true);
            }

            if (cb_require_usemany.IsChecked == true)
            {
                userrequire.change("屏蔽使用较多", false);
            }
            else
            {
                userrequire.change("屏蔽使用较多", true);
            }

            if (cb_require_usecomment.IsChecked == true)
            {
                userrequire.change("屏蔽使用一般", false);
            }
            else
            {
                userrequire.change("屏蔽使用一般", true);
            }

            if (cb_require_usesmall.IsChecked == true)
            {
                userrequire.change("屏蔽使用较少", false);
            }
            else
            {
                userrequire.change("屏蔽使用较少", true);
            }

            initrecommendandshow();
        }

        /// <summary>
        /// Shared handler for the defect, poem, either-sex and loud-pronunciation boxes. It
        /// re-sends all four rules on any click.
        /// </summary>
        private void require_setion1_other(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_require_weakness.IsChecked == true)
            {
                // Checked means names with defects are filtered out.
                userrequire.change("屏蔽有缺陷的", true);
            }
            else
            {
                userrequire.change("屏蔽有缺陷的", false);
            }

            // Neither poem box turns the rule off. Both send style 5 with no period filter. Only
            // one sends style 5 with "古" or "近".
            if (cb_require_oldpeom.IsChecked == false && cb_require_peom.IsChecked == false)
            {
                userrequire.change("诗词取名", false);
            }
            else if (cb_require_oldpeom.IsChecked == true && cb_require_peom.IsChecked == true)
            {
                userrequire.change("诗词取名", true, 0, 5, "", "");
            }
            else if (cb_require_oldpeom.IsChecked == true)
            {
                userrequire.change("诗词取名", true, 0, 5, "古", "");
            }
            else
            {
                userrequire.change("诗词取名", true, 0, 5, "近", "");
            }

            if (cb_require_boyandgirl.IsChecked == true)
            {
                // Checked limits the list to names marked as usable for either sex.
                userrequire.change("只选通用名字", true);
            }
            else
            {
                userrequire.change("只选通用名字", false);
            }

            if (cb_require_hongliang.IsChecked == true)
            {
                userrequire.change("发音洪亮", true);
            }
            else
            {
                userrequire.change("发音洪亮", false);
            }

            initrecommendandshow();
        }

        /// <summary>
        /// Shared handler for the ten five-element boxes.
        /// </summary>
        private void userequirewuhang(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            // e.Source is the check box that was clicked. One handler serves all ten element
            // boxes.
            CheckBox cb = (CheckBox)e.Source;
            // An element cannot be both required and excluded, so checking one side clears the
            // other. Setting IsChecked from code raises no Click, so this handler is not
            // re-entered. All ten flags are then sent.
            if (cb.Name == "cb_require_jin" && cb_require_jin.IsChecked == true)
            {
                cb_require_nojin.IsChecked = false;
            }
            if (cb.Name == "cb_require_mu" && cb_require_mu.IsChecked == true)
            {
                cb_require_nomu.IsChecked = false;
            }
            if (cb.Name == "cb_require_shui" && cb_require_shui.IsChecked == true)
            {
                cb_require_noshui.IsChecked = false;
            }
            if (cb.Name == "cb_require_huo" && cb_require_huo.IsChecked == true)
            {
                cb_require_nohuo.IsChecked = false;
            }
            if (cb.Name == "cb_require_tu" && cb_require_tu.IsChecked == true)
            {
                cb_require_notu.IsChecked = false;
            }
            if (cb.Name == "cb_require_nojin" && cb_require_nojin.IsChecked == true)
            {
                cb_require_jin.IsChecked = false;
            }
            if (cb.Name == "cb_require_nomu" && cb_require_nomu.IsChecked == true)
            {
                cb_require_mu.IsChecked = false;
            }
            if (cb.Name == "cb_require_noshui" && cb_require_noshui.IsChecked == true)
            {
                cb_require_shui.IsChecked = false;
            }
            if (cb.Name == "cb_require_nohuo" && cb_require_nohuo.IsChecked == true)
            {
                cb_require_huo.IsChecked = false;
            }
            if (cb.Name == "cb_require_notu" && cb_require_notu.IsChecked == true)
            {
                cb_require_tu.IsChecked = false;
            }
            // The include flags are sent first, then the exclude flags, each under its own key,
            // whichever box was clicked.
            if (cb_require_jin.IsChecked == true)
            {
                userrequire.change("金部首包含", true);
            }
            else
            {
                userrequire.change("金部首包含", false);
            }
            if (cb_require_mu.IsChecked == true)
            {
                userrequire.change("木部首包含", true);
            }
            else
            {
                userrequire.change("木部首包含", false);
            }
            if (cb_require_shui.IsChecked == true)
            {
                userrequire.change("水部首包含", true);
            }
            else
            {
                userrequire.change("水部首包含", false);
            }
            if (cb_require_huo.IsChecked == true)
            {
                userrequire.change("火部首包含", true);
            }
            else
            {
                userrequire.change("火部首包含", false);
            }
            if (cb_require_tu.IsChecked == true)
            {
                userrequire.change("土部首包含", true);
            }
            else
            {
                userrequire.change("土部首包含", false);
            }
            if (cb_require_nojin.IsChecked == true)
            {
                userrequire.change("金部首不包含", true);
            }
            else
            {
                userrequire.change("金部首不包含", false);
            }
            if (cb_require_nomu.IsChecked == true)
            {
                userrequire.change("木部首不包含", true);
            }
            else
            {
                userrequire.change("木部首不包含", false);
            }
            if (cb_require_noshui.IsChecked == true)
            {
                userrequire.change("水部首不包含", true);
            }
            else
            {
                userrequire.change("水部首不包含", false);
            }
            if (cb_require_nohuo.IsChecked == true)
            {
                userrequire.change("火部首不包含", true);
            }
            else
            {
                userrequire.change("火部首不包含", false);
            }
            if (cb_require_notu.IsChecked == true)
            {
                userrequire.change("土部首不包含", true);
            }
            else
            {
                userrequire.change("土部首不包含", false);
            }

            initrecommendandshow();
        }

        /// <summary>
        /// Opens the liked-characters dialog and turns its result into the "包含字" rule.
        /// </summary>
        private void btn_like_dict_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts from the current text. Nothing changes when it is cancelled.
            w_input_wort inputwordwindow = new w_input_wort();
            inputwordwindow.inputcontent = tb_like_dict.Text;
            inputwordwindow.inputdes = "喜好字：(可多个)";
            inputwordwindow.Owner = this;
            inputwordwindow.ShowDialog();
            if (inputwordwindow.inputsuc)
            {
                // guolvstring filters the input, and the filtered text is both shown and used.
                tb_like_dict.Text = localdict.guolvstring(inputwordwindow.inputcontent);
                bool ifuse = false;
                int dicttype = 13;
                // An empty result after filtering turns the rule off, but the current match type
                // is still sent.
                string dictvalue = tb_like_dict.Text.Trim();
                if (dictvalue.Length > 0)
                {
                    ifuse = true;
                }
                else
                {

                }
                // 13 is same character, 14 same sound, 15 similar sound. Type 13 passes the
                // characters themselves. The sound types pass the pinyin and the toneless sound of
                // the text.
                if (rb_contain.IsChecked == true)
                {
                    dicttype = 13;
                }
                else if (rb_contain_sound.IsChecked == true)
                {
                    dicttype = 14;
                }
                else
                {
                    dicttype = 15;
                }
                if (dicttype == 13)
                {
                    userrequire.change("包含字", ifuse, 0, dicttype, dictvalue, "");
                }
                else
                {
                    // For the sound types, both strings come from the filtered text, with 0 as the
                    // second argument.
                    userrequire.change("包含字", ifuse, 0, dicttype, localdict.getnamepinyin(dictvalue, 0), localdict.getnamesoundwithoutshendiao(dictvalue, 0));
                }
                initrecommendandshow();
            }
        }

        /// <summary>
        /// Opens the avoided-characters dialog and turns its result into the "不包含字" rule.
        /// </summary>
        private void uncontaindict(object sender, RoutedEventArgs e)
        {
            w_input_wort inputwordwindow = new w_input_wort();
            inputwordwindow.inputcontent = tb_uncontain.Text;
            inputwordwindow.inputdes = "忌讳字：(可多个)";
            inputwordwindow.Owner = this;
            inputwordwindow.ShowDialog();
            if (inputwordwindow.inputsuc)
            {
                // Filtered by guolvstring like the liked characters, and the filtered text is what
                // the box shows.
                tb_uncontain.Text = localdict.guolvstring(inputwordwindow.inputcontent);
                bool ifuse = false;
                int dicttype = 22;
                string dictvalue = tb_uncontain.Text.Trim();
                if (dictvalue.Length > 0)
                {
                    ifuse = true;
                }
                else
                {

                }
                // 22, 23 and 24 mirror 13, 14 and 15 for excluded characters.
                if (rb_uncontain_dict.IsChecked == true)
                {
                    dicttype = 22;
                }
                else if (rb_uncontain_sound.IsChecked == true)
                {
                    dicttype = 23;
                }
                else
                {
                    dicttype = 24;
                }
                if (dicttype == 22)
                {
                    userrequire.change("不包含字", ifuse, 0, dicttype, dictvalue, "");
                }
                else
                {
                    userrequire.change("不包含字", ifuse, 0, dicttype, localdict.getnamepinyin(dictvalue, 0), localdict.getnamesoundwithoutshendiao(dictvalue, 0));
                }
                initrecommendandshow();
            }
        }

        /// <summary>
        /// A radio change re-sends the current text with the new match type. Empty text turns the
        /// rule off.
        /// </summary>
        private void likedictstyle(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            bool ifuse = false;
            int dicttype = 13;
            // Reads the already filtered text from the box, so switching radios needs no dialog.
            string dictvalue = tb_like_dict.Text.Trim();
            if (dictvalue.Length > 0)
            {
                ifuse = true;
            }
            else
            {

            }
            if (rb_contain.IsChecked == true)
            {
                dicttype = 13;
            }
            else if (rb_contain_sound.IsChecked == true)
            {
                dicttype = 14;
            }
            else
            {
                dicttype = 15;
            }
            if (dicttype == 13)
            {
                userrequire.change("包含字", ifuse, 0, dicttype, dictvalue, "");
            }
            else
            {
                userrequire.change("包含字", ifuse, 0, dicttype, localdict.getnamepinyin(dictvalue, 0), localdict.getnamesoundwithoutshendiao(dictvalue, 0));
            }
            initrecommendandshow();
        }


        /// <summary>
        /// The same pattern as likedictstyle, for the avoided characters and types 22 to 24.
        /// </summary>
        private void unlikedictstyle(object sender, RoutedEventArgs e)
        {
            bool ifuse = false;
            int dicttype = 22;
            string dictvalue = tb_uncontain.Text.Trim();
            if (dictvalue.Length > 0)
            {
                ifuse = true;
            }
            else
            {

            }
            if (rb_uncontain_dict.IsChecked == true)
            {
                dicttype = 22;
            }
            else if (rb_uncontain_sound.IsChecked == true)
            {
                dicttype = 23;
            }
            else
            {
                dicttype = 24;
            }
            if (dicttype == 22)
            {
                userrequire.change("不包含字", ifuse, 0, dicttype, dictvalue, "");
            }
            else
            {
                userrequire.change("不包含字", ifuse, 0, dicttype, localdict.getnamepinyin(dictvalue, 0), localdict.getnamesoundwithoutshendiao(dictvalue, 0));
            }
            initrecommendandshow();
        }

        /// <summary>
        /// Opens the radical dialog for included radicals.
        /// </summary>
        private void changelikebusou(object sender, RoutedEventArgs e)
        {
            string newbusou = tb_selectname_busou.Text;
            w_busou busouwindow = new w_busou();
            // The dialog gets localdict and the current radicals, and returns the edited value in
            // busou when inputsuc is true.
            busouwindow.localdict = localdict;
            busouwindow.busou = newbusou;
            busouwindow.Owner = this;
            busouwindow.ShowDialog();
            if (busouwindow.inputsuc)
            {
                tb_selectname_busou.Text = busouwindow.busou;
                bool ifuse = false;
                int dicttype = 16;
                // Included radicals use type 16. An empty selection turns the rule off.
                if (tb_selectname_busou.Text.Length > 0)
                {
                    ifuse = true;
                }
                // Sent with position 0, so it applies to the whole name.
                userrequire.change("部首包含", ifuse, 0, dicttype, tb_selectname_busou.Text.Trim(), "");
                initrecommendandshow();
            }
        }

        /// <summary>
        /// Opens the radical dialog for excluded radicals.
        /// </summary>
        private void changenolikebusou(object sender, RoutedEventArgs e)
        {
            string newbusou = tb_uncontain_busou.Text;
            w_busou busouwindow = new w_busou();
            busouwindow.localdict = localdict;
            busouwindow.busou = newbusou;
            busouwindow.Owner = this;
            busouwindow.ShowDialog();
            if (busouwindow.inputsuc)
            {
                tb_uncontain_busou.Text = busouwindow.busou;
                bool ifuse = false;
                // Excluded radicals use type 25.
                int dicttype = 25;
                string busouvalue = tb_uncontain_busou.Text.Trim();
                if (busouvalue.Length > 0)
                {
                    ifuse = true;
                }
                // Position 0 applies to the whole name, as for the included radicals.
                userrequire.change("部首屏蔽", ifuse, 0, dicttype, busouvalue, "");
                initrecommendandshow();
            }
        }

        /// <summary>
        /// First-character lock. A check sends the lock with the box's first character, and a clear
        /// releases it.
        /// </summary>
        private void cb_frist_dict_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_frist_dict.IsChecked == true)
            {
                // Only the first character of the trimmed text is kept. The box is disabled while
                // locked, so the shown text stays what the rule uses. An empty box clears the
                // check and asks for input.
                if (tb_first_dict.Text.Trim().Length > 1)
                {
                    // Example: "ABC" keeps only "A", and the box is rewritten to show it.
                    tb_first_dict.Text = tb_first_dict.Text.Trim().Substring(0, 1);
                }
                if (tb_first_dict.Text.Trim().Length > 0)
                {
                    // The third argument is 1 for the first character and 2 for the second.
                    // Requirements that apply to the whole name pass 0.
                    userrequire.change("第一个词锁定", true, 1, 0, tb_first_dict.Text.Trim(), "");
                    initrecommendandshow();
                    // The box is disabled only after the rule is sent and the list rebuilt.
                    tb_first_dict.IsEnabled = false;
                }
                else
                {
                    w_showmessage messagewindow = new w_showmessage();
                    messagewindow.init("提示：", "请输入首字", 0);
                    messagewindow.Owner = this;
                    messagewindow.ShowDialog();
                    // Clearing the check from code raises no Click, so this handler does not run
                    // again.
                    cb_frist_dict.IsChecked = false;
                    tb_first_dict.Focus();
                }
            }
            else
            {
                // Unlocking enables the box again and sends the rule off with whatever text it
                // holds.
                tb_first_dict.IsEnabled = true;
                userrequire.change("第一个词锁定", false, 1, 0, tb_first_dict.Text.Trim(), "");
                initrecommendandshow();
            }
        }

        /// <summary>
        /// Second-character lock, the counterpart of cb_frist_dict_Click.
        /// </summary>
        private void cb_second_dict_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_second_dict.IsChecked == true)
            {
                if (tb_second_dict.Text.Trim().Length > 1)
                {
                    tb_second_dict.Text = tb_second_dict.Text.Trim().Substring(0, 1);
                }
                if (tb_second_dict.Text.Trim().Length > 0)
                {
                    // Position 2 marks the second character. The rest works as in
                    // cb_frist_dict_Click.
                    userrequire.change("第二个词锁定", true, 2, 0, tb_second_dict.Text.Trim(), "");
                    initrecommendandshow();
                    tb_second_dict.IsEnabled = false;
                }
                else
                {
                    w_showmessage messagewindow = new w_showmessage();
                    messagewindow.init("提示：", "请输入次字", 0);
                    messagewindow.Owner = this;
                    messagewindow.ShowDialog();
                    cb_second_dict.IsChecked = false;
                    tb_second_dict.Focus();
                }
            }
            else
            {
                tb_second_dict.IsEnabled = true;
                userrequire.change("第二个词锁定", false, 2, 0, tb_second_dict.Text.Trim(), "");
                initrecommendandshow();
            }
        }

        /// <summary>
        /// Stroke-count rule for the first character.
        /// </summary>
        private void requirefirstbihua(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            bool ifuse = false;
            int biihuastyle = 1;
            int biihuavalue = 10;
            // Non-numeric or overflowing text becomes 10. The box is rewritten with the parsed
            // value, so "08" shows as "8".
            try
            {
                // Example: "12" gives 12, and "abc" or an empty box gives 10.
                biihuavalue = Convert.ToInt32(tb_require_bihuak_first.Text);
            }
            catch
            {
                biihuavalue = 10;
            }
            // Rewriting the box shows the value actually sent.
            tb_require_bihuak_first.Text = biihuavalue.ToString();
            if (cb_require_bihua_first.IsChecked == true)
            {
                ifuse = true;
                // Style 1 counts ordinary strokes and style 2 Kangxi strokes. The comparison is
                // sent as the combo text (大于, 小于 or 等于). While the rule is on, its inputs are
                // disabled so they keep matching what was sent.
                if (cb_require_bihuak_first.IsChecked == true)
                {
                    biihuastyle = 2;
                }
                cbb_require_bihua_first.IsEnabled = false;
                tb_require_bihuak_first.IsEnabled = false;
                cb_require_bihuak_first.IsEnabled = false;
            }
            else
            {
                cbb_require_bihua_first.IsEnabled = true;
                tb_require_bihuak_first.IsEnabled = true;
                cb_require_bihuak_first.IsEnabled = true;
            }
            // Sent on every click, on or off, so turning the rule off also passes the latest
            // comparison and count.
            userrequire.change("首字锁定笔画", ifuse, 1, biihuastyle, cbb_require_bihua_first.Text, tb_require_bihuak_first.Text);
            initrecommendandshow();
        }

        /// <summary>
        /// Stroke-count rule for the second character.
        /// </summary>
        private void requiresecondbihua(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            bool ifuse = false;
            int biihuastyle = 1;
            int biihuavalue = 10;
            try
            {
                biihuavalue = Convert.ToInt32(tb_require_bihuak_second.Text);
            }
            catch
            {
                biihuavalue = 10;
            }
            tb_require_bihuak_second.Text = biihuavalue.ToString();
            if (cb_require_bihua_second.IsChecked == true)
            {
                ifuse = true;
                if (cb_require_bihuak_second.IsChecked == true)
                {
                    biihuastyle = 2;
                }
                cbb_require_bihua_second.IsEnabled = false;
                tb_require_bihuak_second.IsEnabled = false;
                cb_require_bihuak_second.IsEnabled = false;
            }
            else
            {
                cbb_require_bihua_second.IsEnabled = true;
                tb_require_bihuak_second.IsEnabled = true;
                cb_require_bihuak_second.IsEnabled = true;
            }
            // Works as requirefirstbihua does, for position 2.
            userrequire.change("次字锁定笔画", ifuse, 2, biihuastyle, cbb_require_bihua_second.Text, tb_require_bihuak_second.Text);
            initrecommendandshow();
        }

        /// <summary>
        /// Stroke-count rule for the whole name.
        /// </summary>
        private void requiretotalbihua(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            bool ifuse = false;
            // Whole-name strokes use 33 and 34 in place of 1 and 2. Bad input falls back to 10,
            // not the initial 15.
            int biihuastyle = 33;
            int biihuavalue = 10;
            try
            {
                // Example: "20" gives 20, and "x" gives 10.
                biihuavalue = Convert.ToInt32(tb_require_bihuak_total.Text);
            }
            catch
            {
                biihuavalue = 10;
            }
            tb_require_bihuak_total.Text = biihuavalue.ToString();
            if (cb_require_bihua_total.IsChecked == true)
            {
                ifuse = true;
                if (cb_require_bihuak_total.IsChecked == true)
                {
                    biihuastyle = 34;
                }
                cbb_require_bihua_total.IsEnabled = false;
                tb_require_bihuak_total.IsEnabled = false;
                cb_require_bihuak_total.IsEnabled = false;
            }
            else
            {
                cbb_require_bihua_total.IsEnabled = true;
                tb_require_bihuak_total.IsEnabled = true;
                cb_require_bihuak_total.IsEnabled = true;
            }
            // Position 0, the whole name, with style 33 or 34.
            userrequire.change("整体笔画", ifuse, 0, biihuastyle, cbb_require_bihua_total.Text, tb_require_bihuak_total.Text);
            initrecommendandshow();
        }

        /// <summary>
        /// Radical lock for the first character, chosen through the radical dialog.
        /// </summary>
        private void require_first_busou(object sender, RoutedEventArgs e)
        {
            string newbusou = tb_first_busou.Text;
            w_busou busouwindow = new w_busou();
            busouwindow.localdict = localdict;
            busouwindow.busou = newbusou;
            busouwindow.Owner = this;
            busouwindow.ShowDialog();
            if (busouwindow.inputsuc)
            {
                tb_first_busou.Text = busouwindow.busou;
                bool ifuse = false;
                // A radical lock on one position is type 3 with position 1. requiresecondbushou
                // uses the same type with position 2.
                int dicttype = 3;
                if (tb_first_busou.Text.Trim().Length > 0)
                {
                    ifuse = true;
                }
                // Position 1 with type 3 locks the first character's radical.
                userrequire.change("首字锁定部首", ifuse, 1, dicttype, tb_first_busou.Text.Trim(), "");
                initrecommendandshow();
            }
        }

        /// <summary>
        /// Radical lock for the second character, the counterpart of require_first_busou.
        /// </summary>
        private void requiresecondbushou(object sender, RoutedEventArgs e)
        {
            string newbusou = tb_second_busou.Text;
            w_busou busouwindow = new w_busou();
            busouwindow.localdict = localdict;
            busouwindow.busou = newbusou;
            busouwindow.Owner = this;
            busouwindow.ShowDialog();
            if (busouwindow.inputsuc)
            {
                tb_second_busou.Text = busouwindow.busou;
                bool ifuse = false;
                int dicttype = 3;
                if (tb_second_busou.Text.Trim().Length > 0)
                {
                    ifuse = true;
                }
                // Position 2 with type 3 locks the second character's radical.
                userrequire.change("次字锁定部首", ifuse, 2, dicttype, tb_second_busou.Text.Trim(), "");
                initrecommendandshow();
            }
        }

        /// <summary>
        /// Each blessing joins the character groups returned by getstylelist for its codes. They
        /// are sent as a type 13 same-character match under the blessing's own key, so several
        /// blessings can be on at once. Unchecking sends an empty value with the rule off.
        /// </summary>
        private void cb_blessing_pingan_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_pingan.IsChecked == true)
            {
                // The strings from getstylelist are appended to each other, so the rule receives
                // the characters of both groups in one value.
                string value = localdict.getstylelist(38);
                value += localdict.getstylelist(39);
                userrequire.change("祝福平安顺利", true, 0, 13, value, "");
            }
            else
            {
                // Unchecking clears the value as well as the flag.
                userrequire.change("祝福平安顺利", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_haoxue_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_haoxue.IsChecked == true)
            {
                // Two groups are joined for this blessing.
                string value = localdict.getstylelist(25);
                value += localdict.getstylelist(36);
                userrequire.change("祝福聪明好学", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("祝福聪明好学", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_meili_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_meili.IsChecked == true)
            {
                // A single group forms this blessing's value.
                string value = localdict.getstylelist(29);
                userrequire.change("英俊/美丽", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("英俊/美丽", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_shentijiankang_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_shentijiankang.IsChecked == true)
            {
                // Two groups are joined for this blessing.
                string value = localdict.getstylelist(28);
                value += localdict.getstylelist(43);
                userrequire.change("身体健康", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("身体健康", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_zhengzhi_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_zhengzhi.IsChecked == true)
            {
                string value = localdict.getstylelist(37);
                value += localdict.getstylelist(20);
                userrequire.change("为人正直", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("为人正直", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_shiye_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_shiye.IsChecked == true)
            {
                // A single group forms this blessing's value.
                string value = localdict.getstylelist(41);
                userrequire.change("事业有成", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("事业有成", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_guanyun_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_guanyun.IsChecked == true)
            {
                // Two groups are joined for this blessing.
                string value = localdict.getstylelist(24);
                value += localdict.getstylelist(45);
                userrequire.change("官运亨通", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("官运亨通", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_youzhi_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_youzhi.IsChecked == true)
            {
                // Two groups are joined for this blessing.
                string value = localdict.getstylelist(27);
                value += localdict.getstylelist(44);
                userrequire.change("坚强有志", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("坚强有志", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_caifu_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_caifu.IsChecked == true)
            {
                // A single group forms this blessing's value.
                string value = localdict.getstylelist(42);
                userrequire.change("财运滚滚", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("财运滚滚", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        private void cb_blessing_leguan_Click(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            if (cb_blessing_leguan.IsChecked == true)
            {
                // Three groups are joined here, more than any other blessing uses.
                string value = localdict.getstylelist(19);
                value += localdict.getstylelist(23);
                value += localdict.getstylelist(40);
                userrequire.change("乐观活泼", true, 0, 13, value, "");
            }
            else
            {
                userrequire.change("乐观活泼", false, 0, 13, "", "");
            }
            initrecommendandshow();
        }

        /// <summary>
        /// Father's name input. The dialog asks for the given name without the surname.
        /// </summary>
        private void require_fathername(object sender, RoutedEventArgs e)
        {
            w_input_wort inputwordwindow = new w_input_wort();
            inputwordwindow.inputcontent = tb_father_name.Text;
            inputwordwindow.inputdes = "父亲名字：（不包括姓）";
            inputwordwindow.Owner = this;
            inputwordwindow.ShowDialog();
            if (inputwordwindow.inputsuc)
            {
                // The raw input is stored without guolvstring filtering. require_father_mother
                // trims it before use.
                tb_father_name.Text = inputwordwindow.inputcontent;
                // Both parent rules are re-sent whenever either name or an option changes.
                require_father_mother(null, null);
            }
        }

        /// <summary>
        /// Mother's name input, the counterpart of require_fathername.
        /// </summary>
        private void require_mothername(object sender, RoutedEventArgs e)
        {
            w_input_wort inputwordwindow = new w_input_wort();
            inputwordwindow.inputcontent = tb_mother_name.Text;
            inputwordwindow.inputdes = "母亲名字：（不包括姓）";
            inputwordwindow.Owner = this;
            inputwordwindow.ShowDialog();
            if (inputwordwindow.inputsuc)
            {
                tb_mother_name.Text = inputwordwindow.inputcontent;
                require_father_mother(null, null);
            }
        }

        /// <summary>
        /// Builds both parent-name rules from the current names and options.
        /// </summary>
        private void require_father_mother(object sender, RoutedEventArgs e)
        {
            if (!showclickchange) return;
            // -1 is replaced in both branches, so it is never sent.
            int dicttype = -1;
            if (rb_uncontainfather.IsChecked == true)
            {
                // Avoid maps to the exclusion sound types 23 and 24; include maps to the inclusion
                // sound types 14 and 15. The similar checkbox picks the similar-sound variant. An
                // empty name turns that parent's rule off.
                if (cb_fathermother_similar.IsChecked == true) dicttype = 24; else dicttype = 23;
            }
            else
            {
                if (cb_fathermother_similar.IsChecked == true) dicttype = 15; else dicttype = 14;
            }
            bool ifuse = false;
            // Example: father "AB" with avoid and similar both checked sends type 24 with the
            // pinyin and the toneless sound of "AB".
            string dictvalue = tb_father_name.Text.Trim();
            if (dictvalue.Length > 0)
            {
                ifuse = true;
            }
            userrequire.change("父亲音包含", ifuse, 0, dicttype, localdict.getnamepinyin(dictvalue, 0), localdict.getnamesoundwithoutshendiao(dictvalue, 0));

            // The mother's rule uses the same type under its own key, so both parents can be
            // active at once.
            dicttype = -1;
            if (rb_uncontainfather.IsChecked == true)
            {
                if (cb_fathermother_similar.IsChecked == true) dicttype = 24; else dicttype = 23;
            }
            else
            {
                if (cb_fathermother_similar.IsChecked == true) dicttype = 15; else dicttype = 14;
            }
            ifuse = false;
            dictvalue = tb_mother_name.Text.Trim();
            if (dictvalue.Length > 0)
            {
                ifuse = true;
            }
            userrequire.change("母亲音包含", ifuse, 0, dicttype, localdict.getnamepinyin(dictvalue, 0), localdict.getnamesoundwithoutshendiao(dictvalue, 0));
            // One rebuild follows after both rules are sent.
            initrecommendandshow();

        }

        #endregion

        /// <summary>
        /// Evaluates a name the user types. It is gated by mode 10 and combined with the stored
        /// surname.
        /// </summary>
        private void usergetnameinfo(object sender, MouseButtonEventArgs e)
        {
            if (usestyle != 10)
            {
                showwarningandintofree();
            }
            else
            {
                w_input_wort inputwordwindow = new w_input_wort();
                inputwordwindow.inputcontent = "";
                inputwordwindow.inputdes = "输入要评估的名字（不包括姓）";
                inputwordwindow.Owner = this;
                inputwordwindow.ShowDialog();
                if (inputwordwindow.inputsuc)
                {
                    // If the filtered text is empty, the user is asked for Chinese characters
                    // instead.
                    string value = localdict.guolvstring(inputwordwindow.inputcontent);
                    if (value.Length > 0)
                    {
                        w_shownameinfo showinfowindow = new w_shownameinfo();

                        showinfowindow.main = this;

                        // The current surname is paired with the filtered input, which serves as
                        // the name.
                        string surname = babyinfo.babysurname;
                        string name = value;
                        showinfowindow.surname = surname;
                        showinfowindow.name = name;
                        if (babyinfo.getbirthday() != "")
                        {
                            wuhang cur = new wuhang();
                            string totalname = surname + name;
                            foreach (char nc in totalname)
                            {
                                wuhang w = new wuhang();
                                localdict.outwuhang(nc.ToString(), w);
                                cur.add(w);
                            }
                            //初始化八字
                            chinesedatetime cd = new chinesedatetime();
                            cd.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                            wuhang ww = new wuhang();
                            cd.getinfo(ww);
                            cur.add(ww);

                            showinfowindow.totalwuhang = cur;
                        }
                        showinfowindow.Owner = this;
                        showinfowindow.ShowDialog();
                    }
                    else
                    {
                        w_showmessage messagewindow = new w_showmessage();
                        messagewindow.init("提示", "请输入中文名字", 0);
                        messagewindow.Owner = this;
                        messagewindow.ShowDialog();
                    }
                }
            }
        }

        #region 姓名查看页面

        /// <summary>
        /// Confirms the picked option in the current round of the name picker.
        /// </summary>
        private void user_randy_select(object sender, RoutedEventArgs e)
        {
            // -1 means no radio is checked.
            int style = -1;
            // Radios 1 to 8 map to 0 to 7, the order the controls were registered in
            // Window_Loaded.
            if (rb_randy_1.IsChecked == true)
            {
                style = 0;
            }
            else if (rb_randy_2.IsChecked == true)
            {
                style = 1;
            }
            else if (rb_randy_3.IsChecked == true)
            {
                style = 2;
            }
            else if (rb_randy_4.IsChecked == true)
            {
                style = 3;
            }
            else if (rb_randy_5.IsChecked == true)
            {
                style = 4;
            }
            else if (rb_randy_6.IsChecked == true)
            {
                style = 5;
            }
            else if (rb_randy_7.IsChecked == true)
            {
                style = 6;
            }
            else if (rb_randy_8.IsChecked == true)
            {
                style = 7;
            }
            if (style == -1)
            {
                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作提示", "请选中一个选项", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
            }
            else
            {
                // After a successful choice the confirm button is hidden, so each round is
                // confirmed once. ben_randy_select shows it again.
                if (userrandyselect.select(style))
                {
                    randy_user_select.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Clicking a picture checks the radio with the same number. The names image_randy_1 to 8
        /// must match the XAML.
        /// </summary>
        private void randy_select_single(object sender, MouseButtonEventArgs e)
        {
            Image im = (Image)sender;
            if (im.Name == "image_randy_1")
            {
                rb_randy_1.IsChecked = true;
            }
            if (im.Name == "image_randy_2")
            {
                rb_randy_2.IsChecked = true;
            }
            if (im.Name == "image_randy_3")
            {
                rb_randy_3.IsChecked = true;
            }
            if (im.Name == "image_randy_4")
            {
                rb_randy_4.IsChecked = true;
            }
            if (im.Name == "image_randy_5")
            {
                rb_randy_5.IsChecked = true;
            }
            if (im.Name == "image_randy_6")
            {
                rb_randy_6.IsChecked = true;
            }
            if (im.Name == "image_randy_7")
            {
                rb_randy_7.IsChecked = true;
            }
            if (im.Name == "image_randy_8")
            {
                rb_randy_8.IsChecked = true;
            }
        }

        /// <summary>
        /// Goes back to tab 2, which holds the lists that userandy built.
        /// </summary>
        private void return_randy_select(object sender, RoutedEventArgs e)
        {
            t_main.SelectedIndex = 2;
        }

        /// <summary>
        /// Starts a round of the name picker from the picked names.
        /// </summary>
        private void ben_randy_select(object sender, RoutedEventArgs e)
        {

            if (usestyle != 10)
            {
                showwarningandintofree();
                return;
            }
            // A round needs 2 to 64 names.
            if (randy_haveselect_name.Items.Count <= 1 || randy_haveselect_name.Items.Count > 64)
            {
                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作提示", "请选中2～64个名字", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
                return;
            }
            // The names are copied as shown, surname included.
            List<string> newnamelist = new List<string>();
            for (int i = 0; i < randy_haveselect_name.Items.Count; i++)
            {
                TextBlock tb = randy_haveselect_name.Items[i] as TextBlock;
                newnamelist.Add(tb.Text);
            }
            // init takes the names and initrandyselect starts the round. Tab 1 then shows it with
            // the confirm button visible.
            userrandyselect.init(newnamelist);
            userrandyselect.initrandyselect();
            randy_user_select.Visibility = Visibility.Visible;
            t_main.SelectedIndex = 1;

        }

        /// <summary>
        /// Opens the picker's list page.
        /// </summary>
        private void userandy(object sender, MouseButtonEventArgs e)
        {
            t_main.SelectedIndex = 2;
            // Both lists are cleared, so the picked list starts empty each time this page is
            // opened.
            randy_select_list.Items.Clear();
            randy_haveselect_name.Items.Clear();
            // Shortlist entries are shown with the current surname prepended.
            foreach (string key in userselect.list)
            {
                TextBlock tb = new TextBlock();
                tb.TextWrapping = TextWrapping.Wrap;
                tb.FontFamily = new FontFamily("宋体,Times New Roman");
                tb.FontSize = 14;
                tb.Text = babyinfo.babysurname+key;
                randy_select_list.Items.Add(tb);
            }
        }

        /// <summary>
        /// Empties the picked list.
        /// </summary>
        private void btn_clear_haveselectrandyclick(object sender, RoutedEventArgs e)
        {
            randy_haveselect_name.Items.Clear();
        }

        /// <summary>
        /// Copies the whole shortlist into the picked list.
        /// </summary>
        private void btn_loadhaveselectrandy_click(object sender, RoutedEventArgs e)
        {
            randy_haveselect_name.Items.Clear();
            for (int i = 0; i < randy_select_list.Items.Count; i++)
            {
                // Copies at most the first 64 names, the upper bound that ben_randy_select checks.
                if (i >= 64) return;
                TextBlock tb = randy_select_list.Items[i] as TextBlock;
                // A new TextBlock is made because one element cannot sit in two ListBoxes at once.
                TextBlock tb1 = new TextBlock();
                tb1.TextWrapping = TextWrapping.Wrap;
                tb1.FontFamily = new FontFamily("宋体,Times New Roman");
                tb1.FontSize = 14;
                tb1.Text = tb.Text;
                randy_haveselect_name.Items.Add(tb1);
            }
        }

        /// <summary>
        /// Removes the selected picked name.
        /// </summary>
        private void btn_randy_delselectname_click(object sender, RoutedEventArgs e)
        {
            // Nothing happens when no name is selected.
            if (randy_haveselect_name.SelectedIndex == -1) return;
            randy_haveselect_name.Items.RemoveAt(randy_haveselect_name.SelectedIndex);
        }

        /// <summary>
        /// Adds the selected shortlist name to the picked list.
        /// </summary>
        private void btn_randy_selectname_click(object sender, RoutedEventArgs e)
        {
            // Adding names one at a time stops at 8 entries. "全部加入" is not bound by this limit.
            if (randy_haveselect_name.Items.Count >= 8)
            {
                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作提示", "最大选择8个名字", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
                return;
            }
            // -1 means no source name is selected.
            if (randy_select_list.SelectedIndex == -1) return;

            TextBlock tb1 = randy_select_list.Items[randy_select_list.SelectedIndex] as TextBlock;
            string showname = tb1.Text;
            bool contain = false;
            // contain is true when the name is already listed, so duplicates are not added.
            for (int i = 0; i < randy_haveselect_name.Items.Count; i++)
            {
                TextBlock tb = randy_haveselect_name.Items[i] as TextBlock;
                if (tb.Text == showname)
                {
                    contain = true; break;
                }
            }
            if (!contain)
            {
                TextBlock tb2 = new TextBlock();
                tb2.TextWrapping = TextWrapping.Wrap;
                tb2.FontFamily = new FontFamily("宋体,Times New Roman");
                tb2.FontSize = 14;
                tb2.Text = showname;
                randy_haveselect_name.Items.Add(tb2);
            }
        }
        #endregion

        #region 程序设置页面

        /// <summary>
        /// Opens the settings tab.
        /// </summary>
        private void change_setting(object sender, MouseButtonEventArgs e)
        {
            // Copies the stored settings into the controls before switching to tab 3.
            tb_baby_surname.Text = babyinfo.babysurname;
            // The stored index selects the combo item, and for each flag below the value 1 maps to
            // checked.
            cbb_infoselect.SelectedIndex = projectvalue.infoselectindex;
            if (projectvalue.saveselect == 1)
            {
                cb_savetime.IsChecked = true;
            }
            else
            {
                cb_savetime.IsChecked = false;
            }
            if (projectvalue.readsound == 1)
            {
                cb_readsound.IsChecked = true;
            }
            else
            {
                cb_readsound.IsChecked = false;
            }
            if (projectvalue.ifshowupdate == 1)
            {
                cb_isshowupdate.IsChecked = true;
            }
            else
            {
                cb_isshowupdate.IsChecked = false;
            }
            t_main.SelectedIndex = 3;
        }

        /// <summary>
        /// Changes the baby's surname.
        /// </summary>
        private void btn_change_baby_surname_click(object sender, RoutedEventArgs e)
        {
            string value= tb_baby_surname.Text.Trim();
            // The surname is filtered by guolvstring like the other Chinese input.
            value = localdict.guolvstring(value);
            // An empty result after filtering is refused.
            if (value.Length == 0)
            {
                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作说明", "请输入中文姓", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
            }
            else
            {
                babyinfo.babysurname = value;
                string savebabyinfofilename = userdatapath + "\\babyinfo.data";
                // On a failed save the new surname stays in memory only, and the window stays
                // open.
                if (!babyinfo.savetofile_Compress(savebabyinfofilename))
                {
                    MessageBox.Show("保存宝宝信息失败：" + savebabyinfofilename, "错误提示！");
                    warningcode |= 4;
                    referwarning = true;
                }
                else
                {
                    w_showmessage messagewindow = new w_showmessage();
                    messagewindow.init("操作说明", "修改成功，请重新开启程序。", 0);
                    messagewindow.Owner = this;
                    messagewindow.ShowDialog();
                    // Closes after saving, because the candidate list and its file were built for
                    // the old surname at startup.
                    this.Close();
                }
            }
        }
        #endregion

        #endregion

        #region 定时获取用户群数据
        /// <summary>
        /// 用户群数据
        /// </summary>
        private void countusernamethread()
        {
            // The outer try lets an unexpected exception end this thread quietly while the window
            // keeps running.
            try
            {
                // Set before the hardware queries, so a failure still leaves defined values to
                // report.
                string cpumd5 = "";
                uint physmem = 0;
                uint virmem = 0;

                try
                {
                    // The CPU hash and memory figures are gathered once and reused on every pass.
                    cpumd5 = dalridor.belnelix_user_code.GetCPUMD5();
                    dalridor.belnelix_user_code.memorywarnning(ref physmem, ref virmem);
                }
                catch
                {
                    // A failure in either call replaces the hash with a fixed mark. The memory
                    // values keep whatever was set before the failure.
                    cpumd5 = "MMMMMMMMMJ";
                }
                // One http object is reused for all requests, and initurl points it at each
                // address in turn.
                belnelix_http http = new belnelix_http();

                int firstpost = 0;//一开始先获取时间
                // This loop runs for the life of the process. While firstpost is 0, each pass
                // repeats the version fetch, the report and the time check. Once a time has been
                // obtained, firstpost is nonzero and the loop only sleeps.
                while (true)
                {
                    if (firstpost == 0)
                    {

                        //获取版本信息
                        versionupdate needversion = new versionupdate();
                        string downurl = "http://www.babyname.example/version.html";
                        http.initurl(downurl);
                        // A true result means the page was fetched, and htmlcontent then holds its
                        // bytes.
                        if (http.autodownload())
                        {
                            // The version page is decoded with code page 936 (GBK).
                            Boolean ifsuc = needversion.initfromhtml(Encoding.GetEncoding(936).GetString(http.htmlcontent));
                            if (ifsuc)
                            {
                                // FileVersion is set on the UI thread in Window_Loaded before this
                                // thread starts.
                                if (needversion.needupdte(FileVersion))
                                {
                                    // Written from this worker thread and read by timer_Tick on
                                    // the UI thread. This is a single reference assignment, so the
                                    // timer sees either null or the finished object.
                                    this.needupdate = needversion;
                                }
                            }
                        }
                        //获取系统版本
                        System.Version os = Environment.OSVersion.Version;
                        string osstring = "";
                        // Example: Major 6 and Minor 3 match no case and are sent as "6-3".
                        if (os.Major == 5 && os.Minor == 1)
                        {
                            osstring = "WinXP";
                        }
                        else if (os.Major == 6 && os.Minor == 0)
                        {
                            osstring = "WinVista";
                        }
                        else if (os.Major == 6 && os.Minor == 1)
                        {
                            osstring = "Win7";
                        }
                        else if (os.Major == 6 && os.Minor == 2)
                        {
                            osstring = "Win8";
                        }
                        else if (os.Major == 5 && os.Minor == 0)
                        {
                            osstring = "Win2000";
                        }
                        else if (os.Major == 5 && os.Minor == 2)
                        {
                            osstring = "Win2003";
                        }
                        else
                        {
                            osstring = string.Format("{0}-{1}", os.Major, os.Minor);
                        }

                        // Read again here rather than taken from FileVersion, with the same
                        // result.
                        string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        string timestring = "";
                        string gettimeaurl = "http://www.babyname.example:8080/update?computermark={0}&error={1}&edition={2}&ios={3}&memory={4}_{5}";
                        // The placeholders are filled in order: the CPU hash, the warningcode bit
                        // set, the assembly version, the OS label, then the two memory figures
                        // joined by "_".
                        gettimeaurl = string.Format(gettimeaurl, cpumd5, warningcode, version, osstring, physmem, virmem);
                        http.initurl(gettimeaurl);
                        // Only a fetched page whose body parses as a date yields a time. A failed
                        // fetch also leaves timestring empty.
                        if (http.autodownload())
                        {
                            try
                            {
                                // The response body must parse as a date. Anything else leaves
                                // timestring empty, and the public time source below is tried
                                // instead.
                                timestring = Convert.ToDateTime(Encoding.GetEncoding(936).GetString(http.htmlcontent)).ToString();
                            }
                            catch
                            {
                                timestring = "";
                            }
                        }
                        // An empty timestring falls through to the public time source.
                        if (timestring != "")
                        {
                            try
                            {
                                // Incremented before the date comparison, so a parse failure in
                                // the comparison still ends the checks for this run.
                                firstpost++;
                                // Compares the server time with musetupdatetime plus ten days.
                                // Past that point the program shows a message, tries to open the
                                // site and ends the whole process.
                                if (Convert.ToDateTime(timestring) > musetupdatetime.AddDays(10))
                                {
                                    // A MessageBox shown from this worker thread blocks only this
                                    // thread until it is dismissed.
                                    MessageBox.Show("版本过期，请下载最新版");
                                    try
                                    {
                                        Process.Start("http://www.babyname.example");
                                    }
                                    catch
                                    {
                                        MessageBox.Show("打开官网失败,请手动至http://www.babyname.example");
                                    }
                                    // Exit ends every thread, the UI and playback loops included.
                                    Environment.Exit(0);
                                }
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            // A null result leaves firstpost at 0, so all three requests repeat on
                            // the next pass two minutes later.
                            string gettimeurl = get_internet_time_fromhtml.gettimefromhtml();
                            if (gettimeurl != null)
                            {
                                try
                                {
                                    // The same order as above: counted first, compared second.
                                    firstpost++;
                                    if (Convert.ToDateTime(gettimeurl) > musetupdatetime.AddDays(10))
                                    {
                                        MessageBox.Show("版本过期，请下载最新版");
                                        try
                                        {
                                            Process.Start("http://www.babyname.example");
                                        }
                                        catch
                                        {
                                            MessageBox.Show("打开失败");
                                        }
                                        Environment.Exit(0);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                            }
                        }
                    }
                    // 120000 ms is 2 minutes between passes.
                    Thread.Sleep(120000);
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Info combo on the settings tab.
        /// </summary>
        private void cbb_infoselect_DropDownClosed(object sender, EventArgs e)
        {
            // Settings are written only while the settings tab (index 3) is shown.
            if (t_main.SelectedIndex != 3) return;
            // The index is stored and written to the settings file at once.
            projectvalue.infoselectindex = cbb_infoselect.SelectedIndex;
            projectvalue.saveinifile();
        }

        private void windows_min(object sender, MouseButtonEventArgs e)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        /// <summary>
        /// Autosave option on the settings tab.
        /// </summary>
        private void cb_savetime_Click(object sender, RoutedEventArgs e)
        {
            if (t_main.SelectedIndex != 3) return;
            // saveselect 1 turns on the autosave in cb_show_select.
            if (cb_savetime.IsChecked == true)
            {
                projectvalue.saveselect = 1;
            }
            else
            {
                projectvalue.saveselect = 0;
            }
            projectvalue.saveinifile();
        }

        /// <summary>
        /// Read-aloud option on the settings tab.
        /// </summary>
        private void cb_readsound_Click(object sender, RoutedEventArgs e)
        {
            if (t_main.SelectedIndex != 3) return;
            // readsound 1 makes opening a name's details read it aloud.
            if (cb_readsound.IsChecked == true)
            {
                projectvalue.readsound = 1;
            }
            else
            {
                projectvalue.readsound = 0;
            }
            projectvalue.saveinifile();
        }

        /// <summary>
        /// Help image.
        /// </summary>
        private void windows_help(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Opens the help page through the shell. On failure, the message gives the address
                // to enter by hand.
                System.Diagnostics.Process.Start("http://www.babyname.example/wuhanghelp/wuhangcatalog.html");
            }
            catch
            {
                MessageBox.Show("打开官网失败,请手动至http://www.babyname.example/wuhanghelp/wuhangcatalog.html");
            }

        }

        /// <summary>
        /// Merges shortlist files from other folders into userselect.
        /// </summary>
        private void load_select_name(object sender, RoutedEventArgs e)
        {
            try
            {
                int loadnamenum = 0;
                // Two folders are searched: a userdata folder beside the executable and one under
                // Documents. A missing folder is skipped.
                List<string> searchpath = new List<string>();
                searchpath.Add(exefilepath + "\\userdata");
                searchpath.Add(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\welravan\\userdata");

                foreach (string userfilepath in searchpath)
                {
                    if (!Directory.Exists(userfilepath)) continue;
                    // GetFiles searches only the top level of each folder, for files matching
                    // *.user.
                    string[] filelist = Directory.GetFiles(userfilepath, "*.user");
                    foreach (string name1 in filelist)
                    {
                        // Each file is read as a userselectresult. A file that fails to load is
                        // skipped without a message.
                        userselectresult load = new userselectresult();
                        if (load.loadfromfile_Compress(name1))
                        {
                            foreach (string oname in load.list)
                            {
                                // Counts only names that add accepts, so names already on the list
                                // are not counted.
                                if (this.userselect.add(oname)) loadnamenum++;
                            }
                        }
                    }
                }

                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作说明", string.Format("成功加载{0}个备选名字！", loadnamenum), 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();

                // Saved and redrawn after the merge.
                menu_save_nomessage();
                show_select_name();
            }
            catch(Exception ee)
            {
                // A failure stops the merge partway. Names already added stay in userselect but
                // are not saved here.
                MessageBox.Show(ee.StackTrace, "警告");
            }
        }

        /// <summary>
        /// Double-click on a slot's grid, handled like the details button.
        /// </summary>
        private void lb_showname_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double click opens the details.
            if (e.ClickCount == 2)
            {
                // The slot is found from the Grid's name, as the buttons find theirs.
                Grid cb = sender as Grid;
                wpf_showname info = shownamelist.showdata(cb.Name);
                if (info != null)
                {
                    //朗读
                    if (projectvalue.readsound == 1)
                    {
                        string showname = info.surname + info.name;
                        List<single_dict> dictlist = new List<single_dict>();
                        foreach (char nc in showname)
                        {
                            single_dict sd = localdict.get_single_dict(nc.ToString());
                            if (sd == null) continue;
                            dictlist.Add(sd);
                        }
                        addread(dictsound_list.getnamesound(dictlist, info.surname.Length));
                    }
                    w_shownameinfo showinfowindow = new w_shownameinfo();
                    showinfowindow.main = this;
                    showinfowindow.surname = info.surname;
                    showinfowindow.name = info.name;
                    if (babyinfo.getbirthday() != "")
                    {
                        wuhang cur = new wuhang();
                        string totalname = info.surname + info.name;
                        foreach (char nc in totalname)
                        {
                            wuhang w = new wuhang();
                            localdict.outwuhang(nc.ToString(), w);
                            cur.add(w);
                        }
                        //初始化八字
                        chinesedatetime cd = new chinesedatetime();
                        cd.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                        wuhang ww = new wuhang();
                        cd.getinfo(ww);
                        cur.add(ww);

                        showinfowindow.totalwuhang = cur;
                    }
                    showinfowindow.Owner = this;
                    showinfowindow.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Update-hint option on the settings tab.
        /// </summary>
        private void cb_isshowupdate_Click(object sender, RoutedEventArgs e)
        {
            if (t_main.SelectedIndex != 3) return;
            // ifshowupdate 1 lets timer_Tick open the update hint.
            if (cb_isshowupdate.IsChecked == true)
            {
                projectvalue.ifshowupdate = 1;
            }
            else
            {
                projectvalue.ifshowupdate = 0;
            }
            projectvalue.saveinifile();
        }


        /// <summary>
        /// Any selection resets all requirements. Style 0 also locks the first character's radical
        /// to selectstr. Other styles leave only the reset.
        /// </summary>
        private void init_year_require(object sender, RoutedEventArgs e)
        {
            w_getnamefromyear year_window = new w_getnamefromyear();
            year_window.Owner = this;
            year_window.ShowDialog();
            if (year_window.select)
            {
                // Controls and rules are reset before the year choice is applied, so earlier
                // requirements do not mix with it.
                init_require();
                userrequire = new requirelist(localdict);
                if (year_window.selectstyle == 0)
                {
                    // selectstr is shown in the first-radical box as well, so later edits there
                    // start from it.
                    tb_first_busou.Text = year_window.selectstr;
                    bool ifuse = false;
                    int dicttype = 3;
                    if (tb_first_busou.Text.Trim().Length > 0)
                    {
                        ifuse = true;
                    }
                    // The same call as require_first_busou: position 1, type 3.
                    userrequire.change("首字锁定部首", ifuse, 1, dicttype, tb_first_busou.Text.Trim(), "");
                }
                
                // The list is rebuilt even when the chosen style added no rule.
                initrecommendandshow();
            }
        }

        #region 获得名字描述信息
        /// <summary>
        /// Builds the description from the poem line for the name, a blessing line for each
        /// character that has one, and a loud-pronunciation line when the last character is in
        /// youdaolist. name must be non-empty, or name[name.Length-1] throws.
        /// </summary>
        public string shownamelistinfo(string surname,string name)
        {
            StringBuilder sd = new StringBuilder(256);

            // An empty poem adds no line.
            string des = this.localnames.getpoem(name);
            if (des.Length > 0)
            {
                sd.AppendFormat("{0}\r\n", des);
            }

            foreach (char nc in name)
            {
                // Only the characters of the given name are looked up, not the surname's.
                dictblessing db = this.blessing_list.getsingle(nc.ToString());
                if (db != null)
                {
                    // Each line holds the character, a colon and its blessing text.
                    sd.AppendFormat("{0}:{1}\r\n", db.dict, db.dictinfo);
                }
            }

            // The three literals are joined into one lookup string, which is rebuilt on every
            // call.
            string youdaolist = "丰东丛丞公兵冰凌凝争刚兢邦防阳陵隆卿冈功农仓伶倾升充京亭诚廷芒苍芳苓英茗荣莺莹菁菱萌萍营蓬蓉藤蘅征迎逢通平工弘庚庭康庸帮常名呈";
            youdaolist += "骢宏宗容婷嫦峥峰崇崧嵘嵩彤彰声扬拥汀沧沣泓洪洋清淞溟溶滢澎潼瀛纲经绒绳缨坪城堂塘增恭恒惊情冬赓赢方成灯灵烽枫杭松桐棠榕樱昂昌明星";
            youdaolist += "晶晴承擎玲珑珩琮瑛璋忠朋腾登程钟铃铖铭铮锋铿镗镛章童龙盈盟瞳鸣鸿鹏鹰生罡虹融聆聪耕精裳翎航笙龄青霆雍衡羚";
            if (youdaolist.IndexOf(name[name.Length-1])>=0)
            {
                sd.Append("名字发音洪亮。\r\n");
            }

            // An empty string is returned when nothing matched.
            return sd.ToString();
        }
        #endregion

        /// <summary>
        /// Go-to-page button. It is gated by mode 10 and reads the target from the page box.
        /// </summary>
        private void gotopageclick(object sender, RoutedEventArgs e)
        {
            if (usestyle != 10)
            {
                showwarningandintofree();
            }
            else
            {
                try
                {
                    // The box is 1-based and setpage takes a 0-based index, so "3" asks for index
                    // 2. Text that does not parse as a 16-bit integer throws and is ignored.
                    // Either way, the box is reset to the current page.
                    int newpage = Convert.ToInt16(tb_pagenum.Text);
                    newpage--;
                    // When setpage returns false, the slots keep showing the old page.
                    if (wpfrecommend.setpage(newpage))
                    {
                        tb_recommend_info.Text = wpfrecommend.showatpage(shownamelist, babyinfo, userselect, localdict, t_baby_info.SelectedIndex, this);
                    }
                }
                catch
                {

                }
                tb_pagenum.Text = (wpfrecommend.getpage() + 1).ToString();
            }
        }

    }
}
