/*
 * Shown starts a 500 ms UI timer and a worker thread. The thread runs initrun and then raises
 * close, setting runerror first if initrun threw. Each tick reads runrate and runnum to update the
 * labels and bar, and changes the hint once the rate passes 33 and again past 66. The tick that
 * sees close stops the timer, reports failure if the run threw or left the list empty, and closes
 * the form.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Builds the candidate list off the UI thread and shows its progress. allselectname must be
    /// init'ed before ShowDialog; the dialog runs allselectname.initrun(usestyle) and closes when it
    /// ends. The caller saves the list.
    /// </summary>
    public class form_rateprogress : Form
    {
        public int usestyle = 0;
        public selectnamelist allselectname;
        public string surname = "";

        /// <summary>
        /// Written by the worker thread, read only by the timer on the UI thread, which alone
        /// touches the controls and closes the form.
        /// </summary>
        private volatile bool close = false;
        /// <summary>
        /// Written by the worker before close, so a tick that sees close also sees whether the run
        /// threw.
        /// </summary>
        private volatile bool runerror = false;

        private Label lb_progress_info;
        private ProgressBar pb_progress;
        private Label lb_suggest;
        private System.Windows.Forms.Timer timer_progress;

        public form_rateprogress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_progress_info = new System.Windows.Forms.Label();
            this.pb_progress = new System.Windows.Forms.ProgressBar();
            this.lb_suggest = new System.Windows.Forms.Label();
            this.timer_progress = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            //
            // lb_progress_info
            //
            this.lb_progress_info.Location = new System.Drawing.Point(15, 15);
            this.lb_progress_info.Name = "lb_progress_info";
            this.lb_progress_info.Size = new System.Drawing.Size(370, 18);
            this.lb_progress_info.Text = "正在初始化名字信息...";
            //
            // pb_progress
            //
            this.pb_progress.Location = new System.Drawing.Point(15, 40);
            this.pb_progress.Maximum = 100;
            this.pb_progress.Name = "pb_progress";
            this.pb_progress.Size = new System.Drawing.Size(370, 20);
            //
            // lb_suggest
            //
            this.lb_suggest.Location = new System.Drawing.Point(15, 68);
            this.lb_suggest.Name = "lb_suggest";
            this.lb_suggest.Size = new System.Drawing.Size(370, 18);
            this.lb_suggest.Text = "(耐心：第一次使用需要整理全部名字。）";
            //
            // timer_progress
            //
            this.timer_progress.Interval = 500;
            this.timer_progress.Tick += new System.EventHandler(this.timer_progress_Tick);
            //
            // form_rateprogress
            //
            this.ClientSize = new System.Drawing.Size(400, 100);
            this.ControlBox = false;
            this.Controls.Add(this.lb_progress_info);
            this.Controls.Add(this.pb_progress);
            this.Controls.Add(this.lb_suggest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "form_rateprogress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "初始化名字";
            this.Shown += new System.EventHandler(this.form_rateprogress_Shown);
            this.ResumeLayout(false);
        }

        private void form_rateprogress_Shown(object sender, EventArgs e)
        {
            timer_progress.Start();
            Thread thread = new Thread(new ThreadStart(runthread));
            // As a background thread it does not keep the process alive if the program exits
            // mid-build.
            thread.IsBackground = true;
            thread.Start();
        }

        private void runthread()
        {
            try
            {
                allselectname.initrun(usestyle);
            }
            catch
            {
                runerror = true;
            }
            // Set after the try/catch, so the dialog still ends when initrun throws.
            close = true;
        }

        private void timer_progress_Tick(object sender, EventArgs e)
        {
            int rate = allselectname.runrate;
            // For example, at rate 50 only the middle branch fires, and at 80 the last hint
            // replaces it; below 34 the initial hint stays.
            if (rate > 66)
            {
                lb_suggest.Text = "(平常心：有判断能力。）";
            }
            else if (rate > 33)
            {
                lb_suggest.Text = "(自信：按照你的心愿就行了。）";
            }
            lb_progress_info.Text = string.Format("{2}姓初始化进度：{0}%已删选{1}个姓名", rate, allselectname.runnum, surname);
            // Clamped to the bar's Maximum of 100, as the WPF twin does.
            pb_progress.Value = Math.Min(rate, pb_progress.Maximum);
            if (close)
            {
                timer_progress.Stop();
                if (runerror || allselectname.list.Count == 0)
                {
                    MessageBox.Show("整理初始名字失败!");
                }
                this.Close();
            }
        }
    }
}
