/*
 * A modal prompt for a surname. Load copies surname into the box and shows the cancel button only
 * when showcancel is set. 确定 trims the text and rejects it if it is empty or if any character
 * lacks an entry in the dictionary; otherwise it stores the text and sets getok before closing.
 * FormClosed clears surname whenever getok is unset, so Esc, 取消 and the close box all hand back
 * "".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Asks for the baby's surname. surname comes in as the current one and goes out as the one
    /// typed, or "" when the dialog is cancelled or closed. Every character must be in
    /// main.localdict, as the name evaluation demands of a surname.
    /// </summary>
    public class form_get_surname : Form
    {
        public mainform main = null;
        public bool showcancel = false;
        public string surname = "";

        private bool getok = false;

        private Label label1;
        private TextBox tb_surname;
        private Button btn_ok;
        private Button btn_cancel;

        public form_get_surname()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tb_surname = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "请输入宝宝的姓：";
            //
            // tb_surname
            //
            this.tb_surname.Location = new System.Drawing.Point(130, 17);
            this.tb_surname.MaxLength = 2;
            this.tb_surname.Name = "tb_surname";
            this.tb_surname.Size = new System.Drawing.Size(80, 21);
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(40, 60);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.Text = "确定";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // btn_cancel
            //
            this.btn_cancel.Location = new System.Drawing.Point(135, 60);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            //
            // form_get_surname
            //
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(250, 100);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_surname);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_get_surname";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "宝宝的姓";
            this.Load += new System.EventHandler(this.form_get_surname_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.form_get_surname_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void form_get_surname_Load(object sender, EventArgs e)
        {
            tb_surname.Text = surname;
            btn_cancel.Visible = showcancel;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // MaxLength caps typing at two characters, and Trim drops surrounding spaces, so " 王 "
            // is checked as "王".
            string temp = tb_surname.Text.Trim();
            if (temp.Length == 0)
            {
                MessageBox.Show("请输入姓");
                return;
            }
            foreach (char c in temp)
            {
                // main must be assigned before the dialog shows; a character passes only when
                // get_single_dict returns a non-null entry for it.
                if (main.localdict.get_single_dict(c.ToString()) == null)
                {
                    MessageBox.Show("姓请输入汉字");
                    return;
                }
            }
            surname = temp;
            // getok is set before Close so the FormClosed handler keeps the accepted surname
            // instead of blanking it.
            getok = true;
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void form_get_surname_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!getok) surname = "";
        }
    }
}
