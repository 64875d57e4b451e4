using System;
using System.Windows.Forms;

namespace babygetname
{
    static class program
    {
        /// <summary>
        /// welravan.exe starts here. STA, because the WebBrowser panes need it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new mainform());
        }
    }
}
