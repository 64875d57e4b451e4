/*
 * A dialog that shows a caller-supplied label and starting text, lets the user edit the text, and
 * reports back through public fields. The caller sets inputdes and inputcontent before showing the
 * window, then reads inputsuc and inputcontent after it closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace quadeto
{
	/// <summary>
	/// Interaction logic for w_input_wort.xaml
	/// </summary>
	public partial class w_input_wort : Window
	{
        public bool inputsuc = false;
        public string inputdes = "";
        public string inputcontent = "";

        public w_input_wort()
		{
			this.InitializeComponent();
		}

        private void w_inputword_load(object sender, RoutedEventArgs e)
        {
            tb_inputdes.Text = inputdes;
            tb_inputcontent.Text = inputcontent;
            tb_inputcontent.Focus();
        }
        private void close_input(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void input_ok(object sender, RoutedEventArgs e)
        {
            // Only this path copies the edited text back and sets inputsuc. Closing any other way
            // leaves inputsuc false and inputcontent at the value the caller supplied.
            inputcontent = tb_inputcontent.Text;
            inputsuc = true;
            this.Close();
        }

        private void CommandBinding_closewindow_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The Close command is enabled only while this window is active.
            if (this.IsActive)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void CommandBinding_closewindow_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }
    }//class
}
