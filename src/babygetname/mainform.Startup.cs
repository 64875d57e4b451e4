/*
 * Runs the main window's startup for a name-picking program. On Load it settles where the settings
 * ini and userdata folder can be written, warns about low memory and lays out three grids. On
 * Shown it runs the loading dialog and the surname, notice and first-run dialogs, then starts two
 * threads. One thread plays queued wave streams one at a time. The other reports to a server every
 * two minutes and can end the process once the server or web time runs past musetupdatetime.
 * initform loads the data files and license state, and two static helpers build an input dialog
 * and strip HTML to plain text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using dalridor;


namespace babygetname
{
    public partial class mainform : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Settings read from and written to the ini under inifilepath; most steps call saveinifile
        /// right after changing a field so the change reaches the file at once.
        /// </summary>
        public project_parameter projectparameter = new project_parameter();

        /// <summary>
        /// Becomes 1 only in initform, when a 20-character keyword passes checknamekeyword;
        /// mainform_Shown reads it to pick the window title and whether the critique tab stays.
        /// </summary>
        public int usestyle = 0;                            //使用0 试用，1 授权
        /// <summary>
        /// mainform_Load also sets 5 when anything in its version-6 block throws, and every update
        /// request sends the current value as the error parameter.
        /// </summary>
        public int saveerror = 0;                           //0未保存检测 1有权限保存  2无权限在Program Files\  3 有权限临时目录保存  4 保存权限错误

        public wordlist words = new wordlist();             //词汇
        public dictlist localdict = new dictlist();         //字典
        public namelist localnames = new namelist();            //名字

        public dalridor.blessinglist blessing_list = new dalridor.blessinglist();                  //祝福词,黑名单在其中实现
        public dictsoundlist dictsound_list = new dictsoundlist();              //读音
        public babyname_famous famouslist = new babyname_famous();              //名人

        public selectnamelist allselectname = new selectnamelist();         //用户决定要使用的名字

        /// <summary>
        /// Built in initform from star.data, and only when that file exists.
        /// </summary>
        private stars starlist = null;                                     //使用前初始化
        public dalridor.babyname_babyinfo babyinfo = new babyname_babyinfo();

        public recommendnamelist recommendname = null;

        public userselectresult userselect = new userselectresult();       //保存在用户目录

        /// <summary>
        /// Created in initform from localdict; the restore step in mainform_Shown calls change on
        /// it, so initform must have run before that point.
        /// </summary>
        private requirelist requirelists=null;

        /// <summary>
        /// Shared by the UI side, which fills it through addread, and the playback thread, which
        /// drains it through getread; every access locks the queue object itself.
        /// </summary>
        private Queue<Stream> readqueue = new Queue<Stream>();   //播放名字队列
        /// <summary>
        /// Replaced by readthread for each stream it plays and disposed after each synchronous
        /// play.
        /// </summary>
        private SoundPlayer sndPlayer = null;                   //名字播放器



        /// <summary>
        /// Placeholder until initform replaces it with the GetCPUMD5 result, or with another fixed
        /// string if that call throws; it is sent as the computermark query value.
        /// </summary>
        private string computermark = "MMMMMMMMMK";

        private DateTime nowtime = System.DateTime.Now;           //网站访问时间
        /// <summary>
        /// Cutoff for the version checks: initform stops the program when the stored time is past
        /// it and advises an update within 10 days before it, and the reporting thread exits when
        /// the fetched time is more than 10 days past it.
        /// </summary>
        private DateTime musetupdatetime = Convert.ToDateTime("2016-1-1");

        /// <summary>
        /// Host of the update request, which always goes to port 8080.
        /// </summary>
        public string serverip = "www.babyname.example";
        public string FileVersion;                          //版本号
        /// <summary>
        /// Taken from the current directory rather than the executable's own path; every data file
        /// is read from its data subfolder.
        /// </summary>
        public string exefilepath;                          //启动目录，数据在其下 data\
        /// <summary>
        /// Starts equal to exefilepath and moves to the documents folder when mainform_Load finds
        /// the ini there cannot be written.
        /// </summary>
        public string inifilepath;                          //setting.ini 和 userdata 所在目录
        /// <summary>
        /// Set by initform when the stored time is past musetupdatetime; mainform_Shown closes the
        /// window after its first dialogs when it is true.
        /// </summary>
        private bool closeprogram = false;


        //显示名字的部分
        private int pagenum = 0;
        private int totalcanuse = 0;
        private int everypagenum = 12;

        /// <summary>
        /// mainform_Shown clears this while it sets the four combo boxes' starting indexes and sets
        /// it again afterwards.
        /// </summary>
        bool showclickchange = true;

        private int clickupdatenum = 0;      //今日25次的访问

        /// <summary>
        /// Filled by memorywarnning; mainform_Load compares canuse with 300 and totuse with 600,
        /// and both go into the update URL as memory=canuse_totuse, for example "200_512".
        /// </summary>
        private UInt32 canuse=0;
        private UInt32 totuse=0;

        public mainform()
        {
            InitializeComponent();
        }

        #region 播放名字的队列
        /// <summary>
        /// A null stream is dropped before the lock matters, so a null from getread can only mean
        /// the queue is empty or a dequeue failed.
        /// </summary>
        internal void addread(Stream read)
        {
            lock (readqueue)
            {
                if (read == null) return;
                readqueue.Enqueue(read);
            }
        }
        /// <summary>
        /// Returns null both when the queue is empty and when dequeuing throws; readthread treats
        /// either case as nothing to play and sleeps 100 ms.
        /// </summary>
        private Stream getread()
        {
            lock (readqueue)
            {
                try
                {
                    if (readqueue.Count > 0)
                    {
                        Stream temp = readqueue.Dequeue();
                        return temp;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch { return null; }
            }
        }
        /// <summary>
        /// Drops every pending stream; a stream already dequeued by readthread keeps playing.
        /// </summary>
        private void clearread()
        {
            lock (readqueue)
            {
                readqueue.Clear();
            }
        }

        #endregion

        #region 读取名字的线程


        /// <summary>
        /// Expects a seekable stream whose Length fits in an int; it rewinds before reading and
        /// again after, so SoundPlayer can read the same stream from its start.
        /// </summary>
        private byte[] streamtobyte(Stream i)
        {
            byte[] result = new byte[i.Length];
            i.Seek(0, SeekOrigin.Begin);
            i.Read(result, 0, (int)i.Length);
            i.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// Polls the queue every 100 ms and plays each stream to the end before taking the next, so
        /// queued names never overlap and play in the order added. An exception while parsing or
        /// playing abandons that stream, which is already dequeued. The outer catch then waits 1 s
        /// and restarts the inner loop, so the loop runs until the process ends.
        /// </summary>
        private void readthread()
        {
            while (true)
            {
                try
                {
                    while (true)
                    {
                        Stream temp = getread();
                        if (temp == null)
                        {
                            Thread.Sleep(100);
                        }
                        else
                        {
                            byte[] a = streamtobyte(temp);
                            singlewav read= new singlewav();
                            read.initfrombyte(a);
                            int nt = read.time() + 500;
                            // temp was rewound by streamtobyte, so the player starts at the first
                            // byte; PlaySync blocks this thread until the sound finishes.
                            sndPlayer = new SoundPlayer(temp);
                            sndPlayer.PlaySync();
                            sndPlayer.Dispose();	// If you play a wave file using PlaySync, it's best to dispose the object or error happens
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(1000);
                }
            }
        }



        #endregion
        #region 界面初始显示

        /// <summary>
        /// The order of steps matters here: the write test can move inifilepath, and the userdata
        /// folder is created only afterwards, under whichever folder won. The window title set here
        /// depends only on whether a keyword exists; mainform_Shown sets it again from the checked
        /// usestyle.
        /// </summary>
        private void mainform_Load(object sender, EventArgs e)
        {
            //判断权限，生成参数
            exefilepath = Directory.GetCurrentDirectory().ToString();

            //取得程序保存目录
            inifilepath = exefilepath;
            // First load, from the current directory, so the write test below has a settings
            // object to save through.
            projectparameter.loadinifile(inifilepath);

            try
            {
                Version version = Environment.OSVersion.Version;
                // Only major version 6 runs the write test (Vista, 7 and 8 in the name table of
                // countusernamethread); on other versions inifilepath stays at exefilepath and
                // saveerror stays 0.
                if (version.Major == 6)
                {
                    // Write probe: set checksavesuc to 1, save, then reload; if the reloaded value
                    // is not 1, the save did not reach the ini file.
                    projectparameter.checksavesuc = 1;
                    projectparameter.saveinifile();
                    projectparameter.loadinifile(inifilepath);

                    if (projectparameter.checksavesuc != 1)
                    {
                        saveerror = 2;

                        string temp = "";
                        // On success the settings are reloaded from the documents folder, so the
                        // values saved there, not the ones beside the program, become active and
                        // saveerror is 3.
                        if (createtemppath(ref temp))
                        {
                            inifilepath = temp;
                            projectparameter.loadinifile(inifilepath);
                            saveerror = 3;
                        }
                        else
                        {
                            saveerror = 4;  //win7 无权限则拒绝访问
                        }
                    }

                    //如果加载参数文件无钥匙
                    if (projectparameter.keyword == "")
                    {
                        // With no keyword in the active settings, looks first in the ini in the
                        // program folder and then in the documents folder; only the length of 20
                        // is checked here, and initform checks whether the keyword is valid.
                        project_parameter tempprojectparameter = new project_parameter();
                        tempprojectparameter.loadinifile(exefilepath);
                        if (tempprojectparameter.keyword.Length == 20)
                        {
                            projectparameter.keyword = tempprojectparameter.keyword;
                        }
                        else
                        {
                            //用户文档下的IDnamei.ini有钥匙的话，用钥匙
                            string temppath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                            temppath += "\\新科技宝宝取名";
                            if (Directory.Exists(temppath))
                            {
                                tempprojectparameter.loadinifile(temppath);
                                if (tempprojectparameter.keyword.Length == 20)
                                {
                                    projectparameter.keyword = tempprojectparameter.keyword;
                                }
                            }
                        }
                    }

                }
            }
            catch
            {
                // Any exception from the block above lands here, including one from the ini reads
                // and writes, not only one from reading the OS version.
                saveerror = 5;  //获取版本号失败
            }


            // Warns only when memorywarnning returns true and canuse is below 300; totuse picks
            // the message, so canuse 200 with totuse 512 gives the first text and canuse 200 with
            // totuse 2048 gives the second.
            if (belnelix_user_code.memorywarnning(ref canuse, ref totuse))
            {
                if (canuse < 300)
                {
                    if (totuse < 600)
                    {
                        MessageBox.Show("你的内存过小，加载过程缓慢。如不能使用，请等待后续版本。");
                    }
                    else
                    {
                        MessageBox.Show("你的可用内存过小，如不能使用。请关闭其他程序，保证系统有300m以上空闲内存。");
                    }
                }
            }
           

            //设置显示的两个表格
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            // One style object serves as the header style for all three grids, so changing it
            // changes every header.
            style.BackColor = Color.Beige;
            style.Font = new Font("verdana", 10, FontStyle.Bold);

            //同音字表格
            dgv_nameestimate_similarname.ColumnCount = 4;
            // Read-only, single full-row selection, no resizing; the Columns indexes set below
            // must stay below the ColumnCount of 4 set just before, with widths adding up to 395.
            dgv_nameestimate_similarname.RowHeadersVisible = false;
            dgv_nameestimate_similarname.ReadOnly = true;
            dgv_nameestimate_similarname.ColumnHeadersVisible = true;
            dgv_nameestimate_similarname.ColumnHeadersDefaultCellStyle = style;
            dgv_nameestimate_similarname.AllowUserToAddRows = false;
            dgv_nameestimate_similarname.AllowUserToDeleteRows = false;
            dgv_nameestimate_similarname.AllowUserToResizeColumns = false;
            dgv_nameestimate_similarname.AllowUserToResizeRows = false;
            dgv_nameestimate_similarname.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_nameestimate_similarname.MultiSelect = false;
            dgv_nameestimate_similarname.Columns[0].HeaderCell.Value = "姓名";
            dgv_nameestimate_similarname.Columns[0].Width = 60;
            dgv_nameestimate_similarname.Columns[1].HeaderCell.Value = "影响力";
            dgv_nameestimate_similarname.Columns[1].Width = 60;
            dgv_nameestimate_similarname.Columns[2].HeaderCell.Value = "名声";
            dgv_nameestimate_similarname.Columns[2].Width = 45;
            dgv_nameestimate_similarname.Columns[3].HeaderCell.Value = "主要人物简介";
            dgv_nameestimate_similarname.Columns[3].Width = 230;

            //选择名字表格            
            dgv_selectname_show.ColumnCount = 10;
            // Same settings for the chosen-name grid, whose ten column widths add up to 600.
            dgv_selectname_show.RowHeadersVisible = false;
            dgv_selectname_show.ReadOnly = true;
            dgv_selectname_show.ColumnHeadersVisible = true;
            dgv_selectname_show.ColumnHeadersDefaultCellStyle = style;
            dgv_selectname_show.AllowUserToAddRows = false;
            dgv_selectname_show.AllowUserToDeleteRows = false;
            dgv_selectname_show.AllowUserToResizeColumns = false;
            dgv_selectname_show.AllowUserToResizeRows = false;
            dgv_selectname_show.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_selectname_show.MultiSelect = false;
            dgv_selectname_show.Columns[0].HeaderCell.Value = "全      名";
            dgv_selectname_show.Columns[0].Width = 75;
            dgv_selectname_show.Columns[1].HeaderCell.Value = "评分";
            dgv_selectname_show.Columns[1].Width = 45;
            dgv_selectname_show.Columns[2].HeaderCell.Value = "适应";
            dgv_selectname_show.Columns[2].Width = 45;
            dgv_selectname_show.Columns[3].HeaderCell.Value = "  知名度";
            dgv_selectname_show.Columns[3].Width = 75;
            dgv_selectname_show.Columns[4].HeaderCell.Value = "名声";
            dgv_selectname_show.Columns[4].Width = 45;
            dgv_selectname_show.Columns[5].HeaderCell.Value = "寓意";
            dgv_selectname_show.Columns[5].Width = 45;
            dgv_selectname_show.Columns[6].HeaderCell.Value = "诗意";
            dgv_selectname_show.Columns[6].Width = 45;
            dgv_selectname_show.Columns[7].HeaderCell.Value = "声音相关";
            dgv_selectname_show.Columns[7].Width = 75;
            dgv_selectname_show.Columns[8].HeaderCell.Value = "构造相关";
            dgv_selectname_show.Columns[8].Width = 75;
            dgv_selectname_show.Columns[9].HeaderCell.Value = "社会接受";
            dgv_selectname_show.Columns[9].Width = 75;


            //自动推荐名称
            dgv_shownames.ColumnCount = 2;
            // Same settings for the recommendation grid: a 75-wide name column and a 360-wide
            // reason column.
            dgv_shownames.RowHeadersVisible = false;
            dgv_shownames.ReadOnly = true;
            dgv_shownames.ColumnHeadersVisible = true;
            dgv_shownames.ColumnHeadersDefaultCellStyle = style;
            dgv_shownames.AllowUserToAddRows = false;
            dgv_shownames.AllowUserToDeleteRows = false;
            dgv_shownames.AllowUserToResizeColumns = false;
            dgv_shownames.AllowUserToResizeRows = false;
            dgv_shownames.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_shownames.MultiSelect = false;
            dgv_shownames.Columns[0].HeaderCell.Value = "全      名";
            dgv_shownames.Columns[0].Width = 75;
            dgv_shownames.Columns[1].HeaderCell.Value = "推荐原因";
            dgv_shownames.Columns[1].Width = 360;



            //设置一些变量
            tsl_operateinfo.Text = "";

            //设置窗口输入基本选项
            cbb_time.SelectedIndex = 0;
            tb_birthday.Text = System.DateTime.Now.ToString("yyyy-MM-dd");

            //创建用户目录            
            string usersave = inifilepath + "\\userdata";
            // inifilepath may by now point to the documents folder, where createtemppath has
            // already made userdata; a failure here only shows a message and loading goes on.
            if (!Directory.Exists(usersave))
            {
                try
                {
                    Directory.CreateDirectory(usersave);
                }
                catch
                {
                    MessageBox.Show("创建用户目录失败，请联系作者");
                }
            }



            // The help page from getuserhelp fills the baby info browser until mainform_Shown
            // replaces it with saved baby info.
            WriteHtml(getuserhelp(), wb_babyinfoshow);
            gb_babyinfoshow.Text="新用户必读";



            FileVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            
            if (projectparameter.keyword.Length > 0)
            {
                string[] v=FileVersion.Split(new char[]{'.'});
                int major=1;
                try
                {
                    major=Convert.ToInt32(v[0]);
                }
                catch 
                {
                }
                FileVersion = string.Format("{0}.0.0.0", major - 6);
                this.Text = string.Format("quadeto v4.0.0.0");
            }
            else
            {
                this.Text = string.Format("新科技宝宝取名(2012免费版) v{0}", FileVersion);
            }
           
            
        }

        /// <summary>
        /// Creates the program folder and its userdata folder under the user's documents and runs
        /// the same write probe as mainform_Load. It sets path and returns true only when the
        /// probe's value survives a save and reload. On any exception or a failed probe it returns
        /// false and leaves path unchanged.
        /// </summary>
        private bool createtemppath(ref string path)
        {
            try
            {
                //在用户文档下新建保存目录
                string temppath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                temppath += "\\新科技宝宝取名";
                if (!Directory.Exists(temppath))
                {
                    Directory.CreateDirectory(temppath);
                }

                //用户数据目录
                string usertemppath = temppath + "\\userdata";
                if (!Directory.Exists(usertemppath))
                {
                    Directory.CreateDirectory(usertemppath);
                }

                // The probe uses its own project_parameter, so a failed write test does not change
                // the main settings.
                project_parameter testprojectparameter=new project_parameter();
                testprojectparameter.loadinifile(temppath);
                testprojectparameter.checksavesuc = 1;
                testprojectparameter.saveinifile();
                testprojectparameter.loadinifile(temppath);
                if (testprojectparameter.checksavesuc == 1)
                {
                    path = temppath;
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs once the window is visible: the modal loading dialog first, then the title and tabs
        /// chosen by usestyle, the surname prompt, the notice, the closeprogram check and the
        /// first-run video. After that it sets the combo box defaults, starts both threads,
        /// restores the saved selections for the surname and shows any saved baby info.
        /// </summary>
        private void mainform_Shown(object sender, EventArgs e)
        {
            //1)判断权限，初始化给参数 2）加载文件，显示打分控件
            new babygetname.form_loadprogram() { main = this }.ShowDialog(); //当前线程 new线程

            // Both branches hide 注册ToolStripMenuItem; the licensed branch uses the same major
            // minus 6 version text as mainform_Load, and the other branch removes the author
            // critique tab.
            FileVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if (usestyle == 1)
            {
                string[] v = FileVersion.Split(new char[] { '.' });
                int major = 1;
                try
                {
                    major = Convert.ToInt32(v[0]);
                }
                catch
                {
                }
                FileVersion = string.Format("{0}.0.0.0", major - 6);
                this.Text = string.Format("quadeto v4.0.0.0");
                注册ToolStripMenuItem.Visible=false;
            }
            else
            {
                this.Text = string.Format("新科技宝宝取名 v{0}", FileVersion);
                tb_estimate_show.TabPages.Remove(tp_authorcritique);
                注册ToolStripMenuItem.Visible = false;
            }

            // The surname is asked for only while it is empty, and it is saved at once, because it
            // also names the file of saved selections used below.
            if (projectparameter.surname == "")
            {
                form_get_surname form = new form_get_surname();
                form.main = this;
                form.ShowDialog();
                projectparameter.surname = form.surname;
                projectparameter.saveinifile();
            }

            // The notice shows on every start while showknows is 1; ticking noshow in the dialog
            // sets it to 0 for good.
            if (projectparameter.showknows == 1)
            {
                form_shortknows form = new form_shortknows();                
                form.ShowDialog();
                if (form.noshow)
                {
                    projectparameter.showknows = 0;
                }
                else
                {
                    projectparameter.showknows = 1;
                }
                projectparameter.saveinifile();
            }

            if (closeprogram) this.Close();

            // runtime counts launches: the video shows only when it is 0, and the value is then
            // raised and saved; the reporting thread also raises it in memory every two minutes
            // after its first request.
            if (projectparameter.runtime == 0)
            {
                form_htmlvideoshow form = new form_htmlvideoshow();
                form.ShowDialog();
            }
            projectparameter.runtime++;
            projectparameter.saveinifile();



            tb_selectname_surname.Text = projectparameter.surname;


            // The four default indexes below are set while showclickchange is false.
            showclickchange = false;

            cbb_first_bihua.SelectedIndex = 0;
            cbb_second_bihua.SelectedIndex = 0;
            cbb_namelength.SelectedIndex = 0;
            cbb_select_publicity.SelectedIndex = 0;

            showclickchange = true;

            //启动后台线程，开启播放名字线程，取名
            Thread playname = new Thread(readthread);
            // Runs the playback loop at the highest thread priority.
            playname.Priority = ThreadPriority.Highest;
            playname.Start();

            // Starts the reporting loop of countusernamethread, which also carries the expiry
            // check against the fetched time.
            Thread countusername = new Thread(countusernamethread);
            countusername.Start();


            //自动恢复前次的选择 2013/1/19
            try
            {
                // Each surname has its own file, userdata\<surname>.user under inifilepath. The
                // same saved names fill both the reserve list and the waiting list. Any exception
                // drops the rest of the restore with no message, so the lists can be left partly
                // filled.
                string userselectsavepath = string.Format("{0}\\userdata\\{1}.user", inifilepath, projectparameter.surname);
                if (File.Exists(userselectsavepath))
                {
                    userselect.loadfromfile_Compress(userselectsavepath);
                    lb_selectname_reserve.Items.Clear();
                    lb_selectname_reserve.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
                    lb_waitselect.Items.Clear();
                    lb_waitselect.Items.AddRange(userselect.shownamelist(projectparameter.surname).ToArray());
                    lb_nolike.Items.Clear();
                    lb_nolike.Items.AddRange(userselect.shownolike().ToArray());

                    //生成requirelist
                    if (lb_nolike.Items.Count > 0)
                    {
                        // Every disliked entry is joined into one string with no separator, so
                        // entries 刚 and 强 give "刚强" for the requirement named 不喜字列表.
                        string temp = "";
                        for (int i = 0; i < lb_nolike.Items.Count; i++)
                        {
                            temp += lb_nolike.Items[i].ToString();
                        }
                        requirelists.change("不喜字列表", true, 0, 22, temp, "");
                    }
                }
            }
            catch
            {
            }

            // Called directly with null sender and args, so that handler must not use either one.
            btn_selectname_init_Click(null, null);


            //判断是否有宝宝信息保存，有的话直接调入，过滤自动显示
            if (projectparameter.babyinfo == 1)
            {
                // babyinfo was loaded in initform and the flag is still 1 only if that load
                // worked; the recommendation run starts only when the dialog reports a getnum
                // above 0.
                WriteHtml(babyinfo.outhtml(projectparameter.surname), wb_babyinfoshow);//显示出来
                btn_baby_setting.Text = "修改信息";
                btn_tuijian.Visible = true;
                btn_commentinit.Visible = true;
                btn_babyinfo_init.Visible = true;
                form_tuijian_init form = new form_tuijian_init();
                form.main = this;                
                form.ShowDialog();
                if (form.getnum > 0) btn_tuijian_Click(null, null);
            }
        }

        /// <summary>
        /// Builds a fixed HTML help page whose meta tag declares the gbk charset; the StringBuilder
        /// grows past its starting 1024 characters as needed.
        /// </summary>
        private string getuserhelp()
        {
            StringBuilder info = new StringBuilder(1024);
            info.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head><body>");
            info.Append("<h4>操作提示：</h4>");
            info.Append("<font size=\"3\">");
            info.Append("★新用户请点击左下角“<font color=blue>取名导向</font>”按钮。<br/>");
            info.Append("<hr>");
            info.Append("★“取名导向”能帮你熟悉取名流程。<br/>");
            info.Append("<hr>");
            info.Append("★左上角“自助取名”：自定义取名条件，适合中高级用户,更多选择。<br/>");
            info.Append("<hr>");
            info.Append("★“名字评估”：输入名字进行打分评估<br/>");
            info.Append("<hr>");
            info.Append("★“生日分析”：换算八字等<br/>");
            info.Append("<hr>");
            info.Append("★<b>如按辈份取名</b>：自助取名->单字删选->首字->锁定<br/>");
            info.Append("<hr>");
            info.Append("<h4>自助取名功能介绍：</h4>");
            info.Append("<b>常规删选</b>：诗词，使用频率，关联父母等。<br/>");
            info.Append("<b>八字删选</b>：五行选用和忌用等。<br/>");
            info.Append("<b>包含删选</b>：喜欢字和部首，忌讳字和部首等。<br/>");
            info.Append("<b>单字删选</b>：首字及次字锁定，笔画选择等。<br/>");
            info.Append("<b>父母祝福</b>：祝福选择。<br/>");
            info.Append("<hr>");

            info.Append("<h5>欢迎您提供意见</h5>");
            info.Append("</font>");
            info.Append("</body></html>");

            return info.ToString();
        }

        /// <summary>
        /// The first pass sends a report and reads the reply as a GBK (code page 936) date; if that
        /// fails it falls back to a time taken from the web. A parsed time is saved as nowtime, and
        /// a time more than 10 days past musetupdatetime shows a message, opens the site and exits.
        /// Later passes, every two minutes, raise runtime and send the report, ignoring the reply.
        /// An exception outside the inner try blocks ends the thread silently.
        /// </summary>
        private void countusernamethread()
        {
            try
            {
                // The mark is copied once, so every report from this thread sends the value
                // computermark had when the thread began.
                string localcomputermark = computermark;

                belnelix_http re = new belnelix_http();
                int num = 0;
                
                //获取系统版本
                Version os_version = System.Environment.OSVersion.Version;
                string os_name = "";
                // Known pairs get a short name; any other pair is sent as major-minor, so 6.3
                // gives "6-3" and 10.0 gives "10-0".
                if (os_version.Major == 5 && os_version.Minor == 1)
                {
                    os_name = "WinXP";
                }
                else if (os_version.Major == 6 && os_version.Minor == 0)
                {
                    os_name = "WinVista";
                }
                else if (os_version.Major == 6 && os_version.Minor == 1)
                {
                    os_name = "Win7";
                }
                else if (os_version.Major == 6 && os_version.Minor == 2)
                {
                    os_name = "Win8";
                }
                else if (os_version.Major == 5 && os_version.Minor == 0)
                {
                    os_name = "Win2000";
                }
                else if (os_version.Major == 5 && os_version.Minor == 2)
                {
                    os_name = "Win2003";
                }
                else
                {
                    os_name = string.Format("{0}-{1}", os_version.Major, os_version.Minor);
                }




                string version=System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

                while (true)
                {
                    if (num == 0)
                    {
                        num++;
                        string time = "";      
                        // Placeholder 6 is the host and 7 the launch count; the rest follow the
                        // argument order, so canuse 200 and totuse 512 appear as memory=200_512.
                        string url = string.Format("http://{6}:8080/update?computermark={0}&error={1}&edition={2}&ios={3}&memory={4}_{5}&runtime={7}", 
                            localcomputermark,saveerror,version,os_name,canuse,totuse,serverip,projectparameter.runtime);
                        re.initurl(url);
                        if (re.autodownload())
                        {
                            try
                            {
                                // The body must be a whole date string in GBK text; anything that
                                // does not parse leaves time empty and leads to the web-time
                                // fallback.
                                time = Convert.ToDateTime(Encoding.GetEncoding(936).GetString(re.htmlcontent)).ToString();
                            }
                            catch
                            {
                                time = "";
                            }
                        }
                        if (time != "")
                        {
                            try
                            {
                                projectparameter.nowtime = time;
                                projectparameter.saveinifile();

                                // Saved before it is checked, so initform sees it on the next
                                // start: a time 11 days past musetupdatetime exits now, and one 9
                                // days past goes on for now but is stopped by initform at the next
                                // launch.
                                if (Convert.ToDateTime(projectparameter.nowtime) > musetupdatetime.AddDays(10))
                                {
                                    MessageBox.Show("版本过期，http://www.babyname.example下载最新版");
                                    try { System.Diagnostics.Process.Start("http://www.babyname.example"); }
                                    catch { MessageBox.Show("打开官网失败,请手动至http://www.babyname.example"); }
                                    // Environment.Exit ends the whole process from this worker
                                    // thread, playback thread included.
                                    Environment.Exit(0);
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            string inettime = get_internet_time_fromhtml.gettimefromhtml();
                            if (inettime != null)
                            {
                                try
                                {
                                    projectparameter.nowtime = Convert.ToDateTime(inettime).ToString();
                                    projectparameter.saveinifile();

                                    if (Convert.ToDateTime(projectparameter.nowtime) > musetupdatetime.AddDays(10))
                                    {
                                        MessageBox.Show("版本过期，请下载最新版");
                                        try { System.Diagnostics.Process.Start("http://www.babyname.example"); }
                                        catch { MessageBox.Show("打开失败"); }

                                        Environment.Exit(0);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        num++;
                        // Raised only in memory here; it reaches the ini only when some other step
                        // next calls saveinifile.
                        projectparameter.runtime++;
                        string url = string.Format("http://{6}:8080/update?computermark={0}&error={1}&edition={2}&ios={3}&memory={4}_{5}&runtime={7}",
                            localcomputermark, saveerror, version, os_name, canuse, totuse, serverip,projectparameter.runtime);
                        re.initurl(url);
                        re.autodownload();
                    }

                    // 120000 ms is two minutes between reports.
                    Thread.Sleep(120000);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works out the machine mark and license state, checks the stored time, then loads the
        /// data files in a fixed order, builds requirelists and loads any saved baby info. A
        /// missing or unreadable file shows a message and calls Close. An expired stored time
        /// returns before any file is read.
        /// </summary>
        public void initform()
        {
            #region 检测机器码，保存文件到公开目录

            //win7权限
            //自己获取computermark
            try
            {
                computermark = belnelix_user_code.GetCPUMD5();
            }
            catch
            {
                computermark = "MMMMMMMMMJ";
            }



            //保存的验证不影响运行
            if (projectparameter.keyword.Length == 20)
            {
                // A keyword counts only when it has 20 characters and checknamekeyword returns
                // zero or more for this machine's mark; otherwise usestyle stays 0.
                if (belnelix_user_code.checknamekeyword(projectparameter.keyword, computermark) >= 0)
                {
                    //合法继续执行
                    usestyle = 1;
                }
            }
            #endregion


            DateTime calctime;
            if (projectparameter.nowtime.Length != 0)
            {
                try
                {
                    calctime = Convert.ToDateTime(projectparameter.nowtime);
                    // A stored time after musetupdatetime sets closeprogram; a time within 10 days
                    // before it only advises an update, so a time 20 days before it shows nothing,
                    // and a nowtime that does not parse is ignored.
                    if (calctime > musetupdatetime)
                    {
                        MessageBox.Show("版本过期，请下载最新版");
                        try { System.Diagnostics.Process.Start("http://www.babyname.example"); }
                        catch { MessageBox.Show("打开失败"); }

                        closeprogram = true;
                    }
                    else if((musetupdatetime-calctime).TotalDays<10)
                    {
                        MessageBox.Show("版本有更新，建议下载最新版");
                        try { System.Diagnostics.Process.Start("http://www.babyname.example"); }
                        catch { MessageBox.Show("打开失败"); }
                    }
                }
                catch
                {
                }
            }

            // Stops before any data file is read when the stored time is past the cutoff;
            // mainform_Shown closes the window later.
            if(closeprogram)return;

            //加载各个参数
            string filepath;

            // The files load in this order: dictionary, words, names, blessings, famous people,
            // sounds and stars, each under exefilepath\data.
            filepath = exefilepath + "\\data\\dictinfo.data";
            if(!File.Exists(filepath))
            {
                MessageBox.Show("字典文件不存在!");
                this.Close();
            }
            else
            {
                if (!localdict.loadfromfile_Compress(filepath))
                {
                    MessageBox.Show("字典文件加载错误!");
                    this.Close();
                }
            }

            try
            {
                // Forces a collection between the large loads.
                GC.Collect();
            }
            catch
            {
            }


            filepath = exefilepath + "\\data\\word.data";
            if (!File.Exists(filepath))
            {
                MessageBox.Show("词典文件不存在!");
                this.Close();
            }
            else
            {
                if (!words.loadfromfile_Compress(filepath))
                {
                    MessageBox.Show("词典文件加载错误!");
                    this.Close();
                }
            }

            filepath = exefilepath + "\\data\\names.data";
            if (!File.Exists(filepath))
            {
                MessageBox.Show("名字文件不存在!");
                this.Close();
            }
            else
            {
                if (!localnames.loadfromfile_Compress(filepath))
                {
                    MessageBox.Show("名字文件加载错误!");
                    this.Close();
                }
            }

            try
            {
                GC.Collect();
            }
            catch
            {
            }

            filepath = exefilepath + "\\data\\blessing.data";
            if (!File.Exists(filepath))
            {
                MessageBox.Show("祝福词文件不存在!");
                this.Close();
            }
            else
            {
                if (!blessing_list.loadfromfile_Compress(filepath))
                {
                    MessageBox.Show("祝福词文件加载错误!");
                    this.Close();
                }
            }

            filepath = exefilepath + "\\data\\famous.data";
            if (!File.Exists(filepath))
            {
                MessageBox.Show("名人文件不存在!");
                this.Close();
            }
            else
            {
                if (!famouslist.loadfromfile_Compress(filepath))
                {
                    MessageBox.Show("名人文件加载错误!");
                    this.Close();
                }
            }

            try
            {
                GC.Collect();
            }
            catch
            {
            }

            filepath = exefilepath + "\\data\\dictsound.data";
            if (!File.Exists(filepath))
            {
                MessageBox.Show("发音文件不存在!");
                this.Close();
            }
            else
            {
                if (!dictsound_list.loadfromfile_Compress(filepath))
                {
                    MessageBox.Show("发音文件加载错误!");
                    this.Close();
                }
            }

            filepath = exefilepath + "\\data\\star.data";
            if (!File.Exists(filepath))
            {
                MessageBox.Show("星座文件不存在!");
                this.Close();
            }
            else
            {
                // The stars constructor takes the path itself and reports no load result, unlike
                // the files above.
                starlist = new stars(filepath);
            }
            try
            {
                GC.Collect();
            }
            catch
            {
            }

            //requirelist初始化
            requirelists = new requirelist(localdict);


            //加载保存的宝宝资料
            if (projectparameter.babyinfo == 1)
            {
                // Loaded only when the flag says baby info was saved; if the file is missing or
                // fails to load, the flag is reset to 0 and saved, so mainform_Shown skips the
                // baby info display.
                filepath = inifilepath + "\\userdata\\babyinfo.data";                
                bool babyloadsuc = false;
                if (File.Exists(filepath))
                {
                    babyloadsuc = babyinfo.loadfromfile_Compress(filepath);
                }
                if (!babyloadsuc)
                {
                    babyinfo = new babyname_babyinfo();
                    projectparameter.babyinfo = 0;
                    projectparameter.saveinifile();
                }
            }

        }

        #endregion
        #region 输入框实现
        /// <summary>
        /// Builds a small modal dialog with the default text selected. It returns the text when OK
        /// is chosen, with Enter also counting as OK through AcceptButton. Cancel or closing the
        /// window returns null, and the form is disposed either way.
        /// </summary>
        private static string InputBox(string Caption, string Hint, string Default)
        {
            Form iForm = new Form();
            iForm.MinimizeBox = false;
            iForm.MaximizeBox = false;
            iForm.StartPosition = FormStartPosition.CenterScreen;
            iForm.Width = 220;
            iForm.Height = 150;
            iForm.Text = Caption;
            Label iLabel = new Label();
            iLabel.Text = Hint;
            iLabel.Left = 10;
            iLabel.Top = 20;
            iLabel.Parent = iForm;
            iLabel.AutoSize = true;
            TextBox iTextBox = new TextBox();
            iTextBox.Left = 30;
            iTextBox.Top = 45;
            iTextBox.Width = 160;
            iTextBox.Parent = iForm;
            iTextBox.Text = Default;
            iTextBox.SelectAll();
            Button iOK = new Button();
            iOK.Left = 30;
            iOK.Top = 80;
            iOK.Parent = iForm;
            iOK.Text = "确定";
            iForm.AcceptButton = iOK;
            iOK.DialogResult = DialogResult.OK;
            Button iCancel = new Button();
            iCancel.Left = 120;
            iCancel.Top = 80;
            iCancel.Parent = iForm;
            iCancel.Text = "取消";
            iCancel.DialogResult = DialogResult.Cancel;
            try
            {
                if (iForm.ShowDialog() == DialogResult.OK)
                {
                    return iTextBox.Text;
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                iForm.Dispose();
            }
        }
        #endregion

        #region 去除HTML格式


        /// <summary>
        /// Removes one fixed style block, then strips tags and comment markers, then decodes a few
        /// named and numeric entities. Because &amp;amp; is decoded before &amp;lt;, "&amp;amp;lt;"
        /// turns into "&amp;lt;" and then into "&lt;". A null input makes Regex.Replace throw, and
        /// an empty input still returns the fixed line appended at the end.
        /// </summary>
        public static string RemoveSpaceHtmlTag(string Input)
        {
            string temp = Input;
            temp = Regex.Replace(temp, @"<style type=""text/css"">.licolorone{background:#e4e6ea; }.licolortwo{background:#FFFFFF;}</style>", "", RegexOptions.IgnoreCase);
            // Needs at least one character between the brackets, so "<>" is left alone, and a tag
            // is taken to end at its first ">".
            temp = Regex.Replace(temp, "<(.[^>]*)>", "", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "-->", "", RegexOptions.IgnoreCase);
            // "." does not match a line break, so this removes an unclosed comment from its start
            // only to the end of that line.
            temp = Regex.Replace(temp, "<!--.*", "", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(quot|#34);", "\"", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(amp|#38);", "&", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(lt|#60);", "<", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(gt|#62);", ">", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(nbsp|#160);", " ", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(iexcl|#161);", "\xa1", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(cent|#162);", "\xa2", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(pound|#163);", "\xa3", RegexOptions.IgnoreCase);
            temp = Regex.Replace(temp, "&(copy|#169);", "\xa9", RegexOptions.IgnoreCase);
            // Any numeric entity not decoded above is dropped, for example "&#8212;" becomes
            // nothing.
            temp = Regex.Replace(temp, "&#(\\d+);", "", RegexOptions.IgnoreCase);
            // Every result ends with this fixed line after a line break.
            temp += "\r\n 百度贴吧《新科技宝宝取名》更多选择";
            return temp;
        }
        #endregion
    }
}
