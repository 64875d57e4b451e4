/*
 * Lets the user pick one of five dragon-year naming themes from a drop-down list. The explanation
 * and example names of the chosen theme appear below it. The caller can preset select to choose
 * the first item shown, then read select and selectok after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The five dragon-year naming choices. select is the chosen item's index, in the order of the
    /// switch in mainform.btn_longbaobao_Click (星云辰, 马 radical, water, 王大君主帝令长, 日月 radicals);
    /// selectok is true only when 确定 closed the dialog.
    /// </summary>
    public class form_year_select : Form
    {
        public bool selectok = false;
        public int select = 0;

        /// <summary>
        /// Title, explanation and examples of each choice, in the combo box's order.
        /// </summary>
        private static readonly string[,] yearitems = new string[,]
        {
            { "带“星”、“云”、“辰”的字",
              "龙腾云驾雾，遨游星空；辰是十二地支中龙的位置。龙宝宝的名字里用星、云、辰，寓意飞黄腾达，前程远大。",
              "星辰 星宇 云飞 云帆 辰逸 辰宇 晨星 星月 云舒 青云" },
            { "带“马”的字",
              "“龙马精神”，龙与马相配，寓意精神抖擞，奋发向上。龙宝宝的名字里用带“马”旁的字，非常吉祥。",
              "骏驰 骏逸 骁勇 骐骥 驰宇 腾骏 骏杰 骊歌 骞然 驰远" },
            { "带“水”的字",
              "龙离不开水，得水则能兴云布雨，如鱼得水。龙宝宝的名字里用带水的字，寓意大展宏图，一生顺遂。",
              "浩然 泽宇 海涛 清源 润泽 沐阳 涵雅 江南 沛然 泓毅" },
            { "带“王”、“大”、“君”、“主”、“帝”、“令”、“长”的字",
              "龙是帝王的象征，尊贵威严。龙宝宝的名字里用王、大、君、主、帝、令、长等字，寓意地位尊贵，有领导才能。",
              "君豪 君昊 宇君 令仪 令辉 长青 长风 大为 俊君 嘉令" },
            { "带“日”、“月”的字",
              "龙飞在天，与日月同辉。龙宝宝的名字里用带日、月的字，寓意光明磊落，前途光明。",
              "明轩 晓月 昊天 晨曦 朗月 旭东 朝阳 晴川 明月 晖煜" },
        };

        private Label lb_title;
        private ComboBox cbb_selectyearitem;
        private TextBox tb_yearitem_show;
        private Button btn_ok;
        private Button btn_cancel;

        public form_year_select()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_title = new System.Windows.Forms.Label();
            this.cbb_selectyearitem = new System.Windows.Forms.ComboBox();
            this.tb_yearitem_show = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_title
            //
            this.lb_title.AutoSize = true;
            this.lb_title.Location = new System.Drawing.Point(12, 12);
            this.lb_title.Name = "lb_title";
            this.lb_title.Text = "龙宝宝起名宜用字：";
            //
            // cbb_selectyearitem
            //
            this.cbb_selectyearitem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_selectyearitem.Location = new System.Drawing.Point(12, 35);
            this.cbb_selectyearitem.Name = "cbb_selectyearitem";
            this.cbb_selectyearitem.Size = new System.Drawing.Size(456, 20);
            this.cbb_selectyearitem.SelectedIndexChanged += new System.EventHandler(this.cbb_selectyearitem_SelectedIndexChanged);
            //
            // tb_yearitem_show
            //
            this.tb_yearitem_show.Location = new System.Drawing.Point(12, 65);
            this.tb_yearitem_show.Multiline = true;
            this.tb_yearitem_show.Name = "tb_yearitem_show";
            this.tb_yearitem_show.ReadOnly = true;
            this.tb_yearitem_show.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_yearitem_show.Size = new System.Drawing.Size(456, 200);
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(302, 275);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(80, 26);
            this.btn_ok.Text = "确定";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // btn_cancel
            //
            this.btn_cancel.Location = new System.Drawing.Point(388, 275);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(80, 26);
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            //
            // form_year_select
            //
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(480, 312);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.cbb_selectyearitem);
            this.Controls.Add(this.tb_yearitem_show);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_year_select";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "龙宝宝起名";
            this.Load += new System.EventHandler(this.form_year_select_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void form_year_select_Load(object sender, EventArgs e)
        {
            // The combo box is filled from the table's first dimension. Each row of yearitems
            // therefore becomes an item whose index is the row index that select uses.
            for (int i = 0; i < yearitems.GetLength(0); i++)
            {
                cbb_selectyearitem.Items.Add(yearitems[i, 0]);
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which fills the text box. select
            // must be a valid item index or -1, otherwise this throws.
            cbb_selectyearitem.SelectedIndex = select;
        }

        private void cbb_selectyearitem_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pos = cbb_selectyearitem.SelectedIndex;
            // -1 means nothing is selected, which would index outside the table.
            if (pos == -1) return;
            tb_yearitem_show.Text = string.Format("{0}\r\n\r\n{1}\r\n\r\n举例：\r\n{2}",
                yearitems[pos, 0], yearitems[pos, 1], yearitems[pos, 2]);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            select = cbb_selectyearitem.SelectedIndex;
            selectok = true;
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Cancel, Escape or the title-bar close all leave selectok false and select at its
            // preset value.
            this.Close();
        }
    }
}
