/*
 * Dialog that asks for a new computer group name and adds it through ESECCrmi.ComputerGroups. OK
 * stays disabled until the trimmed text is non-empty. On OK the name is checked for duplicates
 * inside a Begin/Commit transaction. GetGroupName returns the trimmed name only after a successful
 * add, and an empty string otherwise.
 */
using System;
using System.Windows.Forms;

namespace Computers
{
    public partial class AddGroup : Form
    {
        private string groupName;
        public AddGroup()
        {
            InitializeComponent();
            groupName = "";
            btnOk.Enabled = false;
            this.ActiveControl = textBox1;
        }

        public string GetGroupName()
        {
            return groupName;
        }
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (textBox1.Text.Trim().Length > 0)
                btnOk.Enabled = true;
            else
                btnOk.Enabled = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ESECCrmi.ComputerGroups computerGroups = new ESECCrmi.ComputerGroups();

            computerGroups.Begin();

            // A non-empty result means the name is already taken, so the transaction is cancelled
            // and DialogResult None keeps the dialog open for another try.
            if (computerGroups.GroupNameExists(textBox1.Text.Trim()) != "")
            {
                MessageBox.Show(Properties.Resources.GroupExists, Properties.Resources.GroupExistsShort);
                computerGroups.Cancel();
                textBox1.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            groupName = textBox1.Text.Trim();

            computerGroups.AddGroup(groupName);

            computerGroups.Commit();
            this.DialogResult = DialogResult.OK;
        }
    }
}
