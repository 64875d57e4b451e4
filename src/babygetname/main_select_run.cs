/*
 * Runs the candidate-file load off the UI thread while a marquee bar spins, then closes itself.
 * Shown starts a 200 ms timer and a background thread. The thread loads and sorts
 * main.allselectname, sets operatesuc and raises the close flag. The timer polls that flag and
 * closes the form on the UI thread. The caller sets main, select and selectfilename before showing
 * the form and reads operatesuc after it closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Loads the saved candidate list into main.allselectname and applies the sex choice (select:
    /// 1 sorts by boyindex, else by girlindex). operatesuc is false when the file is missing, does
    /// not load or is of another version; such a file is deleted, so that the caller's second pass
    /// builds it anew.
    /// </summary>
    public class main_select_run : Form
    {
        public mainform main;
        public int select = 0;
        public string selectfilename = "";
        public bool operatesuc = false;

        /// <summary>
        /// Written by the worker thread, read only by the timer on the UI thread.
        /// </summary>
        private volatile bool close = false;

        private Label lb_info;
        private ProgressBar pb_progress;
        private System.Windows.Forms.Timer timer_close;

        public main_select_run()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_info = new System.Windows.Forms.Label();
            this.pb_progress = new System.Windows.Forms.ProgressBar();
            this.timer_close = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            //
            // lb_info
            //
            this.lb_info.Location = new System.Drawing.Point(15, 15);
            this.lb_info.Name = "lb_info";
            this.lb_info.Size = new System.Drawing.Size(270, 18);
            this.lb_info.Text = "正在读取名字信息...";
            //
            // pb_progress
            //
            this.pb_progress.Location = new System.Drawing.Point(15, 40);
            this.pb_progress.Name = "pb_progress";
            this.pb_progress.Size = new System.Drawing.Size(270, 20);
            this.pb_progress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            //
            // timer_close
            //
            this.timer_close.Interval = 200;
            this.timer_close.Tick += new System.EventHandler(this.timer_close_Tick);
            //
            // main_select_run
            //
            this.ClientSize = new System.Drawing.Size(300, 75);
            this.ControlBox = false;
            this.Controls.Add(this.lb_info);
            this.Controls.Add(this.pb_progress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "main_select_run";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "读取名字";
            this.Shown += new System.EventHandler(this.main_select_run_Shown);
            this.ResumeLayout(false);
        }

        private void main_select_run_Shown(object sender, EventArgs e)
        {
            timer_close.Start();
            Thread thread = new Thread(new ThreadStart(runthread));
            // A background thread does not keep the process alive if the application exits while a
            // load is still running.
            thread.IsBackground = true;
            thread.Start();
        }

        private void runthread()
        {
            try
            {
                if (File.Exists(selectfilename))
                {
                    try
                    {
                        operatesuc = main.allselectname.loadfromfile_Compress(selectfilename, main.FileVersion);
                    }
                    catch
                    {
                        // An exception from the load counts as a failed load, so the file is
                        // deleted below.
                        operatesuc = false;
                    }
                    if (operatesuc)
                    {
                        main.allselectname.selectsex(select);
                    }
                    else
                    {
                        File.Delete(selectfilename);
                    }
                }
            }
            catch
            {
            }
            // This line runs on every path out of the outer try, including a missing file and any
            // swallowed exception, so the timer always gets its signal. A missing file leaves
            // operatesuc false.
            close = true;
        }

        private void timer_close_Tick(object sender, EventArgs e)
        {
            // The form is closed here rather than in runthread because the form belongs to the UI
            // thread.
            if (!close) return;
            timer_close.Stop();
            this.Close();
        }
    }
}
