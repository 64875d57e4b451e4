/*
 * Dialog that shows showmessage when it loads. Its close button sets notshownext if the checkbox
 * is ticked, so the caller reads that field after the window closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace quadeto
{
    /// <summary>
    /// w_oncemessageshow.xaml 的交互逻辑
    /// </summary>
    public partial class w_oncemessageshow : Window
    {
        public w_oncemessageshow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 表示是否下次不在显示
        /// </summary>
        public bool notshownext = false;
        /// <summary>
        /// 要显示的消息
        /// </summary>
        public string showmessage = "";

        /// <summary>
        /// Copies the text only once, at load, so showmessage must be set before the window is
        /// shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            tb_content.Text = showmessage;
        }
        /// <summary>
        /// Closing through this mouse handler leaves notshownext unchanged whatever the checkbox
        /// shows.
        /// </summary>
        private void w_close(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            if (cb_noshow.IsChecked == true)
                notshownext = true;
            this.Close();
        }
    }
}
