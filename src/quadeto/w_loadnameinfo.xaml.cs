/*
 * A window that runs showinfo.threadloadnameinfo on a background thread and closes itself once
 * that call returns. The worker only sets the close flag. A 500 ms DispatcherTimer on the window's
 * own thread polls the flag and calls Close, because the window must be closed from the thread
 * that owns it. showinfo must be assigned before the window loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using System.Windows.Threading;

namespace quadeto
{
    /// <summary>
    /// w_loadnameinfo.xaml 的交互逻辑
    /// </summary>
    public partial class w_loadnameinfo : Window
    {
        public w_shownameinfo showinfo=null;

        private bool close=false;
        
        public w_loadnameinfo()
        {
            InitializeComponent();
        }

        private void w_loadnameinfo_loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timedispatch = new System.Windows.Threading.DispatcherTimer();
            timedispatch.Interval = TimeSpan.FromMilliseconds(500);
            timedispatch.Tick += new EventHandler(timer_Tick);
            timedispatch.Start();

            System.Threading.Thread thread = new System.Threading.Thread(runthread);
            thread.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (close)
            {
                this.Close();
            }
            
        }

        private void runthread()
        {
            showinfo.threadloadnameinfo();
            close = true;
        }

    }
}
