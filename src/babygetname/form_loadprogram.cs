using System;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Shown by mainform_Shown first: loads the data through main.initform and closes.
    /// initform shows message boxes and may close the main window, so it runs here on the UI
    /// thread, once this notice is drawn.
    /// </summary>
    public class form_loadprogram : Form
    {
        public mainform main = null;

        private Label lb_loadinfo;

        public form_loadprogram()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_loadinfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lb_loadinfo
            //
            this.lb_loadinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_loadinfo.Name = "lb_loadinfo";
            this.lb_loadinfo.Text = "正在加载数据，请稍候……";
            this.lb_loadinfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // form_loadprogram
            //
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lb_loadinfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "form_loadprogram";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新科技宝宝取名";
            this.Shown += new System.EventHandler(this.form_loadprogram_Shown);
            this.ResumeLayout(false);
        }

        private void form_loadprogram_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            // ShowDialog has disabled the main window, and Mono ignores Close on a disabled form:
            // enabled again, initform's Close ends the program as it does under Windows.
            main.Enabled = true;
            main.initform();
            this.Close();
        }
    }
}
