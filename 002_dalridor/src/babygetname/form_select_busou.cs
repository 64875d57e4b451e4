using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Chooses radicals from the dictionary's radicals by strokes.
    /// </summary>
    public class form_select_busou : Form
    {
        public string busou = "";
        public dictlist localdict;
        public bool operatesuc = false;
    }
}
