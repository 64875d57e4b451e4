/*
 * Builds a fixed dialog with one label and an OK button. On Load it picks a reason text from
 * main.saveerror and fills the label with the lost-data warning, the .user path and that reason.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Shown when mainform closes and the .user file cannot be saved: tells the user that the
    /// shortlist and the disliked names were not saved, where they were to go
    /// (main.inifilepath\userdata) and what the start-up write probe found (main.saveerror).
    /// </summary>
    public class from_erroroperate : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because the Load handler reads saveerror,
        /// inifilepath and projectparameter.surname from it.
        /// </summary>
        public mainform main;

        private Label lb_error;
        private Button btn_ok;

        public from_erroroperate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_error = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_error
            //
            this.lb_error.Location = new System.Drawing.Point(15, 15);
            this.lb_error.Name = "lb_error";
            this.lb_error.Size = new System.Drawing.Size(390, 120);
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(330, 142);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.Text = "确定";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // from_erroroperate
            //
            this.AcceptButton = this.btn_ok;
            this.ClientSize = new System.Drawing.Size(420, 180);
            this.Controls.Add(this.lb_error);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "from_erroroperate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "保存失败";
            this.Load += new System.EventHandler(this.from_erroroperate_Load);
            this.ResumeLayout(false);
        }

        private void from_erroroperate_Load(object sender, EventArgs e)
        {
            string reason;
            // The codes mainform_Load sets after its write probe.
            switch (main.saveerror)
            {
                case 2:
                    reason = "程序目录没有写入权限。";
                    break;
                case 3:
                    reason = "程序目录没有写入权限，已改存到用户文档目录。";
                    break;
                case 4:
                    reason = "程序目录和用户文档目录都没有写入权限。";
                    break;
                case 5:
                    reason = "检测保存权限时出错。";
                    break;
                // Codes 0 and 1, and any value not listed above, fall here and get the generic
                // disk-space and permission hint.
                default:
                    reason = "请检查磁盘空间和文件夹的写入权限。";
                    break;
            }
            lb_error.Text = string.Format("备选名字和不喜欢的名字没有保存成功，下次启动将无法恢复。\r\n\r\n保存位置：{0}\\userdata\\{1}.user\r\n\r\n{2}",
                main.inifilepath, main.projectparameter.surname, reason);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
