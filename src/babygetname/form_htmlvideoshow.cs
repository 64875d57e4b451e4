/*
 * Shows a fixed help page in a docked WebBrowser. On Load, the browser is filled from gethelp,
 * which builds the HTML in memory, so no help file is read from disk. The page covers the guided
 * wizard, self-service filtering through its five tabs, name evaluation, birthday analysis and the
 * menu extras.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The help page: shown once on the first start (runtime 0) and from the 帮助 menu. It walks a
    /// new user through the program's pages.
    /// </summary>
    public class form_htmlvideoshow : Form
    {
        private WebBrowser wb_help;

        public form_htmlvideoshow()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.wb_help = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            //
            // wb_help
            //
            this.wb_help.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb_help.Name = "wb_help";
            //
            // form_htmlvideoshow
            //
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.wb_help);
            this.Name = "form_htmlvideoshow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "帮助";
            this.Load += new System.EventHandler(this.form_htmlvideoshow_Load);
            this.ResumeLayout(false);
        }

        private void form_htmlvideoshow_Load(object sender, EventArgs e)
        {
            // Assigning DocumentText renders the string directly, and because it runs on Load the
            // page is rebuilt each time the form opens.
            wb_help.DocumentText = gethelp();
        }

        private string gethelp()
        {
            // 2048 is only the starting capacity; the builder grows if the page text is longer.
            StringBuilder info = new StringBuilder(2048);
            info.Append("<html><body>");
            info.Append("<h3>新科技宝宝取名 使用帮助</h3>");
            info.Append("<h4>一、取名导向（新用户）</h4>");
            info.Append("1. 点击“取名导向”页左下角的按钮，依次填写宝宝的性别、出生时间、父母姓名、五行喜忌、祝福和忌讳字。<br/>");
            info.Append("2. 填写完成后程序推荐一批名字，“更换一批”看下一批，推荐、随机、五行三种排序可选。<br/>");
            info.Append("3. 双击名字查看详情，右键可加入备选或朗读。<br/>");
            info.Append("<h4>二、自助取名（中高级用户）</h4>");
            info.Append("先选择男、女，程序生成候选名字，再用各页条件删选：<br/>");
            info.Append("<b>常规删选</b>：诗词，使用频率，关联父母等。<br/>");
            info.Append("<b>八字删选</b>：五行选用和忌用等。<br/>");
            info.Append("<b>包含删选</b>：喜欢字和部首，忌讳字和部首等。<br/>");
            info.Append("<b>单字删选</b>：首字及次字锁定，笔画选择等；按辈份取名请锁定首字。<br/>");
            info.Append("<b>父母祝福</b>：祝福选择。<br/>");
            info.Append("<h4>三、名字评估与生日分析</h4>");
            info.Append("“名字评估”输入姓和名，给出读音、字形、寓意的评分和同名名人；“生日分析”换算八字、五行和星座。<br/>");
            info.Append("<h4>四、其他</h4>");
            info.Append("菜单中有字典、古今诗词、取名知识和更换姓氏；备选和不喜欢的名字自动保存。<br/>");
            info.Append("</body></html>");
            return info.ToString();
        }
    }
}
