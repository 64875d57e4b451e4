using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The five dragon-year naming choices.
    /// </summary>
    public class form_year_select : Form
    {
        public bool selectok = false;
        public int select = 0;
    }
}
