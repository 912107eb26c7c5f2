/*
 * A dialog whose title and label can be set when it is built. The OK and Cancel buttons set its
 * dialog result.
 */
using System.Windows.Forms;

namespace Hamqusharot
{
    public partial class TryAgainForm : Form
    {
        public TryAgainForm()
        {
            InitializeComponent();
        }

        public TryAgainForm(string pTitle, string pLabel) : this()
        {
            Text = pTitle;
            lblStartFrom.Text = pLabel;
        }
    }
}
