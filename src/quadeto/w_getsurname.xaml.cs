using System.Windows;
using babygetname;

namespace quadeto
{
    /// <summary>
    /// w_getsurname.xaml 的交互逻辑
    /// </summary>
    public partial class w_getsurname : Window
    {
        private string surname = "";
        private dictlist localdict = null;

        public w_getsurname()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before showing the window: current fills the box, localdict filters the input.
        /// </summary>
        public void initwindow(string current, dictlist i_localdict)
        {
            localdict = i_localdict;
            surname = localdict.guolvstring(current);
        }

        /// <summary>
        /// The surname kept by OK: only the characters the dictionary knows. The window does not
        /// close without one, so this is never empty.
        /// </summary>
        public string getsurname()
        {
            return surname;
        }

        private void w_getsurname_load(object sender, RoutedEventArgs e)
        {
            tb_surname.Text = surname;
            tb_surname.Focus();
        }

        private void surname_ok(object sender, RoutedEventArgs e)
        {
            surname = localdict.guolvstring(tb_surname.Text.Trim());
            this.Close();
        }

        /// <summary>
        /// Every way of closing (OK, Alt+F4) is refused while no surname has been given.
        /// </summary>
        private void w_getsurname_closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (surname.Length == 0)
            {
                e.Cancel = true;
                w_showmessage messagewindow = new w_showmessage();
                messagewindow.init("操作说明", "请输入中文姓", 0);
                messagewindow.Owner = this;
                messagewindow.ShowDialog();
                tb_surname.Focus();
            }
        }
    }
}
