/*
 * Property page that shows and edits the logon credentials of computers held in ExtComputers.
 * These are either the GUIDs passed in or, when that list is null, every computer whose GroupGuid
 * matches the group, where an empty group means all. On load, LoadCredentials reads the values in
 * a Begin/Cancel pass and fills the controls. The Apply button doubles as the change flag, and
 * SaveData writes only while it is enabled, giving every selected computer the same inherit flag,
 * user name and encrypted password inside Begin/Commit. ExtComputers must be assigned before the
 * page loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonUtils;
using CommonUtils.PropertyPage;

namespace Computers
{
    public partial class LogonCredentialsProperty : PropertyPageBase
    {
        private ESECCrmi.PolicySettings policySettings = null;
        private string groupGuid = null;
        private List<string> computerList = null;
        private ESECCrmi.Computers extComputers = null;

        /// <summary>
        /// With computerGuids null, both load and save scan all computers and filter them by group;
        /// otherwise the group is not consulted.
        /// </summary>
        public LogonCredentialsProperty(string group, List<string> computerGuids)
        {
            InitializeComponent();
            groupGuid = group;
            computerList = computerGuids;
        }

        public ESECCrmi.PolicySettings MyPolicySettings
        {
            get
            {
                return policySettings;
            }
            set { policySettings = value; }
        }

        public ESECCrmi.Computers ExtComputers
        {
            get { return extComputers; }
            set { extComputers = value; }
        }


        private void LogonCredentialsProperty_Load(object sender, EventArgs e)
        {
            LoadCredentials();
            // Cleared after loading so that the values just read do not count as a change.
            IsDirty = false;

            ESECCrmi.Branding objBranding = new ESECCrmi.Branding();
            // Fills the product name into the inherit option's caption by replacing the
            // [PRODUCT_NAME] token.
            rbInherit.Text = rbInherit.Text.Replace("[PRODUCT_NAME]", objBranding.GetProperty("ProductNameShort"));
        }

        private void rbSpecified_CheckedChanged(object sender, EventArgs e)
        {
            ToggleEditors();
            btnApply.Enabled = true;

        }
        private void rbInherit_CheckedChanged(object sender, EventArgs e)
        {
            ToggleEditors();
            btnApply.Enabled = true;
        }

        /// <summary>
        /// The user name and password controls are usable only while the specified-credentials
        /// option is checked.
        /// </summary>
        private void ToggleEditors()
        {
            lbUserName.Enabled = rbSpecified.Checked;
            lbPassword.Enabled = rbSpecified.Checked;
            edPassword.Enabled = rbSpecified.Checked;
            edUserName.Enabled = rbSpecified.Checked;
        }

        private bool LogonCredentialsProperty_ValidateData()
        {
            return FormIsValid();
        }

        private void LogonCredentialsProperty_SaveData(bool isNew, PropertyPageBase sender)
        {
            // Apply being enabled is the only change flag. Any edit, any radio switch and a mixed
            // load turn it on, and a uniform load turns it off.
            if (btnApply.Enabled == true)
                SaveCredentials();
        }

        private bool FormIsValid()
        {
            // Inheriting needs no user name, so nothing else is checked.
            if (rbInherit.Checked == true)
                return true;

            if (edUserName.Text.Equals(""))
            {
                CommonUtils.MsgBox.Show(Properties.Resources.CredentialsUserNameRequired, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            System.Text.RegularExpressions.Regex regUsername = new System.Text.RegularExpressions.Regex(@"[/:*?""<>|,+=;[\]]");

            if (edUserName.Text.Trim() == "" || regUsername.IsMatch(edUserName.Text) == true)
            {
                string strMessage = string.Format(Properties.Resources.CredentialsInvalidUserName, edUserName.Text);
                CommonUtils.MsgBox.Show(strMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void SaveCredentials()
        {
            ESECCrmi.Computer computer;

            string encryptedPassword = "";

            // An empty box leaves the encrypted value empty, and writing that clears the stored
            // password. The placeholder means the stored password should be kept unchanged.
            if (edPassword.Text != "" && edPassword.Text != "<DummyPassword>")
            {
                ESECCrmi.StockEx objStockEx = new ESECCrmi.StockEx();
                encryptedPassword = objStockEx.SetData(edPassword.Text, "<ENCRYPTION_PASSPHRASE>", "<ENCRYPTION_SALT>", "SHA1", 5, "0123456789012345", 256);
            }

            // All updates happen between Begin and Commit on the shared ExtComputers object.
            extComputers.Begin();

            if (computerList == null)
            {
                for (int i = 0; i < extComputers.GetComputerCount(); i++)
                {
                    computer = extComputers.GetComputerAt(i);

                    if (groupGuid == "" || computer.GroupGuid == groupGuid)
                    {
                        computer.InheritLogonCredentials = rbInherit.Checked ? "1" : "0";
                        computer.LoginUserName = edUserName.Text;
                        // Skipping the write while the placeholder is still shown leaves each
                        // computer's own stored password in place.
                        if (edPassword.Text != "<DummyPassword>")
                            computer.LoginUserPassword = encryptedPassword;
                        extComputers.UpdateComputer(computer);
                    }
                }
            }
            else
            {
                for (int i = 0; i < computerList.Count; i++)
                {
                    // A null result is skipped, so a GUID with no matching computer is ignored.
                    computer = extComputers.GetComputerByGuid(computerList[i]);

                    if (computer != null)
                    {
                        computer.InheritLogonCredentials = rbInherit.Checked ? "1" : "0";
                        computer.LoginUserName = edUserName.Text;
                        if (edPassword.Text != "<DummyPassword>")
                            computer.LoginUserPassword = encryptedPassword;
                        extComputers.UpdateComputer(computer);
                    }
                }
            }

            extComputers.Commit();
        }

        private void LoadCredentials()
        {
            ESECCrmi.Computer computerObj;

            // Tracks the first values seen. An empty user name or password counts as not yet seen
            // and is never compared, while the inherit flag is compared from the second matching
            // computer on.
            bool mixedProps = false;
            bool dataEntered = false;
            string inheritCredentials = "1";
            string userName = "";
            string encryptedPassword = "";

            extComputers.Begin();

            if (computerList == null)
            {
                for (int i = 0; i < extComputers.GetComputerCount(); i++)
                {
                    computerObj = extComputers.GetComputerAt(i);

                    if (groupGuid == "" || computerObj.GroupGuid == groupGuid)
                    {
                        // Any difference ends the scan as mixed. For example, two computers with
                        // user x, one with inherit "1" and one with "0", stop here on the second.
                        if ((userName != "" && userName != computerObj.LoginUserName) ||
                                (encryptedPassword != "" && encryptedPassword != computerObj.LoginUserPassword) ||
                                (dataEntered == true && inheritCredentials != computerObj.InheritLogonCredentials))
                        {
                            mixedProps = true;
                            break;
                        }
                        else
                        {
                            if (userName == "")
                                userName = computerObj.LoginUserName;

                            if (encryptedPassword == "")
                                encryptedPassword = computerObj.LoginUserPassword;

                            inheritCredentials = computerObj.InheritLogonCredentials;
                            dataEntered = true;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < computerList.Count; i++)
                {
                    computerObj = extComputers.GetComputerByGuid(computerList[i]);

                    if (computerObj != null)
                    {
                        if ((userName != "" && userName != computerObj.LoginUserName) ||
                            (encryptedPassword != "" && encryptedPassword != computerObj.LoginUserPassword) ||
                            (dataEntered == true && inheritCredentials != computerObj.InheritLogonCredentials))
                        {
                            mixedProps = true;
                            break;
                        }
                        else
                        {
                            if (userName == "")
                                userName = computerObj.LoginUserName;

                            if (encryptedPassword == "")
                                encryptedPassword = computerObj.LoginUserPassword;

                            inheritCredentials = computerObj.InheritLogonCredentials;
                            dataEntered = true;
                        }
                    }
                }
            }

            // This pass only reads, so the transaction is cancelled rather than committed.
            extComputers.Cancel();

            if (mixedProps == true)
            {
                // Mixed values fall back to inherit and leave Apply on, so saving writes that one
                // setting to every computer.
                rbInherit.Checked = true;
                btnApply.Enabled = true;
            }
            else
            {
                rbInherit.Checked = false;

                // Any value other than "0" counts as inherit, including the default "1" when no
                // computer matched.
                if (inheritCredentials != "0")
                    rbInherit.Checked = true;
                else
                {
                    rbInherit.Checked = false;
                    edUserName.Text = userName;

                    // The real password is never shown; the placeholder only signals that one is
                    // stored.
                    if (encryptedPassword != "" && edUserName.Text != "")
                        edPassword.Text = "<DummyPassword>";
                }

                // Must come last, because the radio and text assignments above fire handlers that
                // enable Apply.
                btnApply.Enabled = false;
            }
        }

        private void edUserName_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void edPassword_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
    }
}
