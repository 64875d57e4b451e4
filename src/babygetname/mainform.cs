/*
 * Builds the baby-name form's tabs, grids, menus and event handlers in one pass.
 */
namespace babygetname {
	public partial class mainform : System.Windows.Forms.Form {
		/// <summary>
		/// Layout stays suspended until all controls are placed, avoiding repeated relayouts.
		/// </summary>
		private void InitializeComponent() {
			this.components = (new System.ComponentModel.Container());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = (new System.Windows.Forms.DataGridViewCellStyle());
			System.ComponentModel.ComponentResourceManager resources = (new System.ComponentModel.ComponentResourceManager(typeof(mainform)));
			this.tc_main = (new System.Windows.Forms.TabControl());
			this.tp_nameguide = (new System.Windows.Forms.TabPage());
			this.rb_paixu3 = (new System.Windows.Forms.RadioButton());
			this.rb_paixu2 = (new System.Windows.Forms.RadioButton());
			this.rb_paixu1 = (new System.Windows.Forms.RadioButton());
			this.cb_autoreadname = (new System.Windows.Forms.CheckBox());
			this.btn_babyinfo_init = (new System.Windows.Forms.Button());
			this.btn_commentinit = (new System.Windows.Forms.Button());
			this.btn_tuijian = (new System.Windows.Forms.Button());
			this.groupBox3 = (new System.Windows.Forms.GroupBox());
			this.lb_waitselect = (new System.Windows.Forms.ListBox());
			this.cms_comment_beifen = (new System.Windows.Forms.ContextMenuStrip(this.components));
			this.评估详情ToolStripMenuItem1 = (new System.Windows.Forms.ToolStripMenuItem());
			this.语音朗读ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.删除单个ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.清空备选ToolStripMenuItem1 = (new System.Windows.Forms.ToolStripMenuItem());
			this.groupBox2 = (new System.Windows.Forms.GroupBox());
			this.dgv_shownames = (new System.Windows.Forms.DataGridView());
			this.cms_comment_operate = (new System.Windows.Forms.ContextMenuStrip(this.components));
			this.评估详情ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.加入备选ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.语言朗读ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.btn_baby_setting = (new System.Windows.Forms.Button());
			this.gb_babyinfoshow = (new System.Windows.Forms.GroupBox());
			this.wb_babyinfoshow = (new System.Windows.Forms.WebBrowser());
			this.tpgetname = (new System.Windows.Forms.TabPage());
			this.loadbabyinfo = (new System.Windows.Forms.Button());
			this.gb_usenotlike = (new System.Windows.Forms.GroupBox());
			this.lb_nolike = (new System.Windows.Forms.ListBox());
			this.cms_operate_nolike = (new System.Windows.Forms.ContextMenuStrip(this.components));
			this.删除ToolStripMenuItem1 = (new System.Windows.Forms.ToolStripMenuItem());
			this.清空ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.tabControl2 = (new System.Windows.Forms.TabControl());
			this.tp_select_page = (new System.Windows.Forms.TabPage());
			this.cb_hongliang = (new System.Windows.Forms.CheckBox());
			this.cb_select_oldpeom = (new System.Windows.Forms.CheckBox());
			this.cb_boyandgirl = (new System.Windows.Forms.CheckBox());
			this.cb_usemany = (new System.Windows.Forms.CheckBox());
			this.cb_use_small = (new System.Windows.Forms.CheckBox());
			this.cb_use_comment = (new System.Windows.Forms.CheckBox());
			this.cb_use_toomany = (new System.Windows.Forms.CheckBox());
			this.gb_parent_show = (new System.Windows.Forms.GroupBox());
			this.rb_uncontainfather = (new System.Windows.Forms.RadioButton());
			this.rb_containfather = (new System.Windows.Forms.RadioButton());
			this.button18 = (new System.Windows.Forms.Button());
			this.button19 = (new System.Windows.Forms.Button());
			this.btn_changemothername = (new System.Windows.Forms.Button());
			this.btn_changefathername = (new System.Windows.Forms.Button());
			this.cb_fathermother_similar = (new System.Windows.Forms.CheckBox());
			this.tb_mother_name = (new System.Windows.Forms.TextBox());
			this.tb_father_name = (new System.Windows.Forms.TextBox());
			this.label45 = (new System.Windows.Forms.Label());
			this.label44 = (new System.Windows.Forms.Label());
			this.cb_select_peom = (new System.Windows.Forms.CheckBox());
			this.tabPage4 = (new System.Windows.Forms.TabPage());
			this.cb_nouse_jin = (new System.Windows.Forms.CheckBox());
			this.cb_nouse_tu = (new System.Windows.Forms.CheckBox());
			this.cb_nouse_mu = (new System.Windows.Forms.CheckBox());
			this.cb_nouse_huo = (new System.Windows.Forms.CheckBox());
			this.cb_nouse_shui = (new System.Windows.Forms.CheckBox());
			this.label60 = (new System.Windows.Forms.Label());
			this.label49 = (new System.Windows.Forms.Label());
			this.cb_jin = (new System.Windows.Forms.CheckBox());
			this.cb_tu = (new System.Windows.Forms.CheckBox());
			this.cb_mu = (new System.Windows.Forms.CheckBox());
			this.cb_huo = (new System.Windows.Forms.CheckBox());
			this.cb_shui = (new System.Windows.Forms.CheckBox());
			this.tabPage1 = (new System.Windows.Forms.TabPage());
			this.gb_nocontain = (new System.Windows.Forms.GroupBox());
			this.btn_change_uncontainbushou = (new System.Windows.Forms.Button());
			this.tb_uncontain_busou = (new System.Windows.Forms.TextBox());
			this.label41 = (new System.Windows.Forms.Label());
			this.rb_uncontain_similarsound = (new System.Windows.Forms.RadioButton());
			this.rb_uncontain_sound = (new System.Windows.Forms.RadioButton());
			this.rb_uncontain_dict = (new System.Windows.Forms.RadioButton());
			this.tb_uncontain = (new System.Windows.Forms.TextBox());
			this.label61 = (new System.Windows.Forms.Label());
			this.gb_selectname_seniorselect = (new System.Windows.Forms.GroupBox());
			this.rb_contain_similarsound = (new System.Windows.Forms.RadioButton());
			this.rb_contain_sound = (new System.Windows.Forms.RadioButton());
			this.rb_contain = (new System.Windows.Forms.RadioButton());
			this.label50 = (new System.Windows.Forms.Label());
			this.btn_selectname_busouchange = (new System.Windows.Forms.Button());
			this.tb_selectname_busou = (new System.Windows.Forms.TextBox());
			this.tb_must_contain = (new System.Windows.Forms.TextBox());
			this.label16 = (new System.Windows.Forms.Label());
			this.tabPage5 = (new System.Windows.Forms.TabPage());
			this.groupBox5 = (new System.Windows.Forms.GroupBox());
			this.button17 = (new System.Windows.Forms.Button());
			this.tb_second_busou = (new System.Windows.Forms.TextBox());
			this.label67 = (new System.Windows.Forms.Label());
			this.cb_kangxizidian2 = (new System.Windows.Forms.CheckBox());
			this.nud_second_bihua = (new System.Windows.Forms.NumericUpDown());
			this.cbb_second_bihua = (new System.Windows.Forms.ComboBox());
			this.cb_second_bihua = (new System.Windows.Forms.CheckBox());
			this.cb_second_dict = (new System.Windows.Forms.CheckBox());
			this.tb_second_dict = (new System.Windows.Forms.TextBox());
			this.gb_fristname = (new System.Windows.Forms.GroupBox());
			this.button10 = (new System.Windows.Forms.Button());
			this.tb_first_busou = (new System.Windows.Forms.TextBox());
			this.label66 = (new System.Windows.Forms.Label());
			this.cb_kangxizidian1 = (new System.Windows.Forms.CheckBox());
			this.nud_first_bihua = (new System.Windows.Forms.NumericUpDown());
			this.cbb_first_bihua = (new System.Windows.Forms.ComboBox());
			this.cb_first_bihua = (new System.Windows.Forms.CheckBox());
			this.cb_frist_dict = (new System.Windows.Forms.CheckBox());
			this.tb_first_dict = (new System.Windows.Forms.TextBox());
			this.tp_fatherbless = (new System.Windows.Forms.TabPage());
			this.gb_blessing = (new System.Windows.Forms.GroupBox());
			this.cb_blessing_leguan = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_caifu = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_youzhi = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_guanyun = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_shiye = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_zhengzhi = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_shentijiankang = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_meili = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_haoxue = (new System.Windows.Forms.CheckBox());
			this.cb_blessing_pingan = (new System.Windows.Forms.CheckBox());
			this.btn_longbaobao = (new System.Windows.Forms.Button());
			this.gb_selectname_reserve = (new System.Windows.Forms.GroupBox());
			this.lb_selectname_reserve = (new System.Windows.Forms.ListBox());
			this.cmm_selectname_userselect = (new System.Windows.Forms.ContextMenuStrip(this.components));
			this.名字评估ToolStripMenuItem1 = (new System.Windows.Forms.ToolStripMenuItem());
			this.朗读名字ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.删除ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.清空备选ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.gb_selectname_showname = (new System.Windows.Forms.GroupBox());
			this.cb_autosound = (new System.Windows.Forms.CheckBox());
			this.label48 = (new System.Windows.Forms.Label());
			this.dgv_selectname_show = (new System.Windows.Forms.DataGridView());
			this.cms_selectname_resultshow = (new System.Windows.Forms.ContextMenuStrip(this.components));
			this.名字评估ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.加入至备选ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.发音ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.tsmi_nolike1 = (new System.Windows.Forms.ToolStripMenuItem());
			this.tsmi_nolike2 = (new System.Windows.Forms.ToolStripMenuItem());
			this.label40 = (new System.Windows.Forms.Label());
			this.btn_selectname_selectpage = (new System.Windows.Forms.Button());
			this.tb_selectname_selectpage = (new System.Windows.Forms.TextBox());
			this.button11 = (new System.Windows.Forms.Button());
			this.btn_selectname_frontpage = (new System.Windows.Forms.Button());
			this.btn_selectname_nextpage = (new System.Windows.Forms.Button());
			this.gb_selectname = (new System.Windows.Forms.GroupBox());
			this.cb_notuseweakness = (new System.Windows.Forms.CheckBox());
			this.cbb_select_publicity = (new System.Windows.Forms.ComboBox());
			this.label17 = (new System.Windows.Forms.Label());
			this.cbb_namelength = (new System.Windows.Forms.ComboBox());
			this.label15 = (new System.Windows.Forms.Label());
			this.btn_selectname_init = (new System.Windows.Forms.Button());
			this.rb_girl = (new System.Windows.Forms.RadioButton());
			this.rb_boy = (new System.Windows.Forms.RadioButton());
			this.tb_selectname_surname = (new System.Windows.Forms.TextBox());
			this.label14 = (new System.Windows.Forms.Label());
			this.cb_select_blessing = (new System.Windows.Forms.CheckBox());
			this.cb_notusebadinfluenceinfo = (new System.Windows.Forms.CheckBox());
			this.btn_clearhighselect = (new System.Windows.Forms.Button());
			this.tp_checkname = (new System.Windows.Forms.TabPage());
			this.tb_estimate_show = (new System.Windows.Forms.TabControl());
			this.tp_estimate_total = (new System.Windows.Forms.TabPage());
			this.wb_nameestimate_estimateshow = (new System.Windows.Forms.WebBrowser());
			this.tp_authorcritique = (new System.Windows.Forms.TabPage());
			this.wb_authorcritique = (new System.Windows.Forms.WebBrowser());
			this.tp_critique = (new System.Windows.Forms.TabPage());
			this.wb_critique = (new System.Windows.Forms.WebBrowser());
			this.tp_estimate_dictshow = (new System.Windows.Forms.TabPage());
			this.wb_dict_infoshow = (new System.Windows.Forms.WebBrowser());
			this.gb_nameestimate_similarname = (new System.Windows.Forms.GroupBox());
			this.label13 = (new System.Windows.Forms.Label());
			this.wb_nameestimate_similarnameshow = (new System.Windows.Forms.WebBrowser());
			this.dgv_nameestimate_similarname = (new System.Windows.Forms.DataGridView());
			this.gb_nameestimate_nameshow = (new System.Windows.Forms.GroupBox());
			this.btn_pingguclear = (new System.Windows.Forms.Button());
			this.btn_read = (new System.Windows.Forms.Button());
			this.label18 = (new System.Windows.Forms.Label());
			this.tb_surname = (new System.Windows.Forms.TextBox());
			this.btn_estimate = (new System.Windows.Forms.Button());
			this.label19 = (new System.Windows.Forms.Label());
			this.tb_name = (new System.Windows.Forms.TextBox());
			this.tp_bazi = (new System.Windows.Forms.TabPage());
			this.tabControl1 = (new System.Windows.Forms.TabControl());
			this.tabPage2 = (new System.Windows.Forms.TabPage());
			this.wb_showbazi = (new System.Windows.Forms.WebBrowser());
			this.tabPage3 = (new System.Windows.Forms.TabPage());
			this.wb_star_show = (new System.Windows.Forms.WebBrowser());
			this.groupBox1 = (new System.Windows.Forms.GroupBox());
			this.btn_jisuan = (new System.Windows.Forms.Button());
			this.label43 = (new System.Windows.Forms.Label());
			this.cbb_time = (new System.Windows.Forms.ComboBox());
			this.monthCalendar1 = (new System.Windows.Forms.MonthCalendar());
			this.label42 = (new System.Windows.Forms.Label());
			this.tb_birthday = (new System.Windows.Forms.TextBox());
			this.ms_main = (new System.Windows.Forms.MenuStrip());
			this.实用工具ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.汉语字典ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.古今诗词ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem3 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem2 = (new System.Windows.Forms.ToolStripMenuItem());
			this.注册ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.帮助ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.statusStrip1 = (new System.Windows.Forms.StatusStrip());
			this.toolStripStatusLabel1 = (new System.Windows.Forms.ToolStripStatusLabel());
			this.tsl_operateinfo = (new System.Windows.Forms.ToolStripStatusLabel());
			this.tc_main.SuspendLayout();
			this.tp_nameguide.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.cms_comment_beifen.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_shownames)).BeginInit();
			this.cms_comment_operate.SuspendLayout();
			this.gb_babyinfoshow.SuspendLayout();
			this.tpgetname.SuspendLayout();
			this.gb_usenotlike.SuspendLayout();
			this.cms_operate_nolike.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tp_select_page.SuspendLayout();
			this.gb_parent_show.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.gb_nocontain.SuspendLayout();
			this.gb_selectname_seniorselect.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_second_bihua)).BeginInit();
			this.gb_fristname.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_first_bihua)).BeginInit();
			this.tp_fatherbless.SuspendLayout();
			this.gb_blessing.SuspendLayout();
			this.gb_selectname_reserve.SuspendLayout();
			this.cmm_selectname_userselect.SuspendLayout();
			this.gb_selectname_showname.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_selectname_show)).BeginInit();
			this.cms_selectname_resultshow.SuspendLayout();
			this.gb_selectname.SuspendLayout();
			this.tp_checkname.SuspendLayout();
			this.tb_estimate_show.SuspendLayout();
			this.tp_estimate_total.SuspendLayout();
			this.tp_authorcritique.SuspendLayout();
			this.tp_critique.SuspendLayout();
			this.tp_estimate_dictshow.SuspendLayout();
			this.gb_nameestimate_similarname.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_nameestimate_similarname)).BeginInit();
			this.gb_nameestimate_nameshow.SuspendLayout();
			this.tp_bazi.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.ms_main.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tc_main
			// 
			this.tc_main.Controls.Add(this.tp_nameguide);
			this.tc_main.Controls.Add(this.tpgetname);
			this.tc_main.Controls.Add(this.tp_checkname);
			this.tc_main.Controls.Add(this.tp_bazi);
			this.tc_main.Location = (new System.Drawing.Point(0, 25));
			this.tc_main.Name = ("tc_main");
			this.tc_main.SelectedIndex = (0);
			this.tc_main.ShowToolTips = (true);
			this.tc_main.Size = (new System.Drawing.Size(792, 542));
			this.tc_main.TabIndex = (0);
			// 
			// tp_nameguide
			// 
			this.tp_nameguide.Controls.Add(this.rb_paixu3);
			this.tp_nameguide.Controls.Add(this.rb_paixu2);
			this.tp_nameguide.Controls.Add(this.rb_paixu1);
			this.tp_nameguide.Controls.Add(this.cb_autoreadname);
			this.tp_nameguide.Controls.Add(this.btn_babyinfo_init);
			this.tp_nameguide.Controls.Add(this.btn_commentinit);
			this.tp_nameguide.Controls.Add(this.btn_tuijian);
			this.tp_nameguide.Controls.Add(this.groupBox3);
			this.tp_nameguide.Controls.Add(this.groupBox2);
			this.tp_nameguide.Controls.Add(this.btn_baby_setting);
			this.tp_nameguide.Controls.Add(this.gb_babyinfoshow);
			this.tp_nameguide.Location = (new System.Drawing.Point(4, 22));
			this.tp_nameguide.Name = ("tp_nameguide");
			this.tp_nameguide.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_nameguide.Size = (new System.Drawing.Size(784, 516));
			this.tp_nameguide.TabIndex = (12);
			this.tp_nameguide.Text = ("取名导向");
			this.tp_nameguide.UseVisualStyleBackColor = (true);
			// 
			// rb_paixu3
			// 
			this.rb_paixu3.AutoSize = (true);
			this.rb_paixu3.Location = (new System.Drawing.Point(341, 495));
			this.rb_paixu3.Name = ("rb_paixu3");
			this.rb_paixu3.Size = (new System.Drawing.Size(71, 16));
			this.rb_paixu3.TabIndex = (11);
			this.rb_paixu3.TabStop = (true);
			this.rb_paixu3.Text = ("五行排序");
			this.rb_paixu3.UseVisualStyleBackColor = (true);
			this.rb_paixu3.CheckedChanged += (new System.EventHandler(this.rb_paixu3_CheckedChanged));
			// 
			// rb_paixu2
			// 
			this.rb_paixu2.AutoSize = (true);
			this.rb_paixu2.Location = (new System.Drawing.Point(266, 495));
			this.rb_paixu2.Name = ("rb_paixu2");
			this.rb_paixu2.Size = (new System.Drawing.Size(71, 16));
			this.rb_paixu2.TabIndex = (10);
			this.rb_paixu2.Text = ("随机排序");
			this.rb_paixu2.UseVisualStyleBackColor = (true);
			this.rb_paixu2.CheckedChanged += (new System.EventHandler(this.rb_paixu2_CheckedChanged));
			// 
			// rb_paixu1
			// 
			this.rb_paixu1.AutoSize = (true);
			this.rb_paixu1.Checked = (true);
			this.rb_paixu1.Location = (new System.Drawing.Point(196, 495));
			this.rb_paixu1.Name = ("rb_paixu1");
			this.rb_paixu1.Size = (new System.Drawing.Size(71, 16));
			this.rb_paixu1.TabIndex = (9);
			this.rb_paixu1.TabStop = (true);
			this.rb_paixu1.Text = ("推荐排序");
			this.rb_paixu1.UseVisualStyleBackColor = (true);
			this.rb_paixu1.CheckedChanged += (new System.EventHandler(this.rb_paixu1_CheckedChanged));
			// 
			// cb_autoreadname
			// 
			this.cb_autoreadname.AutoSize = (true);
			this.cb_autoreadname.Checked = (true);
			this.cb_autoreadname.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_autoreadname.Location = (new System.Drawing.Point(420, 495));
			this.cb_autoreadname.Name = ("cb_autoreadname");
			this.cb_autoreadname.Size = (new System.Drawing.Size(72, 16));
			this.cb_autoreadname.TabIndex = (8);
			this.cb_autoreadname.Text = ("自动朗读");
			this.cb_autoreadname.UseVisualStyleBackColor = (true);
			// 
			// btn_babyinfo_init
			// 
			this.btn_babyinfo_init.Location = (new System.Drawing.Point(130, 492));
			this.btn_babyinfo_init.Name = ("btn_babyinfo_init");
			this.btn_babyinfo_init.Size = (new System.Drawing.Size(60, 21));
			this.btn_babyinfo_init.TabIndex = (6);
			this.btn_babyinfo_init.Text = ("初始化");
			this.btn_babyinfo_init.UseVisualStyleBackColor = (true);
			this.btn_babyinfo_init.Visible = (false);
			this.btn_babyinfo_init.Click += (new System.EventHandler(this.btn_babyinfo_init_Click));
			// 
			// btn_commentinit
			// 
			this.btn_commentinit.Location = (new System.Drawing.Point(500, 492));
			this.btn_commentinit.Name = ("btn_commentinit");
			this.btn_commentinit.Size = (new System.Drawing.Size(75, 21));
			this.btn_commentinit.TabIndex = (5);
			this.btn_commentinit.Text = ("重新罗列");
			this.btn_commentinit.UseVisualStyleBackColor = (true);
			this.btn_commentinit.Visible = (false);
			this.btn_commentinit.Click += (new System.EventHandler(this.button1_Click));
			// 
			// btn_tuijian
			// 
			this.btn_tuijian.Location = (new System.Drawing.Point(581, 492));
			this.btn_tuijian.Name = ("btn_tuijian");
			this.btn_tuijian.Size = (new System.Drawing.Size(74, 21));
			this.btn_tuijian.TabIndex = (4);
			this.btn_tuijian.Text = ("更换一批");
			this.btn_tuijian.UseVisualStyleBackColor = (true);
			this.btn_tuijian.Visible = (false);
			this.btn_tuijian.Click += (new System.EventHandler(this.btn_tuijian_Click));
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lb_waitselect);
			this.groupBox3.Location = (new System.Drawing.Point(667, 6));
			this.groupBox3.Name = ("groupBox3");
			this.groupBox3.Size = (new System.Drawing.Size(111, 479));
			this.groupBox3.TabIndex = (3);
			this.groupBox3.TabStop = (false);
			this.groupBox3.Text = ("备选(右击弹出菜单)");
			// 
			// lb_waitselect
			// 
			this.lb_waitselect.ContextMenuStrip = (this.cms_comment_beifen);
			this.lb_waitselect.Font = (new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
			this.lb_waitselect.FormattingEnabled = (true);
			this.lb_waitselect.ItemHeight = (16);
			this.lb_waitselect.Location = (new System.Drawing.Point(6, 31));
			this.lb_waitselect.Name = ("lb_waitselect");
			this.lb_waitselect.Size = (new System.Drawing.Size(99, 404));
			this.lb_waitselect.TabIndex = (1);
			this.lb_waitselect.MouseEnter += (new System.EventHandler(this.lb_waitselect_MouseEnter));
			// 
			// cms_comment_beifen
			// 
			this.cms_comment_beifen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.评估详情ToolStripMenuItem1,
			this.语音朗读ToolStripMenuItem,
			this.删除单个ToolStripMenuItem,
			this.清空备选ToolStripMenuItem1});
			this.cms_comment_beifen.Name = ("cms_comment_beifen");
			this.cms_comment_beifen.Size = (new System.Drawing.Size(125, 92));
			// 
			// 评估详情ToolStripMenuItem1
			// 
			this.评估详情ToolStripMenuItem1.Name = ("评估详情ToolStripMenuItem1");
			this.评估详情ToolStripMenuItem1.Size = (new System.Drawing.Size(124, 22));
			this.评估详情ToolStripMenuItem1.Text = ("评估详情");
			this.评估详情ToolStripMenuItem1.Click += (new System.EventHandler(this.评估详情ToolStripMenuItem1_Click));
			// 
			// 语音朗读ToolStripMenuItem
			// 
			this.语音朗读ToolStripMenuItem.Name = ("语音朗读ToolStripMenuItem");
			this.语音朗读ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.语音朗读ToolStripMenuItem.Text = ("语音朗读");
			this.语音朗读ToolStripMenuItem.Click += (new System.EventHandler(this.语音朗读ToolStripMenuItem_Click));
			// 
			// 删除单个ToolStripMenuItem
			// 
			this.删除单个ToolStripMenuItem.Name = ("删除单个ToolStripMenuItem");
			this.删除单个ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.删除单个ToolStripMenuItem.Text = ("删除单个");
			this.删除单个ToolStripMenuItem.Click += (new System.EventHandler(this.删除单个ToolStripMenuItem_Click));
			// 
			// 清空备选ToolStripMenuItem1
			// 
			this.清空备选ToolStripMenuItem1.Name = ("清空备选ToolStripMenuItem1");
			this.清空备选ToolStripMenuItem1.Size = (new System.Drawing.Size(124, 22));
			this.清空备选ToolStripMenuItem1.Text = ("清空备选");
			this.清空备选ToolStripMenuItem1.Click += (new System.EventHandler(this.清空备选ToolStripMenuItem1_Click));
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dgv_shownames);
			this.groupBox2.Location = (new System.Drawing.Point(211, 6));
			this.groupBox2.Name = ("groupBox2");
			this.groupBox2.Size = (new System.Drawing.Size(450, 479));
			this.groupBox2.TabIndex = (2);
			this.groupBox2.TabStop = (false);
			this.groupBox2.Text = ("为你推荐(1.双击名字，显示评估详情2.右击鼠标，弹出操作菜单)");
			// 
			// dgv_shownames
			// 
			dataGridViewCellStyle1.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle1.BackColor = (System.Drawing.SystemColors.Control);
			dataGridViewCellStyle1.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle1.ForeColor = (System.Drawing.SystemColors.WindowText);
			dataGridViewCellStyle1.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle1.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle1.WrapMode = (System.Windows.Forms.DataGridViewTriState.True);
			this.dgv_shownames.ColumnHeadersDefaultCellStyle = (dataGridViewCellStyle1);
			this.dgv_shownames.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize);
			this.dgv_shownames.ContextMenuStrip = (this.cms_comment_operate);
			dataGridViewCellStyle2.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle2.BackColor = (System.Drawing.SystemColors.Window);
			dataGridViewCellStyle2.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle2.ForeColor = (System.Drawing.SystemColors.ControlText);
			dataGridViewCellStyle2.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle2.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle2.WrapMode = (System.Windows.Forms.DataGridViewTriState.False);
			this.dgv_shownames.DefaultCellStyle = (dataGridViewCellStyle2);
			this.dgv_shownames.Location = (new System.Drawing.Point(6, 17));
			this.dgv_shownames.Name = ("dgv_shownames");
			dataGridViewCellStyle3.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle3.BackColor = (System.Drawing.SystemColors.Control);
			dataGridViewCellStyle3.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle3.ForeColor = (System.Drawing.SystemColors.WindowText);
			dataGridViewCellStyle3.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle3.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle3.WrapMode = (System.Windows.Forms.DataGridViewTriState.True);
			this.dgv_shownames.RowHeadersDefaultCellStyle = (dataGridViewCellStyle3);
			this.dgv_shownames.RowTemplate.Height = (23);
			this.dgv_shownames.Size = (new System.Drawing.Size(438, 452));
			this.dgv_shownames.TabIndex = (16);
			this.dgv_shownames.CellDoubleClick += (new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_shownames_CellDoubleClick));
			this.dgv_shownames.MouseLeave += (new System.EventHandler(this.dgv_shownames_MouseLeave));
			this.dgv_shownames.MouseEnter += (new System.EventHandler(this.dgv_shownames_MouseEnter));
			// 
			// cms_comment_operate
			// 
			this.cms_comment_operate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.评估详情ToolStripMenuItem,
			this.加入备选ToolStripMenuItem,
			this.语言朗读ToolStripMenuItem});
			this.cms_comment_operate.Name = ("cms_comment_operate");
			this.cms_comment_operate.Size = (new System.Drawing.Size(125, 70));
			// 
			// 评估详情ToolStripMenuItem
			// 
			this.评估详情ToolStripMenuItem.Name = ("评估详情ToolStripMenuItem");
			this.评估详情ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.评估详情ToolStripMenuItem.Text = ("评估详情");
			this.评估详情ToolStripMenuItem.Click += (new System.EventHandler(this.评估详情ToolStripMenuItem_Click));
			// 
			// 加入备选ToolStripMenuItem
			// 
			this.加入备选ToolStripMenuItem.Name = ("加入备选ToolStripMenuItem");
			this.加入备选ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.加入备选ToolStripMenuItem.Text = ("加入备选");
			this.加入备选ToolStripMenuItem.Click += (new System.EventHandler(this.加入备选ToolStripMenuItem_Click));
			// 
			// 语言朗读ToolStripMenuItem
			// 
			this.语言朗读ToolStripMenuItem.Name = ("语言朗读ToolStripMenuItem");
			this.语言朗读ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.语言朗读ToolStripMenuItem.Text = ("语言朗读");
			this.语言朗读ToolStripMenuItem.Click += (new System.EventHandler(this.语言朗读ToolStripMenuItem_Click));
			// 
			// btn_baby_setting
			// 
			this.btn_baby_setting.Location = (new System.Drawing.Point(33, 491));
			this.btn_baby_setting.Name = ("btn_baby_setting");
			this.btn_baby_setting.Size = (new System.Drawing.Size(75, 23));
			this.btn_baby_setting.TabIndex = (1);
			this.btn_baby_setting.Text = ("取名导向");
			this.btn_baby_setting.UseVisualStyleBackColor = (true);
			this.btn_baby_setting.Click += (new System.EventHandler(this.btn_baby_setting_Click));
			// 
			// gb_babyinfoshow
			// 
			this.gb_babyinfoshow.Controls.Add(this.wb_babyinfoshow);
			this.gb_babyinfoshow.Location = (new System.Drawing.Point(8, 6));
			this.gb_babyinfoshow.Name = ("gb_babyinfoshow");
			this.gb_babyinfoshow.Size = (new System.Drawing.Size(200, 479));
			this.gb_babyinfoshow.TabIndex = (0);
			this.gb_babyinfoshow.TabStop = (false);
			this.gb_babyinfoshow.Text = ("宝宝取名信息");
			// 
			// wb_babyinfoshow
			// 
			this.wb_babyinfoshow.Dock = (System.Windows.Forms.DockStyle.Fill);
			this.wb_babyinfoshow.Location = (new System.Drawing.Point(3, 17));
			this.wb_babyinfoshow.MinimumSize = (new System.Drawing.Size(20, 20));
			this.wb_babyinfoshow.Name = ("wb_babyinfoshow");
			this.wb_babyinfoshow.Size = (new System.Drawing.Size(194, 459));
			this.wb_babyinfoshow.TabIndex = (0);
			// 
			// tpgetname
			// 
			this.tpgetname.Controls.Add(this.loadbabyinfo);
			this.tpgetname.Controls.Add(this.gb_usenotlike);
			this.tpgetname.Controls.Add(this.tabControl2);
			this.tpgetname.Controls.Add(this.btn_longbaobao);
			this.tpgetname.Controls.Add(this.gb_selectname_reserve);
			this.tpgetname.Controls.Add(this.gb_selectname_showname);
			this.tpgetname.Controls.Add(this.gb_selectname);
			this.tpgetname.Controls.Add(this.btn_clearhighselect);
			this.tpgetname.Location = (new System.Drawing.Point(4, 22));
			this.tpgetname.Name = ("tpgetname");
			this.tpgetname.Padding = (new System.Windows.Forms.Padding(3));
			this.tpgetname.Size = (new System.Drawing.Size(784, 516));
			this.tpgetname.TabIndex = (0);
			this.tpgetname.Text = ("自助取名");
			this.tpgetname.UseVisualStyleBackColor = (true);
			// 
			// loadbabyinfo
			// 
			this.loadbabyinfo.Location = (new System.Drawing.Point(703, 66));
			this.loadbabyinfo.Name = ("loadbabyinfo");
			this.loadbabyinfo.Size = (new System.Drawing.Size(76, 21));
			this.loadbabyinfo.TabIndex = (16);
			this.loadbabyinfo.Text = ("加载信息");
			this.loadbabyinfo.UseVisualStyleBackColor = (true);
			this.loadbabyinfo.Click += (new System.EventHandler(this.loadbabyinfo_Click));
			// 
			// gb_usenotlike
			// 
			this.gb_usenotlike.Controls.Add(this.lb_nolike);
			this.gb_usenotlike.Location = (new System.Drawing.Point(710, 134));
			this.gb_usenotlike.Name = ("gb_usenotlike");
			this.gb_usenotlike.Size = (new System.Drawing.Size(71, 378));
			this.gb_usenotlike.TabIndex = (15);
			this.gb_usenotlike.TabStop = (false);
			this.gb_usenotlike.Text = ("不喜字列");
			// 
			// lb_nolike
			// 
			this.lb_nolike.ContextMenuStrip = (this.cms_operate_nolike);
			this.lb_nolike.FormattingEnabled = (true);
			this.lb_nolike.ItemHeight = (12);
			this.lb_nolike.Location = (new System.Drawing.Point(6, 16));
			this.lb_nolike.Name = ("lb_nolike");
			this.lb_nolike.Size = (new System.Drawing.Size(59, 352));
			this.lb_nolike.TabIndex = (0);
			this.lb_nolike.MouseEnter += (new System.EventHandler(this.lb_nolike_MouseEnter));
			this.lb_nolike.MouseLeave += (new System.EventHandler(this.lb_nolike_MouseLeave));
			// 
			// cms_operate_nolike
			// 
			this.cms_operate_nolike.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.删除ToolStripMenuItem1,
			this.清空ToolStripMenuItem});
			this.cms_operate_nolike.Name = ("cms_operate_nolike");
			this.cms_operate_nolike.Size = (new System.Drawing.Size(101, 48));
			// 
			// 删除ToolStripMenuItem1
			// 
			this.删除ToolStripMenuItem1.Name = ("删除ToolStripMenuItem1");
			this.删除ToolStripMenuItem1.Size = (new System.Drawing.Size(100, 22));
			this.删除ToolStripMenuItem1.Text = ("删除");
			this.删除ToolStripMenuItem1.Click += (new System.EventHandler(this.删除ToolStripMenuItem1_Click));
			// 
			// 清空ToolStripMenuItem
			// 
			this.清空ToolStripMenuItem.Name = ("清空ToolStripMenuItem");
			this.清空ToolStripMenuItem.Size = (new System.Drawing.Size(100, 22));
			this.清空ToolStripMenuItem.Text = ("清空");
			this.清空ToolStripMenuItem.Click += (new System.EventHandler(this.清空ToolStripMenuItem_Click));
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.tp_select_page);
			this.tabControl2.Controls.Add(this.tabPage4);
			this.tabControl2.Controls.Add(this.tabPage1);
			this.tabControl2.Controls.Add(this.tabPage5);
			this.tabControl2.Controls.Add(this.tp_fatherbless);
			this.tabControl2.Location = (new System.Drawing.Point(186, 6));
			this.tabControl2.Name = ("tabControl2");
			this.tabControl2.SelectedIndex = (0);
			this.tabControl2.Size = (new System.Drawing.Size(511, 127));
			this.tabControl2.TabIndex = (14);
			// 
			// tp_select_page
			// 
			this.tp_select_page.Controls.Add(this.cb_hongliang);
			this.tp_select_page.Controls.Add(this.cb_select_oldpeom);
			this.tp_select_page.Controls.Add(this.cb_boyandgirl);
			this.tp_select_page.Controls.Add(this.cb_usemany);
			this.tp_select_page.Controls.Add(this.cb_use_small);
			this.tp_select_page.Controls.Add(this.cb_use_comment);
			this.tp_select_page.Controls.Add(this.cb_use_toomany);
			this.tp_select_page.Controls.Add(this.gb_parent_show);
			this.tp_select_page.Controls.Add(this.cb_select_peom);
			this.tp_select_page.Location = (new System.Drawing.Point(4, 22));
			this.tp_select_page.Name = ("tp_select_page");
			this.tp_select_page.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_select_page.Size = (new System.Drawing.Size(503, 101));
			this.tp_select_page.TabIndex = (0);
			this.tp_select_page.Text = ("常规");
			this.tp_select_page.UseVisualStyleBackColor = (true);
			// 
			// cb_hongliang
			// 
			this.cb_hongliang.AutoSize = (true);
			this.cb_hongliang.Location = (new System.Drawing.Point(102, 80));
			this.cb_hongliang.Name = ("cb_hongliang");
			this.cb_hongliang.Size = (new System.Drawing.Size(72, 16));
			this.cb_hongliang.TabIndex = (25);
			this.cb_hongliang.Text = ("发音洪亮");
			this.cb_hongliang.UseVisualStyleBackColor = (true);
			this.cb_hongliang.MouseLeave += (new System.EventHandler(this.cb_hongliang_MouseLeave));
			this.cb_hongliang.MouseEnter += (new System.EventHandler(this.cb_hongliang_MouseEnter));
			this.cb_hongliang.CheckedChanged += (new System.EventHandler(this.cb_hongliang_CheckedChanged));
			// 
			// cb_select_oldpeom
			// 
			this.cb_select_oldpeom.AutoSize = (true);
			this.cb_select_oldpeom.Location = (new System.Drawing.Point(10, 57));
			this.cb_select_oldpeom.Name = ("cb_select_oldpeom");
			this.cb_select_oldpeom.Size = (new System.Drawing.Size(78, 16));
			this.cb_select_oldpeom.TabIndex = (24);
			this.cb_select_oldpeom.Text = ("诗经/楚辞");
			this.cb_select_oldpeom.UseVisualStyleBackColor = (true);
			this.cb_select_oldpeom.MouseLeave += (new System.EventHandler(this.cb_select_oldpeom_MouseLeave));
			this.cb_select_oldpeom.MouseEnter += (new System.EventHandler(this.cb_select_oldpeom_MouseEnter));
			this.cb_select_oldpeom.CheckedChanged += (new System.EventHandler(this.cb_select_oldpeom_CheckedChanged));
			// 
			// cb_boyandgirl
			// 
			this.cb_boyandgirl.AutoSize = (true);
			this.cb_boyandgirl.Location = (new System.Drawing.Point(10, 78));
			this.cb_boyandgirl.Name = ("cb_boyandgirl");
			this.cb_boyandgirl.Size = (new System.Drawing.Size(84, 16));
			this.cb_boyandgirl.TabIndex = (23);
			this.cb_boyandgirl.Text = ("男女通用名");
			this.cb_boyandgirl.UseVisualStyleBackColor = (true);
			this.cb_boyandgirl.MouseLeave += (new System.EventHandler(this.cb_boyandgirl_MouseLeave));
			this.cb_boyandgirl.MouseEnter += (new System.EventHandler(this.cb_boyandgirl_MouseEnter));
			this.cb_boyandgirl.CheckedChanged += (new System.EventHandler(this.cb_boyandgirl_CheckedChanged));
			// 
			// cb_usemany
			// 
			this.cb_usemany.AutoSize = (true);
			this.cb_usemany.Checked = (true);
			this.cb_usemany.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_usemany.Location = (new System.Drawing.Point(103, 6));
			this.cb_usemany.Name = ("cb_usemany");
			this.cb_usemany.Size = (new System.Drawing.Size(72, 16));
			this.cb_usemany.TabIndex = (22);
			this.cb_usemany.Text = ("使用较多");
			this.cb_usemany.UseVisualStyleBackColor = (true);
			this.cb_usemany.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_usemany.MouseEnter += (new System.EventHandler(this.cb_usemany_MouseEnter));
			this.cb_usemany.CheckedChanged += (new System.EventHandler(this.cb_usemany_CheckedChanged));
			// 
			// cb_use_small
			// 
			this.cb_use_small.AutoSize = (true);
			this.cb_use_small.Checked = (true);
			this.cb_use_small.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_use_small.Location = (new System.Drawing.Point(103, 27));
			this.cb_use_small.Name = ("cb_use_small");
			this.cb_use_small.Size = (new System.Drawing.Size(72, 16));
			this.cb_use_small.TabIndex = (21);
			this.cb_use_small.Text = ("使用较少");
			this.cb_use_small.UseVisualStyleBackColor = (true);
			this.cb_use_small.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_use_small.MouseEnter += (new System.EventHandler(this.cb_use_small_MouseEnter));
			this.cb_use_small.CheckedChanged += (new System.EventHandler(this.cb_use_small_CheckedChanged));
			// 
			// cb_use_comment
			// 
			this.cb_use_comment.AutoSize = (true);
			this.cb_use_comment.Checked = (true);
			this.cb_use_comment.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_use_comment.Location = (new System.Drawing.Point(10, 27));
			this.cb_use_comment.Name = ("cb_use_comment");
			this.cb_use_comment.Size = (new System.Drawing.Size(72, 16));
			this.cb_use_comment.TabIndex = (20);
			this.cb_use_comment.Text = ("使用一般");
			this.cb_use_comment.UseVisualStyleBackColor = (true);
			this.cb_use_comment.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_use_comment.MouseEnter += (new System.EventHandler(this.cb_use_comment_MouseEnter));
			this.cb_use_comment.CheckedChanged += (new System.EventHandler(this.cb_use_comment_CheckedChanged));
			// 
			// cb_use_toomany
			// 
			this.cb_use_toomany.AutoSize = (true);
			this.cb_use_toomany.Checked = (true);
			this.cb_use_toomany.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_use_toomany.Location = (new System.Drawing.Point(10, 6));
			this.cb_use_toomany.Name = ("cb_use_toomany");
			this.cb_use_toomany.Size = (new System.Drawing.Size(72, 16));
			this.cb_use_toomany.TabIndex = (19);
			this.cb_use_toomany.Text = ("使用频繁");
			this.cb_use_toomany.UseVisualStyleBackColor = (true);
			this.cb_use_toomany.MouseLeave += (new System.EventHandler(this.cb_use_toomany_MouseLeave));
			this.cb_use_toomany.MouseEnter += (new System.EventHandler(this.cb_use_toomany_MouseEnter));
			this.cb_use_toomany.CheckedChanged += (new System.EventHandler(this.cb_use_toomany_CheckedChanged));
			// 
			// gb_parent_show
			// 
			this.gb_parent_show.Controls.Add(this.rb_uncontainfather);
			this.gb_parent_show.Controls.Add(this.rb_containfather);
			this.gb_parent_show.Controls.Add(this.button18);
			this.gb_parent_show.Controls.Add(this.button19);
			this.gb_parent_show.Controls.Add(this.btn_changemothername);
			this.gb_parent_show.Controls.Add(this.btn_changefathername);
			this.gb_parent_show.Controls.Add(this.cb_fathermother_similar);
			this.gb_parent_show.Controls.Add(this.tb_mother_name);
			this.gb_parent_show.Controls.Add(this.tb_father_name);
			this.gb_parent_show.Controls.Add(this.label45);
			this.gb_parent_show.Controls.Add(this.label44);
			this.gb_parent_show.Location = (new System.Drawing.Point(214, 3));
			this.gb_parent_show.Name = ("gb_parent_show");
			this.gb_parent_show.Size = (new System.Drawing.Size(283, 96));
			this.gb_parent_show.TabIndex = (18);
			this.gb_parent_show.TabStop = (false);
			this.gb_parent_show.Text = ("父母名字");
			// 
			// rb_uncontainfather
			// 
			this.rb_uncontainfather.AutoSize = (true);
			this.rb_uncontainfather.Checked = (true);
			this.rb_uncontainfather.Location = (new System.Drawing.Point(24, 69));
			this.rb_uncontainfather.Name = ("rb_uncontainfather");
			this.rb_uncontainfather.Size = (new System.Drawing.Size(47, 16));
			this.rb_uncontainfather.TabIndex = (21);
			this.rb_uncontainfather.TabStop = (true);
			this.rb_uncontainfather.Text = ("回避");
			this.rb_uncontainfather.UseVisualStyleBackColor = (true);
			this.rb_uncontainfather.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.rb_uncontainfather.MouseEnter += (new System.EventHandler(this.rb_uncontainfather_MouseEnter));
			this.rb_uncontainfather.CheckedChanged += (new System.EventHandler(this.rb_uncontainfather_CheckedChanged));
			// 
			// rb_containfather
			// 
			this.rb_containfather.AutoSize = (true);
			this.rb_containfather.Location = (new System.Drawing.Point(88, 69));
			this.rb_containfather.Name = ("rb_containfather");
			this.rb_containfather.Size = (new System.Drawing.Size(47, 16));
			this.rb_containfather.TabIndex = (20);
			this.rb_containfather.Text = ("关联");
			this.rb_containfather.UseVisualStyleBackColor = (true);
			this.rb_containfather.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.rb_containfather.MouseEnter += (new System.EventHandler(this.rb_containfather_MouseEnter));
			this.rb_containfather.CheckedChanged += (new System.EventHandler(this.rb_containfather_CheckedChanged));
			// 
			// button18
			// 
			this.button18.Location = (new System.Drawing.Point(230, 38));
			this.button18.Name = ("button18");
			this.button18.Size = (new System.Drawing.Size(39, 21));
			this.button18.TabIndex = (19);
			this.button18.Text = ("清空");
			this.button18.UseVisualStyleBackColor = (true);
			this.button18.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.button18.Click += (new System.EventHandler(this.button18_Click));
			this.button18.MouseEnter += (new System.EventHandler(this.button18_MouseEnter));
			// 
			// button19
			// 
			this.button19.Location = (new System.Drawing.Point(228, 9));
			this.button19.Name = ("button19");
			this.button19.Size = (new System.Drawing.Size(41, 21));
			this.button19.TabIndex = (18);
			this.button19.Text = ("清空");
			this.button19.UseVisualStyleBackColor = (true);
			this.button19.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.button19.Click += (new System.EventHandler(this.button19_Click));
			this.button19.MouseEnter += (new System.EventHandler(this.button19_MouseEnter));
			// 
			// btn_changemothername
			// 
			this.btn_changemothername.Location = (new System.Drawing.Point(185, 38));
			this.btn_changemothername.Name = ("btn_changemothername");
			this.btn_changemothername.Size = (new System.Drawing.Size(39, 21));
			this.btn_changemothername.TabIndex = (17);
			this.btn_changemothername.Text = ("修改");
			this.btn_changemothername.UseVisualStyleBackColor = (true);
			this.btn_changemothername.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.btn_changemothername.Click += (new System.EventHandler(this.btn_changemothername_Click));
			this.btn_changemothername.MouseEnter += (new System.EventHandler(this.btn_changemothername_MouseEnter));
			// 
			// btn_changefathername
			// 
			this.btn_changefathername.Location = (new System.Drawing.Point(183, 9));
			this.btn_changefathername.Name = ("btn_changefathername");
			this.btn_changefathername.Size = (new System.Drawing.Size(41, 21));
			this.btn_changefathername.TabIndex = (16);
			this.btn_changefathername.Text = ("修改");
			this.btn_changefathername.UseVisualStyleBackColor = (true);
			this.btn_changefathername.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.btn_changefathername.Click += (new System.EventHandler(this.btn_changefathername_Click));
			this.btn_changefathername.MouseEnter += (new System.EventHandler(this.btn_changefathername_MouseEnter));
			// 
			// cb_fathermother_similar
			// 
			this.cb_fathermother_similar.AutoSize = (true);
			this.cb_fathermother_similar.Checked = (true);
			this.cb_fathermother_similar.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_fathermother_similar.Location = (new System.Drawing.Point(183, 69));
			this.cb_fathermother_similar.Name = ("cb_fathermother_similar");
			this.cb_fathermother_similar.Size = (new System.Drawing.Size(72, 16));
			this.cb_fathermother_similar.TabIndex = (15);
			this.cb_fathermother_similar.Text = ("包含谐音");
			this.cb_fathermother_similar.UseVisualStyleBackColor = (true);
			this.cb_fathermother_similar.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_fathermother_similar.MouseEnter += (new System.EventHandler(this.cb_fathermother_similar_MouseEnter));
			this.cb_fathermother_similar.CheckedChanged += (new System.EventHandler(this.cb_fathermother_similar_CheckedChanged));
			// 
			// tb_mother_name
			// 
			this.tb_mother_name.BackColor = (System.Drawing.Color.Silver);
			this.tb_mother_name.Enabled = (false);
			this.tb_mother_name.Location = (new System.Drawing.Point(79, 39));
			this.tb_mother_name.Name = ("tb_mother_name");
			this.tb_mother_name.Size = (new System.Drawing.Size(98, 21));
			this.tb_mother_name.TabIndex = (13);
			this.tb_mother_name.TextChanged += (new System.EventHandler(this.tb_mother_name_TextChanged));
			this.tb_mother_name.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.tb_mother_name.MouseEnter += (new System.EventHandler(this.tb_mother_name_MouseEnter));
			// 
			// tb_father_name
			// 
			this.tb_father_name.BackColor = (System.Drawing.Color.Silver);
			this.tb_father_name.Enabled = (false);
			this.tb_father_name.Location = (new System.Drawing.Point(79, 12));
			this.tb_father_name.Name = ("tb_father_name");
			this.tb_father_name.Size = (new System.Drawing.Size(98, 21));
			this.tb_father_name.TabIndex = (12);
			this.tb_father_name.TextChanged += (new System.EventHandler(this.tb_father_name_TextChanged));
			this.tb_father_name.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.tb_father_name.MouseEnter += (new System.EventHandler(this.tb_father_name_MouseEnter));
			// 
			// label45
			// 
			this.label45.AutoSize = (true);
			this.label45.Location = (new System.Drawing.Point(6, 44));
			this.label45.Name = ("label45");
			this.label45.Size = (new System.Drawing.Size(65, 12));
			this.label45.TabIndex = (1);
			this.label45.Text = ("母亲名字：");
			// 
			// label44
			// 
			this.label44.AutoSize = (true);
			this.label44.Location = (new System.Drawing.Point(6, 17));
			this.label44.Name = ("label44");
			this.label44.Size = (new System.Drawing.Size(65, 12));
			this.label44.TabIndex = (0);
			this.label44.Text = ("父亲名字：");
			// 
			// cb_select_peom
			// 
			this.cb_select_peom.AutoSize = (true);
			this.cb_select_peom.Location = (new System.Drawing.Point(103, 58));
			this.cb_select_peom.Name = ("cb_select_peom");
			this.cb_select_peom.Size = (new System.Drawing.Size(72, 16));
			this.cb_select_peom.TabIndex = (9);
			this.cb_select_peom.Text = ("古诗宋词");
			this.cb_select_peom.UseVisualStyleBackColor = (true);
			this.cb_select_peom.MouseLeave += (new System.EventHandler(this.cb_select_peom_MouseLeave));
			this.cb_select_peom.MouseEnter += (new System.EventHandler(this.cb_select_peom_MouseEnter));
			this.cb_select_peom.CheckedChanged += (new System.EventHandler(this.cb_select_peom_CheckedChanged));
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.cb_nouse_jin);
			this.tabPage4.Controls.Add(this.cb_nouse_tu);
			this.tabPage4.Controls.Add(this.cb_nouse_mu);
			this.tabPage4.Controls.Add(this.cb_nouse_huo);
			this.tabPage4.Controls.Add(this.cb_nouse_shui);
			this.tabPage4.Controls.Add(this.label60);
			this.tabPage4.Controls.Add(this.label49);
			this.tabPage4.Controls.Add(this.cb_jin);
			this.tabPage4.Controls.Add(this.cb_tu);
			this.tabPage4.Controls.Add(this.cb_mu);
			this.tabPage4.Controls.Add(this.cb_huo);
			this.tabPage4.Controls.Add(this.cb_shui);
			this.tabPage4.Location = (new System.Drawing.Point(4, 22));
			this.tabPage4.Name = ("tabPage4");
			this.tabPage4.Padding = (new System.Windows.Forms.Padding(3));
			this.tabPage4.Size = (new System.Drawing.Size(503, 101));
			this.tabPage4.TabIndex = (1);
			this.tabPage4.Text = ("八字删选");
			this.tabPage4.UseVisualStyleBackColor = (true);
			this.tabPage4.Click += (new System.EventHandler(this.tabPage4_Click));
			// 
			// cb_nouse_jin
			// 
			this.cb_nouse_jin.AutoSize = (true);
			this.cb_nouse_jin.Location = (new System.Drawing.Point(79, 55));
			this.cb_nouse_jin.Name = ("cb_nouse_jin");
			this.cb_nouse_jin.Size = (new System.Drawing.Size(36, 16));
			this.cb_nouse_jin.TabIndex = (25);
			this.cb_nouse_jin.Text = ("金");
			this.cb_nouse_jin.UseVisualStyleBackColor = (true);
			this.cb_nouse_jin.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_nouse_jin.MouseEnter += (new System.EventHandler(this.cb_nouse_jin_MouseEnter));
			this.cb_nouse_jin.CheckedChanged += (new System.EventHandler(this.cb_nouse_jin_CheckedChanged));
			// 
			// cb_nouse_tu
			// 
			this.cb_nouse_tu.AutoSize = (true);
			this.cb_nouse_tu.Location = (new System.Drawing.Point(263, 55));
			this.cb_nouse_tu.Name = ("cb_nouse_tu");
			this.cb_nouse_tu.Size = (new System.Drawing.Size(36, 16));
			this.cb_nouse_tu.TabIndex = (29);
			this.cb_nouse_tu.Text = ("土");
			this.cb_nouse_tu.UseVisualStyleBackColor = (true);
			this.cb_nouse_tu.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_nouse_tu.MouseEnter += (new System.EventHandler(this.cb_nouse_tu_MouseEnter));
			this.cb_nouse_tu.CheckedChanged += (new System.EventHandler(this.cb_nouse_tu_CheckedChanged));
			// 
			// cb_nouse_mu
			// 
			this.cb_nouse_mu.AutoSize = (true);
			this.cb_nouse_mu.Location = (new System.Drawing.Point(125, 55));
			this.cb_nouse_mu.Name = ("cb_nouse_mu");
			this.cb_nouse_mu.Size = (new System.Drawing.Size(36, 16));
			this.cb_nouse_mu.TabIndex = (27);
			this.cb_nouse_mu.Text = ("木");
			this.cb_nouse_mu.UseVisualStyleBackColor = (true);
			this.cb_nouse_mu.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_nouse_mu.MouseEnter += (new System.EventHandler(this.cb_nouse_mu_MouseEnter));
			this.cb_nouse_mu.CheckedChanged += (new System.EventHandler(this.cb_nouse_mu_CheckedChanged));
			// 
			// cb_nouse_huo
			// 
			this.cb_nouse_huo.AutoSize = (true);
			this.cb_nouse_huo.Location = (new System.Drawing.Point(217, 55));
			this.cb_nouse_huo.Name = ("cb_nouse_huo");
			this.cb_nouse_huo.Size = (new System.Drawing.Size(36, 16));
			this.cb_nouse_huo.TabIndex = (26);
			this.cb_nouse_huo.Text = ("火");
			this.cb_nouse_huo.UseVisualStyleBackColor = (true);
			this.cb_nouse_huo.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_nouse_huo.MouseEnter += (new System.EventHandler(this.cb_nouse_huo_MouseEnter));
			this.cb_nouse_huo.CheckedChanged += (new System.EventHandler(this.cb_nouse_huo_CheckedChanged));
			// 
			// cb_nouse_shui
			// 
			this.cb_nouse_shui.AutoSize = (true);
			this.cb_nouse_shui.Location = (new System.Drawing.Point(171, 55));
			this.cb_nouse_shui.Name = ("cb_nouse_shui");
			this.cb_nouse_shui.Size = (new System.Drawing.Size(36, 16));
			this.cb_nouse_shui.TabIndex = (28);
			this.cb_nouse_shui.Text = ("水");
			this.cb_nouse_shui.UseVisualStyleBackColor = (true);
			this.cb_nouse_shui.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_nouse_shui.MouseEnter += (new System.EventHandler(this.cb_nouse_shui_MouseEnter));
			this.cb_nouse_shui.CheckedChanged += (new System.EventHandler(this.cb_nouse_shui_CheckedChanged));
			// 
			// label60
			// 
			this.label60.AutoSize = (true);
			this.label60.Location = (new System.Drawing.Point(6, 57));
			this.label60.Name = ("label60");
			this.label60.Size = (new System.Drawing.Size(65, 12));
			this.label60.TabIndex = (24);
			this.label60.Text = ("五行忌用：");
			// 
			// label49
			// 
			this.label49.AutoSize = (true);
			this.label49.Location = (new System.Drawing.Point(6, 19));
			this.label49.Name = ("label49");
			this.label49.Size = (new System.Drawing.Size(65, 12));
			this.label49.TabIndex = (23);
			this.label49.Text = ("五行选用：");
			// 
			// cb_jin
			// 
			this.cb_jin.AutoSize = (true);
			this.cb_jin.Location = (new System.Drawing.Point(79, 17));
			this.cb_jin.Name = ("cb_jin");
			this.cb_jin.Size = (new System.Drawing.Size(36, 16));
			this.cb_jin.TabIndex = (19);
			this.cb_jin.Text = ("金");
			this.cb_jin.UseVisualStyleBackColor = (true);
			this.cb_jin.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_jin.MouseEnter += (new System.EventHandler(this.cb_jin_MouseEnter));
			this.cb_jin.CheckedChanged += (new System.EventHandler(this.cb_jin_CheckedChanged));
			// 
			// cb_tu
			// 
			this.cb_tu.AutoSize = (true);
			this.cb_tu.Location = (new System.Drawing.Point(263, 17));
			this.cb_tu.Name = ("cb_tu");
			this.cb_tu.Size = (new System.Drawing.Size(36, 16));
			this.cb_tu.TabIndex = (22);
			this.cb_tu.Text = ("土");
			this.cb_tu.UseVisualStyleBackColor = (true);
			this.cb_tu.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_tu.MouseEnter += (new System.EventHandler(this.cb_tu_MouseEnter));
			this.cb_tu.CheckedChanged += (new System.EventHandler(this.cb_tu_CheckedChanged));
			// 
			// cb_mu
			// 
			this.cb_mu.AutoSize = (true);
			this.cb_mu.Location = (new System.Drawing.Point(125, 17));
			this.cb_mu.Name = ("cb_mu");
			this.cb_mu.Size = (new System.Drawing.Size(36, 16));
			this.cb_mu.TabIndex = (20);
			this.cb_mu.Text = ("木");
			this.cb_mu.UseVisualStyleBackColor = (true);
			this.cb_mu.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_mu.MouseEnter += (new System.EventHandler(this.cb_mu_MouseEnter));
			this.cb_mu.CheckedChanged += (new System.EventHandler(this.cb_mu_CheckedChanged));
			// 
			// cb_huo
			// 
			this.cb_huo.AutoSize = (true);
			this.cb_huo.Location = (new System.Drawing.Point(217, 17));
			this.cb_huo.Name = ("cb_huo");
			this.cb_huo.Size = (new System.Drawing.Size(36, 16));
			this.cb_huo.TabIndex = (20);
			this.cb_huo.Text = ("火");
			this.cb_huo.UseVisualStyleBackColor = (true);
			this.cb_huo.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_huo.MouseEnter += (new System.EventHandler(this.cb_huo_MouseEnter));
			this.cb_huo.CheckedChanged += (new System.EventHandler(this.cb_huo_CheckedChanged));
			// 
			// cb_shui
			// 
			this.cb_shui.AutoSize = (true);
			this.cb_shui.Location = (new System.Drawing.Point(171, 17));
			this.cb_shui.Name = ("cb_shui");
			this.cb_shui.Size = (new System.Drawing.Size(36, 16));
			this.cb_shui.TabIndex = (21);
			this.cb_shui.Text = ("水");
			this.cb_shui.UseVisualStyleBackColor = (true);
			this.cb_shui.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_shui.MouseEnter += (new System.EventHandler(this.cb_shui_MouseEnter));
			this.cb_shui.CheckedChanged += (new System.EventHandler(this.cb_shui_CheckedChanged));
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.gb_nocontain);
			this.tabPage1.Controls.Add(this.gb_selectname_seniorselect);
			this.tabPage1.Location = (new System.Drawing.Point(4, 22));
			this.tabPage1.Name = ("tabPage1");
			this.tabPage1.Padding = (new System.Windows.Forms.Padding(3));
			this.tabPage1.Size = (new System.Drawing.Size(503, 101));
			this.tabPage1.TabIndex = (2);
			this.tabPage1.Text = ("包含删选");
			this.tabPage1.UseVisualStyleBackColor = (true);
			// 
			// gb_nocontain
			// 
			this.gb_nocontain.Controls.Add(this.btn_change_uncontainbushou);
			this.gb_nocontain.Controls.Add(this.tb_uncontain_busou);
			this.gb_nocontain.Controls.Add(this.label41);
			this.gb_nocontain.Controls.Add(this.rb_uncontain_similarsound);
			this.gb_nocontain.Controls.Add(this.rb_uncontain_sound);
			this.gb_nocontain.Controls.Add(this.rb_uncontain_dict);
			this.gb_nocontain.Controls.Add(this.tb_uncontain);
			this.gb_nocontain.Controls.Add(this.label61);
			this.gb_nocontain.Location = (new System.Drawing.Point(250, 3));
			this.gb_nocontain.Name = ("gb_nocontain");
			this.gb_nocontain.Size = (new System.Drawing.Size(240, 97));
			this.gb_nocontain.TabIndex = (11);
			this.gb_nocontain.TabStop = (false);
			this.gb_nocontain.Text = ("不包含选项");
			// 
			// btn_change_uncontainbushou
			// 
			this.btn_change_uncontainbushou.Location = (new System.Drawing.Point(172, 73));
			this.btn_change_uncontainbushou.Name = ("btn_change_uncontainbushou");
			this.btn_change_uncontainbushou.Size = (new System.Drawing.Size(40, 21));
			this.btn_change_uncontainbushou.TabIndex = (24);
			this.btn_change_uncontainbushou.Text = ("修改");
			this.btn_change_uncontainbushou.UseVisualStyleBackColor = (true);
			this.btn_change_uncontainbushou.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.btn_change_uncontainbushou.Click += (new System.EventHandler(this.btn_change_uncontainbushou_Click));
			this.btn_change_uncontainbushou.MouseEnter += (new System.EventHandler(this.btn_change_uncontainbushou_MouseEnter));
			// 
			// tb_uncontain_busou
			// 
			this.tb_uncontain_busou.BackColor = (System.Drawing.SystemColors.InactiveBorder);
			this.tb_uncontain_busou.Enabled = (false);
			this.tb_uncontain_busou.Location = (new System.Drawing.Point(70, 72));
			this.tb_uncontain_busou.Name = ("tb_uncontain_busou");
			this.tb_uncontain_busou.Size = (new System.Drawing.Size(78, 21));
			this.tb_uncontain_busou.TabIndex = (23);
			this.tb_uncontain_busou.TextChanged += (new System.EventHandler(this.tb_uncontain_busou_TextChanged));
			// 
			// label41
			// 
			this.label41.AutoSize = (true);
			this.label41.Location = (new System.Drawing.Point(2, 75));
			this.label41.Name = ("label41");
			this.label41.Size = (new System.Drawing.Size(65, 12));
			this.label41.TabIndex = (22);
			this.label41.Text = ("屏蔽部首：");
			// 
			// rb_uncontain_similarsound
			// 
			this.rb_uncontain_similarsound.AutoSize = (true);
			this.rb_uncontain_similarsound.Checked = (true);
			this.rb_uncontain_similarsound.Enabled = (false);
			this.rb_uncontain_similarsound.Location = (new System.Drawing.Point(145, 45));
			this.rb_uncontain_similarsound.Name = ("rb_uncontain_similarsound");
			this.rb_uncontain_similarsound.Size = (new System.Drawing.Size(95, 16));
			this.rb_uncontain_similarsound.TabIndex = (4);
			this.rb_uncontain_similarsound.TabStop = (true);
			this.rb_uncontain_similarsound.Text = ("屏蔽相似发音");
			this.rb_uncontain_similarsound.UseVisualStyleBackColor = (true);
			this.rb_uncontain_similarsound.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.rb_uncontain_similarsound.MouseEnter += (new System.EventHandler(this.rb_uncontain_similarsound_MouseEnter));
			this.rb_uncontain_similarsound.Click += (new System.EventHandler(this.tb_uncontain_TextChanged));
			// 
			// rb_uncontain_sound
			// 
			this.rb_uncontain_sound.AutoSize = (true);
			this.rb_uncontain_sound.Enabled = (false);
			this.rb_uncontain_sound.Location = (new System.Drawing.Point(53, 45));
			this.rb_uncontain_sound.Name = ("rb_uncontain_sound");
			this.rb_uncontain_sound.Size = (new System.Drawing.Size(95, 16));
			this.rb_uncontain_sound.TabIndex = (3);
			this.rb_uncontain_sound.Text = ("屏蔽相同发音");
			this.rb_uncontain_sound.UseVisualStyleBackColor = (true);
			this.rb_uncontain_sound.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.rb_uncontain_sound.MouseEnter += (new System.EventHandler(this.rb_uncontain_sound_MouseEnter));
			this.rb_uncontain_sound.Click += (new System.EventHandler(this.tb_uncontain_TextChanged));
			// 
			// rb_uncontain_dict
			// 
			this.rb_uncontain_dict.AutoSize = (true);
			this.rb_uncontain_dict.Enabled = (false);
			this.rb_uncontain_dict.Location = (new System.Drawing.Point(4, 45));
			this.rb_uncontain_dict.Name = ("rb_uncontain_dict");
			this.rb_uncontain_dict.Size = (new System.Drawing.Size(47, 16));
			this.rb_uncontain_dict.TabIndex = (2);
			this.rb_uncontain_dict.Text = ("屏蔽");
			this.rb_uncontain_dict.UseVisualStyleBackColor = (true);
			this.rb_uncontain_dict.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.rb_uncontain_dict.MouseEnter += (new System.EventHandler(this.rb_uncontain_dict_MouseEnter));
			this.rb_uncontain_dict.Click += (new System.EventHandler(this.tb_uncontain_TextChanged));
			// 
			// tb_uncontain
			// 
			this.tb_uncontain.Location = (new System.Drawing.Point(65, 15));
			this.tb_uncontain.Name = ("tb_uncontain");
			this.tb_uncontain.Size = (new System.Drawing.Size(169, 21));
			this.tb_uncontain.TabIndex = (1);
			this.tb_uncontain.TextChanged += (new System.EventHandler(this.tb_uncontain_TextChanged));
			this.tb_uncontain.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.tb_uncontain.MouseEnter += (new System.EventHandler(this.tb_uncontain_MouseEnter));
			// 
			// label61
			// 
			this.label61.AutoSize = (true);
			this.label61.Location = (new System.Drawing.Point(6, 21));
			this.label61.Name = ("label61");
			this.label61.Size = (new System.Drawing.Size(53, 12));
			this.label61.TabIndex = (0);
			this.label61.Text = ("忌讳字：");
			// 
			// gb_selectname_seniorselect
			// 
			this.gb_selectname_seniorselect.Controls.Add(this.rb_contain_similarsound);
			this.gb_selectname_seniorselect.Controls.Add(this.rb_contain_sound);
			this.gb_selectname_seniorselect.Controls.Add(this.rb_contain);
			this.gb_selectname_seniorselect.Controls.Add(this.label50);
			this.gb_selectname_seniorselect.Controls.Add(this.btn_selectname_busouchange);
			this.gb_selectname_seniorselect.Controls.Add(this.tb_selectname_busou);
			this.gb_selectname_seniorselect.Controls.Add(this.tb_must_contain);
			this.gb_selectname_seniorselect.Controls.Add(this.label16);
			this.gb_selectname_seniorselect.Location = (new System.Drawing.Point(6, 3));
			this.gb_selectname_seniorselect.Name = ("gb_selectname_seniorselect");
			this.gb_selectname_seniorselect.Size = (new System.Drawing.Size(240, 97));
			this.gb_selectname_seniorselect.TabIndex = (10);
			this.gb_selectname_seniorselect.TabStop = (false);
			this.gb_selectname_seniorselect.Text = ("包含选项");
			// 
			// rb_contain_similarsound
			// 
			this.rb_contain_similarsound.AutoSize = (true);
			this.rb_contain_similarsound.Enabled = (false);
			this.rb_contain_similarsound.Location = (new System.Drawing.Point(143, 45));
			this.rb_contain_similarsound.Name = ("rb_contain_similarsound");
			this.rb_contain_similarsound.Size = (new System.Drawing.Size(95, 16));
			this.rb_contain_similarsound.TabIndex = (24);
			this.rb_contain_similarsound.Text = ("包含相似发音");
			this.rb_contain_similarsound.UseVisualStyleBackColor = (true);
			this.rb_contain_similarsound.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.rb_contain_similarsound.MouseEnter += (new System.EventHandler(this.rb_contain_similarsound_MouseEnter));
			this.rb_contain_similarsound.Click += (new System.EventHandler(this.tb_must_contain_TextChanged));
			// 
			// rb_contain_sound
			// 
			this.rb_contain_sound.AutoSize = (true);
			this.rb_contain_sound.Enabled = (false);
			this.rb_contain_sound.Location = (new System.Drawing.Point(52, 45));
			this.rb_contain_sound.Name = ("rb_contain_sound");
			this.rb_contain_sound.Size = (new System.Drawing.Size(95, 16));
			this.rb_contain_sound.TabIndex = (23);
			this.rb_contain_sound.Text = ("包含相同发音");
			this.rb_contain_sound.UseVisualStyleBackColor = (true);
			this.rb_contain_sound.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.rb_contain_sound.MouseEnter += (new System.EventHandler(this.rb_contain_sound_MouseEnter));
			this.rb_contain_sound.Click += (new System.EventHandler(this.tb_must_contain_TextChanged));
			// 
			// rb_contain
			// 
			this.rb_contain.AutoSize = (true);
			this.rb_contain.Checked = (true);
			this.rb_contain.Enabled = (false);
			this.rb_contain.Location = (new System.Drawing.Point(2, 45));
			this.rb_contain.Name = ("rb_contain");
			this.rb_contain.Size = (new System.Drawing.Size(47, 16));
			this.rb_contain.TabIndex = (22);
			this.rb_contain.TabStop = (true);
			this.rb_contain.Text = ("包含");
			this.rb_contain.UseVisualStyleBackColor = (true);
			this.rb_contain.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.rb_contain.MouseEnter += (new System.EventHandler(this.rb_contain_MouseEnter));
			this.rb_contain.Click += (new System.EventHandler(this.tb_must_contain_TextChanged));
			// 
			// label50
			// 
			this.label50.AutoSize = (true);
			this.label50.Location = (new System.Drawing.Point(1, 77));
			this.label50.Name = ("label50");
			this.label50.Size = (new System.Drawing.Size(65, 12));
			this.label50.TabIndex = (21);
			this.label50.Text = ("包含部首：");
			// 
			// btn_selectname_busouchange
			// 
			this.btn_selectname_busouchange.Location = (new System.Drawing.Point(165, 71));
			this.btn_selectname_busouchange.Name = ("btn_selectname_busouchange");
			this.btn_selectname_busouchange.Size = (new System.Drawing.Size(40, 21));
			this.btn_selectname_busouchange.TabIndex = (20);
			this.btn_selectname_busouchange.Text = ("修改");
			this.btn_selectname_busouchange.UseVisualStyleBackColor = (true);
			this.btn_selectname_busouchange.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.btn_selectname_busouchange.Click += (new System.EventHandler(this.btn_selectname_busouchange_Click));
			this.btn_selectname_busouchange.MouseEnter += (new System.EventHandler(this.btn_selectname_busouchange_MouseEnter));
			// 
			// tb_selectname_busou
			// 
			this.tb_selectname_busou.BackColor = (System.Drawing.SystemColors.InactiveBorder);
			this.tb_selectname_busou.Enabled = (false);
			this.tb_selectname_busou.Location = (new System.Drawing.Point(69, 71));
			this.tb_selectname_busou.Name = ("tb_selectname_busou");
			this.tb_selectname_busou.Size = (new System.Drawing.Size(78, 21));
			this.tb_selectname_busou.TabIndex = (19);
			this.tb_selectname_busou.TextChanged += (new System.EventHandler(this.tb_selectname_busou_TextChanged));
			// 
			// tb_must_contain
			// 
			this.tb_must_contain.Location = (new System.Drawing.Point(60, 15));
			this.tb_must_contain.Name = ("tb_must_contain");
			this.tb_must_contain.Size = (new System.Drawing.Size(174, 21));
			this.tb_must_contain.TabIndex = (11);
			this.tb_must_contain.TextChanged += (new System.EventHandler(this.tb_must_contain_TextChanged));
			this.tb_must_contain.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.tb_must_contain.MouseEnter += (new System.EventHandler(this.tb_must_contain_MouseEnter));
			// 
			// label16
			// 
			this.label16.AutoSize = (true);
			this.label16.Location = (new System.Drawing.Point(1, 21));
			this.label16.Name = ("label16");
			this.label16.Size = (new System.Drawing.Size(53, 12));
			this.label16.TabIndex = (10);
			this.label16.Text = ("喜爱字：");
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBox5);
			this.tabPage5.Controls.Add(this.gb_fristname);
			this.tabPage5.Location = (new System.Drawing.Point(4, 22));
			this.tabPage5.Name = ("tabPage5");
			this.tabPage5.Padding = (new System.Windows.Forms.Padding(3));
			this.tabPage5.Size = (new System.Drawing.Size(503, 101));
			this.tabPage5.TabIndex = (3);
			this.tabPage5.Text = ("单字删选");
			this.tabPage5.UseVisualStyleBackColor = (true);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.button17);
			this.groupBox5.Controls.Add(this.tb_second_busou);
			this.groupBox5.Controls.Add(this.label67);
			this.groupBox5.Controls.Add(this.cb_kangxizidian2);
			this.groupBox5.Controls.Add(this.nud_second_bihua);
			this.groupBox5.Controls.Add(this.cbb_second_bihua);
			this.groupBox5.Controls.Add(this.cb_second_bihua);
			this.groupBox5.Controls.Add(this.cb_second_dict);
			this.groupBox5.Controls.Add(this.tb_second_dict);
			this.groupBox5.Location = (new System.Drawing.Point(255, 6));
			this.groupBox5.Name = ("groupBox5");
			this.groupBox5.Size = (new System.Drawing.Size(240, 90));
			this.groupBox5.TabIndex = (17);
			this.groupBox5.TabStop = (false);
			this.groupBox5.Text = ("次字");
			// 
			// button17
			// 
			this.button17.Location = (new System.Drawing.Point(174, 60));
			this.button17.Name = ("button17");
			this.button17.Size = (new System.Drawing.Size(40, 21));
			this.button17.TabIndex = (25);
			this.button17.Text = ("修改");
			this.button17.UseVisualStyleBackColor = (true);
			this.button17.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.button17.Click += (new System.EventHandler(this.button17_Click));
			this.button17.MouseEnter += (new System.EventHandler(this.button17_MouseEnter));
			// 
			// tb_second_busou
			// 
			this.tb_second_busou.BackColor = (System.Drawing.SystemColors.InactiveBorder);
			this.tb_second_busou.Enabled = (false);
			this.tb_second_busou.Location = (new System.Drawing.Point(72, 64));
			this.tb_second_busou.Name = ("tb_second_busou");
			this.tb_second_busou.Size = (new System.Drawing.Size(78, 21));
			this.tb_second_busou.TabIndex = (24);
			this.tb_second_busou.TextChanged += (new System.EventHandler(this.tb_second_busou_TextChanged));
			// 
			// label67
			// 
			this.label67.AutoSize = (true);
			this.label67.Location = (new System.Drawing.Point(6, 66));
			this.label67.Name = ("label67");
			this.label67.Size = (new System.Drawing.Size(65, 12));
			this.label67.TabIndex = (23);
			this.label67.Text = ("锁定部首：");
			// 
			// cb_kangxizidian2
			// 
			this.cb_kangxizidian2.AutoSize = (true);
			this.cb_kangxizidian2.Enabled = (false);
			this.cb_kangxizidian2.Location = (new System.Drawing.Point(162, 42));
			this.cb_kangxizidian2.Name = ("cb_kangxizidian2");
			this.cb_kangxizidian2.Size = (new System.Drawing.Size(72, 16));
			this.cb_kangxizidian2.TabIndex = (19);
			this.cb_kangxizidian2.Text = ("康熙字典");
			this.cb_kangxizidian2.UseVisualStyleBackColor = (true);
			this.cb_kangxizidian2.CheckedChanged += (new System.EventHandler(this.cb_kangxizidian2_CheckedChanged));
			// 
			// nud_second_bihua
			// 
			this.nud_second_bihua.Enabled = (false);
			this.nud_second_bihua.Location = (new System.Drawing.Point(121, 41));
			this.nud_second_bihua.Maximum = (new decimal(new int[] {
			40,
			0,
			0,
			0}));
			this.nud_second_bihua.Minimum = (new decimal(new int[] {
			1,
			0,
			0,
			0}));
			this.nud_second_bihua.Name = ("nud_second_bihua");
			this.nud_second_bihua.Size = (new System.Drawing.Size(35, 21));
			this.nud_second_bihua.TabIndex = (18);
			this.nud_second_bihua.Value = (new decimal(new int[] {
			10,
			0,
			0,
			0}));
			this.nud_second_bihua.ValueChanged += (new System.EventHandler(this.nud_second_bihua_ValueChanged));
			// 
			// cbb_second_bihua
			// 
			this.cbb_second_bihua.Enabled = (false);
			this.cbb_second_bihua.FormattingEnabled = (true);
			this.cbb_second_bihua.Items.AddRange(new object[] {
			"=",
			">",
			"<"});
			this.cbb_second_bihua.Location = (new System.Drawing.Point(83, 41));
			this.cbb_second_bihua.Name = ("cbb_second_bihua");
			this.cbb_second_bihua.Size = (new System.Drawing.Size(32, 20));
			this.cbb_second_bihua.TabIndex = (17);
			this.cbb_second_bihua.SelectedIndexChanged += (new System.EventHandler(this.cbb_second_bihua_SelectedIndexChanged));
			// 
			// cb_second_bihua
			// 
			this.cb_second_bihua.AutoSize = (true);
			this.cb_second_bihua.Location = (new System.Drawing.Point(6, 42));
			this.cb_second_bihua.Name = ("cb_second_bihua");
			this.cb_second_bihua.Size = (new System.Drawing.Size(72, 16));
			this.cb_second_bihua.TabIndex = (16);
			this.cb_second_bihua.Text = ("锁定笔画");
			this.cb_second_bihua.UseVisualStyleBackColor = (true);
			this.cb_second_bihua.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_second_bihua.MouseEnter += (new System.EventHandler(this.cb_second_bihua_MouseEnter));
			this.cb_second_bihua.CheckedChanged += (new System.EventHandler(this.cb_second_bihua_CheckedChanged));
			// 
			// cb_second_dict
			// 
			this.cb_second_dict.AutoSize = (true);
			this.cb_second_dict.Location = (new System.Drawing.Point(6, 21));
			this.cb_second_dict.Name = ("cb_second_dict");
			this.cb_second_dict.Size = (new System.Drawing.Size(60, 16));
			this.cb_second_dict.TabIndex = (13);
			this.cb_second_dict.Text = ("锁定字");
			this.cb_second_dict.UseVisualStyleBackColor = (true);
			this.cb_second_dict.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_second_dict.MouseEnter += (new System.EventHandler(this.cb_second_dict_MouseEnter));
			this.cb_second_dict.CheckedChanged += (new System.EventHandler(this.cb_second_dict_CheckedChanged));
			// 
			// tb_second_dict
			// 
			this.tb_second_dict.BackColor = (System.Drawing.Color.Silver);
			this.tb_second_dict.Enabled = (false);
			this.tb_second_dict.Location = (new System.Drawing.Point(72, 17));
			this.tb_second_dict.Name = ("tb_second_dict");
			this.tb_second_dict.Size = (new System.Drawing.Size(32, 21));
			this.tb_second_dict.TabIndex = (15);
			this.tb_second_dict.TextChanged += (new System.EventHandler(this.tb_second_dict_TextChanged));
			// 
			// gb_fristname
			// 
			this.gb_fristname.Controls.Add(this.button10);
			this.gb_fristname.Controls.Add(this.tb_first_busou);
			this.gb_fristname.Controls.Add(this.label66);
			this.gb_fristname.Controls.Add(this.cb_kangxizidian1);
			this.gb_fristname.Controls.Add(this.nud_first_bihua);
			this.gb_fristname.Controls.Add(this.cbb_first_bihua);
			this.gb_fristname.Controls.Add(this.cb_first_bihua);
			this.gb_fristname.Controls.Add(this.cb_frist_dict);
			this.gb_fristname.Controls.Add(this.tb_first_dict);
			this.gb_fristname.Location = (new System.Drawing.Point(9, 6));
			this.gb_fristname.Name = ("gb_fristname");
			this.gb_fristname.Size = (new System.Drawing.Size(240, 90));
			this.gb_fristname.TabIndex = (16);
			this.gb_fristname.TabStop = (false);
			this.gb_fristname.Text = ("首字");
			// 
			// button10
			// 
			this.button10.Location = (new System.Drawing.Point(167, 62));
			this.button10.Name = ("button10");
			this.button10.Size = (new System.Drawing.Size(40, 21));
			this.button10.TabIndex = (24);
			this.button10.Text = ("修改");
			this.button10.UseVisualStyleBackColor = (true);
			this.button10.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.button10.Click += (new System.EventHandler(this.button10_Click));
			this.button10.MouseEnter += (new System.EventHandler(this.button10_MouseEnter));
			// 
			// tb_first_busou
			// 
			this.tb_first_busou.BackColor = (System.Drawing.SystemColors.InactiveBorder);
			this.tb_first_busou.Enabled = (false);
			this.tb_first_busou.Location = (new System.Drawing.Point(71, 63));
			this.tb_first_busou.Name = ("tb_first_busou");
			this.tb_first_busou.Size = (new System.Drawing.Size(78, 21));
			this.tb_first_busou.TabIndex = (23);
			this.tb_first_busou.TextChanged += (new System.EventHandler(this.tb_first_busou_TextChanged));
			// 
			// label66
			// 
			this.label66.AutoSize = (true);
			this.label66.Location = (new System.Drawing.Point(3, 66));
			this.label66.Name = ("label66");
			this.label66.Size = (new System.Drawing.Size(65, 12));
			this.label66.TabIndex = (22);
			this.label66.Text = ("锁定部首：");
			// 
			// cb_kangxizidian1
			// 
			this.cb_kangxizidian1.AutoSize = (true);
			this.cb_kangxizidian1.Enabled = (false);
			this.cb_kangxizidian1.Location = (new System.Drawing.Point(158, 40));
			this.cb_kangxizidian1.Name = ("cb_kangxizidian1");
			this.cb_kangxizidian1.Size = (new System.Drawing.Size(72, 16));
			this.cb_kangxizidian1.TabIndex = (18);
			this.cb_kangxizidian1.Text = ("康熙字典");
			this.cb_kangxizidian1.UseVisualStyleBackColor = (true);
			this.cb_kangxizidian1.CheckedChanged += (new System.EventHandler(this.cb_kangxizidian1_CheckedChanged));
			// 
			// nud_first_bihua
			// 
			this.nud_first_bihua.Enabled = (false);
			this.nud_first_bihua.Location = (new System.Drawing.Point(114, 38));
			this.nud_first_bihua.Maximum = (new decimal(new int[] {
			40,
			0,
			0,
			0}));
			this.nud_first_bihua.Minimum = (new decimal(new int[] {
			1,
			0,
			0,
			0}));
			this.nud_first_bihua.Name = ("nud_first_bihua");
			this.nud_first_bihua.Size = (new System.Drawing.Size(35, 21));
			this.nud_first_bihua.TabIndex = (17);
			this.nud_first_bihua.Value = (new decimal(new int[] {
			10,
			0,
			0,
			0}));
			this.nud_first_bihua.ValueChanged += (new System.EventHandler(this.nud_first_bihua_ValueChanged));
			// 
			// cbb_first_bihua
			// 
			this.cbb_first_bihua.Enabled = (false);
			this.cbb_first_bihua.FormattingEnabled = (true);
			this.cbb_first_bihua.Items.AddRange(new object[] {
			"=",
			">",
			"<"});
			this.cbb_first_bihua.Location = (new System.Drawing.Point(76, 38));
			this.cbb_first_bihua.Name = ("cbb_first_bihua");
			this.cbb_first_bihua.Size = (new System.Drawing.Size(32, 20));
			this.cbb_first_bihua.TabIndex = (16);
			this.cbb_first_bihua.SelectedIndexChanged += (new System.EventHandler(this.cbb_first_bihua_SelectedIndexChanged));
			// 
			// cb_first_bihua
			// 
			this.cb_first_bihua.AutoSize = (true);
			this.cb_first_bihua.Location = (new System.Drawing.Point(6, 40));
			this.cb_first_bihua.Name = ("cb_first_bihua");
			this.cb_first_bihua.Size = (new System.Drawing.Size(72, 16));
			this.cb_first_bihua.TabIndex = (15);
			this.cb_first_bihua.Text = ("锁定笔画");
			this.cb_first_bihua.UseVisualStyleBackColor = (true);
			this.cb_first_bihua.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_first_bihua.MouseEnter += (new System.EventHandler(this.cb_first_bihua_MouseEnter));
			this.cb_first_bihua.CheckedChanged += (new System.EventHandler(this.cb_first_bihua_CheckedChanged));
			// 
			// cb_frist_dict
			// 
			this.cb_frist_dict.AutoSize = (true);
			this.cb_frist_dict.Location = (new System.Drawing.Point(6, 18));
			this.cb_frist_dict.Name = ("cb_frist_dict");
			this.cb_frist_dict.Size = (new System.Drawing.Size(60, 16));
			this.cb_frist_dict.TabIndex = (12);
			this.cb_frist_dict.Text = ("锁定字");
			this.cb_frist_dict.UseVisualStyleBackColor = (true);
			this.cb_frist_dict.MouseLeave += (new System.EventHandler(this.o_mouselever));
			this.cb_frist_dict.MouseEnter += (new System.EventHandler(this.cb_frist_dict_MouseEnter));
			this.cb_frist_dict.CheckedChanged += (new System.EventHandler(this.cb_frist_dict_CheckedChanged));
			// 
			// tb_first_dict
			// 
			this.tb_first_dict.BackColor = (System.Drawing.Color.Silver);
			this.tb_first_dict.Enabled = (false);
			this.tb_first_dict.Location = (new System.Drawing.Point(76, 16));
			this.tb_first_dict.Name = ("tb_first_dict");
			this.tb_first_dict.Size = (new System.Drawing.Size(32, 21));
			this.tb_first_dict.TabIndex = (14);
			this.tb_first_dict.TextChanged += (new System.EventHandler(this.tb_first_dict_TextChanged));
			// 
			// tp_fatherbless
			// 
			this.tp_fatherbless.Controls.Add(this.gb_blessing);
			this.tp_fatherbless.Location = (new System.Drawing.Point(4, 22));
			this.tp_fatherbless.Name = ("tp_fatherbless");
			this.tp_fatherbless.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_fatherbless.Size = (new System.Drawing.Size(503, 101));
			this.tp_fatherbless.TabIndex = (4);
			this.tp_fatherbless.Text = ("父母祝福");
			this.tp_fatherbless.UseVisualStyleBackColor = (true);
			// 
			// gb_blessing
			// 
			this.gb_blessing.Controls.Add(this.cb_blessing_leguan);
			this.gb_blessing.Controls.Add(this.cb_blessing_caifu);
			this.gb_blessing.Controls.Add(this.cb_blessing_youzhi);
			this.gb_blessing.Controls.Add(this.cb_blessing_guanyun);
			this.gb_blessing.Controls.Add(this.cb_blessing_shiye);
			this.gb_blessing.Controls.Add(this.cb_blessing_zhengzhi);
			this.gb_blessing.Controls.Add(this.cb_blessing_shentijiankang);
			this.gb_blessing.Controls.Add(this.cb_blessing_meili);
			this.gb_blessing.Controls.Add(this.cb_blessing_haoxue);
			this.gb_blessing.Controls.Add(this.cb_blessing_pingan);
			this.gb_blessing.Location = (new System.Drawing.Point(10, 6));
			this.gb_blessing.Name = ("gb_blessing");
			this.gb_blessing.Size = (new System.Drawing.Size(483, 90));
			this.gb_blessing.TabIndex = (19);
			this.gb_blessing.TabStop = (false);
			this.gb_blessing.Text = ("祝福选择");
			// 
			// cb_blessing_leguan
			// 
			this.cb_blessing_leguan.AutoSize = (true);
			this.cb_blessing_leguan.Location = (new System.Drawing.Point(342, 52));
			this.cb_blessing_leguan.Name = ("cb_blessing_leguan");
			this.cb_blessing_leguan.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_leguan.TabIndex = (27);
			this.cb_blessing_leguan.Text = ("乐观活泼");
			this.cb_blessing_leguan.UseVisualStyleBackColor = (true);
			this.cb_blessing_leguan.MouseLeave += (new System.EventHandler(this.cb_blessing_leguan_MouseLeave));
			this.cb_blessing_leguan.MouseEnter += (new System.EventHandler(this.cb_blessing_leguan_MouseEnter));
			this.cb_blessing_leguan.CheckedChanged += (new System.EventHandler(this.cb_blessing_leguan_CheckedChanged));
			// 
			// cb_blessing_caifu
			// 
			this.cb_blessing_caifu.AutoSize = (true);
			this.cb_blessing_caifu.Location = (new System.Drawing.Point(260, 52));
			this.cb_blessing_caifu.Name = ("cb_blessing_caifu");
			this.cb_blessing_caifu.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_caifu.TabIndex = (26);
			this.cb_blessing_caifu.Text = ("财运滚滚");
			this.cb_blessing_caifu.UseVisualStyleBackColor = (true);
			this.cb_blessing_caifu.MouseLeave += (new System.EventHandler(this.cb_blessing_caifu_MouseLeave));
			this.cb_blessing_caifu.MouseEnter += (new System.EventHandler(this.cb_blessing_caifu_MouseEnter));
			this.cb_blessing_caifu.CheckedChanged += (new System.EventHandler(this.cb_blessing_caifu_CheckedChanged));
			// 
			// cb_blessing_youzhi
			// 
			this.cb_blessing_youzhi.AutoSize = (true);
			this.cb_blessing_youzhi.Location = (new System.Drawing.Point(173, 52));
			this.cb_blessing_youzhi.Name = ("cb_blessing_youzhi");
			this.cb_blessing_youzhi.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_youzhi.TabIndex = (25);
			this.cb_blessing_youzhi.Text = ("坚强有志");
			this.cb_blessing_youzhi.UseVisualStyleBackColor = (true);
			this.cb_blessing_youzhi.MouseLeave += (new System.EventHandler(this.cb_blessing_youzhi_MouseLeave));
			this.cb_blessing_youzhi.MouseEnter += (new System.EventHandler(this.cb_blessing_youzhi_MouseEnter));
			this.cb_blessing_youzhi.CheckedChanged += (new System.EventHandler(this.cb_blessing_youzhi_CheckedChanged));
			// 
			// cb_blessing_guanyun
			// 
			this.cb_blessing_guanyun.AutoSize = (true);
			this.cb_blessing_guanyun.Location = (new System.Drawing.Point(93, 52));
			this.cb_blessing_guanyun.Name = ("cb_blessing_guanyun");
			this.cb_blessing_guanyun.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_guanyun.TabIndex = (24);
			this.cb_blessing_guanyun.Text = ("官运亨通");
			this.cb_blessing_guanyun.UseVisualStyleBackColor = (true);
			this.cb_blessing_guanyun.MouseLeave += (new System.EventHandler(this.cb_blessing_guanyun_MouseLeave));
			this.cb_blessing_guanyun.MouseEnter += (new System.EventHandler(this.cb_blessing_guanyun_MouseEnter));
			this.cb_blessing_guanyun.CheckedChanged += (new System.EventHandler(this.cb_blessing_guanyun_CheckedChanged));
			// 
			// cb_blessing_shiye
			// 
			this.cb_blessing_shiye.AutoSize = (true);
			this.cb_blessing_shiye.Location = (new System.Drawing.Point(15, 52));
			this.cb_blessing_shiye.Name = ("cb_blessing_shiye");
			this.cb_blessing_shiye.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_shiye.TabIndex = (23);
			this.cb_blessing_shiye.Text = ("事业有成");
			this.cb_blessing_shiye.UseVisualStyleBackColor = (true);
			this.cb_blessing_shiye.MouseLeave += (new System.EventHandler(this.cb_blessing_shiye_MouseLeave));
			this.cb_blessing_shiye.MouseEnter += (new System.EventHandler(this.cb_blessing_shiye_MouseEnter));
			this.cb_blessing_shiye.CheckedChanged += (new System.EventHandler(this.cb_blessing_shiye_CheckedChanged));
			// 
			// cb_blessing_zhengzhi
			// 
			this.cb_blessing_zhengzhi.AutoSize = (true);
			this.cb_blessing_zhengzhi.Location = (new System.Drawing.Point(342, 22));
			this.cb_blessing_zhengzhi.Name = ("cb_blessing_zhengzhi");
			this.cb_blessing_zhengzhi.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_zhengzhi.TabIndex = (22);
			this.cb_blessing_zhengzhi.Text = ("为人正直");
			this.cb_blessing_zhengzhi.UseVisualStyleBackColor = (true);
			this.cb_blessing_zhengzhi.MouseLeave += (new System.EventHandler(this.cb_blessing_zhengzhi_MouseLeave));
			this.cb_blessing_zhengzhi.MouseEnter += (new System.EventHandler(this.cb_blessing_zhengzhi_MouseEnter));
			this.cb_blessing_zhengzhi.CheckedChanged += (new System.EventHandler(this.cb_blessing_zhengzhi_CheckedChanged));
			// 
			// cb_blessing_shentijiankang
			// 
			this.cb_blessing_shentijiankang.AutoSize = (true);
			this.cb_blessing_shentijiankang.Location = (new System.Drawing.Point(260, 21));
			this.cb_blessing_shentijiankang.Name = ("cb_blessing_shentijiankang");
			this.cb_blessing_shentijiankang.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_shentijiankang.TabIndex = (21);
			this.cb_blessing_shentijiankang.Text = ("健康兴旺");
			this.cb_blessing_shentijiankang.UseVisualStyleBackColor = (true);
			this.cb_blessing_shentijiankang.MouseLeave += (new System.EventHandler(this.cb_blessing_shentijiankang_MouseLeave));
			this.cb_blessing_shentijiankang.MouseEnter += (new System.EventHandler(this.cb_blessing_shentijiankang_MouseEnter));
			this.cb_blessing_shentijiankang.CheckedChanged += (new System.EventHandler(this.cb_blessing_shentijiankang_CheckedChanged));
			// 
			// cb_blessing_meili
			// 
			this.cb_blessing_meili.AutoSize = (true);
			this.cb_blessing_meili.Location = (new System.Drawing.Point(175, 21));
			this.cb_blessing_meili.Name = ("cb_blessing_meili");
			this.cb_blessing_meili.Size = (new System.Drawing.Size(78, 16));
			this.cb_blessing_meili.TabIndex = (20);
			this.cb_blessing_meili.Text = ("英俊/美丽");
			this.cb_blessing_meili.UseVisualStyleBackColor = (true);
			this.cb_blessing_meili.MouseLeave += (new System.EventHandler(this.cb_blessing_meili_MouseLeave));
			this.cb_blessing_meili.MouseEnter += (new System.EventHandler(this.cb_blessing_meili_MouseEnter));
			this.cb_blessing_meili.CheckedChanged += (new System.EventHandler(this.cb_blessing_meili_CheckedChanged));
			// 
			// cb_blessing_haoxue
			// 
			this.cb_blessing_haoxue.AutoSize = (true);
			this.cb_blessing_haoxue.Location = (new System.Drawing.Point(95, 21));
			this.cb_blessing_haoxue.Name = ("cb_blessing_haoxue");
			this.cb_blessing_haoxue.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_haoxue.TabIndex = (19);
			this.cb_blessing_haoxue.Text = ("聪明好学");
			this.cb_blessing_haoxue.UseVisualStyleBackColor = (true);
			this.cb_blessing_haoxue.MouseLeave += (new System.EventHandler(this.cb_blessing_haoxue_MouseLeave));
			this.cb_blessing_haoxue.MouseEnter += (new System.EventHandler(this.cb_blessing_haoxue_MouseEnter));
			this.cb_blessing_haoxue.CheckedChanged += (new System.EventHandler(this.cb_blessing_haoxue_CheckedChanged));
			// 
			// cb_blessing_pingan
			// 
			this.cb_blessing_pingan.AutoSize = (true);
			this.cb_blessing_pingan.Location = (new System.Drawing.Point(15, 21));
			this.cb_blessing_pingan.Name = ("cb_blessing_pingan");
			this.cb_blessing_pingan.Size = (new System.Drawing.Size(72, 16));
			this.cb_blessing_pingan.TabIndex = (18);
			this.cb_blessing_pingan.Text = ("平安顺利");
			this.cb_blessing_pingan.UseVisualStyleBackColor = (true);
			this.cb_blessing_pingan.MouseLeave += (new System.EventHandler(this.cb_blessing_pingan_MouseLeave));
			this.cb_blessing_pingan.MouseEnter += (new System.EventHandler(this.cb_blessing_pingan_MouseEnter));
			this.cb_blessing_pingan.CheckedChanged += (new System.EventHandler(this.cb_blessing_pingan_CheckedChanged));
			// 
			// btn_longbaobao
			// 
			this.btn_longbaobao.Location = (new System.Drawing.Point(702, 99));
			this.btn_longbaobao.Name = ("btn_longbaobao");
			this.btn_longbaobao.Size = (new System.Drawing.Size(76, 21));
			this.btn_longbaobao.TabIndex = (13);
			this.btn_longbaobao.Text = ("龙宝宝专属");
			this.btn_longbaobao.UseVisualStyleBackColor = (true);
			this.btn_longbaobao.MouseLeave += (new System.EventHandler(this.btn_longbaobao_MouseLeave));
			this.btn_longbaobao.Click += (new System.EventHandler(this.btn_longbaobao_Click));
			this.btn_longbaobao.MouseEnter += (new System.EventHandler(this.btn_longbaobao_MouseEnter));
			// 
			// gb_selectname_reserve
			// 
			this.gb_selectname_reserve.Controls.Add(this.lb_selectname_reserve);
			this.gb_selectname_reserve.Location = (new System.Drawing.Point(619, 134));
			this.gb_selectname_reserve.Name = ("gb_selectname_reserve");
			this.gb_selectname_reserve.Size = (new System.Drawing.Size(85, 378));
			this.gb_selectname_reserve.TabIndex = (11);
			this.gb_selectname_reserve.TabStop = (false);
			this.gb_selectname_reserve.Text = ("备选列表");
			// 
			// lb_selectname_reserve
			// 
			this.lb_selectname_reserve.ContextMenuStrip = (this.cmm_selectname_userselect);
			this.lb_selectname_reserve.Font = (new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
			this.lb_selectname_reserve.FormattingEnabled = (true);
			this.lb_selectname_reserve.ItemHeight = (16);
			this.lb_selectname_reserve.Location = (new System.Drawing.Point(6, 16));
			this.lb_selectname_reserve.Name = ("lb_selectname_reserve");
			this.lb_selectname_reserve.Size = (new System.Drawing.Size(72, 292));
			this.lb_selectname_reserve.TabIndex = (0);
			this.lb_selectname_reserve.MouseEnter += (new System.EventHandler(this.lb_selectname_reserve_MouseEnter));
			this.lb_selectname_reserve.DoubleClick += (new System.EventHandler(this.lb_selectname_reserve_DoubleClick));
			this.lb_selectname_reserve.MouseLeave += (new System.EventHandler(this.lb_selectname_reserve_MouseLeave));
			// 
			// cmm_selectname_userselect
			// 
			this.cmm_selectname_userselect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.名字评估ToolStripMenuItem1,
			this.朗读名字ToolStripMenuItem,
			this.删除ToolStripMenuItem,
			this.清空备选ToolStripMenuItem});
			this.cmm_selectname_userselect.Name = ("cmm_selectname_userselect");
			this.cmm_selectname_userselect.Size = (new System.Drawing.Size(125, 92));
			// 
			// 名字评估ToolStripMenuItem1
			// 
			this.名字评估ToolStripMenuItem1.Name = ("名字评估ToolStripMenuItem1");
			this.名字评估ToolStripMenuItem1.Size = (new System.Drawing.Size(124, 22));
			this.名字评估ToolStripMenuItem1.Text = ("评估详情");
			this.名字评估ToolStripMenuItem1.Click += (new System.EventHandler(this.lb_selectname_reserve_DoubleClick));
			// 
			// 朗读名字ToolStripMenuItem
			// 
			this.朗读名字ToolStripMenuItem.Name = ("朗读名字ToolStripMenuItem");
			this.朗读名字ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.朗读名字ToolStripMenuItem.Text = ("语音朗读");
			this.朗读名字ToolStripMenuItem.Click += (new System.EventHandler(this.朗读名字ToolStripMenuItem_Click));
			// 
			// 删除ToolStripMenuItem
			// 
			this.删除ToolStripMenuItem.Name = ("删除ToolStripMenuItem");
			this.删除ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.删除ToolStripMenuItem.Text = ("删除单个");
			this.删除ToolStripMenuItem.Click += (new System.EventHandler(this.删除ToolStripMenuItem_Click));
			// 
			// 清空备选ToolStripMenuItem
			// 
			this.清空备选ToolStripMenuItem.Name = ("清空备选ToolStripMenuItem");
			this.清空备选ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.清空备选ToolStripMenuItem.Text = ("清空备选");
			this.清空备选ToolStripMenuItem.Click += (new System.EventHandler(this.清空备选ToolStripMenuItem_Click));
			// 
			// gb_selectname_showname
			// 
			this.gb_selectname_showname.Controls.Add(this.cb_autosound);
			this.gb_selectname_showname.Controls.Add(this.label48);
			this.gb_selectname_showname.Controls.Add(this.dgv_selectname_show);
			this.gb_selectname_showname.Controls.Add(this.label40);
			this.gb_selectname_showname.Controls.Add(this.btn_selectname_selectpage);
			this.gb_selectname_showname.Controls.Add(this.tb_selectname_selectpage);
			this.gb_selectname_showname.Controls.Add(this.button11);
			this.gb_selectname_showname.Controls.Add(this.btn_selectname_frontpage);
			this.gb_selectname_showname.Controls.Add(this.btn_selectname_nextpage);
			this.gb_selectname_showname.Location = (new System.Drawing.Point(6, 134));
			this.gb_selectname_showname.Name = ("gb_selectname_showname");
			this.gb_selectname_showname.Size = (new System.Drawing.Size(610, 373));
			this.gb_selectname_showname.TabIndex = (9);
			this.gb_selectname_showname.TabStop = (false);
			this.gb_selectname_showname.Text = ("结果显示");
			// 
			// cb_autosound
			// 
			this.cb_autosound.AutoSize = (true);
			this.cb_autosound.Checked = (true);
			this.cb_autosound.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_autosound.Location = (new System.Drawing.Point(20, 333));
			this.cb_autosound.Name = ("cb_autosound");
			this.cb_autosound.Size = (new System.Drawing.Size(72, 16));
			this.cb_autosound.TabIndex = (18);
			this.cb_autosound.Text = ("自动朗读");
			this.cb_autosound.UseVisualStyleBackColor = (true);
			// 
			// label48
			// 
			this.label48.AutoSize = (true);
			this.label48.Location = (new System.Drawing.Point(55, 354));
			this.label48.Name = ("label48");
			this.label48.Size = (new System.Drawing.Size(443, 12));
			this.label48.TabIndex = (16);
			this.label48.Text = ("（提示：1.选中结果列表中的名字，右击鼠标，名字操作 2 鼠标双击，名字评估）");
			// 
			// dgv_selectname_show
			// 
			dataGridViewCellStyle4.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle4.BackColor = (System.Drawing.SystemColors.Control);
			dataGridViewCellStyle4.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle4.ForeColor = (System.Drawing.SystemColors.WindowText);
			dataGridViewCellStyle4.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle4.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle4.WrapMode = (System.Windows.Forms.DataGridViewTriState.True);
			this.dgv_selectname_show.ColumnHeadersDefaultCellStyle = (dataGridViewCellStyle4);
			this.dgv_selectname_show.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize);
			this.dgv_selectname_show.ContextMenuStrip = (this.cms_selectname_resultshow);
			dataGridViewCellStyle5.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle5.BackColor = (System.Drawing.SystemColors.Window);
			dataGridViewCellStyle5.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle5.ForeColor = (System.Drawing.SystemColors.ControlText);
			dataGridViewCellStyle5.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle5.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle5.WrapMode = (System.Windows.Forms.DataGridViewTriState.False);
			this.dgv_selectname_show.DefaultCellStyle = (dataGridViewCellStyle5);
			this.dgv_selectname_show.Location = (new System.Drawing.Point(4, 16));
			this.dgv_selectname_show.Name = ("dgv_selectname_show");
			dataGridViewCellStyle6.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle6.BackColor = (System.Drawing.SystemColors.Control);
			dataGridViewCellStyle6.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle6.ForeColor = (System.Drawing.SystemColors.WindowText);
			dataGridViewCellStyle6.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle6.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle6.WrapMode = (System.Windows.Forms.DataGridViewTriState.True);
			this.dgv_selectname_show.RowHeadersDefaultCellStyle = (dataGridViewCellStyle6);
			this.dgv_selectname_show.RowTemplate.Height = (23);
			this.dgv_selectname_show.Size = (new System.Drawing.Size(603, 305));
			this.dgv_selectname_show.TabIndex = (15);
			this.dgv_selectname_show.CellDoubleClick += (new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_selectname_show_CellDoubleClick));
			this.dgv_selectname_show.MouseLeave += (new System.EventHandler(this.dgv_selectname_show_MouseLeave));
			this.dgv_selectname_show.CellClick += (new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_selectname_show_CellClick));
			this.dgv_selectname_show.MouseEnter += (new System.EventHandler(this.dgv_selectname_show_MouseEnter));
			this.dgv_selectname_show.CellContentClick += (new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_selectname_show_CellContentClick_1));
			// 
			// cms_selectname_resultshow
			// 
			this.cms_selectname_resultshow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.名字评估ToolStripMenuItem,
			this.加入至备选ToolStripMenuItem,
			this.发音ToolStripMenuItem,
			this.tsmi_nolike1,
			this.tsmi_nolike2});
			this.cms_selectname_resultshow.Name = ("cms_selectname_resultshow");
			this.cms_selectname_resultshow.Size = (new System.Drawing.Size(125, 114));
			// 
			// 名字评估ToolStripMenuItem
			// 
			this.名字评估ToolStripMenuItem.Name = ("名字评估ToolStripMenuItem");
			this.名字评估ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.名字评估ToolStripMenuItem.Text = ("评估详情");
			this.名字评估ToolStripMenuItem.Click += (new System.EventHandler(this.名字评估ToolStripMenuItem_Click));
			// 
			// 加入至备选ToolStripMenuItem
			// 
			this.加入至备选ToolStripMenuItem.Name = ("加入至备选ToolStripMenuItem");
			this.加入至备选ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.加入至备选ToolStripMenuItem.Text = ("加入备选");
			this.加入至备选ToolStripMenuItem.Click += (new System.EventHandler(this.加入至备选ToolStripMenuItem_Click));
			// 
			// 发音ToolStripMenuItem
			// 
			this.发音ToolStripMenuItem.Name = ("发音ToolStripMenuItem");
			this.发音ToolStripMenuItem.Size = (new System.Drawing.Size(124, 22));
			this.发音ToolStripMenuItem.Text = ("语言朗读");
			this.发音ToolStripMenuItem.Click += (new System.EventHandler(this.发音ToolStripMenuItem_Click));
			// 
			// tsmi_nolike1
			// 
			this.tsmi_nolike1.Name = ("tsmi_nolike1");
			this.tsmi_nolike1.Size = (new System.Drawing.Size(124, 22));
			this.tsmi_nolike1.Text = ("不喜1");
			this.tsmi_nolike1.Visible = (false);
			this.tsmi_nolike1.Click += (new System.EventHandler(this.tsmi_nolike1_Click));
			// 
			// tsmi_nolike2
			// 
			this.tsmi_nolike2.Name = ("tsmi_nolike2");
			this.tsmi_nolike2.Size = (new System.Drawing.Size(124, 22));
			this.tsmi_nolike2.Text = ("不喜2");
			this.tsmi_nolike2.Visible = (false);
			this.tsmi_nolike2.Click += (new System.EventHandler(this.tsmi_nolike2_Click));
			// 
			// label40
			// 
			this.label40.AutoSize = (true);
			this.label40.Location = (new System.Drawing.Point(382, 335));
			this.label40.Name = ("label40");
			this.label40.Size = (new System.Drawing.Size(41, 12));
			this.label40.TabIndex = (14);
			this.label40.Text = ("页码：");
			// 
			// btn_selectname_selectpage
			// 
			this.btn_selectname_selectpage.Location = (new System.Drawing.Point(477, 330));
			this.btn_selectname_selectpage.Name = ("btn_selectname_selectpage");
			this.btn_selectname_selectpage.Size = (new System.Drawing.Size(48, 21));
			this.btn_selectname_selectpage.TabIndex = (13);
			this.btn_selectname_selectpage.Text = ("跳转");
			this.btn_selectname_selectpage.UseVisualStyleBackColor = (true);
			this.btn_selectname_selectpage.Click += (new System.EventHandler(this.btn_selectname_selectpage_Click));
			// 
			// tb_selectname_selectpage
			// 
			this.tb_selectname_selectpage.Location = (new System.Drawing.Point(431, 331));
			this.tb_selectname_selectpage.Name = ("tb_selectname_selectpage");
			this.tb_selectname_selectpage.Size = (new System.Drawing.Size(34, 21));
			this.tb_selectname_selectpage.TabIndex = (12);
			// 
			// button11
			// 
			this.button11.Location = (new System.Drawing.Point(105, 330));
			this.button11.Name = ("button11");
			this.button11.Size = (new System.Drawing.Size(64, 21));
			this.button11.TabIndex = (11);
			this.button11.Text = ("首页");
			this.button11.UseVisualStyleBackColor = (true);
			this.button11.Click += (new System.EventHandler(this.button11_Click));
			// 
			// btn_selectname_frontpage
			// 
			this.btn_selectname_frontpage.Location = (new System.Drawing.Point(287, 330));
			this.btn_selectname_frontpage.Name = ("btn_selectname_frontpage");
			this.btn_selectname_frontpage.Size = (new System.Drawing.Size(64, 21));
			this.btn_selectname_frontpage.TabIndex = (10);
			this.btn_selectname_frontpage.Text = ("下一页");
			this.btn_selectname_frontpage.UseVisualStyleBackColor = (true);
			this.btn_selectname_frontpage.Click += (new System.EventHandler(this.btn_selectname_frontpage_Click));
			// 
			// btn_selectname_nextpage
			// 
			this.btn_selectname_nextpage.Location = (new System.Drawing.Point(194, 330));
			this.btn_selectname_nextpage.Name = ("btn_selectname_nextpage");
			this.btn_selectname_nextpage.Size = (new System.Drawing.Size(64, 21));
			this.btn_selectname_nextpage.TabIndex = (9);
			this.btn_selectname_nextpage.Text = ("上一页");
			this.btn_selectname_nextpage.UseVisualStyleBackColor = (true);
			this.btn_selectname_nextpage.Click += (new System.EventHandler(this.btn_selectname_nextpage_Click));
			// 
			// gb_selectname
			// 
			this.gb_selectname.Controls.Add(this.cb_notuseweakness);
			this.gb_selectname.Controls.Add(this.cbb_select_publicity);
			this.gb_selectname.Controls.Add(this.label17);
			this.gb_selectname.Controls.Add(this.cbb_namelength);
			this.gb_selectname.Controls.Add(this.label15);
			this.gb_selectname.Controls.Add(this.btn_selectname_init);
			this.gb_selectname.Controls.Add(this.rb_girl);
			this.gb_selectname.Controls.Add(this.rb_boy);
			this.gb_selectname.Controls.Add(this.tb_selectname_surname);
			this.gb_selectname.Controls.Add(this.label14);
			this.gb_selectname.Controls.Add(this.cb_select_blessing);
			this.gb_selectname.Controls.Add(this.cb_notusebadinfluenceinfo);
			this.gb_selectname.Location = (new System.Drawing.Point(8, 6));
			this.gb_selectname.Name = ("gb_selectname");
			this.gb_selectname.Size = (new System.Drawing.Size(176, 122));
			this.gb_selectname.TabIndex = (0);
			this.gb_selectname.TabStop = (false);
			this.gb_selectname.Text = ("名字删选");
			// 
			// cb_notuseweakness
			// 
			this.cb_notuseweakness.AutoSize = (true);
			this.cb_notuseweakness.Checked = (true);
			this.cb_notuseweakness.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_notuseweakness.Location = (new System.Drawing.Point(72, 78));
			this.cb_notuseweakness.Name = ("cb_notuseweakness");
			this.cb_notuseweakness.Size = (new System.Drawing.Size(96, 16));
			this.cb_notuseweakness.TabIndex = (24);
			this.cb_notuseweakness.Text = ("屏蔽不适合词");
			this.cb_notuseweakness.UseVisualStyleBackColor = (true);
			this.cb_notuseweakness.MouseLeave += (new System.EventHandler(this.cb_notuseweakness_MouseLeave));
			this.cb_notuseweakness.MouseEnter += (new System.EventHandler(this.cb_notuseweakness_MouseEnter));
			this.cb_notuseweakness.CheckedChanged += (new System.EventHandler(this.cb_notuseweakness_CheckedChanged));
			// 
			// cbb_select_publicity
			// 
			this.cbb_select_publicity.FormattingEnabled = (true);
			this.cbb_select_publicity.Items.AddRange(new object[] {
			"全选",
			"默默无闻",
			"崭露头角",
			"百里闻名",
			"名声远播",
			"举国闻名",
			"名震天下"});
			this.cbb_select_publicity.Location = (new System.Drawing.Point(74, 54));
			this.cbb_select_publicity.Name = ("cbb_select_publicity");
			this.cbb_select_publicity.Size = (new System.Drawing.Size(96, 20));
			this.cbb_select_publicity.TabIndex = (6);
			this.cbb_select_publicity.SelectedIndexChanged += (new System.EventHandler(this.cbb_select_publicity_SelectedIndexChanged));
			this.cbb_select_publicity.MouseEnter += (new System.EventHandler(this.cbb_select_publicity_MouseEnter));
			this.cbb_select_publicity.MouseLeave += (new System.EventHandler(this.cbb_select_publicity_MouseLeave));
			// 
			// label17
			// 
			this.label17.AutoSize = (true);
			this.label17.Location = (new System.Drawing.Point(6, 56));
			this.label17.Name = ("label17");
			this.label17.Size = (new System.Drawing.Size(53, 12));
			this.label17.TabIndex = (16);
			this.label17.Text = ("知名度：");
			// 
			// cbb_namelength
			// 
			this.cbb_namelength.FormattingEnabled = (true);
			this.cbb_namelength.Items.AddRange(new object[] {
			"全选",
			"单字名",
			"叠字名",
			"双字名"});
			this.cbb_namelength.Location = (new System.Drawing.Point(74, 32));
			this.cbb_namelength.Name = ("cbb_namelength");
			this.cbb_namelength.Size = (new System.Drawing.Size(96, 20));
			this.cbb_namelength.TabIndex = (16);
			this.cbb_namelength.SelectedIndexChanged += (new System.EventHandler(this.cbb_namelength_SelectedIndexChanged));
			this.cbb_namelength.MouseEnter += (new System.EventHandler(this.cbb_namelength_MouseEnter));
			this.cbb_namelength.MouseLeave += (new System.EventHandler(this.cbb_namelength_MouseLeave));
			// 
			// label15
			// 
			this.label15.AutoSize = (true);
			this.label15.Location = (new System.Drawing.Point(6, 35));
			this.label15.Name = ("label15");
			this.label15.Size = (new System.Drawing.Size(65, 12));
			this.label15.TabIndex = (11);
			this.label15.Text = ("名字形式：");
			// 
			// btn_selectname_init
			// 
			this.btn_selectname_init.Location = (new System.Drawing.Point(110, 98));
			this.btn_selectname_init.Name = ("btn_selectname_init");
			this.btn_selectname_init.Size = (new System.Drawing.Size(48, 19));
			this.btn_selectname_init.TabIndex = (2);
			this.btn_selectname_init.Text = ("选择");
			this.btn_selectname_init.UseVisualStyleBackColor = (true);
			this.btn_selectname_init.Click += (new System.EventHandler(this.btn_selectname_init_Click));
			// 
			// rb_girl
			// 
			this.rb_girl.AutoSize = (true);
			this.rb_girl.Location = (new System.Drawing.Point(121, 13));
			this.rb_girl.Name = ("rb_girl");
			this.rb_girl.Size = (new System.Drawing.Size(47, 16));
			this.rb_girl.TabIndex = (3);
			this.rb_girl.Text = ("女性");
			this.rb_girl.UseVisualStyleBackColor = (true);
			this.rb_girl.MouseLeave += (new System.EventHandler(this.rb_girl_MouseLeave));
			this.rb_girl.MouseEnter += (new System.EventHandler(this.rb_girl_MouseEnter));
			this.rb_girl.CheckedChanged += (new System.EventHandler(this.rb_girl_CheckedChanged));
			// 
			// rb_boy
			// 
			this.rb_boy.AutoSize = (true);
			this.rb_boy.Checked = (true);
			this.rb_boy.Location = (new System.Drawing.Point(74, 13));
			this.rb_boy.Name = ("rb_boy");
			this.rb_boy.Size = (new System.Drawing.Size(47, 16));
			this.rb_boy.TabIndex = (0);
			this.rb_boy.TabStop = (true);
			this.rb_boy.Text = ("男性");
			this.rb_boy.UseVisualStyleBackColor = (true);
			this.rb_boy.MouseLeave += (new System.EventHandler(this.rb_boy_MouseLeave));
			this.rb_boy.MouseEnter += (new System.EventHandler(this.rb_boy_MouseEnter));
			this.rb_boy.CheckedChanged += (new System.EventHandler(this.rb_boy_CheckedChanged));
			// 
			// tb_selectname_surname
			// 
			this.tb_selectname_surname.Enabled = (false);
			this.tb_selectname_surname.Location = (new System.Drawing.Point(34, 12));
			this.tb_selectname_surname.Name = ("tb_selectname_surname");
			this.tb_selectname_surname.Size = (new System.Drawing.Size(34, 21));
			this.tb_selectname_surname.TabIndex = (1);
			this.tb_selectname_surname.TextChanged += (new System.EventHandler(this.tb_selectname_surname_TextChanged));
			this.tb_selectname_surname.MouseLeave += (new System.EventHandler(this.tb_selectname_surname_MouseLeave));
			this.tb_selectname_surname.MouseEnter += (new System.EventHandler(this.tb_selectname_surname_MouseEnter));
			// 
			// label14
			// 
			this.label14.AutoSize = (true);
			this.label14.Location = (new System.Drawing.Point(6, 15));
			this.label14.Name = ("label14");
			this.label14.Size = (new System.Drawing.Size(29, 12));
			this.label14.TabIndex = (0);
			this.label14.Text = ("姓：");
			// 
			// cb_select_blessing
			// 
			this.cb_select_blessing.AutoSize = (true);
			this.cb_select_blessing.Location = (new System.Drawing.Point(6, 78));
			this.cb_select_blessing.Name = ("cb_select_blessing");
			this.cb_select_blessing.Size = (new System.Drawing.Size(60, 16));
			this.cb_select_blessing.TabIndex = (8);
			this.cb_select_blessing.Text = ("含寓意");
			this.cb_select_blessing.UseVisualStyleBackColor = (true);
			this.cb_select_blessing.MouseLeave += (new System.EventHandler(this.cb_select_blessing_MouseLeave));
			this.cb_select_blessing.MouseEnter += (new System.EventHandler(this.cb_select_blessing_MouseEnter));
			this.cb_select_blessing.CheckedChanged += (new System.EventHandler(this.cb_select_blessing_CheckedChanged));
			// 
			// cb_notusebadinfluenceinfo
			// 
			this.cb_notusebadinfluenceinfo.AutoSize = (true);
			this.cb_notusebadinfluenceinfo.Checked = (true);
			this.cb_notusebadinfluenceinfo.CheckState = (System.Windows.Forms.CheckState.Checked);
			this.cb_notusebadinfluenceinfo.Location = (new System.Drawing.Point(6, 101));
			this.cb_notusebadinfluenceinfo.Name = ("cb_notusebadinfluenceinfo");
			this.cb_notusebadinfluenceinfo.Size = (new System.Drawing.Size(96, 16));
			this.cb_notusebadinfluenceinfo.TabIndex = (5);
			this.cb_notusebadinfluenceinfo.Text = ("屏蔽名声瑕疵");
			this.cb_notusebadinfluenceinfo.UseVisualStyleBackColor = (true);
			this.cb_notusebadinfluenceinfo.MouseLeave += (new System.EventHandler(this.cb_notusebadinfluenceinfo_MouseLeave));
			this.cb_notusebadinfluenceinfo.MouseEnter += (new System.EventHandler(this.cb_notusebadinfluenceinfo_MouseEnter));
			this.cb_notusebadinfluenceinfo.CheckedChanged += (new System.EventHandler(this.cb_notusebadinfluenceinfo_CheckedChanged_1));
			// 
			// btn_clearhighselect
			// 
			this.btn_clearhighselect.Location = (new System.Drawing.Point(702, 37));
			this.btn_clearhighselect.Name = ("btn_clearhighselect");
			this.btn_clearhighselect.Size = (new System.Drawing.Size(76, 20));
			this.btn_clearhighselect.TabIndex = (4);
			this.btn_clearhighselect.Text = ("初始化选项");
			this.btn_clearhighselect.UseVisualStyleBackColor = (true);
			this.btn_clearhighselect.MouseLeave += (new System.EventHandler(this.btn_clearhighselect_MouseLeave));
			this.btn_clearhighselect.Click += (new System.EventHandler(this.button3_Click_1));
			this.btn_clearhighselect.MouseEnter += (new System.EventHandler(this.btn_clearhighselect_MouseEnter));
			// 
			// tp_checkname
			// 
			this.tp_checkname.Controls.Add(this.tb_estimate_show);
			this.tp_checkname.Controls.Add(this.gb_nameestimate_similarname);
			this.tp_checkname.Controls.Add(this.gb_nameestimate_nameshow);
			this.tp_checkname.Location = (new System.Drawing.Point(4, 22));
			this.tp_checkname.Name = ("tp_checkname");
			this.tp_checkname.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_checkname.Size = (new System.Drawing.Size(784, 516));
			this.tp_checkname.TabIndex = (2);
			this.tp_checkname.Text = ("名字评估");
			this.tp_checkname.UseVisualStyleBackColor = (true);
			// 
			// tb_estimate_show
			// 
			this.tb_estimate_show.Controls.Add(this.tp_estimate_total);
			this.tb_estimate_show.Controls.Add(this.tp_authorcritique);
			this.tb_estimate_show.Controls.Add(this.tp_critique);
			this.tb_estimate_show.Controls.Add(this.tp_estimate_dictshow);
			this.tb_estimate_show.Location = (new System.Drawing.Point(8, 76));
			this.tb_estimate_show.Name = ("tb_estimate_show");
			this.tb_estimate_show.SelectedIndex = (0);
			this.tb_estimate_show.Size = (new System.Drawing.Size(355, 433));
			this.tb_estimate_show.TabIndex = (9);
			// 
			// tp_estimate_total
			// 
			this.tp_estimate_total.Controls.Add(this.wb_nameestimate_estimateshow);
			this.tp_estimate_total.Location = (new System.Drawing.Point(4, 22));
			this.tp_estimate_total.Name = ("tp_estimate_total");
			this.tp_estimate_total.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_estimate_total.Size = (new System.Drawing.Size(347, 407));
			this.tp_estimate_total.TabIndex = (0);
			this.tp_estimate_total.Text = ("总体评估");
			this.tp_estimate_total.UseVisualStyleBackColor = (true);
			// 
			// wb_nameestimate_estimateshow
			// 
			this.wb_nameestimate_estimateshow.Dock = (System.Windows.Forms.DockStyle.Fill);
			this.wb_nameestimate_estimateshow.Location = (new System.Drawing.Point(3, 3));
			this.wb_nameestimate_estimateshow.MinimumSize = (new System.Drawing.Size(20, 20));
			this.wb_nameestimate_estimateshow.Name = ("wb_nameestimate_estimateshow");
			this.wb_nameestimate_estimateshow.Size = (new System.Drawing.Size(341, 401));
			this.wb_nameestimate_estimateshow.TabIndex = (1);
			// 
			// tp_authorcritique
			// 
			this.tp_authorcritique.Controls.Add(this.wb_authorcritique);
			this.tp_authorcritique.Location = (new System.Drawing.Point(4, 22));
			this.tp_authorcritique.Name = ("tp_authorcritique");
			this.tp_authorcritique.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_authorcritique.Size = (new System.Drawing.Size(347, 407));
			this.tp_authorcritique.TabIndex = (3);
			this.tp_authorcritique.Text = ("作者点评");
			this.tp_authorcritique.UseVisualStyleBackColor = (true);
			// 
			// wb_authorcritique
			// 
			this.wb_authorcritique.Dock = (System.Windows.Forms.DockStyle.Fill);
			this.wb_authorcritique.Location = (new System.Drawing.Point(3, 3));
			this.wb_authorcritique.MinimumSize = (new System.Drawing.Size(20, 18));
			this.wb_authorcritique.Name = ("wb_authorcritique");
			this.wb_authorcritique.Size = (new System.Drawing.Size(341, 401));
			this.wb_authorcritique.TabIndex = (0);
			// 
			// tp_critique
			// 
			this.tp_critique.Controls.Add(this.wb_critique);
			this.tp_critique.Location = (new System.Drawing.Point(4, 22));
			this.tp_critique.Name = ("tp_critique");
			this.tp_critique.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_critique.Size = (new System.Drawing.Size(347, 407));
			this.tp_critique.TabIndex = (2);
			this.tp_critique.Text = ("使用点评");
			this.tp_critique.UseVisualStyleBackColor = (true);
			// 
			// wb_critique
			// 
			this.wb_critique.Dock = (System.Windows.Forms.DockStyle.Fill);
			this.wb_critique.Location = (new System.Drawing.Point(3, 3));
			this.wb_critique.MinimumSize = (new System.Drawing.Size(20, 18));
			this.wb_critique.Name = ("wb_critique");
			this.wb_critique.Size = (new System.Drawing.Size(341, 401));
			this.wb_critique.TabIndex = (0);
			// 
			// tp_estimate_dictshow
			// 
			this.tp_estimate_dictshow.Controls.Add(this.wb_dict_infoshow);
			this.tp_estimate_dictshow.Location = (new System.Drawing.Point(4, 22));
			this.tp_estimate_dictshow.Name = ("tp_estimate_dictshow");
			this.tp_estimate_dictshow.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_estimate_dictshow.Size = (new System.Drawing.Size(347, 407));
			this.tp_estimate_dictshow.TabIndex = (1);
			this.tp_estimate_dictshow.Text = ("字义解释");
			this.tp_estimate_dictshow.UseVisualStyleBackColor = (true);
			// 
			// wb_dict_infoshow
			// 
			this.wb_dict_infoshow.Dock = (System.Windows.Forms.DockStyle.Fill);
			this.wb_dict_infoshow.Location = (new System.Drawing.Point(3, 3));
			this.wb_dict_infoshow.MinimumSize = (new System.Drawing.Size(20, 18));
			this.wb_dict_infoshow.Name = ("wb_dict_infoshow");
			this.wb_dict_infoshow.Size = (new System.Drawing.Size(341, 401));
			this.wb_dict_infoshow.TabIndex = (0);
			// 
			// gb_nameestimate_similarname
			// 
			this.gb_nameestimate_similarname.Controls.Add(this.label13);
			this.gb_nameestimate_similarname.Controls.Add(this.wb_nameestimate_similarnameshow);
			this.gb_nameestimate_similarname.Controls.Add(this.dgv_nameestimate_similarname);
			this.gb_nameestimate_similarname.Location = (new System.Drawing.Point(370, 6));
			this.gb_nameestimate_similarname.Name = ("gb_nameestimate_similarname");
			this.gb_nameestimate_similarname.Size = (new System.Drawing.Size(411, 502));
			this.gb_nameestimate_similarname.TabIndex = (8);
			this.gb_nameestimate_similarname.TabStop = (false);
			this.gb_nameestimate_similarname.Text = ("相关名人");
			// 
			// label13
			// 
			this.label13.AutoSize = (true);
			this.label13.Location = (new System.Drawing.Point(6, 190));
			this.label13.Name = ("label13");
			this.label13.Size = (new System.Drawing.Size(65, 12));
			this.label13.TabIndex = (9);
			this.label13.Text = ("名人简介：");
			// 
			// wb_nameestimate_similarnameshow
			// 
			this.wb_nameestimate_similarnameshow.Location = (new System.Drawing.Point(10, 210));
			this.wb_nameestimate_similarnameshow.MinimumSize = (new System.Drawing.Size(20, 20));
			this.wb_nameestimate_similarnameshow.Name = ("wb_nameestimate_similarnameshow");
			this.wb_nameestimate_similarnameshow.Size = (new System.Drawing.Size(395, 286));
			this.wb_nameestimate_similarnameshow.TabIndex = (8);
			// 
			// dgv_nameestimate_similarname
			// 
			dataGridViewCellStyle7.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle7.BackColor = (System.Drawing.SystemColors.Control);
			dataGridViewCellStyle7.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle7.ForeColor = (System.Drawing.SystemColors.WindowText);
			dataGridViewCellStyle7.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle7.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle7.WrapMode = (System.Windows.Forms.DataGridViewTriState.True);
			this.dgv_nameestimate_similarname.ColumnHeadersDefaultCellStyle = (dataGridViewCellStyle7);
			this.dgv_nameestimate_similarname.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize);
			dataGridViewCellStyle8.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle8.BackColor = (System.Drawing.SystemColors.Window);
			dataGridViewCellStyle8.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle8.ForeColor = (System.Drawing.SystemColors.ControlText);
			dataGridViewCellStyle8.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle8.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle8.WrapMode = (System.Windows.Forms.DataGridViewTriState.False);
			this.dgv_nameestimate_similarname.DefaultCellStyle = (dataGridViewCellStyle8);
			this.dgv_nameestimate_similarname.Location = (new System.Drawing.Point(7, 20));
			this.dgv_nameestimate_similarname.Name = ("dgv_nameestimate_similarname");
			dataGridViewCellStyle9.Alignment = (System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
			dataGridViewCellStyle9.BackColor = (System.Drawing.SystemColors.Control);
			dataGridViewCellStyle9.Font = (new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
			dataGridViewCellStyle9.ForeColor = (System.Drawing.SystemColors.WindowText);
			dataGridViewCellStyle9.SelectionBackColor = (System.Drawing.SystemColors.Highlight);
			dataGridViewCellStyle9.SelectionForeColor = (System.Drawing.SystemColors.HighlightText);
			dataGridViewCellStyle9.WrapMode = (System.Windows.Forms.DataGridViewTriState.True);
			this.dgv_nameestimate_similarname.RowHeadersDefaultCellStyle = (dataGridViewCellStyle9);
			this.dgv_nameestimate_similarname.RowTemplate.Height = (23);
			this.dgv_nameestimate_similarname.Size = (new System.Drawing.Size(399, 167));
			this.dgv_nameestimate_similarname.TabIndex = (7);
			this.dgv_nameestimate_similarname.CellClick += (new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_nameestimate_similarname_CellClick));
			// 
			// gb_nameestimate_nameshow
			// 
			this.gb_nameestimate_nameshow.Controls.Add(this.btn_pingguclear);
			this.gb_nameestimate_nameshow.Controls.Add(this.btn_read);
			this.gb_nameestimate_nameshow.Controls.Add(this.label18);
			this.gb_nameestimate_nameshow.Controls.Add(this.tb_surname);
			this.gb_nameestimate_nameshow.Controls.Add(this.btn_estimate);
			this.gb_nameestimate_nameshow.Controls.Add(this.label19);
			this.gb_nameestimate_nameshow.Controls.Add(this.tb_name);
			this.gb_nameestimate_nameshow.Location = (new System.Drawing.Point(8, 6));
			this.gb_nameestimate_nameshow.Name = ("gb_nameestimate_nameshow");
			this.gb_nameestimate_nameshow.Size = (new System.Drawing.Size(355, 64));
			this.gb_nameestimate_nameshow.TabIndex = (6);
			this.gb_nameestimate_nameshow.TabStop = (false);
			this.gb_nameestimate_nameshow.Text = ("姓名评估");
			// 
			// btn_pingguclear
			// 
			this.btn_pingguclear.Location = (new System.Drawing.Point(249, 23));
			this.btn_pingguclear.Name = ("btn_pingguclear");
			this.btn_pingguclear.Size = (new System.Drawing.Size(52, 21));
			this.btn_pingguclear.TabIndex = (6);
			this.btn_pingguclear.Text = ("清空");
			this.btn_pingguclear.UseVisualStyleBackColor = (true);
			this.btn_pingguclear.Click += (new System.EventHandler(this.btn_pingguclear_Click));
			// 
			// btn_read
			// 
			this.btn_read.Location = (new System.Drawing.Point(307, 23));
			this.btn_read.Name = ("btn_read");
			this.btn_read.Size = (new System.Drawing.Size(41, 21));
			this.btn_read.TabIndex = (5);
			this.btn_read.Text = ("朗读");
			this.btn_read.UseVisualStyleBackColor = (true);
			this.btn_read.Click += (new System.EventHandler(this.btn_read_Click));
			// 
			// label18
			// 
			this.label18.AutoSize = (true);
			this.label18.Location = (new System.Drawing.Point(6, 28));
			this.label18.Name = ("label18");
			this.label18.Size = (new System.Drawing.Size(29, 12));
			this.label18.TabIndex = (0);
			this.label18.Text = ("姓：");
			// 
			// tb_surname
			// 
			this.tb_surname.Location = (new System.Drawing.Point(41, 24));
			this.tb_surname.Name = ("tb_surname");
			this.tb_surname.Size = (new System.Drawing.Size(31, 21));
			this.tb_surname.TabIndex = (2);
			// 
			// btn_estimate
			// 
			this.btn_estimate.Location = (new System.Drawing.Point(197, 23));
			this.btn_estimate.Name = ("btn_estimate");
			this.btn_estimate.Size = (new System.Drawing.Size(46, 21));
			this.btn_estimate.TabIndex = (4);
			this.btn_estimate.Text = ("评估");
			this.btn_estimate.UseVisualStyleBackColor = (true);
			this.btn_estimate.Click += (new System.EventHandler(this.btn_estimate_Click));
			// 
			// label19
			// 
			this.label19.AutoSize = (true);
			this.label19.Location = (new System.Drawing.Point(78, 28));
			this.label19.Name = ("label19");
			this.label19.Size = (new System.Drawing.Size(41, 12));
			this.label19.TabIndex = (1);
			this.label19.Text = ("名字：");
			// 
			// tb_name
			// 
			this.tb_name.Location = (new System.Drawing.Point(125, 24));
			this.tb_name.Name = ("tb_name");
			this.tb_name.Size = (new System.Drawing.Size(66, 21));
			this.tb_name.TabIndex = (3);
			// 
			// tp_bazi
			// 
			this.tp_bazi.Controls.Add(this.tabControl1);
			this.tp_bazi.Controls.Add(this.groupBox1);
			this.tp_bazi.Location = (new System.Drawing.Point(4, 22));
			this.tp_bazi.Name = ("tp_bazi");
			this.tp_bazi.Padding = (new System.Windows.Forms.Padding(3));
			this.tp_bazi.Size = (new System.Drawing.Size(784, 516));
			this.tp_bazi.TabIndex = (9);
			this.tp_bazi.Text = ("生日分析");
			this.tp_bazi.UseVisualStyleBackColor = (true);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = (new System.Drawing.Point(294, 6));
			this.tabControl1.Name = ("tabControl1");
			this.tabControl1.SelectedIndex = (0);
			this.tabControl1.Size = (new System.Drawing.Size(484, 509));
			this.tabControl1.TabIndex = (7);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.wb_showbazi);
			this.tabPage2.Location = (new System.Drawing.Point(4, 22));
			this.tabPage2.Name = ("tabPage2");
			this.tabPage2.Padding = (new System.Windows.Forms.Padding(3));
			this.tabPage2.Size = (new System.Drawing.Size(476, 483));
			this.tabPage2.TabIndex = (0);
			this.tabPage2.Text = ("日期信息");
			this.tabPage2.UseVisualStyleBackColor = (true);
			// 
			// wb_showbazi
			// 
			this.wb_showbazi.Dock = (System.Windows.Forms.DockStyle.Fill);
			this.wb_showbazi.Location = (new System.Drawing.Point(3, 3));
			this.wb_showbazi.MinimumSize = (new System.Drawing.Size(20, 18));
			this.wb_showbazi.Name = ("wb_showbazi");
			this.wb_showbazi.Size = (new System.Drawing.Size(470, 477));
			this.wb_showbazi.TabIndex = (1);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.wb_star_show);
			this.tabPage3.Location = (new System.Drawing.Point(4, 22));
			this.tabPage3.Name = ("tabPage3");
			this.tabPage3.Padding = (new System.Windows.Forms.Padding(3));
			this.tabPage3.Size = (new System.Drawing.Size(476, 483));
			this.tabPage3.TabIndex = (1);
			this.tabPage3.Text = ("星座取名");
			this.tabPage3.UseVisualStyleBackColor = (true);
			// 
			// wb_star_show
			// 
			this.wb_star_show.Dock = (System.Windows.Forms.DockStyle.Fill);
			this.wb_star_show.Location = (new System.Drawing.Point(3, 3));
			this.wb_star_show.MinimumSize = (new System.Drawing.Size(20, 18));
			this.wb_star_show.Name = ("wb_star_show");
			this.wb_star_show.Size = (new System.Drawing.Size(470, 477));
			this.wb_star_show.TabIndex = (0);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btn_jisuan);
			this.groupBox1.Controls.Add(this.label43);
			this.groupBox1.Controls.Add(this.cbb_time);
			this.groupBox1.Controls.Add(this.monthCalendar1);
			this.groupBox1.Controls.Add(this.label42);
			this.groupBox1.Controls.Add(this.tb_birthday);
			this.groupBox1.Location = (new System.Drawing.Point(6, 6));
			this.groupBox1.Name = ("groupBox1");
			this.groupBox1.Size = (new System.Drawing.Size(282, 507));
			this.groupBox1.TabIndex = (6);
			this.groupBox1.TabStop = (false);
			this.groupBox1.Text = ("出生信息");
			// 
			// btn_jisuan
			// 
			this.btn_jisuan.Location = (new System.Drawing.Point(81, 242));
			this.btn_jisuan.Name = ("btn_jisuan");
			this.btn_jisuan.Size = (new System.Drawing.Size(75, 21));
			this.btn_jisuan.TabIndex = (8);
			this.btn_jisuan.Text = ("计算");
			this.btn_jisuan.UseVisualStyleBackColor = (true);
			this.btn_jisuan.Click += (new System.EventHandler(this.btn_jisuan_Click));
			// 
			// label43
			// 
			this.label43.AutoSize = (true);
			this.label43.Location = (new System.Drawing.Point(21, 209));
			this.label43.Name = ("label43");
			this.label43.Size = (new System.Drawing.Size(65, 12));
			this.label43.TabIndex = (7);
			this.label43.Text = ("出生时间：");
			// 
			// cbb_time
			// 
			this.cbb_time.FormattingEnabled = (true);
			this.cbb_time.Items.AddRange(new object[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19",
			"20",
			"21",
			"22",
			"23"});
			this.cbb_time.Location = (new System.Drawing.Point(94, 201));
			this.cbb_time.Name = ("cbb_time");
			this.cbb_time.Size = (new System.Drawing.Size(52, 20));
			this.cbb_time.TabIndex = (6);
			this.cbb_time.SelectedIndexChanged += (new System.EventHandler(this.cbb_time_SelectedIndexChanged));
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.Location = (new System.Drawing.Point(6, 23));
			this.monthCalendar1.Margin = (new System.Windows.Forms.Padding(9, 8, 9, 8));
			this.monthCalendar1.Name = ("monthCalendar1");
			this.monthCalendar1.TabIndex = (5);
			this.monthCalendar1.DateChanged += (new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged));
			// 
			// label42
			// 
			this.label42.AutoSize = (true);
			this.label42.Location = (new System.Drawing.Point(21, 180));
			this.label42.Name = ("label42");
			this.label42.Size = (new System.Drawing.Size(65, 12));
			this.label42.TabIndex = (3);
			this.label42.Text = ("出生日期：");
			// 
			// tb_birthday
			// 
			this.tb_birthday.Enabled = (false);
			this.tb_birthday.Location = (new System.Drawing.Point(94, 177));
			this.tb_birthday.Name = ("tb_birthday");
			this.tb_birthday.Size = (new System.Drawing.Size(104, 21));
			this.tb_birthday.TabIndex = (2);
			// 
			// ms_main
			// 
			this.ms_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.实用工具ToolStripMenuItem,
			this.toolStripMenuItem3,
			this.toolStripMenuItem2,
			this.注册ToolStripMenuItem,
			this.帮助ToolStripMenuItem});
			this.ms_main.Location = (new System.Drawing.Point(0, 0));
			this.ms_main.Name = ("ms_main");
			this.ms_main.Size = (new System.Drawing.Size(784, 25));
			this.ms_main.TabIndex = (1);
			this.ms_main.Text = ("menuStrip1");
			// 
			// 实用工具ToolStripMenuItem
			// 
			this.实用工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.汉语字典ToolStripMenuItem,
			this.古今诗词ToolStripMenuItem});
			this.实用工具ToolStripMenuItem.Name = ("实用工具ToolStripMenuItem");
			this.实用工具ToolStripMenuItem.Size = (new System.Drawing.Size(68, 21));
			this.实用工具ToolStripMenuItem.Text = ("实用工具");
			// 
			// 汉语字典ToolStripMenuItem
			// 
			this.汉语字典ToolStripMenuItem.Name = ("汉语字典ToolStripMenuItem");
			this.汉语字典ToolStripMenuItem.Size = (new System.Drawing.Size(152, 22));
			this.汉语字典ToolStripMenuItem.Text = ("汉语字典");
			this.汉语字典ToolStripMenuItem.Click += (new System.EventHandler(this.汉语字典ToolStripMenuItem_Click));
			// 
			// 古今诗词ToolStripMenuItem
			// 
			this.古今诗词ToolStripMenuItem.Name = ("古今诗词ToolStripMenuItem");
			this.古今诗词ToolStripMenuItem.Size = (new System.Drawing.Size(152, 22));
			this.古今诗词ToolStripMenuItem.Text = ("古今诗词");
			this.古今诗词ToolStripMenuItem.Click += (new System.EventHandler(this.古今诗词ToolStripMenuItem_Click));
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = ("toolStripMenuItem3");
			this.toolStripMenuItem3.Size = (new System.Drawing.Size(56, 21));
			this.toolStripMenuItem3.Text = ("切换姓");
			this.toolStripMenuItem3.Click += (new System.EventHandler(this.toolStripMenuItem3_Click));
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = ("toolStripMenuItem2");
			this.toolStripMenuItem2.Size = (new System.Drawing.Size(68, 21));
			this.toolStripMenuItem2.Text = ("取名知识");
			this.toolStripMenuItem2.Click += (new System.EventHandler(this.toolStripMenuItem2_Click));
			// 
			// 注册ToolStripMenuItem
			// 
			this.注册ToolStripMenuItem.Name = ("注册ToolStripMenuItem");
			this.注册ToolStripMenuItem.Size = (new System.Drawing.Size(92, 21));
			this.注册ToolStripMenuItem.Text = ("升级至专业版");
			this.注册ToolStripMenuItem.Visible = (false);
			this.注册ToolStripMenuItem.Click += (new System.EventHandler(this.注册ToolStripMenuItem_Click));
			// 
			// 帮助ToolStripMenuItem
			// 
			this.帮助ToolStripMenuItem.Name = ("帮助ToolStripMenuItem");
			this.帮助ToolStripMenuItem.Size = (new System.Drawing.Size(44, 21));
			this.帮助ToolStripMenuItem.Text = ("帮助");
			this.帮助ToolStripMenuItem.Click += (new System.EventHandler(this.帮助ToolStripMenuItem_Click));
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1,
			this.tsl_operateinfo});
			this.statusStrip1.Location = (new System.Drawing.Point(0, 560));
			this.statusStrip1.Name = ("statusStrip1");
			this.statusStrip1.Size = (new System.Drawing.Size(784, 22));
			this.statusStrip1.TabIndex = (3);
			this.statusStrip1.Text = ("statusStrip1");
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = ("toolStripStatusLabel1");
			this.toolStripStatusLabel1.Size = (new System.Drawing.Size(262, 17));
			this.toolStripStatusLabel1.Text = ("http://www.babynames.example/ 作者QQ：10000");
			// 
			// tsl_operateinfo
			// 
			this.tsl_operateinfo.Name = ("tsl_operateinfo");
			this.tsl_operateinfo.Size = (new System.Drawing.Size(56, 17));
			this.tsl_operateinfo.Text = ("操作说明");
			// 
			// mainform
			// 
			this.AutoScaleDimensions = (new System.Drawing.SizeF(6F, 12F));
			this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode.Font);
			this.ClientSize = (new System.Drawing.Size(784, 582));
			this.Controls.Add(this.ms_main);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.tc_main);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = (new System.Drawing.Size(800, 620));
			this.Name = ("mainform");
			this.StartPosition = (System.Windows.Forms.FormStartPosition.CenterScreen);
			this.Text = ("welravan ");
			this.Load += (new System.EventHandler(this.mainform_Load));
			this.Shown += (new System.EventHandler(this.mainform_Shown));
			this.FormClosed += (new System.Windows.Forms.FormClosedEventHandler(this.mainform_FormClosed));
			this.tc_main.ResumeLayout(false);
			this.tp_nameguide.ResumeLayout(false);
			this.tp_nameguide.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.cms_comment_beifen.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv_shownames)).EndInit();
			this.cms_comment_operate.ResumeLayout(false);
			this.gb_babyinfoshow.ResumeLayout(false);
			this.tpgetname.ResumeLayout(false);
			this.gb_usenotlike.ResumeLayout(false);
			this.cms_operate_nolike.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tp_select_page.ResumeLayout(false);
			this.tp_select_page.PerformLayout();
			this.gb_parent_show.ResumeLayout(false);
			this.gb_parent_show.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.gb_nocontain.ResumeLayout(false);
			this.gb_nocontain.PerformLayout();
			this.gb_selectname_seniorselect.ResumeLayout(false);
			this.gb_selectname_seniorselect.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_second_bihua)).EndInit();
			this.gb_fristname.ResumeLayout(false);
			this.gb_fristname.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_first_bihua)).EndInit();
			this.tp_fatherbless.ResumeLayout(false);
			this.gb_blessing.ResumeLayout(false);
			this.gb_blessing.PerformLayout();
			this.gb_selectname_reserve.ResumeLayout(false);
			this.cmm_selectname_userselect.ResumeLayout(false);
			this.gb_selectname_showname.ResumeLayout(false);
			this.gb_selectname_showname.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_selectname_show)).EndInit();
			this.cms_selectname_resultshow.ResumeLayout(false);
			this.gb_selectname.ResumeLayout(false);
			this.gb_selectname.PerformLayout();
			this.tp_checkname.ResumeLayout(false);
			this.tb_estimate_show.ResumeLayout(false);
			this.tp_estimate_total.ResumeLayout(false);
			this.tp_authorcritique.ResumeLayout(false);
			this.tp_critique.ResumeLayout(false);
			this.tp_estimate_dictshow.ResumeLayout(false);
			this.gb_nameestimate_similarname.ResumeLayout(false);
			this.gb_nameestimate_similarname.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_nameestimate_similarname)).EndInit();
			this.gb_nameestimate_nameshow.ResumeLayout(false);
			this.gb_nameestimate_nameshow.PerformLayout();
			this.tp_bazi.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ms_main.ResumeLayout(false);
			this.ms_main.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
