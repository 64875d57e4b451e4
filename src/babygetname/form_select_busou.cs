/*
 * Keeps the chosen radicals in lb_selectbusou as one-character strings, and addbusou is the single
 * way in. Load, the typed box, the left stroke list and five element buttons with preset groups
 * all add through it. Picking a stroke count fills the left list from busoulist.getbihua, and
 * selecting a chosen radical lists its characters from localdict.getbusoudict. 确定 joins the list
 * back into busou; 取消, Esc or the close box leave busou and operatesuc untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Chooses radicals from the dictionary's radicals by strokes. busou comes in as the current
    /// radicals, one per character, and goes out as the chosen ones joined without separator;
    /// operatesuc is true only when 确定 closed the dialog. localdict must be set before it shows.
    /// </summary>
    public class form_select_busou : Form
    {
        public string busou = "";
        public dictlist localdict;
        public bool operatesuc = false;

        private Label label1;
        private TextBox tb_addsinglebusou;
        private Button btn_addsingle;
        private Label label2;
        private Button btn_jin;
        private Button btn_mu;
        private Button btn_shui;
        private Button btn_huo;
        private Button btn_tu;
        private ComboBox cbb_selectbusoubihua;
        private ListBox lb_busou;
        private Button btn_add;
        private Button btn_del;
        private Label label3;
        private ListBox lb_selectbusou;
        private Label label4;
        private ListBox lb_dicts;
        private Button btn_cancel;
        private Button btn_clear;
        private Button btn_ok;

        public form_select_busou()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tb_addsinglebusou = new System.Windows.Forms.TextBox();
            this.btn_addsingle = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_jin = new System.Windows.Forms.Button();
            this.btn_mu = new System.Windows.Forms.Button();
            this.btn_shui = new System.Windows.Forms.Button();
            this.btn_huo = new System.Windows.Forms.Button();
            this.btn_tu = new System.Windows.Forms.Button();
            this.cbb_selectbusoubihua = new System.Windows.Forms.ComboBox();
            this.lb_busou = new System.Windows.Forms.ListBox();
            this.btn_add = new System.Windows.Forms.Button();
            this.btn_del = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lb_selectbusou = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lb_dicts = new System.Windows.Forms.ListBox();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "输入部首：";
            //
            // tb_addsinglebusou
            //
            this.tb_addsinglebusou.Location = new System.Drawing.Point(85, 12);
            this.tb_addsinglebusou.Name = "tb_addsinglebusou";
            this.tb_addsinglebusou.Size = new System.Drawing.Size(80, 21);
            //
            // btn_addsingle
            //
            this.btn_addsingle.Location = new System.Drawing.Point(175, 11);
            this.btn_addsingle.Name = "btn_addsingle";
            this.btn_addsingle.Size = new System.Drawing.Size(60, 23);
            this.btn_addsingle.Text = "添加";
            this.btn_addsingle.Click += new System.EventHandler(this.btn_addsingle_Click);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Name = "label2";
            this.label2.Text = "五行部首：";
            //
            // btn_jin
            //
            this.btn_jin.Location = new System.Drawing.Point(85, 43);
            this.btn_jin.Name = "btn_jin";
            this.btn_jin.Size = new System.Drawing.Size(40, 23);
            this.btn_jin.Text = "金";
            this.btn_jin.Click += new System.EventHandler(this.btn_jin_Click);
            //
            // btn_mu
            //
            this.btn_mu.Location = new System.Drawing.Point(130, 43);
            this.btn_mu.Name = "btn_mu";
            this.btn_mu.Size = new System.Drawing.Size(40, 23);
            this.btn_mu.Text = "木";
            this.btn_mu.Click += new System.EventHandler(this.btn_mu_Click);
            //
            // btn_shui
            //
            this.btn_shui.Location = new System.Drawing.Point(175, 43);
            this.btn_shui.Name = "btn_shui";
            this.btn_shui.Size = new System.Drawing.Size(40, 23);
            this.btn_shui.Text = "水";
            this.btn_shui.Click += new System.EventHandler(this.btn_shui_Click);
            //
            // btn_huo
            //
            this.btn_huo.Location = new System.Drawing.Point(220, 43);
            this.btn_huo.Name = "btn_huo";
            this.btn_huo.Size = new System.Drawing.Size(40, 23);
            this.btn_huo.Text = "火";
            this.btn_huo.Click += new System.EventHandler(this.btn_huo_Click);
            //
            // btn_tu
            //
            this.btn_tu.Location = new System.Drawing.Point(265, 43);
            this.btn_tu.Name = "btn_tu";
            this.btn_tu.Size = new System.Drawing.Size(40, 23);
            this.btn_tu.Text = "土";
            this.btn_tu.Click += new System.EventHandler(this.btn_tu_Click);
            //
            // cbb_selectbusoubihua
            //
            this.cbb_selectbusoubihua.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_selectbusoubihua.Items.AddRange(new object[] {
            "1画", "2画", "3画", "4画", "5画", "6画", "7画", "8画", "9画",
            "10画", "11画", "12画", "13画", "14画", "15画", "16画", "17画"});
            this.cbb_selectbusoubihua.Location = new System.Drawing.Point(12, 78);
            this.cbb_selectbusoubihua.Name = "cbb_selectbusoubihua";
            this.cbb_selectbusoubihua.Size = new System.Drawing.Size(130, 20);
            this.cbb_selectbusoubihua.SelectedIndexChanged += new System.EventHandler(this.cbb_selectbusoubihua_SelectedIndexChanged);
            //
            // lb_busou
            //
            this.lb_busou.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_busou.Location = new System.Drawing.Point(12, 104);
            this.lb_busou.Name = "lb_busou";
            this.lb_busou.Size = new System.Drawing.Size(130, 256);
            //
            // btn_add
            //
            this.btn_add.Location = new System.Drawing.Point(152, 180);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(70, 26);
            this.btn_add.Text = "添加 >>";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            //
            // btn_del
            //
            this.btn_del.Location = new System.Drawing.Point(152, 215);
            this.btn_del.Name = "btn_del";
            this.btn_del.Size = new System.Drawing.Size(70, 26);
            this.btn_del.Text = "<< 删除";
            this.btn_del.Click += new System.EventHandler(this.btn_del_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(232, 82);
            this.label3.Name = "label3";
            this.label3.Text = "已选部首";
            //
            // lb_selectbusou
            //
            this.lb_selectbusou.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_selectbusou.Location = new System.Drawing.Point(232, 104);
            this.lb_selectbusou.Name = "lb_selectbusou";
            this.lb_selectbusou.Size = new System.Drawing.Size(130, 256);
            this.lb_selectbusou.SelectedIndexChanged += new System.EventHandler(this.lb_selectbusou_SelectedIndexChanged);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(372, 82);
            this.label4.Name = "label4";
            this.label4.Text = "部首所含汉字";
            //
            // lb_dicts
            //
            this.lb_dicts.ColumnWidth = 30;
            this.lb_dicts.Font = new System.Drawing.Font("宋体", 12F);
            this.lb_dicts.Location = new System.Drawing.Point(372, 104);
            this.lb_dicts.MultiColumn = true;
            this.lb_dicts.Name = "lb_dicts";
            this.lb_dicts.Size = new System.Drawing.Size(200, 256);
            //
            // btn_cancel
            //
            this.btn_cancel.Location = new System.Drawing.Point(312, 372);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(80, 26);
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            //
            // btn_clear
            //
            this.btn_clear.Location = new System.Drawing.Point(402, 372);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(80, 26);
            this.btn_clear.Text = "清空";
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(492, 372);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(80, 26);
            this.btn_ok.Text = "确定";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // form_select_busou
            //
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(585, 410);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_addsinglebusou);
            this.Controls.Add(this.btn_addsingle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_jin);
            this.Controls.Add(this.btn_mu);
            this.Controls.Add(this.btn_shui);
            this.Controls.Add(this.btn_huo);
            this.Controls.Add(this.btn_tu);
            this.Controls.Add(this.cbb_selectbusoubihua);
            this.Controls.Add(this.lb_busou);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.btn_del);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lb_selectbusou);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lb_dicts);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_select_busou";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择部首";
            this.Load += new System.EventHandler(this.form_select_busou_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void form_select_busou_Load(object sender, EventArgs e)
        {
            // The current radicals come back one per character.
            addbusou(busou);
            // Setting the index raises SelectedIndexChanged, so the 1-stroke radicals are listed
            // as soon as the form opens.
            cbb_selectbusoubihua.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds each character of addstr as its own radical, in order, skipping those already
        /// chosen.
        /// </summary>
        private void addbusou(string addstr)
        {
            // Splitting per character means typing "木火木" adds 木 and then 火, with the second 木
            // skipped as a duplicate.
            foreach (char c in addstr)
            {
                // Items are strings, so Contains compares by text and catches repeats.
                if (!lb_selectbusou.Items.Contains(c.ToString()))
                {
                    lb_selectbusou.Items.Add(c.ToString());
                }
            }
        }

        private void cbb_selectbusoubihua_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbb_selectbusoubihua.SelectedIndex == -1) return;
            busoulist busoulist = new busoulist();
            // SelectedIndex is zero-based, so index 0 asks for 1 stroke.
            List<string> re = busoulist.getbihua(localdict, cbb_selectbusoubihua.SelectedIndex + 1);
            lb_busou.Items.Clear();
            lb_busou.Items.AddRange(re.ToArray());
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // With nothing picked on the left, the button does nothing.
            if (lb_busou.SelectedIndex == -1) return;
            addbusou(lb_busou.Items[lb_busou.SelectedIndex].ToString());
        }

        private void btn_del_Click(object sender, EventArgs e)
        {
            if (lb_selectbusou.SelectedIndex == -1) return;
            lb_selectbusou.Items.RemoveAt(lb_selectbusou.SelectedIndex);
            // Cleared because it may still show the characters of the radical just removed.
            lb_dicts.Items.Clear();
        }

        private void lb_selectbusou_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lb_selectbusou.SelectedIndex == -1) return;
            lb_dicts.Items.Clear();
            lb_dicts.Items.AddRange(localdict.getbusoudict(lb_selectbusou.Items[lb_selectbusou.SelectedIndex].ToString()).ToArray());
        }

        private void btn_addsingle_Click(object sender, EventArgs e)
        {
            // Blank input adds nothing, since the loop has no characters to visit.
            addbusou(tb_addsinglebusou.Text.Trim());
            tb_addsinglebusou.Text = "";
        }

        private void btn_jin_Click(object sender, EventArgs e)
        {
            // Going through addbusou means radicals already chosen from this group are skipped,
            // not doubled.
            addbusou("匕刀刂弋钅金");
        }

        private void btn_mu_Click(object sender, EventArgs e)
        {
            addbusou("艹禾瓜米木竹");
        }

        private void btn_shui_Click(object sender, EventArgs e)
        {
            addbusou("冫氵水雨");
        }

        private void btn_huo_Click(object sender, EventArgs e)
        {
            addbusou("灬火日光");
        }

        private void btn_tu_Click(object sender, EventArgs e)
        {
            addbusou("土山石玉");
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            // Only the lists are emptied; busou keeps its value until 确定 rebuilds it.
            lb_selectbusou.Items.Clear();
            lb_dicts.Items.Clear();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Rebuilt from scratch, so an empty list yields "" while operatesuc is still set true.
            busou = "";
            foreach (object item in lb_selectbusou.Items)
            {
                busou += item.ToString();
            }
            operatesuc = true;
            this.Close();
        }
    }
}
