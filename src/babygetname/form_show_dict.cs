/*
 * Takes the typed characters and checks that the dictionary has entries for them. If it does, it
 * shows the dictionary's HTML page as plain text in a read-only box. localdict must be set before
 * a search, and Enter starts a search through AcceptButton.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Looks up characters in the dictionary: localdict.makehtmlfromname's page for the typed
    /// characters, shown as text (Mono's WebBrowser has no engine to show HTML).
    /// </summary>
    public class form_show_dict : Form
    {
        public dictlist localdict;
        public string exefilepath = "";

        private Label label1;
        private TextBox tb_dict;
        private Button btn_search;
        private TextBox tb_dictinfo;

        public form_show_dict()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tb_dict = new System.Windows.Forms.TextBox();
            this.btn_search = new System.Windows.Forms.Button();
            this.tb_dictinfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "输入要查的字：";
            //
            // tb_dict
            //
            this.tb_dict.Location = new System.Drawing.Point(110, 12);
            this.tb_dict.Name = "tb_dict";
            this.tb_dict.Size = new System.Drawing.Size(120, 21);
            //
            // btn_search
            //
            this.btn_search.Location = new System.Drawing.Point(240, 11);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(75, 23);
            this.btn_search.Text = "查询";
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            //
            // tb_dictinfo
            //
            this.tb_dictinfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_dictinfo.Location = new System.Drawing.Point(12, 45);
            this.tb_dictinfo.Multiline = true;
            this.tb_dictinfo.Name = "tb_dictinfo";
            this.tb_dictinfo.ReadOnly = true;
            this.tb_dictinfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_dictinfo.Size = new System.Drawing.Size(476, 403);
            //
            // form_show_dict
            //
            this.AcceptButton = this.btn_search;
            this.ClientSize = new System.Drawing.Size(500, 460);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_dict);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.tb_dictinfo);
            this.Name = "form_show_dict";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "汉语字典";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btn_search_Click(object sender, EventArgs e)
        {
            string dict = tb_dict.Text.Trim();
            // Empty or all-space input does nothing and leaves the previous result on screen.
            if (dict.Length == 0) return;
            if (localdict.getlist(dict).Count == 0)
            {
                tb_dictinfo.Text = "字典中没有这个字";
                return;
            }
            tb_dictinfo.Text = htmltotext(localdict.makehtmlfromname(dict, 0));
        }

        /// <summary>
        /// The page as text: its line breaks (br, hr, the heading's end) become new lines and the
        /// other tags go.
        /// </summary>
        private static string htmltotext(string html)
        {
            string text = html.Replace("\r", "").Replace("\n", "");
            // Source newlines were removed first, so only these tags make line breaks. For
            // example, "<h1>字</h1><br/>义" becomes "字\r\n\r\n义" once the next line strips <h1>.
            text = Regex.Replace(text, "<br/>|<hr[^>]*>|</h1>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return text.Replace("&nbsp;", " ").Trim();
        }
    }
}
