/*
 * A fixed dialog that shows the usage notes and stores the 不再显示 checkbox in noshow when it closes,
 * however it is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The short notice shown at start while showknows is 1. noshow tells whether "不再显示" was
    /// ticked when it closed.
    /// </summary>
    public class form_shortknows : Form
    {
        public bool noshow = false;

        private Label lb_knows;
        private CheckBox cb_noshow;
        private Button btn_ok;

        public form_shortknows()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_knows = new System.Windows.Forms.Label();
            this.cb_noshow = new System.Windows.Forms.CheckBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_knows
            //
            this.lb_knows.Location = new System.Drawing.Point(15, 15);
            this.lb_knows.Name = "lb_knows";
            this.lb_knows.Size = new System.Drawing.Size(390, 150);
            this.lb_knows.Text = "使用须知：\r\n\r\n"
                + "1. 新用户请先点击“取名导向”页的按钮，按提示填写宝宝信息，程序据此推荐名字。\r\n"
                + "2. “自助取名”可自定义取名条件，适合中高级用户。\r\n"
                + "3. “名字评估”为输入的名字打分，“生日分析”换算八字和星座。\r\n"
                + "4. 双击名字可查看详情，喜欢的名字可加入备选，下次启动仍在。\r\n"
                + "5. 名字仅供参考，请与家人商量后慎重选择。";
            //
            // cb_noshow
            //
            this.cb_noshow.AutoSize = true;
            this.cb_noshow.Location = new System.Drawing.Point(15, 175);
            this.cb_noshow.Name = "cb_noshow";
            this.cb_noshow.Text = "不再显示";
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(330, 172);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.Text = "确定";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // form_shortknows
            //
            this.AcceptButton = this.btn_ok;
            this.ClientSize = new System.Drawing.Size(420, 210);
            this.Controls.Add(this.lb_knows);
            this.Controls.Add(this.cb_noshow);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_shortknows";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "须知";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.form_shortknows_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void form_shortknows_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on FormClosed, so closing from the title bar also records the checkbox,
            // not only 确定. Read noshow only after the dialog has closed.
            noshow = cb_noshow.Checked;
        }
    }
}
