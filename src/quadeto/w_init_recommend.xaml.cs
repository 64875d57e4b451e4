using System;
using System.Windows;
using System.Windows.Threading;
using System.Threading;

namespace quadeto
{
    /// <summary>
    /// w_init_recommend.xaml 的交互逻辑
    /// </summary>
    public partial class w_init_recommend : Window
    {
        /// <summary>
        /// close is written by the worker thread and read by the timer on the UI thread, which
        /// closes the window.
        /// </summary>
        bool close = false;
        public w_main main = null;
        public int sortstyle = 0;
        public int sexsortstyle = 1;
        public int selectstyle = 0;
        public w_init_recommend()
        {
            InitializeComponent();
        }

        /// <summary>
        /// main and the three styles must be set before the window loads.
        /// </summary>
        private void window_load(object sender, RoutedEventArgs e)
        {
            try
            {
                //启动计时器
                DispatcherTimer timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromMilliseconds(200);
                timer.Tick += new EventHandler(timer_Tick);
                timer.Start();
                //启动子线程工作
                Thread thread = new Thread(new ThreadStart(runthread));
                thread.Start();
            }
            catch
            {
                MessageBox.Show("生成推荐列表失败");
                this.Close();
            }
        }

        //计时器，工作完成后关闭窗口
        private void timer_Tick(object sender, EventArgs e)
        {
            if (close)
            {
                ((DispatcherTimer)sender).Stop();
                this.Close();
            }
        }

        //子线程，生成推荐列表
        private void runthread()
        {
            try
            {
                main.initrecommendandshow(sortstyle, selectstyle, sexsortstyle);
            }
            catch
            {
                MessageBox.Show("生成推荐列表出错!");
            }
            // Closed even after an error, so the caller goes on to show what the list holds.
            close = true;
        }
    }
}
