using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// The naming knowledge by topic.
    /// </summary>
    public class form_knowledge : Form
    {
        public string exefilepath = "";
    }
}
