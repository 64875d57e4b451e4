/*
 * Loads the compressed poem file on Load and fills a three-level tree of period, poet and title.
 * It then shows text for whichever node is selected. A poet node shows all of that poet's poems, a
 * title node shows one poem, and a period node clears the text. The node texts along the tree path
 * are the lookup keys, so they must be exactly the strings poemlist returned.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The poems of data\poem.data by period and poet: a poet shows all his poems, a title the
    /// one poem. It opens on the first poet.
    /// </summary>
    public class form_show_poem : Form
    {
        public string exefilepath = "";

        private poemlist poems = new poemlist();

        private TreeView tv_poem;
        private TextBox tb_poemshow;

        public form_show_poem()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tv_poem = new System.Windows.Forms.TreeView();
            this.tb_poemshow = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // tv_poem
            //
            this.tv_poem.Dock = System.Windows.Forms.DockStyle.Left;
            this.tv_poem.HideSelection = false;
            this.tv_poem.Name = "tv_poem";
            this.tv_poem.Size = new System.Drawing.Size(180, 480);
            this.tv_poem.TabIndex = 0;
            this.tv_poem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_poem_AfterSelect);
            //
            // tb_poemshow
            //
            this.tb_poemshow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_poemshow.Multiline = true;
            this.tb_poemshow.Name = "tb_poemshow";
            this.tb_poemshow.ReadOnly = true;
            this.tb_poemshow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_poemshow.TabIndex = 1;
            //
            // form_show_poem
            //
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.tb_poemshow);
            this.Controls.Add(this.tv_poem);
            this.Name = "form_show_poem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "古今诗词";
            this.Load += new System.EventHandler(this.form_show_poem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void form_show_poem_Load(object sender, EventArgs e)
        {
            // On failure the tree stays empty and the form stays open with nothing to select.
            if (!poems.loadfromfile_Compress(exefilepath + "\\data\\poem.data"))
            {
                MessageBox.Show("诗词文件加载错误!");
                return;
            }
            // Periods, their poets, and each poet's titles.
            foreach (string poemtime in poems.getlevel0list())
            {
                TreeNode timenode = tv_poem.Nodes.Add(poemtime);
                foreach (string author in poems.getlevel1list(poemtime))
                {
                    TreeNode authornode = timenode.Nodes.Add(author);
                    foreach (string title in poems.getlevel2list(poemtime, author))
                    {
                        authornode.Nodes.Add(title);
                    }
                }
            }
            if (tv_poem.Nodes.Count > 0 && tv_poem.Nodes[0].Nodes.Count > 0)
            {
                tv_poem.Nodes[0].Expand();
                // Selecting the first poet fires AfterSelect, so the form opens showing all of
                // that poet's poems. This is skipped when there are no periods or the first period
                // has no poets.
                tv_poem.SelectedNode = tv_poem.Nodes[0].Nodes[0];
            }
        }

        private void tv_poem_AfterSelect(object sender, TreeViewEventArgs e)
        {
            StringBuilder show = new StringBuilder();
            if (e.Node.Level == 1)
            {
                foreach (singlepoem one in poems.getlevel2list_2(e.Node.Parent.Text, e.Node.Text))
                {
                    show.Append(showpoem(one));
                }
            }
            else if (e.Node.Level == 2)
            {
                show.Append(showpoem(poems.getsingle(e.Node.Parent.Parent.Text, e.Node.Parent.Text, e.Node.Text)));
            }
            tb_poemshow.Text = show.ToString();
        }

        /// <summary>
        /// Title, period·poet, the poem and its introduction.
        /// </summary>
        private string showpoem(singlepoem one)
        {
            if (one == null) return "";
            // Converting to \n first and then expanding keeps existing \r\n pairs from doubling,
            // so both Unix and Windows line ends show as breaks in the TextBox.
            string content = one.poemcontent.Replace("\r\n", "\n").Replace("\n", "\r\n");
            string info = one.poeminfo.Replace("\r\n", "\n").Replace("\n", "\r\n");
            return string.Format("{0}\r\n{1}·{2}\r\n\r\n{3}\r\n\r\n{4}\r\n\r\n", one.title, one.poemtime, one.author, content, info);
        }
    }
}
