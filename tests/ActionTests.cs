/*
 * Drives the Computers page's action handlers end to end. Each test opens a console with its
 * stored data, selects list rows by computer name and invokes a handler by its name, as a click or
 * menu item would. The dialog that handler opens is answered from a callback set up before the
 * call. WaitIdle then lets the page's background work finish. Only after that do the checks read
 * the stored computer record and the list row, whose fields are separated by '|'. Messages shown
 * along the way are collected through AnswerMessages and compared as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Computers;
using Xunit;

namespace Tests
{
    public class ActionTests
    {
        /// <summary>
        /// Turns the combo items into their display strings, so the listed choices can be compared
        /// in order as one string array.
        /// </summary>
        private static string[] Items(ComboBox combo)
        {
            return combo.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        [Fact]
        public void MoveToGroupMovesTheSelectedComputersToTheChosenGroupOrToNone()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                string[] listed = null;
                string preselected = null;
                // Both computers are selected, so the move acts on both, and the dialog's
                // preselection is checked for this pair.
                console.Select("PC-INSTALL", "PC-UPTODATE");
                Ui.OnForm<MoveToGroup>(dialog =>
                {
                    ComboBox groups = Ui.Field<ComboBox>(dialog, "cbProtection");
                    listed = Items(groups);
                    preselected = groups.Text;
                    // Index 2 is "Lab" in the order asserted below: (None), Office, Lab.
                    groups.SelectedIndex = 2;
                    Ui.Field<Button>(dialog, "btnOk").PerformClick();
                });
                console.Call("moveToAnotherGroupTtoolStripMenuItem_Click", null, null);
                console.WaitIdle();
                Assert.Equal(new[] { "(None)", "Office", "Lab" }, listed);
                // With this pair selected, the combo opens on Office.
                Assert.Equal("Office", preselected);
                // Choosing Lab stores group {G2} on the record. The row of the other selected
                // computer shows the name Lab in its third field.
                Assert.Equal("{G2}", console.Stored("PC-INSTALL").GroupGuid);
                Assert.Equal("Lab", console.Row("PC-UPTODATE").Split('|')[2]);

                console.Select("PC-UPDATE");
                // The same dialog is reached through the action link. Index 0, (None), clears the
                // group and leaves an empty GroupGuid.
                Ui.OnForm<MoveToGroup>(dialog =>
                {
                    Ui.Field<ComboBox>(dialog, "cbProtection").SelectedIndex = 0;
                    Ui.Field<Button>(dialog, "btnOk").PerformClick();
                });
                console.Call("actionLinkMoveToGroup_LinkClicked", null, null);
                console.WaitIdle();
                Assert.Equal("", console.Stored("PC-UPDATE").GroupGuid);
            }
        }

        [Fact]
        public void AssignPolicyIsRefusedByTheLicenceCheckAndMovesNothing()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                string[] listed = null;
                string preselected = null;
                List<string> messages = Ui.AnswerMessages();
                console.Select("PC-UPDATE", "PC-SCHEDULED");
                Ui.OnForm<MoveToPolicy>(dialog =>
                {
                    ComboBox policies = Ui.Field<ComboBox>(dialog, "cbProtection");
                    listed = Items(policies);
                    preselected = policies.Text;
                    // Index 1 is Default protection, so the computers would leave Strict, the
                    // policy both selected ones hold.
                    policies.SelectedIndex = 1;
                    Ui.Field<Button>(dialog, "btnOk").PerformClick();
                });
                console.Call("actionLinkAssignPolicy_LinkClicked", null, null);
                console.WaitIdle();
                Assert.Equal(new[] { "(None)", "Default protection", "Strict" }, listed);
                Assert.Equal("Strict", preselected);
                // The licence check answers with one message and the choice is dropped, so both
                // computers keep {P2}.
                Assert.Equal(new[] { "The licence key is not valid.\n\nNo computers can be added." }, messages);
                Assert.Equal("{P2}", console.Stored("PC-UPDATE").PolicyGuid);
                Assert.Equal("{P2}", console.Stored("PC-SCHEDULED").PolicyGuid);
            }
        }

        [Fact]
        public void SetDescriptionStoresTheAliasOfTheOneSelectedComputer()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                console.Select("PC-INSTALL", "PC-UPTODATE");
                // The link is enabled only for a single selection: two rows disable it and one row
                // enables it.
                Assert.False(console.Field<Control>("actionLinkSetDescription").Enabled);
                console.Select("PC-UPTODATE");
                Assert.True(console.Field<Control>("actionLinkSetDescription").Enabled);
                string shown = null;
                Ui.OnForm<SetDescription>(dialog =>
                {
                    TextBox text = Ui.Field<TextBox>(dialog, "textBoxDescription");
                    // Records the alias the dialog opens with, which is "Reception" for
                    // PC-UPTODATE.
                    shown = text.Text;
                    text.Text = "Front desk";
                    Ui.Field<Button>(dialog, "btnOk").PerformClick();
                });
                console.Call("setDescriptionMenuItem_Click", null, null);
                console.WaitIdle();
                Assert.Equal("Reception", shown);
                Assert.Equal("Front desk", console.Stored("PC-UPTODATE").Alias);
                // The new alias goes both to the record and to the row's second field.
                Assert.Equal("Front desk", console.Row("PC-UPTODATE").Split('|')[1]);
            }
        }

        /// <summary>
        /// Opens the logon credentials dialog from the page, runs the action on it and closes it.
        /// </summary>
        private static void Credentials(TestConsole console, string handler, Action<LogonCredentialsProperty> action)
        {
            Ui.OnForm<LogonCredentialsProperty>(dialog =>
            {
                action(dialog);
                // Closes the dialog if the action left it open, so the handler that opened it can
                // return before WaitIdle.
                if (dialog.Visible)
                    dialog.Close();
            });
            console.Call(handler, null, null);
            console.WaitIdle();
        }

        [Fact]
        public void LogonCredentialsAreLoadedValidatedAndStoredWithAnEncryptedPassword()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                List<string> messages = Ui.AnswerMessages();
                // With no Select call yet, the dialog opens on the inherit option with Apply
                // enabled.
                Credentials(console, "logonCredentialsToolStripMenuItem_Click", dialog =>
                {
                    Assert.True(Ui.Field<RadioButton>(dialog, "rbInherit").Checked);
                    Assert.True(Ui.Field<Button>(dialog, "btnApply").Enabled);
                    Assert.Equal("Use the logon credentials of the Management Console service", Ui.Field<RadioButton>(dialog, "rbInherit").Text);
                });

                console.Select("PC-UPDATE", "PC-SCHEDULED");
                Credentials(console, "actionLinkSetLogonCredentials_LinkClicked", dialog =>
                {
                    // PC-UPDATE and PC-SCHEDULED hold specified credentials, so that option is
                    // checked and the stored user name is shown.
                    Assert.True(Ui.Field<RadioButton>(dialog, "rbSpecified").Checked);
                    TextBox user = Ui.Field<TextBox>(dialog, "edUserName");
                    Assert.Equal("lab\\tech", user.Text);
                    Button ok = Ui.Field<Button>(dialog, "btnOK");
                    // Three OK clicks follow. An empty user name and one containing '|' are each
                    // refused with a message, and the dialog stays open. The third click, with a
                    // password, stores the credentials for both computers.
                    user.Text = "";
                    ok.PerformClick();
                    user.Text = "lab|tech";
                    ok.PerformClick();
                    user.Text = "lab\\admin";
                    Ui.Field<TextBox>(dialog, "edPassword").Text = "secret";
                    ok.PerformClick();
                });
                Assert.Equal(new[] { "Enter a user name.", "The user name \"lab|tech\" is not valid." }, messages);
                string password = console.Stored("PC-SCHEDULED").LoginUserPassword;
                Assert.NotEqual("", password);
                Assert.NotEqual("secret", password);
                // The stored password is neither empty nor the typed text. It round-trips through
                // Base64 unchanged, so it is kept as valid Base64 text.
                Assert.Equal(password, Convert.ToBase64String(Convert.FromBase64String(password)));
                // The eighth row field shows the new user name.
                Assert.Equal("lab\\admin", console.Row("PC-UPDATE").Split('|')[7]);

                console.Select("PC-SCHEDULED");
                Credentials(console, "SetLogonCredentialsToolStripMenuItem_Click", dialog =>
                {
                    // The password box shows a placeholder, not the stored value.
                    Assert.Equal("<DummyPassword>", Ui.Field<TextBox>(dialog, "edPassword").Text);
                    Ui.Field<TextBox>(dialog, "edUserName").Text = "lab\\root";
                    Ui.Field<Button>(dialog, "btnApply").PerformClick();
                });
                Assert.Equal("lab\\root", console.Stored("PC-SCHEDULED").LoginUserName);
                // Apply stores the new user name but leaves the encrypted password as it was, so
                // the placeholder never replaces the stored password.
                Assert.Equal(password, console.Stored("PC-SCHEDULED").LoginUserPassword);
                // There are still two messages, so Apply on valid input adds none.
                Assert.Equal(2, messages.Count);
            }
        }

        [Fact]
        public void RemoveDeletesOrMarksForUninstallByTheComputersState()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // Gives one answer per removal call below, used in order: Yes, Yes, then No for
                // the declined removal without uninstall of PC-UPTODATE, then Yes, Yes.
                List<string> messages = Ui.AnswerMessages(DialogResult.Yes, DialogResult.Yes, DialogResult.No, DialogResult.Yes, DialogResult.Yes);
                console.Select("PC-NOPOLICY", "PC-UPTODATE", "PC-INSTALL");
                console.Call("deleteComputersMenuItem_Click", null, null);
                // This is checked before WaitIdle: the action panel is disabled while the removal
                // is still running.
                Assert.False(console.Field<Control>("actionsNavigationPanel1").Enabled);
                console.WaitIdle();
                // PC-NOPOLICY and PC-INSTALL are deleted outright. PC-UPTODATE is kept and marked
                // pending with DeploymentType 1, shown as uninstallation pending in the fifth
                // field and greyed in ControlDark.
                Assert.Null(console.Stored("PC-NOPOLICY"));
                Assert.Null(console.Stored("PC-INSTALL"));
                ESECCrmi.Computer marked = console.Stored("PC-UPTODATE");
                Assert.True(marked.PendingDeployment);
                Assert.Equal(1, marked.DeploymentType);
                Assert.Equal("No (uninstallation pending)", console.Row("PC-UPTODATE").Split('|')[4]);
                int row = console.Rows().FindIndex(r => r.StartsWith("PC-UPTODATE|"));
                Assert.Equal(System.Drawing.SystemColors.ControlDark, console.List.Items[row].ForeColor);

                console.Select("PC-UPDATE");
                console.Call("deleteComputersWithoutUninstallMenuItem_Click", null, null);
                console.WaitIdle();
                Assert.Null(console.Stored("PC-UPDATE"));
                // The first two messages are the same confirmation, one per removal call, even
                // when three computers are selected.
                Assert.Equal(new[] { "Remove the selected computers?", "Remove the selected computers?" }, messages.Take(2));
                ListView activity = console.Field<ListView>("lvMessages");
                // The activity list is virtual, so its rows are read by index up to
                // VirtualListSize. The second column holds the text.
                string[] texts = Enumerable.Range(0, activity.VirtualListSize).Select(i => activity.Items[i].SubItems[1].Text).ToArray();
                Assert.Equal("Computer PC-UPDATE was removed.", texts[0]);
                // The latest removal comes first. The two entries from the first removal are
                // compared in sorted order, so either order passes.
                Assert.Equal(new[] { "Computer PC-INSTALL was removed.", "Computer PC-NOPOLICY was removed." }, texts.Skip(1).Take(2).OrderBy(t => t));
                string log = File.ReadAllText(Path.Combine(console.DataDir, "PolicyLog.xml"));
                // PolicyLog.xml in the data folder gets entries naming policy {P1}, and one for
                // each of PC-UPTODATE and PC-UPDATE.
                Assert.Contains("policy=\"{P1}\"", log);
                Assert.Contains("Computer PC-UPTODATE was removed from the policy.", log);
                Assert.Contains("Computer PC-UPDATE was removed from the policy.", log);

                // Declining a removal without uninstall leaves the next removal uninstalling.
                console.Select("PC-UPTODATE");
                // This removal is declined by the third answer. The following removal still sets
                // DeploymentType 1, so the decline leaves nothing behind.
                console.Call("deleteComputersWithoutUninstallMenuItem_Click", null, null);
                console.Select("PC-UPTODATE");
                console.Call("deleteComputersMenuItem_Click", null, null);
                console.WaitIdle();
                Assert.Equal(1, console.Stored("PC-UPTODATE").DeploymentType);

                // A computer that another page removed meanwhile: the removal still finishes.
                console.Select("PC-UPTODATE");
                // A second Computers object removes {C1} and commits, so the record vanishes under
                // the page while PC-UPTODATE is still selected.
                ESECCrmi.Computers elsewhere = new ESECCrmi.Computers();
                elsewhere.RemoveComputer("{C1}");
                elsewhere.Commit();
                console.Call("deleteComputersMenuItem_Click", null, null);
                console.WaitIdle();
                // The panel is enabled again and the row is gone, so the removal completed despite
                // the missing record.
                Assert.True(console.Field<Control>("actionsNavigationPanel1").Enabled);
                Assert.DoesNotContain(console.Rows(), r => r.StartsWith("PC-UPTODATE|"));
                // Five messages for five answers: the vanished computer added no error message.
                Assert.Equal(5, messages.Count);
            }
        }
    }
}
