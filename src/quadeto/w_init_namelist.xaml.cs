/*
 * A window that loads or builds the name list on a worker thread while a 500 ms DispatcherTimer on
 * the UI thread shows progress and closes the window. runthread tries the compressed file at
 * selectfilename; if the file is missing or fails to load, it runs initrun, saves the result and
 * records the file name. The worker writes state (0 while loading, 1 while building) and close as
 * plain fields, and the timer reads them. main and selectfilename must be set before the window
 * loads, since both the worker thread and the timer use main.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading;

namespace quadeto
{
    /// <summary>
    /// w_init_namelist.xaml 的交互逻辑
    /// </summary>
    public partial class w_init_namelist : Window
    {
        bool close = false;
        public w_main main = null;
        public string selectfilename = "";
        int state = 0;
        public w_init_namelist()
        {
            InitializeComponent();
        }

        private void window_load(object sender, RoutedEventArgs e)
        {
            try
            {
                //启动计时器
                DispatcherTimer timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromMilliseconds(500);
                timer.Tick += new EventHandler(timer_Tick);
                timer.Start();
                //启动子线程工作
                Thread thread = new Thread(new ThreadStart(runthread));
                thread.Start();
            }
            catch
            {
                MessageBox.Show("初始化名字信息失败");
            }

        }

        //计时器，记录初始化状态
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (close)
                {
                    this.Close();
                    return;
                }
                if (state == 0)
                {
                }
                if (state == 1)
                {
                    // While building, the bar changes from indeterminate to runrate, capped at the
                    // bar's Maximum; the hint text changes at rates above 33 and again above 66.
                    pb_progress.IsIndeterminate = false;
                    int rate = main.allselectname.runrate;
                    int runnum = main.allselectname.runnum;
                    if (rate > 66)
                    {
                        tb_suggest.Text = "(平常心：有判断能力。）";
                    }
                    else if (rate > 33)
                    {
                        tb_suggest.Text = "(自信：按照你的心愿就行了。）";
                    }
                    tb_progress_info.Text = string.Format("{2}姓初始化进度：{0}%已删选{1}个姓名", rate, runnum, main.babyinfo.babysurname);

                    if (rate <= pb_progress.Maximum)
                    {
                        pb_progress.Value = rate;
                    }
                    else
                    {
                        pb_progress.Value = pb_progress.Maximum;
                    }
                }
            }
            catch
            {
                MessageBox.Show("初始化名字计时器出错!");
            }
        }

        //子线程，进行读取或初始化
        private void runthread()
        {
            try
            {
                bool back = false;
                if (File.Exists(selectfilename))
                {
                    state = 0;

                    // A false result is handled like a missing file and falls through to a
                    // rebuild.
                    back = main.allselectname.loadfromfile_Compress(selectfilename, main.FileVersion);
                }
                if (!back)
                {
                    state = 1;
                    main.allselectname.initrun(main.famouspersonlist);
                    main.allselectname.savetofile_Compress(selectfilename,main.FileVersion);
                    main.allselectname.loadfilename = selectfilename;
                    // An empty list after the rebuild is reported, but the window still closes.
                    if (main.allselectname.list.Count == 0)
                    {
                        MessageBox.Show("整理初始名字失败!");
                    }
                }
                // Setting close lets the next timer tick close the window from the UI thread.
                close = true;
            }
            catch
            {
                MessageBox.Show("初始化名字线程出错!");
                close = true;
            }
        }


    }
}
