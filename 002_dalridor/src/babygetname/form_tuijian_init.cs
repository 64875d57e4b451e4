using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Builds main.recommendname for the baby info and reports how many names it found.
    /// </summary>
    public class form_tuijian_init : Form
    {
        public mainform main;
        public int getnum = 0;
    }
}
