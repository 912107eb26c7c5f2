/*
 * Starts the comparison drop-down on its first item. When the user closes the window, it is hidden
 * instead, so the form and its settings stay for the next showing.
 */
using System.Windows.Forms;

namespace Hamqusharot
{
    public partial class OptionsForm : Form
    {
        public OptionsForm()
        {
            InitializeComponent();
            cbWordLetterRun.SelectedIndex = 0;
        }

        private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
