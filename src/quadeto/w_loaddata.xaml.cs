/*
 * Splash window that shows loading progress while w_main.load_data_fromfile runs on a separate
 * thread. A one-second DispatcherTimer copies main.initloaddes into the status text, rotates a
 * greeting every third tick, and closes the window once the worker sets close. main must be
 * assigned before the window loads, because w_load and runthread both use it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Resources;
using System.Threading;
using System.Windows.Media.Animation;

namespace quadeto
{
    /// <summary>
    /// w_loaddata.xaml 的交互逻辑
    /// </summary>
    public partial class w_loaddata : Window
    {
        

        /// <summary>
        /// Filled with seven greetings in w_load before the timer starts, so the modulo in
        /// timer_Tick never divides by zero.
        /// </summary>
        private List<string> blessingstrlist = new List<string>();

        public w_loaddata()
        {
            InitializeComponent();
        }

        private void w_load(object sender, RoutedEventArgs e)
        {
            blessingstrlist.Add("恭喜你喜得麟儿！愿宝宝健康成长，一生平安！");
            blessingstrlist.Add("祝贺你俩和你们幸运的小宝贝一生好运气！");
            blessingstrlist.Add("馨香传来麟儿啼声，积善之家有福，岁岁年年！");
            blessingstrlist.Add("宝宝出生，欢喜降临。宝宝一闹，好运来到。");
            blessingstrlist.Add("宝宝一笑，幸福报到。祝小宝宝健康快乐！");
            blessingstrlist.Add("祝你的宝宝，满月健康，顺利成长！");
            blessingstrlist.Add("愿你因为宝宝而乐得逍遥，美好伴绕！");

            try
            {
                // Errors reading the status text are ignored here and on every tick.
                show_loaddes.Text = main.initloaddes;
            }
            catch
            {
                
            }

            tb_title.Text = string.Format("新科技宝宝取名（2013专业版 V:{0}）", main.FileVersion);

            

            System.Windows.Threading.DispatcherTimer mytime = new System.Windows.Threading.DispatcherTimer();
            mytime.Interval = TimeSpan.FromMilliseconds(1000);
            mytime.Tick += new EventHandler(timer_Tick);
            mytime.Start();



            // A Thread is a foreground thread by default, so the process stays alive until loading
            // returns.
            Thread mythread = new Thread(runthread);
            mythread.Start();

        }
       
        /// <summary>
        /// Set by the worker thread and polled by the UI timer, so the window closes up to about
        /// one second after loading ends.
        /// </summary>
        bool close = false;
        /// <summary>
        /// The first rotation shows index 1, then 2 through 6, then 0, wrapping through the modulo.
        /// </summary>
        int showblessingpostion = 1;
        int timecircle = 0;
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (close)
                {
                    this.Close();
                }
                else
                {
                    timecircle++;
                    try
                    {
                        show_loaddes.Text = main.initloaddes;
                    }
                    catch
                    {
                        
                    }
                    // Ticks 1 and 2 only refresh the status text; tick 3 resets the count and
                    // shows the next greeting, so a new greeting appears about every three
                    // seconds.
                    if(timecircle > 2)
                    {
                         timecircle= 0;
                         show_blessing.Text = blessingstrlist[showblessingpostion];
                         showblessingpostion++;
                         showblessingpostion %= blessingstrlist.Count;
                    }
                }
            }
            catch
            {
            }
        }

        public w_main main = null;
        /// <summary>
        /// On an exception, including a null main, the message box is raised from the worker thread
        /// and close stays false, so the splash window stays open with its timer still running.
        /// </summary>
        private void runthread()
        {
            try
            {
                main.load_data_fromfile();
                close = true;
            }
            catch
            {
                System.Windows.MessageBox.Show("加载子线程出错!");
            }
        }
    }
}
