/*
 * Dialog for entering one domain name, prefilled only when editing; OK stays disabled until the
 * text has a non-whitespace character, and GetDomain returns the trimmed text.
 */
using System;
using System.Windows.Forms;

namespace Computers
{
    public partial class AddDomain : Form
    {
        public enum DomainActions
        {
            AddNewDomain,
            EditDomain
        }

        public AddDomain(DomainActions action, string domain)
        {
            InitializeComponent();
            if (action == DomainActions.EditDomain)
                textBoxDomain.Text = domain;
            // Runs the check once so OK starts disabled for an empty new entry.
            textBoxDomain_TextChanged(null, null);
            this.ActiveControl = textBoxDomain;
        }

        public string GetDomain()
        {
            return textBoxDomain.Text.Trim();
        }

        private void textBoxDomain_TextChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = textBoxDomain.Text.Trim().Length > 0;
        }
    }
}
