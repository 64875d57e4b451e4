/*
 * Runs a wizard dialog that shows one page of baby settings each time it is opened. Load reads
 * babyinfo.changeoperate, makes only that panel visible and fills its controls from babyinfo. Each
 * button then closes the form after moving changeoperate. main and babyinfo must be set before the
 * form is shown, because Load and getchangecontent use both. getchangecontent writes back only the
 * fields of the page that changeoperate names, so it has to run before the counter moves, as the
 * 下一步 and 完成 handlers do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The baby-info wizard: one page per step of babyinfo.changeoperate, shown once per step by
    /// btn_baby_setting_Click while babyinfo.runchange() holds. 下一步 saves the page into babyinfo
    /// and moves on, 上一步 moves back, 完成 saves and ends the walk; each sets operatesuc.
    /// Closing or 取消 leaves operatesuc false, which abandons the whole edit.
    /// Pages: 0 sex, 1 birthday and hour, 2 parents' names, 3 how the parents' names are used,
    /// 4 five elements to favour and avoid, 5 blessings, 6 characters to avoid.
    /// </summary>
    public class form_change_babyinfo : Form
    {
        /// <summary>
        /// Must be set by the caller before Load. Its projectparameter decides whether 完成 shows on
        /// early pages, and its localdict.guolvstring processes every typed text before it is
        /// stored.
        /// </summary>
        public mainform main;
        /// <summary>
        /// Edited in place. changeoperate picks the page both when loading controls and when saving
        /// them back.
        /// </summary>
        public dalridor.babyname_babyinfo babyinfo;
        /// <summary>
        /// Only the three step buttons set this, so closing with the title bar or Esc leaves it
        /// false.
        /// </summary>
        public bool operatesuc = false;

        /// <summary>
        /// Index of the final page. pages holds lastpage + 1 panels, and 完成 sets changeoperate to
        /// lastpage + 1. Adding a page means raising this and adding a case to both switches.
        /// </summary>
        const int lastpage = 6;

        private Label lb_title;
        /// <summary>
        /// All panels share one location and start hidden, and Load shows only the current one.
        /// </summary>
        private Panel[] pages;
        //0 性别
        private RadioButton rb_boy;
        private RadioButton rb_girl;
        private CheckBox cb_sexname;
        //1 生辰
        private RadioButton rb_havebirthday;
        private RadioButton rb_nobirthday;
        private DateTimePicker dtp_birthday;
        private ComboBox cbb_hour;
        //2 父母姓名
        private TextBox tb_fathersurname;
        private TextBox tb_fathername;
        private TextBox tb_mothersurname;
        private TextBox tb_mothername;
        //3 父母名字的用法
        private RadioButton rb_famo_nodict;
        private RadioButton rb_famo_nosound;
        private RadioButton rb_famo_nouse;
        //4 五行
        private Label lb_wuhang;
        /// <summary>
        /// Box i is loaded and saved through usewuhang index i; cb_ji uses index i + 5. Both follow
        /// the order of wuhangname.
        /// </summary>
        private CheckBox[] cb_xi;
        private CheckBox[] cb_ji;
        //5 祝福
        private CheckBox[] cb_blessing;
        //6 忌讳
        private TextBox tb_nousedict;
        /// <summary>
        /// Inverted: checked is stored as usecounttomany 0 and unchecked as 1. Load and
        /// getchangecontent both keep this inversion.
        /// </summary>
        private CheckBox cb_usecounttomany;

        private Button btn_front;
        private Button btn_next;
        private Button btn_ok;
        private Button btn_cancel;

        public form_change_babyinfo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            string[] wuhangname = new string[] { "金", "木", "水", "火", "土" };
            // The order of outhtml and of the blessing boxes on the 父母祝福 page of 自助取名.
            string[] blessingname = new string[] { "平安顺利", "聪明好学", "英俊美丽", "健康兴旺", "为人正直",
                "事业有成", "官运亨通", "坚强有志", "财运滚滚", "乐观活泼" };
            this.lb_title = new System.Windows.Forms.Label();
            this.pages = new Panel[lastpage + 1];
            for (int i = 0; i <= lastpage; i++)
            {
                this.pages[i] = new System.Windows.Forms.Panel();
                this.pages[i].Location = new System.Drawing.Point(12, 40);
                this.pages[i].Name = "page" + i;
                this.pages[i].Size = new System.Drawing.Size(416, 240);
                this.pages[i].Visible = false;
            }
            this.rb_boy = new System.Windows.Forms.RadioButton();
            this.rb_girl = new System.Windows.Forms.RadioButton();
            this.cb_sexname = new System.Windows.Forms.CheckBox();
            this.rb_havebirthday = new System.Windows.Forms.RadioButton();
            this.rb_nobirthday = new System.Windows.Forms.RadioButton();
            this.dtp_birthday = new System.Windows.Forms.DateTimePicker();
            this.cbb_hour = new System.Windows.Forms.ComboBox();
            this.tb_fathersurname = new System.Windows.Forms.TextBox();
            this.tb_fathername = new System.Windows.Forms.TextBox();
            this.tb_mothersurname = new System.Windows.Forms.TextBox();
            this.tb_mothername = new System.Windows.Forms.TextBox();
            this.rb_famo_nodict = new System.Windows.Forms.RadioButton();
            this.rb_famo_nosound = new System.Windows.Forms.RadioButton();
            this.rb_famo_nouse = new System.Windows.Forms.RadioButton();
            this.lb_wuhang = new System.Windows.Forms.Label();
            this.cb_xi = new CheckBox[5];
            this.cb_ji = new CheckBox[5];
            this.cb_blessing = new CheckBox[10];
            this.tb_nousedict = new System.Windows.Forms.TextBox();
            this.cb_usecounttomany = new System.Windows.Forms.CheckBox();
            this.btn_front = new System.Windows.Forms.Button();
            this.btn_next = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_title
            //
            this.lb_title.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_title.Location = new System.Drawing.Point(12, 10);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(416, 24);
            //
            // page 0: 性别
            //
            this.rb_boy.AutoSize = true;
            this.rb_boy.Checked = true;
            this.rb_boy.Location = new System.Drawing.Point(20, 20);
            this.rb_boy.Name = "rb_boy";
            this.rb_boy.Text = "男孩";
            this.rb_girl.AutoSize = true;
            this.rb_girl.Location = new System.Drawing.Point(120, 20);
            this.rb_girl.Name = "rb_girl";
            this.rb_girl.Text = "女孩";
            this.cb_sexname.AutoSize = true;
            this.cb_sexname.Location = new System.Drawing.Point(20, 60);
            this.cb_sexname.Name = "cb_sexname";
            this.cb_sexname.Text = "也可以用男女通用的名字";
            this.pages[0].Controls.Add(this.rb_boy);
            this.pages[0].Controls.Add(this.rb_girl);
            this.pages[0].Controls.Add(this.cb_sexname);
            //
            // page 1: 生辰
            //
            this.rb_havebirthday.AutoSize = true;
            this.rb_havebirthday.Location = new System.Drawing.Point(20, 20);
            this.rb_havebirthday.Name = "rb_havebirthday";
            this.rb_havebirthday.Text = "已出生（或已定预产期）";
            this.rb_havebirthday.CheckedChanged += new System.EventHandler(this.rb_havebirthday_CheckedChanged);
            this.rb_nobirthday.AutoSize = true;
            this.rb_nobirthday.Checked = true;
            this.rb_nobirthday.Location = new System.Drawing.Point(20, 50);
            this.rb_nobirthday.Name = "rb_nobirthday";
            this.rb_nobirthday.Text = "未出生，生辰不详";
            this.dtp_birthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_birthday.CustomFormat = "yyyy-MM-dd";
            this.dtp_birthday.Location = new System.Drawing.Point(40, 90);
            this.dtp_birthday.Name = "dtp_birthday";
            this.dtp_birthday.Size = new System.Drawing.Size(120, 21);
            this.cbb_hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_hour.Location = new System.Drawing.Point(170, 90);
            this.cbb_hour.Name = "cbb_hour";
            this.cbb_hour.Size = new System.Drawing.Size(70, 20);
            for (int i = 0; i < 24; i++)
            {
                this.cbb_hour.Items.Add(i.ToString() + "点");
            }
            this.pages[1].Controls.Add(this.rb_havebirthday);
            this.pages[1].Controls.Add(this.rb_nobirthday);
            this.pages[1].Controls.Add(this.dtp_birthday);
            this.pages[1].Controls.Add(this.cbb_hour);
            //
            // page 2: 父母姓名
            //
            this.pages[2].Controls.Add(newlabel("父亲姓：", 20, 23));
            this.pages[2].Controls.Add(newlabel("名：", 180, 23));
            this.pages[2].Controls.Add(newlabel("母亲姓：", 20, 63));
            this.pages[2].Controls.Add(newlabel("名：", 180, 63));
            this.tb_fathersurname.Location = new System.Drawing.Point(90, 20);
            this.tb_fathersurname.MaxLength = 2;
            this.tb_fathersurname.Name = "tb_fathersurname";
            this.tb_fathersurname.Size = new System.Drawing.Size(60, 21);
            this.tb_fathername.Location = new System.Drawing.Point(220, 20);
            this.tb_fathername.Name = "tb_fathername";
            this.tb_fathername.Size = new System.Drawing.Size(80, 21);
            this.tb_mothersurname.Location = new System.Drawing.Point(90, 60);
            this.tb_mothersurname.MaxLength = 2;
            this.tb_mothersurname.Name = "tb_mothersurname";
            this.tb_mothersurname.Size = new System.Drawing.Size(60, 21);
            this.tb_mothername.Location = new System.Drawing.Point(220, 60);
            this.tb_mothername.Name = "tb_mothername";
            this.tb_mothername.Size = new System.Drawing.Size(80, 21);
            this.pages[2].Controls.Add(this.tb_fathersurname);
            this.pages[2].Controls.Add(this.tb_fathername);
            this.pages[2].Controls.Add(this.tb_mothersurname);
            this.pages[2].Controls.Add(this.tb_mothername);
            this.pages[2].Controls.Add(newlabel("可不填。填写后，下一步可设置宝宝名字与父母名字的关系。", 20, 110));
            //
            // page 3: 父母名字的用法
            //
            this.rb_famo_nodict.AutoSize = true;
            this.rb_famo_nodict.Location = new System.Drawing.Point(20, 20);
            this.rb_famo_nodict.Name = "rb_famo_nodict";
            this.rb_famo_nodict.Text = "剔除父母名字出现的字";
            this.rb_famo_nosound.AutoSize = true;
            this.rb_famo_nosound.Location = new System.Drawing.Point(20, 50);
            this.rb_famo_nosound.Name = "rb_famo_nosound";
            this.rb_famo_nosound.Text = "不与父母重字或重音";
            this.rb_famo_nouse.AutoSize = true;
            this.rb_famo_nouse.Location = new System.Drawing.Point(20, 80);
            this.rb_famo_nouse.Name = "rb_famo_nouse";
            this.rb_famo_nouse.Text = "不考虑父母的名字";
            this.pages[3].Controls.Add(this.rb_famo_nodict);
            this.pages[3].Controls.Add(this.rb_famo_nosound);
            this.pages[3].Controls.Add(this.rb_famo_nouse);
            //
            // page 4: 五行
            //
            this.pages[4].Controls.Add(newlabel("喜用：", 20, 13));
            this.pages[4].Controls.Add(newlabel("忌用：", 20, 43));
            for (int i = 0; i < 5; i++)
            {
                this.cb_xi[i] = new System.Windows.Forms.CheckBox();
                this.cb_xi[i].AutoSize = true;
                this.cb_xi[i].Location = new System.Drawing.Point(70 + i * 50, 12);
                this.cb_xi[i].Name = "cb_xi" + i;
                this.cb_xi[i].Text = wuhangname[i];
                this.pages[4].Controls.Add(this.cb_xi[i]);
                this.cb_ji[i] = new System.Windows.Forms.CheckBox();
                this.cb_ji[i].AutoSize = true;
                this.cb_ji[i].Location = new System.Drawing.Point(70 + i * 50, 42);
                this.cb_ji[i].Name = "cb_ji" + i;
                this.cb_ji[i].Text = wuhangname[i];
                this.pages[4].Controls.Add(this.cb_ji[i]);
            }
            this.lb_wuhang.Location = new System.Drawing.Point(20, 75);
            this.lb_wuhang.Name = "lb_wuhang";
            this.lb_wuhang.Size = new System.Drawing.Size(390, 160);
            this.pages[4].Controls.Add(this.lb_wuhang);
            //
            // page 5: 祝福
            //
            for (int i = 0; i < 10; i++)
            {
                this.cb_blessing[i] = new System.Windows.Forms.CheckBox();
                this.cb_blessing[i].AutoSize = true;
                this.cb_blessing[i].Location = new System.Drawing.Point(20 + (i % 2) * 150, 12 + (i / 2) * 30);
                this.cb_blessing[i].Name = "cb_blessing" + i;
                this.cb_blessing[i].Text = blessingname[i];
                this.pages[5].Controls.Add(this.cb_blessing[i]);
            }
            //
            // page 6: 忌讳
            //
            this.pages[6].Controls.Add(newlabel("规避和长辈重字重音的字（如祖辈的名字）：", 20, 15));
            this.tb_nousedict.Location = new System.Drawing.Point(20, 40);
            this.tb_nousedict.Name = "tb_nousedict";
            this.tb_nousedict.Size = new System.Drawing.Size(280, 21);
            this.cb_usecounttomany.AutoSize = true;
            this.cb_usecounttomany.Location = new System.Drawing.Point(20, 80);
            this.cb_usecounttomany.Name = "cb_usecounttomany";
            this.cb_usecounttomany.Text = "规避使用频率高的名字";
            this.pages[6].Controls.Add(this.tb_nousedict);
            this.pages[6].Controls.Add(this.cb_usecounttomany);
            //
            // btn_front
            //
            this.btn_front.Location = new System.Drawing.Point(100, 292);
            this.btn_front.Name = "btn_front";
            this.btn_front.Size = new System.Drawing.Size(75, 23);
            this.btn_front.Text = "上一步";
            this.btn_front.Click += new System.EventHandler(this.btn_front_Click);
            //
            // btn_next
            //
            this.btn_next.Location = new System.Drawing.Point(185, 292);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(75, 23);
            this.btn_next.Text = "下一步";
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(270, 292);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.Text = "完成";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // btn_cancel
            //
            this.btn_cancel.Location = new System.Drawing.Point(355, 292);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            //
            // form_change_babyinfo
            //
            this.AcceptButton = this.btn_next;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(440, 327);
            this.Controls.Add(this.lb_title);
            for (int i = 0; i <= lastpage; i++)
            {
                this.Controls.Add(this.pages[i]);
            }
            this.Controls.Add(this.btn_front);
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_change_babyinfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "取名导向";
            this.Load += new System.EventHandler(this.form_change_babyinfo_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These labels are not kept in fields, so they can only be static text.
        /// </summary>
        private static Label newlabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y);
            label.Text = text;
            return label;
        }

        //显示当前步骤的页面
        private void form_change_babyinfo_Load(object sender, EventArgs e)
        {
            // Used directly as an index into pages, so it must be 0 to lastpage, or pages[page]
            // throws.
            int page = babyinfo.changeoperate;
            pages[page].Visible = true;
            btn_front.Visible = page > 0;
            btn_next.Visible = page < lastpage;
            // Info saved before may be finished from any page; a first walk goes step by step.
            btn_ok.Visible = page == lastpage || main.projectparameter.babyinfo == 1;
            // 下一步 is hidden on the last page, so Enter presses 完成 instead.
            if (page == lastpage) this.AcceptButton = btn_ok;
            switch (page)
            {
                case 0:
                    lb_title.Text = "第1步：宝宝性别";
                    // Any sex other than 1, an unset value included, shows as 女孩, and saving then
                    // writes 2.
                    rb_boy.Checked = babyinfo.sex == 1;
                    rb_girl.Checked = babyinfo.sex != 1;
                    cb_sexname.Checked = babyinfo.sexname != 0;
                    break;
                case 1:
                    lb_title.Text = "第2步：宝宝生辰";
                    DateTime birthday = DateTime.Today;
                    // With an empty birthday, 未出生 stays checked and the pickers show today at hour
                    // 0.
                    if (babyinfo.birthday != "")
                    {
                        // A stored birthday that Convert.ToDateTime cannot parse throws here.
                        birthday = Convert.ToDateTime(babyinfo.birthday);
                        rb_havebirthday.Checked = true;
                    }
                    dtp_birthday.Value = birthday.Date;
                    // Hours 0 to 23 match the 24 items added in InitializeComponent, so the hour
                    // is the index.
                    cbb_hour.SelectedIndex = birthday.Hour;
                    // Called directly because leaving the default radio button unchanged raises no
                    // CheckedChanged, and the pickers start out enabled.
                    rb_havebirthday_CheckedChanged(null, null);
                    break;
                case 2:
                    lb_title.Text = "第3步：父母姓名";
                    tb_fathersurname.Text = babyinfo.fathersurname;
                    tb_fathername.Text = babyinfo.fathername;
                    tb_mothersurname.Text = babyinfo.mothersurname;
                    tb_mothername.Text = babyinfo.mothername;
                    break;
                case 3:
                    lb_title.Text = "第4步：宝宝名字与父母名字";
                    rb_famo_nodict.Checked = babyinfo.fa_mo_dict == 0;
                    rb_famo_nosound.Checked = babyinfo.fa_mo_dict == 1;
                    // Any value other than 0 or 1 shows as 不考虑, and saving writes 2 for it.
                    rb_famo_nouse.Checked = babyinfo.fa_mo_dict != 0 && babyinfo.fa_mo_dict != 1;
                    break;
                case 4:
                    lb_title.Text = "第5步：五行喜忌";
                    wuhangpage();
                    break;
                case 5:
                    lb_title.Text = "第6步：父母祝福";
                    for (int i = 0; i < 10; i++)
                    {
                        cb_blessing[i].Checked = babyinfo.get_blessing(i);
                    }
                    break;
                case 6:
                    lb_title.Text = "第7步：忌讳";
                    tb_nousedict.Text = babyinfo.nousedict;
                    cb_usecounttomany.Checked = babyinfo.usecounttomany == 0;
                    break;
            }
        }

        /// <summary>
        /// Bits 0-4 of birthdayuse are the favoured elements, 5-9 the avoided ones. With a birthday
        /// and no choice made yet, the boxes start from the birth chart: missing elements favoured,
        /// strong ones avoided.
        /// </summary>
        private void wuhangpage()
        {
            wuhang birthwuhang = null;
            if (babyinfo.birthday != "")
            {
                chinesedatetime cd = new chinesedatetime();
                // The stored time serves as both clock time and chart time. The bool result is not
                // checked.
                cd.calculate(Convert.ToDateTime(babyinfo.birthday));
                birthwuhang = new wuhang();
                // Only the counts added into birthwuhang are used; the returned HTML page is
                // discarded.
                cd.getinfo(birthwuhang);
                // Removes the <br/> tags so the text reads properly in a plain Label.
                lb_wuhang.Text = birthwuhang.namesuggest().Replace("<br/>", "");
            }
            else
            {
                lb_wuhang.Text = "宝宝生辰不详，可按需要选择，也可都不选。";
            }
            for (int i = 0; i < 5; i++)
            {
                // A saved choice with every box clear also leaves birthdayuse at 0, so the chart's
                // suggestion comes back next time.
                if (babyinfo.birthdayuse == 0 && birthwuhang != null)
                {
                    cb_xi[i].Checked = birthwuhang.xi(i);
                    cb_ji[i].Checked = birthwuhang.ji(i);
                }
                else
                {
                    cb_xi[i].Checked = babyinfo.get_usewuhang(i);
                    cb_ji[i].Checked = babyinfo.get_usewuhang(i + 5);
                }
            }
        }

        private void rb_havebirthday_CheckedChanged(object sender, EventArgs e)
        {
            dtp_birthday.Enabled = rb_havebirthday.Checked;
            cbb_hour.Enabled = rb_havebirthday.Checked;
        }

        //把当前页面的内容写入babyinfo
        private void getchangecontent()
        {
            // Reads the same changeoperate that Load used, so it must run before a button changes
            // the counter.
            switch (babyinfo.changeoperate)
            {
                case 0:
                    babyinfo.sex = rb_boy.Checked ? 1 : 2;
                    babyinfo.sexname = cb_sexname.Checked ? 1 : 0;
                    break;
                case 1:
                    if (rb_nobirthday.Checked)
                    {
                        babyinfo.birthday = "";
                    }
                    else
                    {
                        // Written in a fixed form that Convert.ToDateTime reads back in any culture.
                        babyinfo.birthday = dtp_birthday.Value.Date.AddHours(cbb_hour.SelectedIndex).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    break;
                case 2:
                    babyinfo.fathersurname = main.localdict.guolvstring(tb_fathersurname.Text.Trim());
                    babyinfo.fathername = main.localdict.guolvstring(tb_fathername.Text.Trim());
                    babyinfo.mothersurname = main.localdict.guolvstring(tb_mothersurname.Text.Trim());
                    babyinfo.mothername = main.localdict.guolvstring(tb_mothername.Text.Trim());
                    break;
                case 3:
                    if (rb_famo_nodict.Checked)
                        babyinfo.fa_mo_dict = 0;
                    else if (rb_famo_nosound.Checked)
                        babyinfo.fa_mo_dict = 1;
                    else
                        babyinfo.fa_mo_dict = 2;
                    break;
                case 4:
                    for (int i = 0; i < 5; i++)
                    {
                        babyinfo.change_usewuhang(i, cb_xi[i].Checked);
                        babyinfo.change_usewuhang(i + 5, cb_ji[i].Checked);
                    }
                    break;
                case 5:
                    for (int i = 0; i < 10; i++)
                    {
                        babyinfo.change_blessing(i, cb_blessing[i].Checked);
                    }
                    break;
                case 6:
                    babyinfo.nousedict = main.localdict.guolvstring(tb_nousedict.Text.Trim());
                    babyinfo.usecounttomany = cb_usecounttomany.Checked ? 0 : 1;
                    break;
            }
        }

        private void btn_front_Click(object sender, EventArgs e)
        {
            // getchangecontent is not called, so edits on this page are dropped. Page 0 hides this
            // button, so the counter cannot go below 0.
            babyinfo.changeoperate--;
            operatesuc = true;
            this.Close();
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            getchangecontent();
            // This button is hidden on the last page, so only 完成 takes the counter past lastpage.
            babyinfo.changeoperate++;
            operatesuc = true;
            this.Close();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            getchangecontent();
            // Past the last step, so runchange ends the walk.
            babyinfo.changeoperate = lastpage + 1;
            operatesuc = true;
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Leaves operatesuc false and changeoperate as it was. Esc also lands here, because
            // this button is the CancelButton.
            this.Close();
        }
    }
}
