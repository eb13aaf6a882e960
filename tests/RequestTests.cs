/*
 * Sends request strings to the page through TestConsole.Request, the way the console host does,
 * and checks the page's answers, message list, rows and the ESECCrmi stores. A request is a
 * command word followed by space-separated arguments, with lists joined by commas; answers come
 * back as "Command: value". Several tests rewrite a store file in the data folder and then send a
 * refresh request, so the page reads the file again. Message box answers and modal dialogs are
 * handled by Ui callbacks registered before the request that shows them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Computers;
using Xunit;

namespace Tests
{
    public class RequestTests
    {
        /// <summary>
        /// Both Deploy requests and DeployNow end at this licence message with the test data, so
        /// one constant serves all of them.
        /// </summary>
        private const string DenyDeploy = "The licence key is not valid. No deployment can be started.";

        [Fact]
        public void ActivityMessagesLoadNewestFirstKeepingTheNewest3000()
        {
            StringBuilder activities = new StringBuilder("<Activities>");
            // 3005 activities with dates rising by 1/10000 of a day, so M3004 is the newest.
            // Keeping 3000 drops M0 to M4, which makes M5 the oldest message kept.
            for (int i = 0; i < 3005; i++)
                activities.AppendFormat("<Activity date='{0}' message='M{1}'/>", 46000 + i / 10000.0, i);
            using (TestConsole console = new TestConsole("Activity.xml", activities.Append("</Activities>").ToString()).Open())
            {
                // Activity messages load after the page opens, so the test waits for the first
                // ones.
                Ui.WaitFor(() => console.Messages().Length > 0);
                string[] messages = console.Messages();
                Assert.Equal(3000, messages.Length);
                Assert.Equal("M3004", messages[0]);
                Assert.Equal("M5", messages[2999]);
                // The store itself is trimmed to 3000 as well, not only the list on screen.
                Assert.Equal(3000, new ESECCrmi.ComputerActivityHistory().ActivityCount());
            }
        }

        [Fact]
        public void ClearAllEmptiesTheMessagesAndTheStoreAndTheEmptyListHasNoMenu()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                Ui.WaitFor(() => console.Messages().Length == 2);
                // The same args object is reused for both calls. It is still false after the first
                // call, and the handler sets it to true once the list is empty, which suppresses
                // the menu.
                System.ComponentModel.CancelEventArgs opening = new System.ComponentModel.CancelEventArgs();
                console.Call("computersMessagesMenuStrip_Opening", null, opening);
                Assert.False(opening.Cancel);
                console.Call("clearAllMessagesToolStripMenuItem_Click", null, null);
                Assert.Empty(console.Messages());
                Assert.Equal(0, new ESECCrmi.ComputerActivityHistory().ActivityCount());
                console.Call("computersMessagesMenuStrip_Opening", null, opening);
                Assert.True(opening.Cancel);
            }
        }

        [Fact]
        public void HelpLinkOpensTheHelpTopicInTheViewer()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // The help viewer is a shell script that writes its first argument to asked.txt.
                // chmod makes the script runnable, and the environment variable names it as the
                // viewer.
                string asked = Path.Combine(console.DataDir, "asked.txt");
                string viewer = Path.Combine(console.DataDir, "viewer.sh");
                File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > " + asked + "\n");
                System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
                console.Call("actionLinkHelp_LinkClicked", null, null);
                // The viewer is started without waiting for it, so the test polls until the file
                // has content.
                Ui.WaitFor(() => File.Exists(asked) && File.ReadAllText(asked) != "");
                // The topic passed is the help file next to the plug-in assembly, followed by
                // "::/" and the page name.
                string expected = Path.GetDirectoryName(typeof(ComputersPlugIn).Assembly.Location) + "/help/console.chm::/computers.htm";
                Assert.Equal(expected, File.ReadAllText(asked).Trim());
            }
        }

        [Fact]
        public void PolicyChangedMakesItsComputersPending()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // Changing P1 marks its computers pending. PC-UPTODATE gets type 2, shown as
                // "update pending", while PC-INSTALL keeps 0, and a computer with no policy is
                // left untouched.
                Assert.Equal("PolicyChanged: True", console.Request("PolicyChanged {P1}"));
                Assert.True(console.Stored("PC-UPTODATE").PendingDeployment);
                Assert.Equal(2, console.Stored("PC-UPTODATE").DeploymentType);
                Assert.Equal(0, console.Stored("PC-INSTALL").DeploymentType);
                Assert.False(console.Stored("PC-NOPOLICY").PendingDeployment);
                Assert.Equal("No (update pending)", console.Row("PC-UPTODATE").Split('|')[4]);
            }
        }

        [Fact]
        public void IsUpdateRequiredAnswersWhetherTheBannerIsNeeded()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // The request is answered on the UI thread; should that hang, the run ends failing.
                bool answered = false;
                // If the request deadlocks on the UI thread, the watchdog ends the process after
                // 15 seconds instead of letting the run hang; answered is set only after both
                // calls return.
                Thread watchdog = new Thread(() => { Thread.Sleep(15000); if (!answered) Environment.FailFast("IsUpdateRequired hangs on the UI thread"); });
                watchdog.IsBackground = true;
                watchdog.Start();
                Assert.Equal("IsUpdateRequired: True", console.Request("IsUpdateRequired"));
                // Another page asks from the UI thread itself.
                Assert.Equal(true, console.Call("OnRequest", "idPolicies", "IsUpdateRequired", new object[0]));
                answered = true;
            }
            // The only pending computer already has a schedule, so no banner is needed and the
            // answer is False.
            string scheduled = "<Computers><Computer ComputerName='A' ComputerGuid='{A}' PolicyGuid='{P1}' PendingDeployment='1' ScheduleDeployment='46400'/></Computers>";
            using (TestConsole console = new TestConsole("Computers.xml", scheduled).Open())
                Assert.Equal("IsUpdateRequired: False", console.Request("IsUpdateRequired"));
        }

        [Fact]
        public void DeployReachesTheLicenceRefusal()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                List<string> messages = Ui.AnswerMessages();
                // Both the true and the false argument reach the same refusal.
                console.Request("Deploy true");
                console.Request("Deploy false");
                Assert.Equal(new[] { DenyDeploy, DenyDeploy }, messages);
            }
        }

        [Fact]
        public void AddComputerAndDeployNowReachTheLicenceRefusal()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                List<string> messages = Ui.AnswerMessages();
                // The refusal appears before anything is stored, so neither of the comma-separated
                // names reaches the store.
                console.Request("addComputer PC-A1,PC-A2");
                console.Request("DeployNow");
                Assert.Equal(new[] { "The licence key is not valid.\n\nNo computers can be added.", DenyDeploy }, messages);
                Assert.Null(console.Stored("PC-A1"));
            }
        }

        [Fact]
        public void IsPolicyAssignedAnswersFromTheStore()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // P2 is the policy of stored computers and P9 is unknown, so only P2 answers True.
                Assert.Equal("IsPolicyAssigned: True", console.Request("IsPolicyAssigned {P2}"));
                Assert.Equal("IsPolicyAssigned: False", console.Request("IsPolicyAssigned {P9}"));
            }
        }

        [Fact]
        public void PolicyRenamedReloadsTheList()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // Only the policy file changes. PolicyRenamed makes the page reread names, so
                // column 3 of PC-UPDATE shows the new name.
                File.WriteAllText(Path.Combine(console.DataDir, "Policies.xml"), TestConsole.Policies.Replace("Strict", "Very strict"));
                console.Request("PolicyRenamed");
                Assert.Equal("Very strict", console.Row("PC-UPDATE").Split('|')[3]);
            }
        }

        [Fact]
        public void AutoDiscoveryRequestEditsTheSettingsInMemoryOnly()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                bool startEnabled = true;
                // Opened through this request, the dialog's start button is disabled. OK keeps the
                // edits in memory only, so no AutoProtect.xml file appears.
                Ui.OnForm<AutoDiscovery>(dialog =>
                {
                    startEnabled = Ui.Field<Button>(dialog, "buttonStartDiscovery").Enabled;
                    Ui.Field<CheckBox>(dialog, "checkBoxAutoDiscoveryEnabled").Checked = true;
                    Ui.Field<Button>(dialog, "btnOk").PerformClick();
                });
                console.Request("AutoDiscovery");
                Assert.False(startEnabled);
                Assert.False(File.Exists(Path.Combine(console.DataDir, "AutoProtect.xml")));
            }
        }

        [Fact]
        public void NewComputerFromBeepAddsItsMessage()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                console.Request("NewComputerFromBeep PC-BEEP");
                Assert.Equal("The new computer PC-BEEP announced itself.", console.Messages()[0]);
            }
        }

        [Fact]
        public void DiscoveryStatusEventsAddTheirMessagesAndSetTheStatusTheSettingsPoll()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // currentStatus is the page's status object, which the settings dialog reads. Each
                // event may set it and may add a message at the top of the list.
                DiscoveryStatusHelper status = Ui.Field<DiscoveryStatusHelper>(console.Page, "currentStatus");
                List<string> seen = new List<string>();
                // ACTIVE sets the status without a new message, so "started" is still first. ALERT
                // adds a message but leaves the status at FINISHED. UNKNOWN sets the status and
                // adds nothing.
                foreach (string kind in new[] { "DISCOVERY_STARTED", "DISCOVERY_ACTIVE", "DISCOVERY_FINISHED", "DISCOVERY_ALERT", "UNKNOWN" })
                {
                    console.Request("DiscoveryStatusEvent " + kind);
                    seen.Add(status.status + ":" + console.Messages()[0]);
                }
                // PC-FOUND is committed to the store before the event and PC-OTHER is not. Both
                // get a message, the later name on top, but only the stored one adds a row,
                // raising the count from 5 to 6.
                ESECCrmi.Computers stored = new ESECCrmi.Computers();
                ESECCrmi.Computer found = new ESECCrmi.Computer();
                found.ComputerName = "PC-FOUND";
                found.ComputerGuid = "{C9}";
                stored.AddComputer(found);
                stored.Commit();
                console.Request("DiscoveryStatusEvent NEW_COMPUTER_ADDED PC-FOUND,PC-OTHER");
                seen.Add(status.status + ":" + string.Join(",", console.Messages().Take(2)));
                Assert.Equal(new[] { "DISCOVERY_STARTED:Auto discovery started.", "DISCOVERY_ACTIVE:Auto discovery started.",
                    "DISCOVERY_FINISHED:Auto discovery finished.", "DISCOVERY_FINISHED:Auto discovery sent an alert.", "UNKNOWN:Auto discovery sent an alert.",
                    "UNKNOWN:Auto discovery found the new computer PC-OTHER.,Auto discovery found the new computer PC-FOUND." }, seen);
                Assert.Equal(6, console.Rows().Count);
            }
        }

        [Fact]
        public void DeploymentSuccessEventsAddTheirMessages()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // Each event adds a message for its kind, newest first. Uninstalling PC-GONE,
                // which is not stored, also adds a removal message above its uninstall message.
                console.Request("DeploymentSuccessEvent INSTALLED PC-INSTALL");
                console.Request("DeploymentSuccessEvent UPDATED PC-UPDATE");
                console.Request("DeploymentSuccessEvent UNINSTALLED PC-UPTODATE");
                console.Request("DeploymentSuccessEvent UNINSTALLED PC-GONE");
                Assert.Equal(new[] { "Computer PC-GONE was removed.", "The agent was uninstalled from PC-GONE.", "The agent was uninstalled from PC-UPTODATE.",
                    "The agent was updated on PC-UPDATE.", "The agent was installed on PC-INSTALL." }, console.Messages().Take(5));
            }
        }

        [Fact]
        public void DeployNowComputersSchedulesThemForNow()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // The window starts one second back to absorb OADate rounding. {C2} and {C3} are
                // PC-INSTALL and PC-UPDATE; a computer that is not named keeps 0.
                double before = DateTime.Now.AddSeconds(-1).ToOADate();
                console.Request("DeployNowComputers {C2},{C3}");
                Assert.InRange(console.Stored("PC-INSTALL").ScheduleDeployment, before, DateTime.Now.ToOADate());
                Assert.InRange(console.Stored("PC-UPDATE").ScheduleDeployment, before, DateTime.Now.ToOADate());
                Assert.Equal(0, console.Stored("PC-UPTODATE").ScheduleDeployment);
            }
        }

        [Fact]
        public void ScheduleDeployForComputersStoresTheChosenSchedule()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // Date and time come from two pickers; the stored value combines the date of one
                // with the time of day of the other, 14:30 on the chosen day, as an OADate.
                Ui.OnForm<ScheduleDeployment>(dialog =>
                {
                    Ui.Field<DateTimePicker>(dialog, "dateTimePickerDate").Value = new DateTime(2030, 5, 6);
                    Ui.Field<DateTimePicker>(dialog, "dateTimePickerTime").Value = new DateTime(2030, 5, 6, 14, 30, 0);
                    Ui.Field<Button>(dialog, "btnOk").PerformClick();
                });
                console.Request("ScheduleDeployForComputers {C1},{C5}");
                Assert.Equal(new DateTime(2030, 5, 6, 14, 30, 0).ToOADate(), console.Stored("PC-UPTODATE").ScheduleDeployment);
                Assert.Equal(new DateTime(2030, 5, 6, 14, 30, 0).ToOADate(), console.Stored("PC-NOPOLICY").ScheduleDeployment);
            }
        }

        [Fact]
        public void RefreshComputersReloadsTheListFromTheStore()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // Rewriting the file alone changes nothing on screen; RefreshComputers rereads it,
                // so only PC-ONLY is listed.
                File.WriteAllText(Path.Combine(console.DataDir, "Computers.xml"), "<Computers><Computer ComputerName='PC-ONLY' ComputerGuid='{C7}'/></Computers>");
                console.Request("RefreshComputers");
                Assert.Equal("PC-ONLY", console.Rows().Single().Split('|')[0]);
            }
        }

        [Fact]
        public void RefreshAllRebuildsTheTreeAndTheList()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // RefreshAll rereads the groups too, so the Servers node appears and the
                // computer's group column resolves to it.
                File.WriteAllText(Path.Combine(console.DataDir, "Groups.xml"), TestConsole.Groups.Replace("</Groups>", "<Group groupName='Servers' groupGUID='{G3}'/></Groups>"));
                File.WriteAllText(Path.Combine(console.DataDir, "Computers.xml"), "<Computers><Computer ComputerName='PC-ONLY' ComputerGuid='{C7}' GroupGuid='{G3}'/></Computers>");
                console.Request("RefreshAll");
                Assert.Equal(new[] { "Office", "Lab", "Servers" }, console.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("PC-ONLY||Servers", string.Join("|", console.Rows().Single().Split('|').Take(3)));
            }
        }
    }
}
