using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The name-details window: dictionary info, estimate, critique, five elements and famous namesakes of one name.
    /// </summary>
    public class shownameinfo : Form
    {
        public string sur = "";
        public string childname = "";
        public mainform main;
        public namelist localnames;
    }
}
