using System;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Builds main.recommendname for the baby info and reports how many names it found. Like
    /// form_loadprogram, the work runs on the UI thread once this notice is drawn, then the dialog
    /// closes. The sort style comes from the 推荐/随机/五行 buttons: 1, 2 and 3 of
    /// recommendnamelist.init.
    /// </summary>
    public class form_tuijian_init : Form
    {
        public mainform main;
        public int getnum = 0;

        private Label lb_info;

        public form_tuijian_init()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_info = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lb_info
            //
            this.lb_info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_info.Name = "lb_info";
            this.lb_info.Text = "正在生成推荐名字，请稍候……";
            this.lb_info.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // form_tuijian_init
            //
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lb_info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "form_tuijian_init";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "取名导向";
            this.Shown += new System.EventHandler(this.form_tuijian_init_Shown);
            this.ResumeLayout(false);
        }

        private void form_tuijian_init_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            int style = 1;
            if (main.rb_paixu2.Checked)
            {
                style = 2;
            }
            else if (main.rb_paixu3.Checked)
            {
                style = 3;
            }
            main.recommendname = new recommendnamelist();
            getnum = main.recommendname.init(main.allselectname, main.babyinfo, main.localdict, style, main.projectparameter.surname);
            this.Close();
        }
    }
}
