/*
 * On Load, reads the compressed knowledge file under exefilepath, lists the topic titles on the
 * left and shows the selected topic's text on the right. exefilepath must be set before the form
 * shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The naming knowledge of data\knowledge.data by topic. It opens on the first topic.
    /// </summary>
    public class form_knowledge : Form
    {
        public string exefilepath = "";

        private knowledgelist knowledges = new knowledgelist();

        private ListBox lb_title;
        private TextBox tb_content;

        public form_knowledge()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_title = new System.Windows.Forms.ListBox();
            this.tb_content = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // lb_title
            //
            this.lb_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lb_title.IntegralHeight = false;
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(180, 480);
            this.lb_title.TabIndex = 0;
            this.lb_title.SelectedIndexChanged += new System.EventHandler(this.lb_title_SelectedIndexChanged);
            //
            // tb_content
            //
            this.tb_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_content.Multiline = true;
            this.tb_content.Name = "tb_content";
            this.tb_content.ReadOnly = true;
            this.tb_content.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_content.TabIndex = 1;
            //
            // form_knowledge
            //
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.tb_content);
            this.Controls.Add(this.lb_title);
            this.Name = "form_knowledge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "取名知识";
            this.Load += new System.EventHandler(this.form_knowledge_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void form_knowledge_Load(object sender, EventArgs e)
        {
            if (!knowledges.loadfromfile_Compress(exefilepath + "\\data\\knowledge.data"))
            {
                MessageBox.Show("取名知识文件加载错误!");
                // After a failed load the title list stays empty, so no topic is ever selected.
                return;
            }
            lb_title.Items.AddRange(knowledges.showlist().ToArray());
            if (lb_title.Items.Count > 0) lb_title.SelectedIndex = 0;
        }

        private void lb_title_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lb_title.SelectedIndex == -1) return;
            string title = lb_title.Items[lb_title.SelectedIndex].ToString();
            // Breaks are folded to \n and then widened to \r\n, so both Unix and Windows line ends
            // show as new lines; skipping the first step would turn \r\n into \r\r\n.
            tb_content.Text = title + "\r\n\r\n" + knowledges.getcontent(title).Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
