using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The poems by period and poet.
    /// </summary>
    public class form_show_poem : Form
    {
        public string exefilepath = "";
    }
}
