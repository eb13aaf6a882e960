/*
 * Covers the deployment paths of the Computers page: deploying all, the banner that flags pending
 * computers, the licence refusal on every deploy and schedule entry, the dialog that picks pending
 * computers by policy, and the schedule dialog's result. The console tests open a page with the
 * given data files, call handlers by name and then read stored records, list rows or dialog
 * controls. Schedules are compared as OLE Automation dates, doubles counting days, so moments can
 * be checked by range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Computers;
using Xunit;

namespace Tests
{
    public class DeploymentTests
    {
        /// <summary>
        /// Four pending computers, two of them under Strict ({P2}). PC-SCHEDULED already carries a
        /// ScheduleDeployment value. PC-GONE has no policy and DeploymentType 1, the value the
        /// removal tests show for a pending uninstall.
        /// </summary>
        private const string Pending = "<Computers>" +
            "<Computer ComputerName='PC-INSTALL' ComputerGuid='{C2}' PolicyGuid='{P1}' PendingDeployment='1' DeploymentType='0'/>" +
            "<Computer ComputerName='PC-UPDATE' ComputerGuid='{C3}' PolicyGuid='{P2}' PendingDeployment='1' DeploymentType='2' LastDeployment='45900'/>" +
            "<Computer ComputerName='PC-SCHEDULED' ComputerGuid='{C4}' PolicyGuid='{P2}' PendingDeployment='1' DeploymentType='0' ScheduleDeployment='46400.75'/>" +
            "<Computer ComputerName='PC-GONE' ComputerGuid='{C6}' PolicyGuid='' PendingDeployment='1' DeploymentType='1'/>" +
            "</Computers>";

        private static bool Banner(TestConsole console)
        {
            // Waits until the page has set ShowDeploymentBanner, then pumps messages so the
            // panel's visibility reflects that value before it is read.
            Ui.WaitFor(() => console.Page.ShowDeploymentBanner != "");
            Ui.Pump();
            return console.Field<Panel>("panelBand").Visible;
        }

        [Fact]
        public void DeployAllSchedulesEveryComputerWithAPolicyForNowAndWarnsOfTheOthers()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                List<string> messages = Ui.AnswerMessages();
                // Takes one second of slack below the call, so a schedule stamped in the same
                // moment still falls in the range checked afterwards.
                double before = DateTime.Now.AddSeconds(-1).ToOADate();
                console.Call("actionLinkDeployAll_LinkClicked", null, null);
                console.WaitIdle();
                Assert.Equal(new[] { "Computers without a protection policy are not deployed. Assign them a policy first." }, messages);
                // Each computer with a policy is scheduled between the two moments. PC-NOPOLICY
                // keeps 0 and causes the one warning.
                foreach (string name in new[] { "PC-UPTODATE", "PC-INSTALL", "PC-UPDATE", "PC-SCHEDULED" })
                    Assert.InRange(console.Stored(name).ScheduleDeployment, before, DateTime.Now.ToOADate());
                Assert.Equal(0, console.Stored("PC-NOPOLICY").ScheduleDeployment);
                string scheduled = console.Row("PC-INSTALL").Split('|')[6];
                // The seventh row field shows the schedule as DateTime.ToString gives it in the
                // current culture.
                Assert.Equal(DateTime.FromOADate(console.Stored("PC-INSTALL").ScheduleDeployment).ToString(), scheduled);
            }
        }

        [Fact]
        public void BannerShowsForUnscheduledPendingComputersWithAPolicyOrAnUninstall()
        {
            string scheduledOrNoPolicy = "<Computers>" +
                "<Computer ComputerName='A' ComputerGuid='{A}' PolicyGuid='{P1}' PendingDeployment='1' ScheduleDeployment='46400.75'/>" +
                "<Computer ComputerName='B' ComputerGuid='{B}' PolicyGuid='' PendingDeployment='1' DeploymentType='0'/>" +
                "<Computer ComputerName='C' ComputerGuid='{C}' PolicyGuid='{P1}' PendingDeployment='0'/></Computers>";
            // No banner appears here: A is already scheduled, B lacks a policy with DeploymentType
            // 0, and C is not pending.
            using (TestConsole console = new TestConsole("Computers.xml", scheduledOrNoPolicy).Open())
                Assert.False(Banner(console));
            string uninstall = "<Computers><Computer ComputerName='B' ComputerGuid='{B}' PolicyGuid='' PendingDeployment='1' DeploymentType='1'/></Computers>";
            // A pending computer without a policy does raise the banner when its DeploymentType is
            // 1.
            using (TestConsole console = new TestConsole("Computers.xml", uninstall).Open())
                Assert.True(Banner(console));
            using (TestConsole console = new TestConsole().Open())
            {
                Assert.True(Banner(console));
                // Hovering the band's label turns the panel Highlight, and leaving the label turns
                // it back to Info.
                console.Call("labelBand_MouseEnter", null, null);
                Assert.Equal(SystemColors.Highlight, console.Field<Panel>("panelBand").BackColor);
                console.Call("labelBand_MouseLeave", null, null);
                Assert.Equal(SystemColors.Info, console.Field<Panel>("panelBand").BackColor);
                // A left mouse-up on the label opens deploymentMenu, which is closed again once it
                // has been checked.
                console.Call("labelBand_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                ContextMenuStrip menu = console.Field<ContextMenuStrip>("deploymentMenu");
                Assert.True(menu.Visible);
                menu.Close();
            }
        }

        [Fact]
        public void DeployNowAndScheduleAreRefusedByTheLicenceCheck()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // The banner's value is not used. The call only waits until the page has settled
                // its banner before messages are collected.
                Banner(console);
                List<string> messages = Ui.AnswerMessages();
                console.Select("PC-INSTALL");
                string[] paths = { "actionLinkDeploySelected_LinkClicked", "actionLinkScheduleDeployment_LinkClicked",
                    "deploySelectedAgentsToolStripMenuItem_Click", "sheduleToolStripMenuItem_Click", "deployAgentsToolStripMenuItem_Click",
                    "scheduleDeploymentForAgentsToolStripMenuItem_Click", "deployAgentsToolStripMenuItem1_Click", "scheduleDeploymentToolStripMenuItem_Click" };
                foreach (string path in paths)
                    console.Call(path, null, null);
                // Ctrl+D goes through ProcessDialogKey, which reports the key as handled.
                Assert.True((bool)console.Call("ProcessDialogKey", Keys.Control | Keys.D));
                // Eight handlers plus the key give nine identical refusals, and PC-INSTALL stays
                // unscheduled.
                Assert.Equal(Enumerable.Repeat("The licence key is not valid. No deployment can be started.", paths.Length + 1), messages);
                Assert.Equal(0, console.Stored("PC-INSTALL").ScheduleDeployment);
            }
        }

        /// <summary>
        /// Clicks the node's check box, as the mouse does.
        /// </summary>
        private static void ClickCheckBox(TreeNode node)
        {
            TreeView tree = node.TreeView;
            int y = node.Bounds.Top + node.Bounds.Height / 2;
            // The check box lies left of the label bounds. The scan takes the first x in that span
            // where HitTest reports the state image at the node's vertical middle, and First
            // throws if there is none.
            int x = Enumerable.Range(0, node.Bounds.Left).First(i => tree.HitTest(i, y).Location == TreeViewHitTestLocations.StateImage);
            // Raises the click through OnNodeMouseClick, as the mouse would, so the dialog's own
            // handling of the click runs.
            Ui.Call(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, x, y));
        }

        [Fact]
        public void SelectComputersDeploymentListsPendingComputersByPolicyAndReturnsTheChecked()
        {
            using (TestConsole console = new TestConsole("Computers.xml", Pending).Open())
            {
                List<string> messages = Ui.AnswerMessages();
                SelectComputersDeployment selection = new SelectComputersDeployment();
                selection.ComputersObj = console.Page.CrmiComputers;
                selection.SheduleOperation = false;
                selection.SelectedPolicy = "";
                string[] tree = null;
                bool openAfterEmptyOk = false;
                int strictAfterUncheck = -1;
                Ui.OnForm<SelectComputersDeployment>(dialog =>
                {
                    TreeNodeCollection nodes = Ui.Field<TreeView>(dialog, "tvComputers").Nodes;
                    // Encodes each group as text(StateImageIndex):children, and each child as
                    // text/ImageIndex/StateImageIndex, so tree, icons and check states are
                    // compared as one array.
                    tree = nodes.Cast<TreeNode>().Select(p => p.Text + "(" + p.StateImageIndex + "):" + string.Join(",",
                        p.Nodes.Cast<TreeNode>().Select(c => c.Text + "/" + c.ImageIndex + "/" + c.StateImageIndex))).ToArray();
                    TreeNode strict = nodes[1];
                    // The states asserted below read 2 for checked, 0 for unchecked and 1 for a
                    // mix. Unchecking PC-UPDATE leaves Strict with no checked computer, so its
                    // state drops from 1 to 0. The next two clicks uncheck the Default protection
                    // and (None) groups.
                    ClickCheckBox(strict.Nodes[0]);
                    strictAfterUncheck = strict.StateImageIndex;
                    ClickCheckBox(nodes[0]);
                    ClickCheckBox(nodes[2]);
                    Button ok = Ui.Field<Button>(dialog, "btnOk");
                    // With nothing checked, OK is refused with a message and the dialog stays
                    // open.
                    ok.PerformClick();
                    Ui.Pump();
                    openAfterEmptyOk = dialog.Visible;
                    // Rechecking PC-GONE, and checking Strict, which checks both its computers,
                    // leaves {C3}, {C4} and {C6}. PC-INSTALL stays out.
                    ClickCheckBox(nodes[2].Nodes[0]);
                    ClickCheckBox(strict);
                    ok.PerformClick();
                });
                Assert.Equal(DialogResult.OK, selection.ShowDialog());
                // Groups come policies first, then (None). PC-SCHEDULED is the only computer that
                // starts unchecked, and the only one with a ScheduleDeployment value.
                Assert.Equal(new[] { "Default protection(2):PC-INSTALL/4/2", "Strict(1):PC-UPDATE/6/2,PC-SCHEDULED/7/0", "(None)(2):PC-GONE/5/2" }, tree);
                Assert.Equal(0, strictAfterUncheck);
                Assert.True(openAfterEmptyOk);
                Assert.Equal(new[] { "Select at least one computer." }, messages);
                // The returned guids follow tree order.
                Assert.Equal(new[] { "{C3}", "{C4}", "{C6}" }, selection.SelectedComputerGuids);
            }
            // With no policy at all, the computers without one are still listed.
            using (TestConsole console = new TestConsole("Computers.xml", Pending, "Policies.xml", "<Policies/>").Open())
            {
                List<string> messages = Ui.AnswerMessages();
                SelectComputersDeployment selection = new SelectComputersDeployment();
                selection.ComputersObj = console.Page.CrmiComputers;
                selection.SelectedPolicy = "";
                string[] tree = null;
                Ui.OnForm<SelectComputersDeployment>(dialog =>
                {
                    // Only the first computer of each group is read. With no policies, the
                    // computers whose policies are not listed are left out, and only (None) with
                    // PC-GONE remains.
                    tree = Ui.Field<TreeView>(dialog, "tvComputers").Nodes.Cast<TreeNode>().Select(p => p.Text + ":" + p.Nodes[0].Text).ToArray();
                    Ui.Field<Button>(dialog, "btnOk").PerformClick();
                    // Closes the dialog if OK left it open, so ShowDialog returns and the checks
                    // below report the failure.
                    if (dialog.Visible)
                        dialog.Close();
                });
                Assert.Equal(DialogResult.OK, selection.ShowDialog());
                Assert.Equal(new[] { "(None):PC-GONE" }, tree);
                // OK succeeds at once, because PC-GONE is checked from the start.
                Assert.Empty(messages);
                Assert.Equal(new[] { "{C6}" }, selection.SelectedComputerGuids);
            }
        }

        [Fact]
        public void ScheduleDeploymentReturnsTheChosenMomentAsAnOleDate()
        {
            ScheduleDeployment schedule = new ScheduleDeployment();
            Ui.Field<DateTimePicker>(schedule, "dateTimePickerDate").Value = new DateTime(2030, 5, 6, 1, 2, 3);
            Ui.Field<DateTimePicker>(schedule, "dateTimePickerTime").Value = new DateTime(2000, 1, 1, 14, 30, 45);
            // The date comes from the first picker and the time of day from the second. The first
            // picker's time and the seconds are dropped.
            Assert.Equal(new DateTime(2030, 5, 6, 14, 30, 0).ToOADate(), schedule.ScheduleData);
        }
    }
}
