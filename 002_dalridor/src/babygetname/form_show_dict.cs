using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Looks up a character in the dictionary.
    /// </summary>
    public class form_show_dict : Form
    {
        public dictlist localdict;
        public string exefilepath = "";
    }
}
