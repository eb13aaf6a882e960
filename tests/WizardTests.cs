/*
 * xUnit tests that drive the AddComputers wizard through TestConsole and the Ui helpers: they type
 * entries, click buttons, answer child dialogs and read back its virtual list. Because ShowDialog
 * blocks, each test gathers values inside the action that Wizard passes in and asserts only after
 * the dialog has closed. Ui.AnswerMessages returns a list that is compared with the exact message
 * texts the wizard and page show. The tests cover validation, ordering and duplicates, import on a
 * worker thread, licence refusals, and adding computers through the select and domain dialogs.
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
    public class WizardTests
    {
        /// <summary>
        /// Expected message box texts, compared verbatim against what Ui.AnswerMessages records.
        /// </summary>
        private const string Invalid = "Enter a valid computer name or IP address.";
        private const string InvalidRange = "Enter a valid IP range: both addresses in one network, the first not above the last (for example 192.168.0.1-192.168.0.20).";
        private const string Refused = "The licence key is not valid.\n\nNo computers can be added.";

        /// <summary>
        /// Opens the wizard as the page does after its licence check, runs the action on it, and
        /// cancels it if it is still open.
        /// </summary>
        private static void Wizard(TestConsole console, Action<AddComputers> action, bool policyFlow = false)
        {
            // The fields are filled from the console page before ShowDialog, because the wizard
            // reads them as it opens.
            AddComputers wizard = new AddComputers();
            wizard.PoliciesLogging = console.Field<CommonUtils.PoliciesLogging>("policiesLogging");
            wizard.ComputersObj = console.Page.CrmiComputers;
            wizard.PolicyGuid = new ESECCrmi.Settings.AutoProtectSettings().GetProperty("DefaultPolicy");
            wizard.GroupGuid = console.Tree.SelectedNode.Tag.ToString();
            // The policy flow turns policy selection on and presets PC-NEW as the chosen computer,
            // so a test can pick a policy and press Next without adding anything first.
            if (policyFlow)
            {
                wizard.NoPolicySelection = false;
                wizard.SelectedComputers = new List<string> { "PC-NEW" };
            }
            // The handler must be registered before ShowDialog, which blocks until the form
            // closes. Pressing Cancel afterwards makes sure ShowDialog returns even when the
            // action left the wizard open.
            Ui.OnForm<AddComputers>(dialog =>
            {
                action(dialog);
                if (dialog.Visible)
                    Ui.Find<Button>(dialog, b => b.Text == "Cancel").PerformClick();
            });
            wizard.ShowDialog(console.Window);
        }

        private static void Add(AddComputers wizard, string text)
        {
            Ui.Field<TextBox>(wizard, "edComputer").Text = text;
            Ui.Field<Button>(wizard, "btnAdd").PerformClick();
        }

        private static string[] Listed(AddComputers wizard)
        {
            ListView list = Ui.Field<ListView>(wizard, "lvComputers");
            // The list is virtual, so items are read one index at a time up to VirtualListSize
            // rather than by enumerating Items.
            return Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text).ToArray();
        }

        [Fact]
        public void WizardListsNamesAddressesAndRangesOnceAndRemovesTheSelected()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                List<string[]> lists = new List<string[]>();
                // Each flag starts at the opposite of its expected value, so the asserts fail if
                // the action never runs.
                bool nextBefore = true, nextAfter = false, removeWithout = true, removeWith = false;
                Wizard(console, wizard =>
                {
                    CommonUtils.Wizard.Wizard steps = Ui.Field<CommonUtils.Wizard.Wizard>(wizard, "wizard1");
                    ListView list = Ui.Field<ListView>(wizard, "lvComputers");
                    nextBefore = steps.NextEnabled;
                    Add(wizard, "PC-B");
                    // Re-adding the same name in lower case through the accept button adds
                    // nothing: lists[0] holds PC-B only once, in its first spelling.
                    Ui.Field<TextBox>(wizard, "edComputer").Text = "pc-b";
                    wizard.AcceptButton.PerformClick();
                    Add(wizard, "10.0.0.5");
                    Add(wizard, "10.0.0.7-10.0.0.9");
                    Add(wizard, "pc-a.corp");
                    nextAfter = steps.NextEnabled;
                    removeWithout = Ui.Field<Button>(wizard, "btnRemove").Enabled;
                    lists.Add(Listed(wizard));
                    // Selecting index 0 picks 10.0.0.5. The pump lets the selection event run so
                    // that Remove becomes enabled.
                    list.SelectedIndices.Add(0);
                    Ui.Pump();
                    removeWith = Ui.Field<Button>(wizard, "btnRemove").Enabled;
                    Ui.Field<Button>(wizard, "btnRemove").PerformClick();
                    list.SelectedIndices.Clear();
                    list.SelectedIndices.Add(1);
                    Ui.Call(wizard, "lvComputers_KeyUp", list, new KeyEventArgs(Keys.Delete));
                    lists.Add(Listed(wizard));
                    // Clicking the column reverses the ascending order, which gives lists[2].
                    Ui.Call(wizard, "lvComputers_ColumnClick", list, new ColumnClickEventArgs(0));
                    lists.Add(Listed(wizard));
                });
                Assert.False(nextBefore);
                Assert.True(nextAfter);
                Assert.False(removeWithout);
                Assert.True(removeWith);
                Assert.Equal(new[] { "10.0.0.5", "10.0.0.7", "10.0.0.8", "10.0.0.9", "pc-a.corp", "PC-B" }, lists[0]);
                Assert.Equal(new[] { "10.0.0.7", "10.0.0.9", "pc-a.corp", "PC-B" }, lists[1]);
                Assert.Equal(new[] { "PC-B", "pc-a.corp", "10.0.0.9", "10.0.0.7" }, lists[2]);
            }
        }

        [Fact]
        public void InvalidNamesAddressesAndRangesAreRefused()
        {
            int lastByte;
            string ipBase;
            // Surrounding spaces are ignored. The result is split into the first three parts with
            // their dots, "192.168.1.", and the last byte, 254.
            Assert.True(AddComputers.IsValidIP(" 192.168.1.254 ", out ipBase, out lastByte, true));
            Assert.Equal("192.168.1.", ipBase);
            Assert.Equal(254, lastByte);
            // Refused inputs: a first byte of 0 or 255, a middle byte over 255, a last byte of 0
            // or 255, three parts, a letter, and an empty string.
            foreach (string address in new[] { "0.1.1.1", "255.1.1.1", "1.256.1.1", "1.1.256.1", "1.1.1.0", "1.1.1.255", "1.1.1", "1.a.1.1", "" })
                Assert.False(AddComputers.IsValidIP(address, out ipBase, out lastByte, true), address);
            using (TestConsole console = new TestConsole().Open())
            {
                List<string> messages = Ui.AnswerMessages();
                string[] listed = null;
                Wizard(console, wizard =>
                {
                    foreach (string entry in new[] { "12345", "a.b.c", "my pc", "pc#1", ".corp", "pc.", "10.0.0.300", "10.0.0.99999", "a.0.0.1-10.0.0.5",
                        "10.0.0.5-10.0.1.9", "10.0.0.9-10.0.0.5" })
                        Add(wizard, entry);
                    listed = Listed(wizard);
                });
                Assert.Empty(listed);
                Assert.Equal(Enumerable.Repeat(Invalid, 9).Concat(new[] { InvalidRange, InvalidRange }), messages);
            }
        }

        [Fact]
        public void ImportAddsTheValidLinesOfATextFileOnAWorkerThread()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                string file = Path.Combine(console.DataDir, "computers.txt");
                // Expected outcome: the blank line, "bad name" and 10.0.0.99999 are skipped, and
                // "pc-a" repeats PC-A. The three lines left appear sorted.
                File.WriteAllLines(file, new[] { "PC-A", "", "bad name", "10.0.0.1", "10.0.0.99999", "pc-a", "PC-C" });
                bool disabled = false;
                string[] listed = null;
                Wizard(console, wizard =>
                {
                    // The open-file dialog is a form whose type is named DialogForm. Its owner
                    // field gives the FileDialog, whose name box and Open button are then used.
                    Ui.OnForm<Form>(dialog =>
                    {
                        FileDialog open = Ui.Field<FileDialog>(dialog, "owner");
                        Ui.Field<ComboBox>(open, "fileNameComboBox").Text = file;
                        Ui.Field<Button>(open, "openSaveButton").PerformClick();
                    }, dialog => dialog.GetType().Name == "DialogForm");
                    // Each line is judged by itself, not by the range left in the text box.
                    Ui.Field<TextBox>(wizard, "edComputer").Text = "10.0.0.7-10.0.0.9";
                    Ui.Field<Button>(wizard, "btnImport").PerformClick();
                    // This is read right after the click returns, while the worker is still
                    // running, so both buttons must already be disabled.
                    disabled = !Ui.Field<Button>(wizard, "btnSelect").Enabled && !Ui.Field<Button>(wizard, "btnImport").Enabled;
                    // ThreadIsWorking is a string, and import is finished once it is no longer
                    // "true".
                    Ui.WaitFor(() => wizard.ThreadIsWorking != "true");
                    listed = Listed(wizard);
                });
                Assert.True(disabled);
                Assert.Equal(new[] { "10.0.0.1", "PC-A", "PC-C" }, listed);
            }
        }

        [Fact]
        public void AddingIsRefusedByTheLicenceCheckOfThePageAndOfTheWizard()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                List<string> messages = Ui.AnswerMessages();
                // The page's link handler is called directly with null arguments. Under a refused
                // licence it shows one message and opens no wizard.
                console.Call("actionLinkAddComputer_LinkClicked", null, null);
                Assert.Equal(new[] { Refused }, messages);
                Assert.Empty(Application.OpenForms.OfType<AddComputers>());

                bool openAfterNext = false;
                Wizard(console, wizard =>
                {
                    Add(wizard, "PC-NEW");
                    Ui.Field<CommonUtils.Wizard.Wizard>(wizard, "wizard1").btnNext.PerformClick();
                    Ui.Pump();
                    // Still visible with no DialogResult means Next did not move on after the
                    // refusal.
                    openAfterNext = wizard.Visible && wizard.DialogResult == DialogResult.None;
                });
                Assert.True(openAfterNext);
                bool openAfterFinish = false;
                Wizard(console, wizard =>
                {
                    Ui.Field<ListView>(wizard, "vlvPolicies").SelectedIndices.Add(1);
                    Ui.Pump();
                    Ui.Field<CommonUtils.Wizard.Wizard>(wizard, "wizard1").btnNext.PerformClick();
                    Ui.Pump();
                    openAfterFinish = wizard.Visible;
                }, true);
                Assert.True(openAfterFinish);
                // One refusal each from the page, from Next and from finishing. Nothing was stored
                // for PC-NEW.
                Assert.Equal(new[] { Refused, Refused, Refused }, messages);
                Assert.Null(console.Stored("PC-NEW"));
            }
        }

        [Fact]
        public void SelectAndFromDomainAddTheComputersPickedInTheirDialogs()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                string domains = Path.Combine(console.DataDir, "toolcfg_StoredDomains.xml");
                // Stored domain data that holds one domain, CORP, containing PC-X and PC-Y.
                File.WriteAllText(domains, "<Domains><Domain name='CORP'><Computer name='PC-X'/><Computer name='PC-Y'/></Domain></Domains>");
                string[] listed = null;
                Wizard(console, wizard =>
                {
                    Ui.OnForm<CommonUtils.Computers.DSelectComputers>(dialog =>
                    {
                        TreeView tree = Ui.Find<TreeView>(dialog, t => true);
                        // This checks the second child of the first node, which the result shows
                        // to be PC-Y.
                        tree.Nodes[0].Nodes[1].Checked = true;
                        dialog.AcceptButton.PerformClick();
                    });
                    Ui.Field<Button>(wizard, "btnSelect").PerformClick();
                    Ui.OnForm<Form>(dialog =>
                    {
                        // The plain form titled "Select computers" takes one name per line.
                        Ui.Find<TextBox>(dialog, t => true).Text = "PC-D1\r\nPC-D2";
                        Ui.Find<Button>(dialog, b => b.Text == "OK").PerformClick();
                    }, dialog => dialog.GetType() == typeof(Form) && dialog.Text == "Select computers");
                    Ui.Field<Button>(wizard, "btnFromDomain").PerformClick();
                    listed = Listed(wizard);
                });
                Assert.Equal(new[] { "PC-D1", "PC-D2", "PC-Y" }, listed);
                // PC-X was not picked, yet it stays in the stored domain file.
                Assert.Contains("PC-X", File.ReadAllText(domains));
            }
        }
    }
}
