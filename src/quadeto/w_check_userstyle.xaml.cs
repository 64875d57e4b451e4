/*
 * Runs the activation dialog. projectparameter must be set before the window loads, and the caller
 * reads operatestyle after the window closes. On load, the window derives a machine code from the
 * CPU and closes at once with operatestyle 2 when the stored 20-character keyword already checks
 * out against that code. Otherwise the user submits a 20-character code, which is sent with the
 * machine code and the assembly version to the activation server. A 20-character reply becomes the
 * keyword, is checked locally and is saved to the ini file on success, while any other reply is
 * shown as a message.
 */
using System;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using dalridor;


namespace quadeto
{
    /// <summary>
    /// w_check_userstyle.xaml 的交互逻辑
    /// </summary>
    public partial class w_check_userstyle : Window
    {
        /// <summary>
        /// window_load reads keyword from this object, and a successful activation writes the
        /// keyword and saves it.
        /// </summary>
        public babygetname.project_parameter projectparameter = null; //项目当前系统参数
        public int operatestyle = 0; //返回界面操作的状况。0=cancel，1=try，2=forbid
        /// <summary>
        /// Sent to the server and passed to every local keyword check, so the server and the local
        /// check use the same machine code.
        /// </summary>
        private String cpucode = ""; //本机电脑cpu得到的标识
        public w_check_userstyle()
        {
            InitializeComponent();
        }
        private void window_load(object sender, RoutedEventArgs e)  //界面有个初始化的事件
        {
            cpucode = "";
            try
            {
                cpucode = dalridor.belnelix_user_code.GetCPUMD5();  //得到cpu加密的代码

            }
            catch
            {
                // This fixed fallback keeps the code non-empty, so activation and the keyword
                // check still run when the CPU value cannot be read.
                cpucode = "MMMMMMMMMJ"; //用这个习惯性的字母代表无法获取cpu
            }

            //主程序一开始就应该读取ini文件对激活码的记忆
            if (projectparameter.keyword.Length == 20)
            {
                //成功匹配 关闭界面
                if (dalridor.belnelix_user_code.checknamekeyword(projectparameter.keyword, cpucode) >= 0)
                {
                    operatestyle = 2;   //forbid
                    Close();
                }
            }
            tb_salecode.Focus();
        }    //初试化时候执行的内容
        private void user_register(object sender, RoutedEventArgs e)
        {
            String key = tb_salecode.Text.Trim();
            if (key.Length == 0)
            {
                w_showmessage myshow = new w_showmessage();
                myshow.init("操作提示", "请输入升级码", 0);
                myshow.Owner = this;
                myshow.ShowDialog();
                return;
            }
            // Only trimmed codes of exactly 20 characters reach the server.
            if (key.Length != 20)
            {

                w_showmessage myshow = new w_showmessage();
                myshow.init("操作提示", "升级码错误请重新输入", 0);
                myshow.Owner = this;
                myshow.ShowDialog();
                return;
            }
            // Disabling the button blocks a second request while this one runs; each failure path
            // re-enables it and restores its caption.
            btn_checkcode.IsEnabled = false;
            btn_checkcode.Content = "验证";
            //根据情况主动连接取名网址并进行验证。可直接得到结果，并写到程序参数中去

            //提交激活请求时添加程序的版本号
            String aVersion = "noknow";
            try
            {
                // If reading the version fails, the request still goes out with the placeholder
                // version.
                aVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            }
            catch 
            {

            }
            String aimurl = String.Format("http://www.vendor.example:8080/update?codeinfo={0}&computermark={1}&edition={2}", key, cpucode,aVersion);
            belnelix_http download = new belnelix_http();
            download.initurl(aimurl);
            if(!download.autodownload())
            {
                w_showmessage myshow = new w_showmessage();
                myshow.init("操作提示", "网络连接失败！重试后还不能解决请如下操作。\r\n解决步骤：\r\n1.确保连接互联网。\r\n2.浏览器打开官方网址 http://www.vendor.example。 \r\n3.如果官网打开失败请联系作者，如果能打开，请允许程序访问网络。", 0);
                myshow.Owner = this;
                myshow.ShowDialog();
                btn_checkcode.IsEnabled = true;
                btn_checkcode.Content = "激活"; 
                return;
            }
            else
            {
                // The reply is read as code page 936 text, and its length alone decides whether it
                // is treated as a keyword or as an error code.
                String str = System.Text.Encoding.GetEncoding(936).GetString(download.htmlcontent);
                if (str.Length == 20)  //判断字符串长度为20则合格 否则是出错码
                {
                    projectparameter.keyword = str;
                    // A keyword that fails the local check is cleared again, so nothing is saved
                    // and the dialog stays open.
                    if(dalridor.belnelix_user_code.checknamekeyword(projectparameter.keyword,cpucode)>=0)
                    {
                        operatestyle = 2;   //forbid
                        w_showmessage myshow = new w_showmessage();
                        myshow.init("操作提示", "激活成功。如需导入你在免费版选择的备选名字，可进入《设置》界面操作！", 0);
                        myshow.Owner = this;
                        myshow.ShowDialog(); 
                        projectparameter.saveinifile();
                        Close();
                    }
                    else projectparameter.keyword = "";
                }
                else
                {
                    // Known error codes map to fixed messages, and any other reply is shown as
                    // received.
                    if(str == "error01")
                    {
                        MessageBox.Show("服务器出错!请联系作者");
                    }
                    else if (str == "error02")
                    {
                        MessageBox.Show("升级码不存在");
                    }
                    else if (str == "error03")
                    {
                        MessageBox.Show("升级码已被使用");
                    }
                    else if (str == "error04")
                    {
                        MessageBox.Show("验证未通过");
                    }
                    else 
                    {
                        MessageBox.Show(str);
                    }
                }
                btn_checkcode.IsEnabled = true;
                btn_checkcode.Content = "激活";
            }
        }
        /// <summary>
        /// Opens the shop page through the default handler; if that fails, the address is shown so
        /// it can be opened by hand.
        /// </summary>
        private void opentaobaourl(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://item.taobao.com/item.htm?spm=686.1000925.1000774.8&id=10000000001");
            }
            catch
            {
                System.Windows.MessageBox.Show("自动打开失败,请手动打开http://item.taobao.com/item.htm?spm=686.1000925.1000774.8&id=10000000001");
            }
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// operatestyle 1 tells the caller the user chose the trial, while closing through
        /// btn_cancel_Click leaves it at 0.
        /// </summary>
        private void btn_try_Click(object sender, RoutedEventArgs e)
        {
            operatestyle = 1;
            Close();
        }

        private void opentaobaourl()
        {

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            w_showmessage myshow = new w_showmessage();
            myshow.init("专业版新增权限", "1.更多选择(新增5万候选)\n2.评估包含作者点评\n3.更详细的五行说明\n4.更科学的删选策略\n5.撞天运功能\n6.蛇年宝宝生肖提示\n7.更详尽的宝宝信息输入\n8.全新的展示方式\n9.应用真太阳时间\n10.优化了操作方式\n（激活升级版,一年使用期限！）", 0);
            myshow.length = 260;
            myshow.Owner = this;
            myshow.ShowDialog();
        }
    }
}
