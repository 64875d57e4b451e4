/*
 * Drives the recommendation tab. The three sort radios and the re-list button open
 * form_tuijian_init and then fill dgv_shownames with a batch of 18 from recommendname. Each row
 * gets a reason built from localnames, blessing_list and a fixed set of characters. The grid and
 * lb_waitselect menus strip the surname off the shown text by its length before they call
 * shownameinfo, readname or userselect. Adding or deleting a name refreshes both
 * lb_selectname_reserve and lb_waitselect. loadbabyinfo_Click copies babyinfo into the 自助取名
 * controls and runs selectnamebyrequire once at the end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using dalridor;

namespace babygetname
{
    /// <summary>
    /// The 取名导向 tab: the recommendation grid (dgv_shownames) and its sort buttons, the 备选 list
    /// lb_waitselect, the baby-info reset and the loading of the baby info into 自助取名; and the
    /// register menu item. Names in dgv_shownames and lb_waitselect are shown with
    /// projectparameter.surname in front, the surname recommendname and userselect are built for.
    /// </summary>
    public partial class mainform : Form
    {
        //推荐排序、随机排序、五行排序：一个按钮选中时重新罗列，取消选中的那个不动
        private void rb_paixu1_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one radio unchecks another, so two CheckedChanged events fire; the Checked
            // test lets only the newly checked one re-list.
            if (rb_paixu1.Checked) button1_Click(null, null);
        }

        private void rb_paixu2_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_paixu2.Checked) button1_Click(null, null);
        }

        private void rb_paixu3_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_paixu3.Checked) button1_Click(null, null);
        }

        //初始化：btn_baby_setting_Click 的反向操作
        private void btn_babyinfo_init_Click(object sender, EventArgs e)
        {
            // A fresh babyname_babyinfo replaces the old one and babyinfo = 0 is written to the
            // ini file at once. Then the buttons that need baby info are hidden and the help page
            // replaces the info pane.
            babyinfo = new babyname_babyinfo();
            projectparameter.babyinfo = 0;
            projectparameter.saveinifile();
            this.btn_commentinit.Visible = false;
            this.btn_tuijian.Visible = false;
            this.btn_babyinfo_init.Visible = false;
            this.btn_baby_setting.Text = "取名导向";
            dgv_shownames.Rows.Clear();
            WriteHtml(getuserhelp(), wb_babyinfoshow);
            gb_babyinfoshow.Text = "新用户必读";
        }

        //重新罗列
        private void button1_Click(object sender, EventArgs e)
        {
            form_tuijian_init popupform = new form_tuijian_init();
            popupform.main = this;
            popupform.ShowDialog();
            // The dialog is modal, so the grid is filled only after form_tuijian_init has been
            // closed.
            btn_tuijian_Click(null, null);
        }

        //更换一批：推荐名单的下一批，到末尾后从头开始
        private void btn_tuijian_Click(object sender, EventArgs e)
        {
            // 18 rows fill the grid, the same count below which btn_baby_setting_Click warns that
            // few names fit.
            List<selectname> namelist = recommendname.showrecommend(18);
            // An empty batch is taken as the end of the list: showposion goes back to 0 and one
            // more batch is asked for. If that batch is empty too, the grid is simply left
            // cleared.
            if (namelist.Count == 0)
            {
                recommendname.showposion = 0;
                namelist = recommendname.showrecommend(18);
            }
            dgv_shownames.Rows.Clear();
            foreach (selectname onename in namelist)
            {
                // Column 0 holds surname plus name. The handlers below remove
                // projectparameter.surname.Length characters from its start to get the name back,
                // so the shown rows depend on the current surname.
                dgv_shownames.Rows.Add(projectparameter.surname + onename.name, tuijianreason(onename.name));
            }
        }

        /// <summary>
        /// The 推荐原因 of a given name: its poem line, the blessing of each character that has one,
        /// and a note when the last character sounds loud and clear.
        /// </summary>
        private string tuijianreason(string name)
        {
            StringBuilder reason = new StringBuilder(256);
            string des = localnames.getpoem(name);
            if (des.Length > 0)
            {
                // Line breaks in the poem are removed so that the reason stays on one line of the
                // grid.
                reason.AppendFormat("{0} ", des.Replace("\r\n", ""));
            }
            // Each character is looked up on its own, and one with no blessing entry adds nothing.
            // A name can therefore get only the poem part, or an empty reason.
            foreach (char nc in name)
            {
                dictblessing db = blessing_list.getsingle(nc.ToString());
                if (db != null)
                {
                    reason.AppendFormat("{0}:{1} ", db.dict, db.dictinfo);
                }
            }
            string hongliangdict = "丰东丛丞公兵冰凌凝争刚兢邦防阳陵隆卿冈功农仓伶倾升充京亭诚廷芒苍芳苓英茗荣莺莹菁菱萌萍营蓬蓉藤蘅征迎逢通平工弘庚庭康庸帮常名呈";
            hongliangdict += "骢宏宗容婷嫦峥峰崇崧嵘嵩彤彰声扬拥汀沧沣泓洪洋清淞溟溶滢澎潼瀛纲经绒绳缨坪城堂塘增恭恒惊情冬赓赢方成灯灵烽枫杭松桐棠榕樱昂昌明星";
            hongliangdict += "晶晴承擎玲珑珩琮瑛璋忠朋腾登程钟铃铖铭铮锋铿镗镛章童龙盈盟瞳鸣鸿鹏鹰生罡虹融聆聪耕精裳翎航笙龄青霆雍衡羚";
            // Only the last character is tested, so name must be non-empty. For example, 子鸣 gets
            // the note because 鸣 is in the set, while 子涵 does not.
            if (hongliangdict.IndexOf(name[name.Length - 1]) >= 0)
            {
                reason.Append("名字发音洪亮。");
            }
            // Trim drops the trailing space left by the last poem or blessing part when no note
            // follows it.
            return reason.ToString().Trim();
        }

        private void lb_waitselect_MouseEnter(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "操作说明：选中名字，鼠标右键,备选名字操作 ";
        }

        private void 评估详情ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; the menu then does nothing.
            if (lb_waitselect.SelectedIndex == -1) return;
            string sur = projectparameter.surname;
            string name = lb_waitselect.Items[lb_waitselect.SelectedIndex].ToString();
            // Items are shown as surname plus name, so the surname is removed by its length to
            // give the bare name that childname expects.
            name = name.Remove(0, sur.Length);
            shownameinfo show = new shownameinfo();
            show.sur = sur;
            show.childname = name;
            show.main = this;
            show.localnames = localnames;
            show.ShowDialog();
        }

        private void 语音朗读ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lb_waitselect.SelectedIndex == -1) return;
            // The whole item text, surname included, is passed on, because readname takes a full
            // name.
            readname(lb_waitselect.Items[lb_waitselect.SelectedIndex].ToString());
        }

        private void 删除单个ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lb_waitselect.SelectedIndex == -1) return;
            string name = lb_waitselect.Items[lb_waitselect.SelectedIndex].ToString();
            name = name.Remove(0, projectparameter.surname.Length);
            // After the delete, both list boxes are rebuilt from the same shownamelist output, so
            // the reserve list on the other tab stays in step with this one.
            userselect.del(name);
            lb_selectname_reserve.Items.Clear();
            lb_selectname_reserve.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
            lb_waitselect.Items.Clear();
            lb_waitselect.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
        }

        private void 清空备选ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Reuses the existing 清空备选 handler, so both menus clear the shortlist the same way.
            清空备选ToolStripMenuItem_Click(sender, e);
        }

        private void dgv_shownames_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The handler reads CurrentRow rather than e, so 评估详情ToolStripMenuItem_Click can call
            // it with null arguments.
            if (dgv_shownames.CurrentRow == null) return;
            int i = dgv_shownames.CurrentRow.Index;
            if (i == -1) return;
            string sur = projectparameter.surname;
            string name = dgv_shownames.Rows[i].Cells[0].Value.ToString();
            name = name.Remove(0, sur.Length);
            if (cb_autoreadname.Checked)
            {
                // Read before the dialog, which blocks until it is closed.
                语言朗读ToolStripMenuItem_Click(null, null);
            }
            shownameinfo show = new shownameinfo();
            show.sur = sur;
            show.childname = name;
            show.main = this;
            show.localnames = localnames;
            show.ShowDialog();
        }

        private void dgv_shownames_MouseEnter(object sender, EventArgs e)
        {
            dgv_selectname_show_MouseEnter(sender, e);
        }

        private void dgv_shownames_MouseLeave(object sender, EventArgs e)
        {
            dgv_selectname_show_MouseLeave(sender, e);
        }

        private void 评估详情ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the same details dialog that a double-click on the current row opens.
            dgv_shownames_CellDoubleClick(null, null);
        }

        private void 加入备选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgv_shownames.CurrentRow == null) return;
            int i = dgv_shownames.CurrentRow.Index;
            if (i == -1) return;
            string name = dgv_shownames.Rows[i].Cells[0].Value.ToString();
            name = name.Remove(0, projectparameter.surname.Length);
            // userselect stores the bare name; the surname is put back only when shownamelist
            // builds the display strings.
            userselect.add(name);
            lb_selectname_reserve.Items.Clear();
            lb_selectname_reserve.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
            lb_waitselect.Items.Clear();
            lb_waitselect.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
        }

        private void 语言朗读ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgv_shownames.CurrentRow == null) return;
            int i = dgv_shownames.CurrentRow.Index;
            if (i == -1) return;
            readname(dgv_shownames.Rows[i].Cells[0].Value.ToString());
        }

        /// <summary>
        /// Queues a full name (surname first) to be read; characters missing from localdict are
        /// skipped.
        /// </summary>
        private void readname(string totalname)
        {
            List<single_dict> lsd = new List<single_dict>();
            foreach (char item in totalname)
            {
                single_dict tempd = localdict.get_single_dict(item.ToString());
                // Characters missing from localdict are skipped, so the list can be shorter than
                // totalname.
                if (tempd == null) continue;
                lsd.Add(tempd);
            }
            addread(dictsound_list.getnamesound(lsd, projectparameter.surname.Length));
        }

        //加载信息：把宝宝信息填入自助取名的各个条件，各控件的事件更新对应的删选条件
        private void loadbabyinfo_Click(object sender, EventArgs e)
        {
            //性别
            rb_boy.Checked = babyinfo.sex == 1;
            // Any sex other than 1, including 0, selects the girl button.
            rb_girl.Checked = babyinfo.sex != 1;
            //父母：0 剔除父母名字出现的字（同音），1 不与父母重字或重音（近音），其他不考虑父母
            if (babyinfo.fa_mo_dict == 0 || babyinfo.fa_mo_dict == 1)
            {
                // Both codes select the exclude-parents option; the checkbox tells them apart and
                // is checked for 1 (near sound) and clear for 0.
                rb_uncontainfather.Checked = true;
                cb_fathermother_similar.Checked = babyinfo.fa_mo_dict == 1;
                tb_father_name.Text = babyinfo.fathername;
                tb_mother_name.Text = babyinfo.mothername;
            }
            else
            {
                // For any other code the parent name boxes are cleared, but rb_uncontainfather
                // keeps its current state.
                tb_father_name.Text = "";
                tb_mother_name.Text = "";
            }
            //五行：0-4 喜用，5-9 忌用，金木水火土
            cb_jin.Checked = babyinfo.get_usewuhang(0);
            // Both ranges follow the same element order, so for example index 7 sets the 忌水 box,
            // cb_nouse_shui.
            cb_mu.Checked = babyinfo.get_usewuhang(1);
            cb_shui.Checked = babyinfo.get_usewuhang(2);
            cb_huo.Checked = babyinfo.get_usewuhang(3);
            cb_tu.Checked = babyinfo.get_usewuhang(4);
            cb_nouse_jin.Checked = babyinfo.get_usewuhang(5);
            cb_nouse_mu.Checked = babyinfo.get_usewuhang(6);
            cb_nouse_shui.Checked = babyinfo.get_usewuhang(7);
            cb_nouse_huo.Checked = babyinfo.get_usewuhang(8);
            cb_nouse_tu.Checked = babyinfo.get_usewuhang(9);
            //祝福
            cb_blessing_pingan.Checked = babyinfo.get_blessing(0);
            // Blessing flags 0 to 9 each set one checkbox, in this fixed order.
            cb_blessing_haoxue.Checked = babyinfo.get_blessing(1);
            cb_blessing_meili.Checked = babyinfo.get_blessing(2);
            cb_blessing_shentijiankang.Checked = babyinfo.get_blessing(3);
            cb_blessing_zhengzhi.Checked = babyinfo.get_blessing(4);
            cb_blessing_shiye.Checked = babyinfo.get_blessing(5);
            cb_blessing_guanyun.Checked = babyinfo.get_blessing(6);
            cb_blessing_youzhi.Checked = babyinfo.get_blessing(7);
            cb_blessing_caifu.Checked = babyinfo.get_blessing(8);
            cb_blessing_leguan.Checked = babyinfo.get_blessing(9);
            //忌讳字
            tb_uncontain.Text = babyinfo.nousedict;
            // Called once after every control is set, so the filter ends up matching all of
            // babyinfo, whatever the control events have already applied.
            selectnamebyrequire();
        }

        private void 注册ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // mainform_Shown hides this item whether or not the key checked out, so it is never
            // clicked; the licence is checked in initform only.
        }
    }
}
