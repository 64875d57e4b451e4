using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Builds the candidate list off the UI thread and shows its progress.
    /// </summary>
    public class form_rateprogress : Form
    {
        public int usestyle = 0;
        public selectnamelist allselectname;
        public string surname = "";
    }
}
