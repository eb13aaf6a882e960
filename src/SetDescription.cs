/*
 * Dialog prefilled with a description; GetDescription returns the text untrimmed, and OK accepts
 * even empty text.
 */
using System.Windows.Forms;

namespace Computers
{
    public partial class SetDescription : Form
    {
        public SetDescription(string description)
        {
            InitializeComponent();
            textBoxDescription.Text = description;
            this.ActiveControl = textBoxDescription;
        }

        public string GetDescription()
        {
            return textBoxDescription.Text;
        }
    }
}
