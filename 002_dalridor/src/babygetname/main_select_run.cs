using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Loads the saved candidate list and applies the sex choice; operatesuc false when it must be built anew.
    /// </summary>
    public class main_select_run : Form
    {
        public mainform main;
        public int select = 0;
        public string selectfilename = "";
        public bool operatesuc = false;
    }
}
