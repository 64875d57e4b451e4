/*
 * Shows pending update details from the main window and lets the user open the update link or stop
 * future hints. main must be set before the window loads, since Window_Loaded reads
 * main.needupdate and closes the window at once when it is null. Ticking cb_noshow before closing
 * sets ifshowupdate to 0 and saves the ini file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

namespace quadeto
{
    /// <summary>
    /// w_updatehint.xaml 的交互逻辑
    /// </summary>
    public partial class w_updatehint : Window
    {
        public w_main main = null;  //主窗口指针

        public w_updatehint()
        {
            InitializeComponent();
        }

        private void w_close(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            if (this.cb_noshow.IsChecked == true)
            {
                this.main.projectvalue.ifshowupdate = 0;
                this.main.projectvalue.saveinifile();
            }
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (main.needupdate != null)
                this.tb_content.Text = main.needupdate.outstr();
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// If starting the URL throws, the URL is shown in a message box so the user can open it by
        /// hand.
        /// </summary>
        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
            if (main.needupdate == null) return;
            try
            {
                System.Diagnostics.Process.Start(main.needupdate.getupdateurl());
            }
            catch
            {
                MessageBox.Show(main.needupdate.getupdateurl());
            }
        }
    }
}
