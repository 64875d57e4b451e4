/*
 * Fills a five-tab details dialog for one name when it loads. It splits sur + childname into
 * surname and given-name dictionary entries and hands them, with the pinyin, to main's HTML
 * builders for the estimate, critique, dictionary and five-element tabs. The famous namesakes come
 * from main.famouslist. Choosing a namesake row shows that person's page in wb_famous, and the
 * read button queues the name's sounds through main.addread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The name-details window: dictionary info, estimate, critique, five elements and famous namesakes of one name.
    /// Each tab is filled by the HTML builder the 名字评估 tab of mainform uses, and the famous
    /// namesakes are listed in a grid as there. sur, childname, main and localnames are set
    /// before ShowDialog.
    /// </summary>
    public class shownameinfo : Form
    {
        public string sur = "";
        public string childname = "";
        public mainform main;
        public namelist localnames;

        private TabControl tc_info;
        private TabPage tp_estimate;
        private WebBrowser wb_estimate;
        private TabPage tp_critique;
        private WebBrowser wb_critique;
        private TabPage tp_dictinfo;
        private WebBrowser wb_dictinfo;
        private TabPage tp_wuhang;
        private WebBrowser wb_wuhang;
        private TabPage tp_famous;
        private DataGridView dgv_famous;
        private WebBrowser wb_famous;
        private Button btn_read;
        private Button btn_close;

        public shownameinfo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tc_info = new System.Windows.Forms.TabControl();
            this.tp_estimate = new System.Windows.Forms.TabPage();
            this.wb_estimate = new System.Windows.Forms.WebBrowser();
            this.tp_critique = new System.Windows.Forms.TabPage();
            this.wb_critique = new System.Windows.Forms.WebBrowser();
            this.tp_dictinfo = new System.Windows.Forms.TabPage();
            this.wb_dictinfo = new System.Windows.Forms.WebBrowser();
            this.tp_wuhang = new System.Windows.Forms.TabPage();
            this.wb_wuhang = new System.Windows.Forms.WebBrowser();
            this.tp_famous = new System.Windows.Forms.TabPage();
            this.dgv_famous = new System.Windows.Forms.DataGridView();
            this.wb_famous = new System.Windows.Forms.WebBrowser();
            this.btn_read = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_famous)).BeginInit();
            this.tc_info.SuspendLayout();
            this.SuspendLayout();
            //
            // tc_info
            //
            this.tc_info.Controls.Add(this.tp_estimate);
            this.tc_info.Controls.Add(this.tp_critique);
            this.tc_info.Controls.Add(this.tp_dictinfo);
            this.tc_info.Controls.Add(this.tp_wuhang);
            this.tc_info.Controls.Add(this.tp_famous);
            this.tc_info.Location = new System.Drawing.Point(8, 8);
            this.tc_info.Name = "tc_info";
            this.tc_info.SelectedIndex = 0;
            this.tc_info.Size = new System.Drawing.Size(584, 420);
            //
            // tp_estimate
            //
            this.tp_estimate.Controls.Add(this.wb_estimate);
            this.tp_estimate.Name = "tp_estimate";
            this.tp_estimate.Text = "名字评估";
            this.wb_estimate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb_estimate.Name = "wb_estimate";
            //
            // tp_critique
            //
            this.tp_critique.Controls.Add(this.wb_critique);
            this.tp_critique.Name = "tp_critique";
            this.tp_critique.Text = "取名评价";
            this.wb_critique.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb_critique.Name = "wb_critique";
            //
            // tp_dictinfo
            //
            this.tp_dictinfo.Controls.Add(this.wb_dictinfo);
            this.tp_dictinfo.Name = "tp_dictinfo";
            this.tp_dictinfo.Text = "字典信息";
            this.wb_dictinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb_dictinfo.Name = "wb_dictinfo";
            //
            // tp_wuhang
            //
            this.tp_wuhang.Controls.Add(this.wb_wuhang);
            this.tp_wuhang.Name = "tp_wuhang";
            this.tp_wuhang.Text = "五行分析";
            this.wb_wuhang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb_wuhang.Name = "wb_wuhang";
            //
            // tp_famous
            //
            this.tp_famous.Controls.Add(this.wb_famous);
            this.tp_famous.Controls.Add(this.dgv_famous);
            this.tp_famous.Name = "tp_famous";
            this.tp_famous.Text = "相似名人";
            //
            // dgv_famous
            //
            this.dgv_famous.AllowUserToAddRows = false;
            this.dgv_famous.AllowUserToDeleteRows = false;
            this.dgv_famous.AllowUserToResizeRows = false;
            this.dgv_famous.ColumnCount = 4;
            this.dgv_famous.Columns[0].HeaderText = "姓名";
            this.dgv_famous.Columns[0].Width = 60;
            this.dgv_famous.Columns[1].HeaderText = "影响力";
            this.dgv_famous.Columns[1].Width = 60;
            this.dgv_famous.Columns[2].HeaderText = "名声";
            this.dgv_famous.Columns[2].Width = 45;
            this.dgv_famous.Columns[3].HeaderText = "主要人物简介";
            this.dgv_famous.Columns[3].Width = 380;
            this.dgv_famous.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgv_famous.MultiSelect = false;
            this.dgv_famous.Name = "dgv_famous";
            this.dgv_famous.ReadOnly = true;
            this.dgv_famous.RowHeadersVisible = false;
            this.dgv_famous.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_famous.Size = new System.Drawing.Size(576, 160);
            this.dgv_famous.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_famous_CellClick);
            this.wb_famous.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb_famous.Name = "wb_famous";
            //
            // btn_read
            //
            this.btn_read.Location = new System.Drawing.Point(420, 436);
            this.btn_read.Name = "btn_read";
            this.btn_read.Size = new System.Drawing.Size(80, 23);
            this.btn_read.Text = "朗读名字";
            this.btn_read.Click += new System.EventHandler(this.btn_read_Click);
            //
            // btn_close
            //
            this.btn_close.Location = new System.Drawing.Point(510, 436);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(80, 23);
            this.btn_close.Text = "关闭";
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            //
            // shownameinfo
            //
            this.CancelButton = this.btn_close;
            this.ClientSize = new System.Drawing.Size(600, 468);
            this.Controls.Add(this.tc_info);
            this.Controls.Add(this.btn_read);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "shownameinfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.shownameinfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_famous)).EndInit();
            this.tc_info.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void shownameinfo_Load(object sender, EventArgs e)
        {
            // sur + childname is the full name; sur.Length marks where the surname ends, and it is
            // passed to each builder.
            string totalname = sur + childname;
            this.Text = totalname + " 名字详情";
            List<single_dict> surlist = new List<single_dict>();
            List<single_dict> namelist = new List<single_dict>();
            for (int i = 0; i < totalname.Length; i++)
            {
                // Characters missing from the dictionary are left out, as when reading aloud.
                single_dict onedict = main.localdict.get_single_dict(totalname[i].ToString());
                if (onedict == null) continue;
                // The position in totalname, not in the lists, decides the side. For example, 欧阳子涵
                // with sur 欧阳 puts 欧 and 阳 in surlist and 子 and 涵 in namelist.
                if (i < sur.Length) surlist.Add(onedict);
                else namelist.Add(onedict);
            }
            //名字评估
            string targetstr = main.localdict.getnamepinyin(totalname, sur.Length).Replace(",", " ");
            string baiduzhidaostring = "";
            main.WriteHtml(main.estimatename(surlist, namelist, sur, childname, localnames, targetstr, ref baiduzhidaostring), wb_estimate);
            //取名评价
            main.WriteHtml(main.critiquename(sur, childname, localnames), wb_critique);
            //拆字解释
            main.WriteHtml(main.localdict.makehtmlfromname(totalname, sur.Length), wb_dictinfo);
            //五行
            main.WriteHtml(main.getwuhang(totalname, main.localdict, main.babyinfo), wb_wuhang);
            //相似名人
            List<singlefamous> samelist = main.famouslist.getsimilarlist(childname, sur, main.localdict);
            dgv_famous.Rows.Clear();
            foreach (singlefamous onefamous in samelist)
            {
                dgv_famous.Rows.Add(onefamous.famousname, onefamous.getpublicity(), onefamous.getbadinfluenceinfo(), onefamous.famousinfo);
            }
            // The first namesake is shown at once, but only when rows exist, because the click
            // handler reads a row without checking the count.
            if (dgv_famous.Rows.Count > 0)
            {
                dgv_famous_CellClick(null, null);
            }
        }

        private void dgv_famous_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // CurrentRow can be null when the handler is called from Load with null arguments; row
            // 0 is used then.
            int rowIndex = 0;
            if (dgv_famous.CurrentRow != null) rowIndex = dgv_famous.CurrentRow.Index;
            // Column 0 holds the famous person's full name, which showfamousperson is given
            // together with main.exefilepath.
            string totalname = dgv_famous.Rows[rowIndex].Cells[0].Value.ToString();
            main.WriteHtml(main.showfamousperson(totalname, main.exefilepath), wb_famous);
        }

        //朗读姓名
        private void btn_read_Click(object sender, EventArgs e)
        {
            List<single_dict> lsd = new List<single_dict>();
            foreach (char item in sur + childname)
            {
                single_dict tempd = main.localdict.get_single_dict(item.ToString());
                if (tempd == null) continue;
                lsd.Add(tempd);
            }
            // These are the same steps as mainform.readname, but with this form's sur and
            // childname in place of the main form's surname.
            main.addread(main.dictsound_list.getnamesound(lsd, sur.Length));
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
