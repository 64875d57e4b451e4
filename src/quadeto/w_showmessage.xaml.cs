/*
 * Message dialog set up through init before it is shown. On load it fills the title and text,
 * shows the cancel button only when style is nonzero, and applies length as the window height.
 * ifok is true only after OK was clicked; cancel or the close command leave it false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace quadeto
{
    /// <summary>
    /// w_showmessage.xaml 的交互逻辑
    /// </summary>
    public partial class w_showmessage : Window
    {
        String title = "";
        String content = "";
        int style = 0;
        bool returnresult = false;

        /// <summary>
        /// Window height in device-independent units, applied on load, so it must be set before the
        /// window is shown.
        /// </summary>
        public int length = 150;

        public w_showmessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the values; w_message_load copies them into the controls, so calling this
        /// after load has no visible effect.
        /// </summary>
        public void init(string i_title, string i_content, int i_style)
        {
            title = i_title;
            content = i_content;
            style = i_style;
        }

        private void btn_ok(object sender, RoutedEventArgs e)
        {
            returnresult = true;
            this.Close();
        }

        private void w_message_load(object sender, RoutedEventArgs e)
        {
            tb_title.Text = this.title;
            tb_content.Text = this.content;
            if (style == 0)
            {
                btn_cancel.Visibility = Visibility.Collapsed;
            }
            else
            {
                btn_cancel.Visibility = Visibility.Visible;
            }
            this.Height = length;



        }

        private void btn_cancel_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public bool ifok()
        {
            return returnresult;
        }

        /// <summary>
        /// The close command is enabled only while this window is active.
        /// </summary>
        private void CommandBinding_closewindow_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (this.IsActive)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void CommandBinding_closewindow_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Close();
        }
    }
}
