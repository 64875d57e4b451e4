using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The baby-info wizard: one page per step of babyinfo.changeoperate.
    /// </summary>
    public class form_change_babyinfo : Form
    {
        public mainform main;
        public dalridor.babyname_babyinfo babyinfo;
        public bool operatesuc = false;
    }
}
