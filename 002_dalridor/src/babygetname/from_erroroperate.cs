using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Tells the user that the lists could not be saved, and where.
    /// </summary>
    public class from_erroroperate : Form
    {
        public mainform main;
    }
}
