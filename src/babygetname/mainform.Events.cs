/*
 * The main naming window's event handlers turn each filter control into an entry of the shared
 * requirelists object, then rerun selectnamebyrequire, which filters the in-memory candidate pool
 * allselectname through high_grade2 and shows the first page. Every filter handler first checks
 * showclickchange. Code that sets many controls at once, such as the reset button, turns it off,
 * changes the controls silently, and then rebuilds requirelists in one step. Other handlers open
 * the detail, dictionary, radical and poem dialogs, keep the userselect shortlist in step with two
 * list boxes, speak names through dictsound_list, and render birth-date results as HTML into
 * WebBrowser controls. Closing the form writes the shortlist and the disliked characters to a
 * per-surname file and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace babygetname
{
    /// <summary>
    /// 这里使用的是， 名字长度，三选1
    /// 性别选择，三选1
    /// 父母名字，
    /// 名字知名度选择
    /// 寓意，诗词，
    /// 备选名字展示
    /// 选择名字后的结果信息
    /// 日历信息的评估和
    /// </summary>
    public partial class mainform : Form
    {
        //重设参数
        private void button3_Click_1(object sender, EventArgs e)
        {
            // Turning showclickchange off makes every filter handler below return at once. The
            // many control changes that follow therefore neither call requirelists.change one by
            // one nor rerun the search each time.
            showclickchange = false;
            cbb_namelength.SelectedIndex = 0;//名字长度
            cb_notuseweakness.Checked = true;//不用弱
            cbb_select_publicity.SelectedIndex = 0;//知名度
            cb_boyandgirl.Checked = false;//通用
            cb_select_blessing.Checked = false;//好寓意
            cb_select_oldpeom.Checked = false;//古诗词
            cb_select_peom.Checked = false;//近诗词
            cb_notusebadinfluenceinfo.Checked = true;//不用冷门
            tb_father_name.Text = "";//父亲名字
            tb_mother_name.Text = "";//母亲名字
            cb_jin.Checked = false;
            cb_mu.Checked = false;
            cb_shui.Checked = false;
            cb_huo.Checked = false;
            cb_tu.Checked = false;
            cb_nouse_jin.Checked = false;
            cb_nouse_mu.Checked = false;
            cb_nouse_shui.Checked = false;
            cb_nouse_huo.Checked = false;
            cb_nouse_tu.Checked = false;
            cb_use_toomany.Checked = true;
            cb_usemany.Checked = true;
            cb_use_comment.Checked = true;
            cb_use_small.Checked = true;
            tb_uncontain.Text = "";
            rb_uncontain_similarsound.Checked = true;
            // The exclusion mode buttons stay disabled until tb_uncontain has text again, at which
            // point tb_uncontain_TextChanged re-enables them.
            rb_uncontain_dict.Enabled = false;
            rb_uncontain_sound.Enabled = false;
            rb_uncontain_similarsound.Enabled = false;
            tb_selectname_busou.Text = "";//部首
            tb_must_contain.Text = "";//必须包含
            // The must-contain mode buttons likewise stay disabled until
            // tb_must_contain_TextChanged sees non-empty text.
            rb_contain.Enabled = false;
            rb_contain_sound.Enabled = false;
            rb_contain_similarsound.Enabled = false;
            //其他参数
            tb_uncontain_busou.Text = "";//不包含部首
            cb_first_bihua.Checked = false;
            // The stroke-count companions are disabled here directly, because the checkbox handler
            // that would normally toggle them returns early during the reset.
            cbb_first_bihua.Enabled = false;
            nud_first_bihua.Enabled = false;
            cb_kangxizidian1.Enabled = false;
            cb_second_bihua.Checked = false;
            cbb_second_bihua.Enabled = false;
            nud_second_bihua.Enabled = false;
            cb_kangxizidian2.Enabled = false;
            tb_first_busou.Text = "";
            tb_second_busou.Text = "";
            cb_frist_dict.Checked = false;
            cb_second_dict.Checked = false;
            tb_first_dict.Text = "";
            tb_first_dict.Enabled = false;
            // The grey background mirrors the disabled state; cb_frist_dict_CheckedChanged
            // switches it back to white when the lock is turned on.
            tb_first_dict.BackColor = SystemColors.Control;
            tb_second_dict.Text = "";
            tb_second_dict.Enabled = false;
            tb_second_dict.BackColor = SystemColors.Control;
            cb_blessing_pingan.Checked = false;
            cb_blessing_haoxue.Checked = false;
            cb_blessing_meili.Checked = false;
            cb_blessing_shentijiankang.Checked = false;
            cb_blessing_zhengzhi.Checked = false;
            cb_blessing_shiye.Checked = false;
            cb_blessing_guanyun.Checked = false;
            cb_blessing_youzhi.Checked = false;
            cb_blessing_caifu.Checked = false;
            cb_blessing_leguan.Checked = false;
            cb_hongliang.Checked = false;
            // The flag is restored before the filter list is rebuilt, so later user edits are
            // handled again. Nothing above has touched requirelists.
            showclickchange = true;
            // A fresh requirelist is built from localdict instead of undoing each filter. This
            // drops every filter set so far, including the disliked-character entry, which is
            // added again just below.
            requirelists = new requirelist(localdict);
            //设置不喜字
            if (lb_nolike.Items.Count > 0)
            {
                // The disliked characters in lb_nolike are joined with no separator, e.g. items 强
                // and 刚 give 强刚. They are registered with code 22, the same code that
                // tb_uncontain_TextChanged uses for literal-character exclusion.
                string addmore = "";
                for (int i = 0; i < lb_nolike.Items.Count; i++)
                {
                    addmore += lb_nolike.Items[i].ToString();
                }
                // This is the only filter that survives a reset; it is skipped entirely when
                // lb_nolike is empty.
                requirelists.change("不喜字列表", true, 0, 22, addmore, "");
            }
            //全部归零
            selectnamebyrequire();
        }
        //选定性别
        private void rb_boy_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button being unchecked as well as the one being checked.
            // Each gender change can therefore reach btn_selectname_init_Click more than once,
            // always with null sender and arguments.
            btn_selectname_init_Click(null, null);
        }
        private void rb_girl_CheckedChanged(object sender, EventArgs e)
        {
            btn_selectname_init_Click(null, null);
        }
        //统计gbk文字
        private int getgbknum(string i)
        {
            // Counts characters whose UTF-16 code unit falls in U+4E00..U+9FCB, the CJK Unified
            // Ideographs range; "张a三" gives 2. Characters outside the Basic Multilingual Plane are
            // stored as surrogate pairs and are not counted.
            int count = 0;
            foreach (var t in i)
            {
                if (t >= 0x4e00 && t <= 0x9fcb)
                    count++;
            }
            return count;
        }
        //备选名字操作； 详细信息；     
        private void 名字评估ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns quietly when no row is current, for example when the grid is empty.
            if (dgv_selectname_show.CurrentRow == null) return;
            int i = dgv_selectname_show.CurrentRow.Index;
            // The index is checked again as a guard before Rows is indexed.
            if (i == -1) return;
            string sur = tb_selectname_surname.Text.Trim();
            // Cell 0 holds the full name including the surname. The first sur.Length characters
            // are removed to get the given name, so surname 王 and cell 王子轩 give childname 子轩. This
            // relies on the cell starting with the surname typed in tb_selectname_surname.
            string name = dgv_selectname_show.Rows[i].Cells[0].Value.ToString();
            name = name.Remove(0, sur.Length);
            if (cb_autosound.Checked)
            {
                // With auto sound on, the name is spoken before the detail window opens, because
                // ShowDialog blocks until that window closes.
                发音ToolStripMenuItem_Click(null, null);
            }
            // shownameinfo receives a back reference to this form and the shared localnames, and
            // is shown modally.
            shownameinfo show = new shownameinfo();
            show.sur = sur;
            show.childname = name;
            show.main = this;
            show.localnames = localnames;
            show.ShowDialog();
        }
        private void 加入至备选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgv_selectname_show.CurrentRow == null) return;
            int i = dgv_selectname_show.CurrentRow.Index;
            if (i == -1) return;
            string sur = tb_selectname_surname.Text.Trim();
            string name = dgv_selectname_show.Rows[i].Cells[0].Value.ToString();
            name = name.Remove(0, sur.Length);
            // userselect holds the shortlist. Both lb_selectname_reserve and lb_waitselect are
            // cleared and refilled from it after every change, so the two boxes always show the
            // same list.
            userselect.add(name);
            lb_selectname_reserve.Items.Clear();
            // Display strings are built with projectparameter.surname, not with the text in
            // tb_selectname_surname.
            lb_selectname_reserve.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
            lb_waitselect.Items.Clear();
            lb_waitselect.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
        }
        private void lb_selectname_reserve_DoubleClick(object sender, EventArgs e)
        {
            if (lb_selectname_reserve.SelectedIndex == -1) return;
            string sur = tb_selectname_surname.Text.Trim();
            // Reserve items already include the surname, so the same prefix strip as in the grid
            // handlers runs before the detail window opens.
            string name = lb_selectname_reserve.Items[lb_selectname_reserve.SelectedIndex].ToString();
            name = name.Remove(0, sur.Length);
            shownameinfo show = new shownameinfo();
            show.sur = sur;
            show.childname = name;
            show.main = this;
            show.localnames = localnames;
            show.ShowDialog();
        }
        private void cbb_namelength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while a bulk reset is running, like every filter handler below.
            if (!showclickchange) return;
            bool i = false;
            int j = 0;
            // Index 0 means no length filter: the entry is disabled with code 0. Any other index k
            // enables the "名字形式" entry with code k, so index 2 sends code 2.
            if (cbb_namelength.SelectedIndex > 0)
            {
                i = true;
                j = cbb_namelength.SelectedIndex;
            }
            requirelists.change("名字形式", i, 0, j, "", "");
            selectnamebyrequire();
        }
        private void selectnamebyrequire()
        {
            //allselectname是全部可能名字的内存库
            if (allselectname.shownum() == 0)
            {
                // With an empty pool nothing is filtered, and the grid and page box are left as
                // they were.
                return;
            }
            // high_grade2 applies the active entries of requirelists using localdict, and its
            // result is stored in totalcanuse. After any filter change the display restarts at the
            // first page.
            totalcanuse = allselectname.high_grade2(requirelists, localdict);
            pagenum = 0;
            // The page box is one-based while pagenum is zero-based, so page index 0 shows as 1.
            tb_selectname_selectpage.Text = (pagenum + 1).ToString();
            showselectname();
        }
        //选字第一页
        private void button11_Click(object sender, EventArgs e)
        {
            // Jumps to the first page without re-filtering; totalcanuse and the filtered set stay
            // as they are.
            pagenum = 0;
            tb_selectname_selectpage.Text = (pagenum + 1).ToString();
            showselectname();
        }
        private void mainform_FormClosed(object sender, FormClosedEventArgs e)
        {
            string outputfilename = String.Format("{0}\\userdata\\{1}.user",
                inifilepath, projectparameter.surname);
            // nolikelist is rebuilt from lb_nolike, so the saved file matches what the list box
            // shows at closing time.
            userselect.nolikelist.Clear();
            for (int i = 0; i < lb_nolike.Items.Count; i++)
            {
                userselect.addnolike(lb_nolike.Items[i].ToString());
            }
            // If the compressed save fails, the error form is shown modally before exit so the
            // user sees it. Either way, the process ends afterwards.
            if (!userselect.savetofile_Compress(outputfilename))
            {
                from_erroroperate f = new from_erroroperate();
                f.main = this;
                f.ShowDialog();
            }
            // Environment.Exit ends the whole process with exit code 0, not just this form.
            Environment.Exit(0);
        }
        //朗读姓名
        private void btn_read_Click(object sender, EventArgs e)
        {
            // Both the surname and given-name boxes must be non-empty after trimming; otherwise a
            // message is shown and nothing is spoken.
            if (tb_surname.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入姓");
                return;
            }
            else if (tb_name.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入名字");
                return;
            }
            string dotext = tb_surname.Text.Trim() + tb_name.Text.Trim();
            List<single_dict> lsd = new List<single_dict>();
            // Each character is looked up in localdict, and characters without an entry are
            // skipped. The surname length passed below is still the trimmed typed length, e.g. 2
            // for 欧阳, whether or not each character was found.
            foreach (char item in dotext)
            {
                single_dict tempd = localdict.get_single_dict(item.ToString());
                if (tempd == null) continue;
                lsd.Add(tempd);
            }
            addread(dictsound_list.getnamesound(lsd, tb_surname.Text.Trim().Length));
        }
        private void 发音ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgv_selectname_show.CurrentRow == null) return;
            int i = dgv_selectname_show.CurrentRow.Index;
            if (i == -1) return;
            // Unlike the evaluation handlers, this uses the full cell text including the surname,
            // because getnamesound takes the surname length as a separate argument.
            string name = dgv_selectname_show.Rows[i].Cells[0].Value.ToString();
            //计算发音
            List<single_dict> lsd = new List<single_dict>();
            foreach (char item in name)
            {
                single_dict tempd = localdict.get_single_dict(item.ToString());
                if (tempd == null) continue;
                lsd.Add(tempd);
            }
            addread(dictsound_list.getnamesound(lsd, tb_selectname_surname.Text.Trim().Length));
        }
        private void btn_selectname_selectpage_Click(object sender, EventArgs e)
        {
            //选择区域
            string pg = tb_selectname_selectpage.Text.Trim();
            int pg2 = 0;
            try
            {
                // Convert.ToUInt32 throws on empty, non-numeric, negative or oversized text. Every
                // such case falls back to 0, so the first page is shown.
                pg2 = (int)Convert.ToUInt32(pg);
            }
            catch
            {
                pg2 = 0;
            }
            // Users type one-based numbers, so 3 becomes pagenum 2, while 0 and failed input stay
            // 0. The box is then rewritten with the normalised value, so typing 0 or letters shows
            // 1.
            if (pg2 > 0) pg2--;
            pagenum = pg2;
            tb_selectname_selectpage.Text = (pagenum + 1).ToString();
            showselectname();
        }
        private void 朗读名字ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lb_selectname_reserve.SelectedIndex == -1) return;
            // Reserve items contain the surname as well. Its length for the sound call comes from
            // tb_selectname_surname.
            string i = lb_selectname_reserve.Items[lb_selectname_reserve.SelectedIndex].ToString();
            //计算发音
            List<single_dict> lsd = new List<single_dict>();
            foreach (char item in i)
            {
                single_dict tempd = localdict.get_single_dict(item.ToString());
                if (tempd == null) continue;
                lsd.Add(tempd);
            }
            addread(dictsound_list.getnamesound(lsd, tb_selectname_surname.Text.Trim().Length));
        }
        private void 汉语字典ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dictionary window shares the loaded localdict, is given exefilepath, and runs
            // modally.
            form_show_dict f0 = new form_show_dict();
            f0.localdict = localdict;
            f0.exefilepath = exefilepath;
            f0.ShowDialog();
        }
        private void button19_Click(object sender, EventArgs e)
        {
            // Clearing the box fires tb_father_name_TextChanged, which turns the father-sound
            // filter off and re-filters.
            tb_father_name.Text = "";
        }
        private void button18_Click(object sender, EventArgs e)
        {
            tb_mother_name.Text = "";
        }
        private void btn_changefathername_Click(object sender, EventArgs e)
        {
            // InputBox is seeded with the current name. A null result leaves the box unchanged;
            // any other result is trimmed and set, which fires tb_father_name_TextChanged and
            // re-filters.
            string ss = InputBox("输入框", "父亲名字（不包括姓）", tb_father_name.Text.Trim());
            if (ss == null) return;
            tb_father_name.Text = ss.Trim();
        }

        private void btn_changemothername_Click(object sender, EventArgs e)
        {
            // Same flow as the father's name, ending in tb_mother_name_TextChanged.
            string ss = InputBox("输入框", "母亲名字（不包括姓）", tb_mother_name.Text.Trim());
            if (ss == null) return;
            tb_mother_name.Text = ss.Trim();
        }

        private void dgv_selectname_show_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgv_selectname_show_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same flow as the evaluation menu item: strip the surname from cell 0, optionally
            // speak the name, then open the detail window modally. It reads CurrentRow rather than
            // e.RowIndex.
            if (dgv_selectname_show.CurrentRow == null) return;
            int i = dgv_selectname_show.CurrentRow.Index;
            if (i == -1) return;
            string sur = tb_selectname_surname.Text.Trim();
            string name = dgv_selectname_show.Rows[i].Cells[0].Value.ToString();
            name = name.Remove(0, sur.Length);
            if (cb_autosound.Checked)
            {
                发音ToolStripMenuItem_Click(null, null);
            }
            shownameinfo show = new shownameinfo();
            show.sur = sur;
            show.childname = name;
            show.main = this;
            show.localnames = localnames;
            show.ShowDialog();
        }

        private void btn_pingguclear_Click(object sender, EventArgs e)
        {
            tb_surname.Text = "";
            tb_name.Text = "";
            dgv_nameestimate_similarname.Rows.Clear();
            // Navigating to about:blank empties each WebBrowser. wb_authorcritique is cleared only
            // when usestyle is non-zero.
            wb_nameestimate_estimateshow.Navigate("about:blank");
            wb_critique.Navigate("about:blank");
            wb_dict_infoshow.Navigate("about:blank");
            if (usestyle != 0)
            {
                wb_authorcritique.Navigate("about:blank");
            }
        }

        private void btn_selectname_busouchange_Click(object sender, EventArgs e)
        {
            form_select_busou f = new form_select_busou();
            // The picker starts from the current radicals text. The result is written back only
            // when the picker reports operatesuc, which fires tb_selectname_busou_TextChanged and
            // re-filters.
            f.busou = tb_selectname_busou.Text;
            f.localdict = localdict;
            f.ShowDialog();
            if (f.operatesuc)
            {
                tb_selectname_busou.Text = f.busou;
            }
        }

        private void dgv_selectname_show_MouseEnter(object sender, EventArgs e)
        {
            // Hover hint shown in the status strip; the matching MouseLeave handler clears it.
            tsl_operateinfo.Text = "操作说明：1.鼠标双击,名字评估 2.鼠标右键,名字操作 ";
        }

        private void dgv_selectname_show_MouseLeave(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "";
        }

        private void lb_selectname_reserve_MouseEnter(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "操作说明：1.鼠标双击,名字评估 2.鼠标右键,备选名字操作 ";
        }

        private void lb_selectname_reserve_MouseLeave(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "";
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            form_knowledge f = new form_knowledge();
            f.exefilepath = exefilepath;
            f.ShowDialog();
        }

        private void cb_select_blessing_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            // The blessing filter takes only an on/off state, taken straight from the checkbox.
            requirelists.change("寓意取名", cb_select_blessing.Checked);
            selectnamebyrequire();
        }

        private void cb_select_peom_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            // Both poem checkboxes are read, and they feed a single "诗词取名" entry with code 5.
            // Neither checked turns the entry off; both checked send empty text; only the
            // classical box sends 古; only the other box sends 近.
            if (!cb_select_oldpeom.Checked && !cb_select_peom.Checked)
            {
                requirelists.change("诗词取名", false);
                selectnamebyrequire();
            }
            else if (cb_select_oldpeom.Checked && cb_select_peom.Checked)
            {
                requirelists.change("诗词取名", true, 0, 5, "", "");
                selectnamebyrequire();
            }
            else if (cb_select_oldpeom.Checked)
            {
                requirelists.change("诗词取名", true, 0, 5, "古", "");
                selectnamebyrequire();
            }
            else
            {
                requirelists.change("诗词取名", true, 0, 5, "近", "");
                selectnamebyrequire();
            }

        }

        private void cb_notusebadinfluenceinfo_CheckedChanged_1(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            // Checked means the bad-reputation filter is active.
            requirelists.change("坏名声屏蔽", cb_notusebadinfluenceinfo.Checked);
            selectnamebyrequire();
        }

        private void cbb_select_publicity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            // Index 0 turns the popularity filter off with code 7. Index k enables it with code k
            // + 6, so index 1 gives 7 and index 3 gives 9.
            int j = 7;
            if (cbb_select_publicity.SelectedIndex > 0)
            {
                i = true;
                j = cbb_select_publicity.SelectedIndex + 6;
            }
            requirelists.change("知名度取名", i, 0, j, "", "");
            selectnamebyrequire();
        }


        private void tb_selectname_surname_TextChanged(object sender, EventArgs e)
        {
        }
        private void tb_must_contain_TextChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;

            bool i = false;
            int j = 13;
            string ss = tb_must_contain.Text.Trim();
            // The mode buttons are enabled only while there is text to match.
            if (ss.Length > 0)
            {
                i = true;
                rb_contain.Enabled = true;
                rb_contain_sound.Enabled = true;
                rb_contain_similarsound.Enabled = true;
            }
            else
            {
                rb_contain.Enabled = false;
                rb_contain_sound.Enabled = false;
                rb_contain_similarsound.Enabled = false;
            }
            // Code 13 matches characters literally, 14 by sound and 15 by similar sound. If
            // neither of the first two buttons is checked, 15 is used.
            if (rb_contain.Checked)
            {
                j = 13;
            }
            else if (rb_contain_sound.Checked)
            {
                j = 14;
            }
            else
            {
                j = 15;
            }
            if (j == 13)
            {
                requirelists.change("包含字", i, 0, j, ss, "");
            }
            else
            {
                // For the sound modes the text is not sent raw. It is converted with
                // localdict.getnamepinyin and getnamesoundwithoutshendiao, and both strings go to
                // the filter.
                requirelists.change("包含字", i, 0, j, localdict.getnamepinyin(ss, 0), localdict.getnamesoundwithoutshendiao(ss, 0));
            }

            selectnamebyrequire();
        }

        private void cb_frist_dict_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            // The lock is active only when the box is checked and its text is non-empty. The text
            // is still passed to change when the lock is inactive.
            if (cb_frist_dict.Checked)
            {
                if (tb_first_dict.Text.Trim().Length > 0) i = true;
                tb_first_dict.Enabled = true;
                tb_first_dict.BackColor = Color.White;
            }
            else
            {
                tb_first_dict.Enabled = false;
                tb_first_dict.BackColor = SystemColors.Control;
            }
            // This entry uses position argument 1 and code 0; the second lock handler uses
            // position 2.
            requirelists.change("第一个词锁定", i, 1, 0, tb_first_dict.Text.Trim(), "");
            selectnamebyrequire();
        }

        private void tb_first_dict_TextChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            if (cb_frist_dict.Checked)
            {
                // Same activation rule as the checkbox handler, but the box's enabled state and
                // colour are left alone.
                if (tb_first_dict.Text.Trim().Length > 0) i = true;
            }
            requirelists.change("第一个词锁定", i, 1, 0, tb_first_dict.Text.Trim(), "");
            selectnamebyrequire();
        }

        private void cb_second_dict_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            if (cb_second_dict.Checked)
            {
                // Mirror of the first lock for the "第二个词锁定" entry, using position argument 2.
                if (tb_second_dict.Text.Trim().Length > 0) i = true;
                tb_second_dict.Enabled = true;
                tb_second_dict.BackColor = Color.White;
            }
            else
            {
                tb_second_dict.Enabled = false;
                tb_second_dict.BackColor = SystemColors.Control;
            }
            requirelists.change("第二个词锁定", i, 2, 0, tb_second_dict.Text.Trim(), "");
            selectnamebyrequire();
        }

        private void tb_second_dict_TextChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            if (cb_second_dict.Checked)
            {
                // Text typed while the lock is unchecked is stored but keeps the entry off.
                if (tb_second_dict.Text.Trim().Length > 0) i = true;
            }
            requirelists.change("第二个词锁定", i, 2, 0, tb_second_dict.Text.Trim(), "");
            selectnamebyrequire();
        }

        private void tb_selectname_busou_TextChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            // Code 16; the radical filter is on whenever the trimmed text is non-empty.
            int j = 16;
            if (tb_selectname_busou.Text.Trim().Length > 0)
            {
                i = true;
            }
            requirelists.change("部首包含", i, 0, j, tb_selectname_busou.Text.Trim(), "");
            selectnamebyrequire();
        }

        private void cb_jin_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            // The flag simply follows the checkbox, so the if/else has the same effect as passing
            // cb_jin.Checked. The four other element checkboxes below follow the same pattern.
            if (cb_jin.Checked)
            {
                requirelists.change("金部首包含", true);
            }
            else
            {
                requirelists.change("金部首包含", false);
            }
            selectnamebyrequire();
        }

        private void cb_mu_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_mu.Checked)
            {
                requirelists.change("木部首包含", true);
            }
            else
            {
                requirelists.change("木部首包含", false);
            }
            selectnamebyrequire();
        }

        private void cb_shui_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_shui.Checked)
            {
                requirelists.change("水部首包含", true);
            }
            else
            {
                requirelists.change("水部首包含", false);
            }
            selectnamebyrequire();
        }

        private void cb_huo_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_huo.Checked)
            {
                requirelists.change("火部首包含", true);
            }
            else
            {
                requirelists.change("火部首包含", false);
            }
            selectnamebyrequire();
        }

        private void cb_tu_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_tu.Checked)
            {
                requirelists.change("土部首包含", true);
            }
            else
            {
                requirelists.change("土部首包含", false);
            }
            selectnamebyrequire();
        }

        private void tb_father_name_TextChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;

            // The code depends on two controls shared with the mother handler. With
            // rb_uncontainfather checked, the father's name excludes by sound (23) or by similar
            // sound (24); otherwise it must be contained by sound (14) or by similar sound (15).
            // These are the same codes the exclude and must-contain handlers use for those modes.
            int filter = -1;
            if (rb_uncontainfather.Checked)
            {
                if (cb_fathermother_similar.Checked)
                    filter = 24;
                else
                    filter = 23;
            }
            else
            {
                if (cb_fathermother_similar.Checked)
                    filter = 15;
                else
                    filter = 14;
            }

            bool i = false;
            string txt = tb_father_name.Text.Trim();
            // An empty name turns the entry off, but the code and the converted strings are still
            // stored.
            if (txt.Length > 0)
            {
                i = true;
            }
            //以相同方式，过滤父亲名变增加滤网
            requirelists.change("父亲音包含", i, 0, filter,
                localdict.getnamepinyin(txt, 0),
                localdict.getnamesoundwithoutshendiao(txt, 0));

            selectnamebyrequire();
        }

        private void tb_mother_name_TextChanged(object sender, EventArgs e)
        {
            // Reads the same rb_uncontainfather and cb_fathermother_similar controls as the father
            // handler, so both parents' names are filtered in the same mode.
            if (!showclickchange) return;
            int filter = -1;
            if (rb_uncontainfather.Checked)
            {
                if (cb_fathermother_similar.Checked)
                    filter = 24;
                else
                    filter = 23;
            }
            else
            {
                if (cb_fathermother_similar.Checked)
                    filter = 15;
                else
                    filter = 14;
            }

            bool i = false;
            string txt = tb_mother_name.Text.Trim();
            if (txt.Length > 0)
            {
                i = true;
            }
            //以相同方式，过滤母亲名变增加滤网
            requirelists.change("母亲音包含", i, 0, filter,
                localdict.getnamepinyin(txt, 0),
                localdict.getnamesoundwithoutshendiao(txt, 0));

            selectnamebyrequire();
        }

        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            // The selected date is written as yyyy-MM-dd, which Convert.ToDateTime in
            // btn_jisuan_Click parses back.
            tb_birthday.Text = monthCalendar1.SelectionStart.ToString("yyyy-MM-dd");
            btn_jisuan_Click(null, null);
        }

        private void btn_jisuan_Click(object sender, EventArgs e)
        {
            chinesedatetime cd = new chinesedatetime();
            // Convert.ToDateTime throws on text it cannot parse. The calendar writes a parseable
            // date, and cbb_time_SelectedIndexChanged only guards against an empty box.
            DateTime dt = Convert.ToDateTime(tb_birthday.Text);
            // The hour-list index is added as hours to midnight of that date, so index 14 gives
            // 14:00.
            dt = dt.AddHours(cbb_time.SelectedIndex);
            // When calculate returns false, a generic error message is shown. On success, the
            // chart HTML from getinfo with a new wuhang goes to wb_showbazi, tabPage2 is brought
            // to the front, and starlist renders the star sign from getxinzuo into wb_star_show.
            if (cd.calculate(dt))
            {
                wuhang wh = new wuhang();
                string all = cd.getinfo(wh);
                WriteHtml(all, wb_showbazi);
                tabControl1.SelectedTab = tabPage2;
                WriteHtml(starlist.showhtml(cd.getxinzuo()), wb_star_show);
            }
            else
            {
                MessageBox.Show("程序出现异常!");
            }
        }
        //写入网页信息的函数
        internal bool WriteHtml(string s, WebBrowser axWb)
        {
            try
            {
                // The text is encoded with code page 936 (GBK), so the browser control must read
                // the page as GBK for the Chinese characters to show correctly.
                byte[] bp = System.Text.Encoding.GetEncoding(936).GetBytes(s);
                System.IO.Stream stream = new System.IO.MemoryStream(bp);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                // Assigning DocumentStream loads the page from memory. Any exception is caught and
                // reported as false, and callers in this file ignore the return value.
                axWb.DocumentStream = stream;
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void cbb_time_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without a date there is nothing to recalculate.
            if (tb_birthday.Text == "") return;
            btn_jisuan_Click(null, null);
        }

        private void button20_Click(object sender, EventArgs e)
        {

        }
        //龙宝宝计划
        private void btn_longbaobao_Click(object sender, EventArgs e)
        {
            // The year dialog is modal. If the user confirms, every filter is reset first, so only
            // the chosen preset applies.
            form_year_select f = new form_year_select();
            f.ShowDialog();
            if (f.selectok)
            {
                //起名
                button3_Click_1(null, null);
                // Each preset works by setting a control. Because showclickchange is back on after
                // the reset, that control's change handler adds the filter and re-filters. Values
                // outside 0..4 leave just the reset.
                switch (f.select)
                {
                    case 0:
                        // These characters go through tb_must_contain_TextChanged, so they are
                        // matched in whichever contain mode is checked.
                        tb_must_contain.Text = "星云辰";
                        break;
                    case 1:
                        tb_selectname_busou.Text = "马";
                        break;
                    case 2:
                        // Setting the checkbox enables the "水部首包含" filter through
                        // cb_shui_CheckedChanged.
                        cb_shui.Checked = true;
                        break;
                    case 3:
                        tb_must_contain.Text = "王大君主帝令长";
                        break;
                    case 4:
                        tb_selectname_busou.Text = "日月";
                        break;
                }
            }
        }

        private void 清空备选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empties the shortlist, then refreshes both list boxes from the cleared userselect.
            userselect.clear();
            lb_selectname_reserve.Items.Clear();
            lb_selectname_reserve.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
            lb_waitselect.Items.Clear();
            lb_waitselect.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lb_selectname_reserve.SelectedIndex == -1) return;
            string name = lb_selectname_reserve.Items[lb_selectname_reserve.SelectedIndex].ToString();
            // Here the prefix length comes from projectparameter.surname rather than
            // tb_selectname_surname, matching how shownamelist built the item.
            name = name.Remove(0, projectparameter.surname.Length);
            userselect.del(name);
            lb_selectname_reserve.Items.Clear();
            lb_selectname_reserve.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
            lb_waitselect.Items.Clear();
            lb_waitselect.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
        }

        private void cbb_namelength_MouseEnter(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "选项说明：单名，双字名，叠字名 ";
        }

        private void cbb_namelength_MouseLeave(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "";
        }

        private void cbb_select_publicity_MouseEnter(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "选项说明：社会上的名气删选";
        }

        private void cbb_select_publicity_MouseLeave(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "";
        }

        private void cb_select_blessing_MouseEnter(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "选项说明：包含好的寓意";
        }

        private void cb_select_blessing_MouseLeave(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "";
        }

        private void cb_select_peom_MouseEnter(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "选项说明：来源：唐诗宋词";
        }

        private void cb_select_peom_MouseLeave(object sender, EventArgs e)
        {
            tsl_operateinfo.Text = "";
        }

        private void 帮助ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            form_htmlvideoshow f = new form_htmlvideoshow();
            f.ShowDialog();
        }

        private void 古今诗词ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            form_show_poem f0 = new form_show_poem();
            f0.exefilepath = exefilepath;
            f0.ShowDialog();
        }

        private void cb_nouse_jin_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_nouse_jin.Checked)
            {
                requirelists.change("金部首不包含", true);
            }
            else
            {
                requirelists.change("金部首不包含", false);
            }
            selectnamebyrequire();
        }

        private void cb_nouse_mu_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_nouse_mu.Checked)
            {
                requirelists.change("木部首不包含", true);
            }
            else
            {
                requirelists.change("木部首不包含", false);
            }
            selectnamebyrequire();
        }

        private void tabPage4_Click(object sender, EventArgs e)
        {

        }

        private void cb_nouse_shui_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_nouse_shui.Checked)
            {
                requirelists.change("水部首不包含", true);
            }
            else
            {
                requirelists.change("水部首不包含", false);
            }
            selectnamebyrequire();
        }

        private void cb_nouse_huo_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_nouse_huo.Checked)
            {
                requirelists.change("火部首不包含", true);
            }
            else
            {
                requirelists.change("火部首不包含", false);
            }
            selectnamebyrequire();
        }

        private void cb_nouse_tu_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_nouse_tu.Checked)
            {
                requirelists.change("土部首不包含", true);
            }
            else
            {
                requirelists.change("土部首不包含", false);
            }
            selectnamebyrequire();
        }

        private void cb_usemany_CheckedChanged(object sender, EventArgs e)
        {
            // The logic is inverted: checking "use" turns the block filter off, and unchecking it
            // blocks. The three usage handlers below follow the same rule.
            if (!showclickchange) return;
            if (cb_usemany.Checked)
            {
                requirelists.change("屏蔽使用较多", false);
            }
            else
            {
                requirelists.change("屏蔽使用较多", true);
            }
            selectnamebyrequire();
        }

        private void cb_use_toomany_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_use_toomany.Checked)
            {
                requirelists.change("屏蔽常用名", false);
            }
            else
            {
                requirelists.change("屏蔽常用名", true);
            }
            selectnamebyrequire();
        }

        private void cb_use_comment_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_use_comment.Checked)
            {
                requirelists.change("屏蔽使用一般", false);
            }
            else
            {
                requirelists.change("屏蔽使用一般", true);
            }
            selectnamebyrequire();
        }

        private void cb_use_small_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            if (cb_use_small.Checked)
            {
                requirelists.change("屏蔽使用较少", false);
            }
            else
            {
                requirelists.change("屏蔽使用较少", true);
            }
            selectnamebyrequire();
        }

        private void cb_uncontain_sound_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tb_uncontain_TextChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;

            bool i = false;
            // Exclusion counterpart of tb_must_contain_TextChanged: code 22 is literal, 23 is by
            // sound, and 24 is by similar sound, which is also the default when neither of the
            // first two buttons is checked.
            int j = 22;
            string ss = tb_uncontain.Text.Trim();
            if (ss.Length > 0)
            {
                i = true;
                rb_uncontain_dict.Enabled = true;
                rb_uncontain_sound.Enabled = true;
                rb_uncontain_similarsound.Enabled = true;
            }
            else
            {
                rb_uncontain_dict.Enabled = false;
                rb_uncontain_sound.Enabled = false;
                rb_uncontain_similarsound.Enabled = false;
            }
            if (rb_uncontain_dict.Checked)
            {
                j = 22;
            }
            else if (rb_uncontain_sound.Checked)
            {
                j = 23;
            }
            else
            {
                j = 24;
            }
            if (j == 22)
            {
                requirelists.change("不包含字", i, 0, j, ss, "");
            }
            else
            {
                // The sound modes send the pinyin and sound strings from localdict instead of the
                // raw text.
                requirelists.change("不包含字", i, 0, j, localdict.getnamepinyin(ss, 0), localdict.getnamesoundwithoutshendiao(ss, 0));
            }

            selectnamebyrequire();
        }

        private void btn_change_uncontainbushou_Click(object sender, EventArgs e)
        {
            form_select_busou f = new form_select_busou();
            f.busou = tb_uncontain_busou.Text;
            f.localdict = localdict;
            f.ShowDialog();
            if (f.operatesuc)
            {
                tb_uncontain_busou.Text = f.busou;
            }
        }

        private void tb_uncontain_busou_TextChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            // Code 25 screens out names using the listed radicals. It is active whenever the
            // trimmed text is non-empty.
            int j = 25;
            string ss = tb_uncontain_busou.Text.Trim();
            if (ss.Length > 0)
            {
                i = true;
            }          
            requirelists.change("部首屏蔽", i, 0, j, ss, "");
            selectnamebyrequire();
        }

        private void cb_first_bihua_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            // Code 1 is the default; code 2 is used when cb_kangxizidian1 is checked. The combo
            // text and the numeric value are both sent as strings, e.g. "12" from nud_first_bihua.
            int j = 1;
            if(cb_first_bihua.Checked)
            {
                i = true;
                cbb_first_bihua.Enabled = true;
                nud_first_bihua.Enabled = true;
                cb_kangxizidian1.Enabled = true;
            }
            else
            {
                cbb_first_bihua.Enabled = false;
                nud_first_bihua.Enabled = false;
                cb_kangxizidian1.Enabled = false;
            }
            // The kangxi checkbox is read even while disabled, so its last state still picks the
            // code when the lock is off.
            if(cb_kangxizidian1.Checked)
            {
                j = 2;
            }
            requirelists.change("首字锁定笔画", i, 1, j, cbb_first_bihua.Text, nud_first_bihua.Value.ToString());
            selectnamebyrequire();
        }

        private void cb_second_bihua_CheckedChanged(object sender, EventArgs e)
        {
            if (!showclickchange) return;
            bool i = false;
            // Mirror of the first stroke lock, using position argument 2 and cb_kangxizidian2 to
            // choose between codes 1 and 2.
            int j = 1;
            if (cb_second_bihua.Checked)
            {
                i = true;
                cbb_second_bihua.Enabled = true;
                nud_second_bihua.Enabled = true;
                cb_kangxizidian2.Enabled = true;
            }
            else
            {
                cbb_second_bihua.Enabled = false;
                nud_second_bihua.Enabled = false;
                cb_kangxizidian2.Enabled = false;
            }
            if (cb_kangxizidian2.Checked)
            {
                j = 2;
            }
            requirelists.change("次字锁定笔画", i, 2, j, cbb_second_bihua.Text, nud_second_bihua.Value.ToString());
            selectnamebyrequire();
        }

        private void cbb_first_bihua_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo, the number box and the kangxi checkbox all reroute to
            // cb_first_bihua_CheckedChanged. That handler rereads every related control, so each
            // edit rebuilds the whole entry and re-filters.
            cb_first_bihua_CheckedChanged(null, null);
        }

        private void nud_first_bihua_ValueChanged(object sender, EventArgs e)
        {
            cb_first_bihua_CheckedChanged(null, null);
        }

        private void cb_kangxizidian1_CheckedChanged(object sender, EventArgs e)
        {
            cb_first_bihua_CheckedChanged(null, null);
        }
    }
}
