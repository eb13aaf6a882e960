/*
 * Drives the computers page's group tree through its handlers and dialogs, then checks both the
 * tree and a fresh read of the stored groups. Each test opens a TestConsole and registers answers
 * for message boxes or a callback for the next form. It then invokes the page's private handlers
 * by name and asserts on the tree, the list rows and ESECCrmi.ComputerGroups. A form callback must
 * be registered before the handler that shows the modal form, because that handler returns only
 * after the form closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Computers;
using Xunit;

namespace Tests
{
    public class GroupTests
    {
        private static string[] GroupNodes(TestConsole console)
        {
            // Reads only the children of the first root node, so the root itself is never part of
            // the result; the order is the tree's display order.
            return console.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void NewGroupIsStoredAndShownAndADuplicateKeepsTheDialogOpen()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // Message boxes are answered automatically and their texts collected in this list,
                // which is how the duplicate-name warning is observed.
                List<string> messages = Ui.AnswerMessages();
                bool okWithBlank = true, openAfterDuplicate = false;
                // The callback runs while the modal AddGroup dialog is shown, so it is registered
                // before the link handler below opens it.
                Ui.OnForm<AddGroup>(dialog =>
                {
                    TextBox name = Ui.Field<TextBox>(dialog, "textBox1");
                    Button ok = Ui.Field<Button>(dialog, "btnOk");
                    // Whitespace-only text leaves OK disabled. " Lab " is then refused as a
                    // duplicate of the stored Lab, so names are compared after trimming. Pump lets
                    // the refusal's message box be answered before Visible is read.
                    name.Text = "   ";
                    okWithBlank = ok.Enabled;
                    name.Text = " Lab ";
                    ok.PerformClick();
                    Ui.Pump();
                    openAfterDuplicate = dialog.Visible;
                    name.Text = " Servers ";
                    ok.PerformClick();
                });
                // Returns only after the dialog closes, so both flags and the message list are
                // final when the asserts run.
                console.Call("actionLinkNewGroup_LinkClicked", null, null);
                Assert.False(okWithBlank);
                Assert.True(openAfterDuplicate);
                Assert.Equal(new[] { "A group with this name exists already." }, messages);
                // The new group is appended after the stored ones and shown trimmed, while the
                // refused " Lab " added nothing.
                Assert.Equal(new[] { "Office", "Lab", "Servers" }, GroupNodes(console));
                ESECCrmi.ComputerGroups groups = new ESECCrmi.ComputerGroups();
                Assert.True(groups.MoveToGroup("Servers"));
                // A newly created group is given a braced, 36-character GUID in the store.
                Assert.Matches("^{[0-9A-F-]{36}}$", groups.GetProperty("groupGUID"));
            }
        }

        /// <summary>
        /// Edits the node's label in the tree's edit box and ends the edit, as typing does.
        /// </summary>
        private static void Rename(TreeNode node, string text)
        {
            // A refused rename leaves the node in edit mode, so BeginEdit is called only when no
            // edit is running.
            if (!node.IsEditing)
                node.BeginEdit();
            // The edit box is a private field of the TreeView, reached by name. EndEdit(false)
            // commits the text as pressing Enter would, and Pump lets the label-edit handler and
            // any message box run.
            Ui.Field<TextBox>(node.TreeView, "edit_text_box").Text = text;
            node.EndEdit(false);
            Ui.Pump();
        }

        [Fact]
        public void RenameStoresTheNameAndRefusesDuplicateBlankAndAllComputers()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // F2 with the root selected starts no edit, so the root cannot be renamed.
                console.Call("navPnComputers_TreeKeyDown", null, new KeyEventArgs(Keys.F2));
                Assert.False(console.Tree.Nodes[0].IsEditing);
                console.SelectGroup("Lab");
                TreeNode lab = console.Tree.SelectedNode;
                console.Call("navPnComputers_TreeKeyDown", null, new KeyEventArgs(Keys.F2));
                Assert.True(lab.IsEditing);
                List<string> messages = Ui.AnswerMessages();
                // A duplicate name keeps the node in edit mode with a message. A blank name also
                // keeps it in edit mode, but without a message, as the Single assert at the end
                // confirms.
                Rename(lab, "Office");
                Assert.Equal(new[] { "A group with this name exists already." }, messages);
                Assert.True(lab.IsEditing);
                Rename(lab, "  ");
                Assert.True(lab.IsEditing);
                // The 43-character name is cut to its first 35 characters,
                // "LaboratoryComputersOfTheSecondFloor". WaitIdle lets the store update and list
                // refresh finish first.
                Rename(lab, "LaboratoryComputersOfTheSecondFloorEastWing");
                console.WaitIdle();
                Assert.Equal("LaboratoryComputersOfTheSecondFloor", lab.Text);
                Assert.Equal("{G2}", new ESECCrmi.ComputerGroups().GroupNameExists("LaboratoryComputersOfTheSecondFloor"));
                // The Lab computers stay listed under the renamed, still selected group.
                Assert.Equal(new[] { "PC-SCHEDULED", "PC-UPDATE" }, console.Rows().Select(r => r.Split('|')[0]).OrderBy(n => n));
                Assert.Single(messages);
            }
        }

        [Fact]
        public void DeleteRemovesOnlyAnEmptyGroupAfterAskingAndSelectsTheNodeBefore()
        {
            // An extra group with no computers is stored ahead of Office and Lab, so one group can
            // actually be deleted.
            string groups = "<Groups><Group groupName='Empty' groupGUID='{G0}'/><Group groupName='Office' groupGUID='{G1}'/><Group groupName='Lab' groupGUID='{G2}'/></Groups>";
            using (TestConsole console = new TestConsole("Groups.xml", groups).Open())
            {
                // With the root selected, rename and delete are disabled but logon credentials is
                // enabled; with a group selected, credentials is disabled.
                console.Call("groupsMenuStrip_Opening", null, null);
                Assert.False(console.Field<ToolStripMenuItem>("renameGroupToolStripMenuItem").Enabled);
                Assert.False(console.Field<ToolStripMenuItem>("deleteToolStripMenuItem").Enabled);
                Assert.True(console.Field<ToolStripMenuItem>("logonCredentialsToolStripMenuItem").Enabled);

                console.SelectGroup("Lab");
                // The answers are used in order: OK dismisses the refusal for Lab, then Yes
                // confirms deleting Empty.
                List<string> messages = Ui.AnswerMessages(DialogResult.OK, DialogResult.Yes);
                console.Call("navPnComputers_TreeKeyDown", null, new KeyEventArgs(Keys.Delete));
                // Lab holds computers, so Delete only shows the refusal and the tree is unchanged.
                Assert.Equal(new[] { "Empty", "Office", "Lab" }, GroupNodes(console));

                console.SelectGroup("Empty");
                console.Call("groupsMenuStrip_Opening", null, null);
                Assert.False(console.Field<ToolStripMenuItem>("logonCredentialsToolStripMenuItem").Enabled);
                console.Call("deleteToolStripMenuItem_Click", null, null);
                console.WaitIdle();
                Assert.Equal(new[] { "Only an empty group can be deleted. Move its computers to another group first.",
                    "Delete the selected group?" }, messages);
                Assert.Equal(new[] { "Office", "Lab" }, GroupNodes(console));
                // The store no longer finds the name and returns an empty GUID. The selection
                // moves to the node before the deleted one, which here is the root, and all five
                // computers are listed.
                Assert.Equal("", new ESECCrmi.ComputerGroups().GroupNameExists("Empty"));
                Assert.Equal("All computers", console.Tree.SelectedNode.Text);
                Assert.Equal(5, console.Rows().Count);
            }
        }
    }
}
