/*
 * Drives the auto discovery settings dialog opened from the page's settings link, and checks what
 * it shows, what it saves and what it refuses. Settings registers the test's action for the next
 * AutoDiscovery form and then clicks the link, so every action runs while the modal dialog is
 * open, and the call returns after it closes. Controls are private fields read by name, and the
 * helpers choose CheckBox or RadioButton by the control's actual type. Values are collected into
 * lists inside the callbacks and asserted after the dialog has closed. Saved values are read back
 * through ESECCrmi.Settings.AutoProtectSettings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Computers;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A stored record with every option turned on: a weekly interval, discovery in listed
        /// domains, auto deploy with policy P2, a specific logon and alerts. The first test checks
        /// how each of these values is shown.
        /// </summary>
        private const string Stored = "<AutoProtect AutoDiscovery='1' DiscoveryStart='46400.5' ScheduleInterval='weekly' DiscoveryParam1='2' " +
            "DiscoveryParam2='34' DiscoveryArea='1' DiscoveryDomains='CORP;LAB' AutoDeploy='1' DefaultPolicy='{P2}' InheritLogon='0' " +
            "LogonUser='admin' LogonPassword='xyz' SendAlert='1' DiscoveryRunning='0'/>";

        /// <summary>
        /// Opens the settings from the page's link, runs the action on the dialog and cancels it if
        /// it is still open.
        /// </summary>
        private static void Settings(TestConsole console, Action<AutoDiscovery> action)
        {
            Ui.OnForm<AutoDiscovery>(dialog =>
            {
                action(dialog);
                // Only a dialog that is still open is cancelled, so an action that already closed
                // it with OK is not clicked again.
                if (dialog.Visible)
                    Control<Button>(dialog, "btnCancel").PerformClick();
            });
            console.Call("actionLinkSettings_LinkClicked", null, null);
        }

        private static T Control<T>(AutoDiscovery dialog, string name)
        {
            return Ui.Field<T>(dialog, name);
        }

        private static bool Checked(AutoDiscovery dialog, string name)
        {
            // The ButtonBase read only tests the control's type; anything that is not a CheckBox
            // is read as a RadioButton.
            return Control<ButtonBase>(dialog, name) is CheckBox ? Control<CheckBox>(dialog, name).Checked : Control<RadioButton>(dialog, name).Checked;
        }

        private static string Text(AutoDiscovery dialog, string name)
        {
            return Control<Control>(dialog, name).Text;
        }

        private static void Check(AutoDiscovery dialog, string name, bool value = true)
        {
            if (Control<ButtonBase>(dialog, name) is CheckBox)
                Control<CheckBox>(dialog, name).Checked = value;
            else
                Control<RadioButton>(dialog, name).Checked = value;
        }

        [Fact]
        public void DialogShowsEveryStoredSetting()
        {
            using (TestConsole console = new TestConsole("AutoProtect.xml", Stored).Open())
            {
                List<string> shown = new List<string>();
                Settings(console, dialog =>
                {
                    string[] days = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
                    // The six options are joined into one string; each one is True for the stored
                    // record.
                    shown.Add(string.Join(",", new[] { "checkBoxAutoDiscoveryEnabled", "radioButtonWeekly", "radioButtonFollowingDomains",
                        "checkBoxProtect", "radioButtonSecuritySpecific", "checkBoxAlert" }.Select(n => Checked(dialog, n))));
                    shown.Add(Control<DateTimePicker>(dialog, "dateTimePicker1").Value.ToString("yyyy-MM-dd HH:mm"));
                    shown.Add(Text(dialog, "textBoxWeeks") + " " + string.Join(",", days.Where(d => Checked(dialog, "checkBox" + d))));
                    shown.Add(string.Join(";", Control<ListView>(dialog, "listViewDomains").Items.Cast<ListViewItem>().Select(i => i.Text)));
                    // The password box shows a placeholder, never the stored password.
                    shown.Add(Text(dialog, "comboBoxDefaultPolicy") + " " + Text(dialog, "textBoxUserName") + " " + Text(dialog, "textBoxPassword"));
                    // Apply starts disabled because nothing has been edited yet.
                    shown.Add(Control<Button>(dialog, "btnApply").Enabled.ToString());
                });
                console.Call("OnRequest", "idConsole", "RefreshAll", new object[0]);
                ESECCrmi.Settings.AutoProtectSettings settings = new ESECCrmi.Settings.AutoProtectSettings();
                // The interval is changed in the store directly to daily every 3, and the reopened
                // dialog shows it in radioButtonDaily and textBoxDays.
                settings.SetProperty("ScheduleInterval", "daily");
                settings.SetProperty("DiscoveryParam1", "3");
                settings.Commit();
                Settings(console, dialog => shown.Add(Checked(dialog, "radioButtonDaily") + " " + Text(dialog, "textBoxDays")));
                Assert.Equal(new[] { "True,True,True,True,True,True", DateTime.FromOADate(46400.5).ToString("yyyy-MM-dd HH:mm"),
                    "2 Monday,Friday", "CORP;LAB", "Strict admin <DummyPassword>", "False", "True 3" }, shown);
            }
        }

        [Fact]
        public void SavedSettingsReadBackTheSameForEveryIntervalKind()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                List<string> messages = Ui.AnswerMessages();
                // Each interval kind: how to set it, and the controls that show it.
                Tuple<Action<AutoDiscovery>, string>[] kinds =
                {
                    Tuple.Create<Action<AutoDiscovery>, string>(d => { Check(d, "radioButtonHourly"); Control<TextBox>(d, "textBoxHours").Text = "5"; },
                        "radioButtonHourly textBoxHours"),
                    Tuple.Create<Action<AutoDiscovery>, string>(d => { Check(d, "radioButtonDaily"); Control<TextBox>(d, "textBoxDays").Text = "3"; },
                        "radioButtonDaily textBoxDays"),
                    Tuple.Create<Action<AutoDiscovery>, string>(d => { Check(d, "radioButtonWeekly"); Control<TextBox>(d, "textBoxWeeks").Text = "1";
                        // The weekly kind clears the weekdays and checks only Sunday and Saturday;
                        // the control list includes Monday and Friday, so their unchecked state is
                        // compared too.
                        foreach (string day in new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday" }) Check(d, "checkBox" + day, false);
                        Check(d, "checkBoxSunday"); Check(d, "checkBoxSaturday"); },
                        "radioButtonWeekly textBoxWeeks checkBoxSunday checkBoxMonday checkBoxFriday checkBoxSaturday"),
                    Tuple.Create<Action<AutoDiscovery>, string>(d => { Check(d, "radioButtonMonthly"); Control<TextBox>(d, "textBoxMonthDays").Text = "31";
                        // Day 31 brings up the warning about shorter months; it repeats in later
                        // rounds, so Distinct below keeps one copy.
                        Control<TextBox>(d, "textBoxMonthsEvery").Text = "2"; Check(d, "radioButtonMonthDay"); },
                        "radioButtonMonthly radioButtonMonthDay textBoxMonthDays textBoxMonthsEvery"),
                    Tuple.Create<Action<AutoDiscovery>, string>(d => { Check(d, "radioButtonMonthly"); Control<ComboBox>(d, "comboBoxDayPosition").SelectedIndex = 4;
                        Control<ComboBox>(d, "comboBoxMonthDay2").SelectedIndex = 6; Control<TextBox>(d, "textBoxMonthsEvery2").Text = "3"; },
                        "radioButtonMonthly radioButtonMonthDay2 comboBoxDayPosition comboBoxMonthDay2 textBoxMonthsEvery2")
                };
                // For each kind, the same controls are read just before OK and again in a newly
                // opened dialog. The password must come back as the placeholder, and the auto
                // deploy question is answered with the default.
                foreach (Tuple<Action<AutoDiscovery>, string> kind in kinds)
                {
                    // Names starting with "text" or "combo" are read as text and all others as
                    // checked state. The network, logon choice and user name are appended for
                    // every kind.
                    Func<AutoDiscovery, string> shown = d => string.Join(" ", kind.Item2.Split(' ').Select(n => n.StartsWith("text") || n.StartsWith("combo") ? Text(d, n) : Checked(d, n).ToString()))
                        + " " + Checked(d, "radioButtonEntireNetwork") + " " + Checked(d, "radioButtonSecuritySpecific") + " " + Text(d, "textBoxUserName");
                    string saved = null, loaded = null;
                    Settings(console, dialog =>
                    {
                        Check(dialog, "checkBoxAutoDiscoveryEnabled");
                        kind.Item1(dialog);
                        Check(dialog, "radioButtonEntireNetwork");
                        Check(dialog, "checkBoxProtect");
                        Check(dialog, "radioButtonSecuritySpecific");
                        Control<TextBox>(dialog, "textBoxUserName").Text = "svcuser";
                        Control<TextBox>(dialog, "textBoxPassword").Text = "pw";
                        saved = shown(dialog);
                        Control<Button>(dialog, "btnOk").PerformClick();
                    });
                    Settings(console, dialog => loaded = shown(dialog) + " " + Text(dialog, "textBoxPassword"));
                    Assert.Equal(saved + " <DummyPassword>", loaded);
                }
                ESECCrmi.Settings.AutoProtectSettings stored = new ESECCrmi.Settings.AutoProtectSettings();
                // A specific logon is stored as InheritLogon 0, and the password is stored neither
                // as typed nor as empty.
                Assert.Equal("0", stored.GetProperty("InheritLogon"));
                Assert.NotEqual("pw", stored.GetProperty("LogonPassword"));
                Assert.NotEqual("", stored.GetProperty("LogonPassword"));
                Assert.Equal(new[] { "The agent will be deployed to every computer that auto discovery finds, without asking. Continue?",
                    "Not every month has a day 31. In the shorter months discovery runs on the last day." }, messages.Distinct());
            }
        }

        [Fact]
        public void InvalidSettingsShowTheirMessageAndKeepTheDialogOpen()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                // The answers are used in order: OK for three validation messages, then Yes for
                // the auto deploy question.
                List<string> messages = Ui.AnswerMessages(DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.Yes);
                List<bool> open = new List<bool>();
                bool hoursFocused = false;
                Settings(console, dialog =>
                {
                    Button ok = Control<Button>(dialog, "btnOk");
                    // After each press, a DialogResult of None means the dialog refused to close.
                    Action press = () => { ok.PerformClick(); Ui.Pump(); open.Add(dialog.DialogResult == DialogResult.None); };
                    Check(dialog, "checkBoxAutoDiscoveryEnabled");
                    // A value of 0 hours fails the whole-number check, and the hours box gets the
                    // focus.
                    Control<TextBox>(dialog, "textBoxHours").Text = "0";
                    press();
                    hoursFocused = Control<TextBox>(dialog, "textBoxHours").Focused;
                    Control<TextBox>(dialog, "textBoxHours").Text = "1";
                    Check(dialog, "radioButtonWeekly");
                    Control<TextBox>(dialog, "textBoxWeeks").Text = "1";
                    // A weekly interval with no day checked is refused.
                    foreach (string day in new[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" })
                        Check(dialog, "checkBox" + day, false);
                    press();
                    Check(dialog, "checkBoxMonday");
                    // Following domains with an empty domain list is refused.
                    Check(dialog, "radioButtonFollowingDomains");
                    press();
                    Check(dialog, "radioButtonCurrentDomain");
                    Check(dialog, "checkBoxProtect");
                    Check(dialog, "radioButtonSecuritySpecific");
                    // A blank user name is refused after the auto deploy question has been
                    // answered Yes. "a@b" is refused both by Apply and by OK.
                    Control<TextBox>(dialog, "textBoxUserName").Text = " ";
                    press();
                    Control<TextBox>(dialog, "textBoxUserName").Text = "a@b";
                    Control<Button>(dialog, "btnApply").PerformClick();
                    // Even with discovery turned off, the invalid user name still blocks OK. This
                    // gives the fifth open state and the third identical message.
                    Check(dialog, "checkBoxAutoDiscoveryEnabled", false);
                    press();
                });
                Assert.Equal(new[] { true, true, true, true, true }, open);
                Assert.True(hoursFocused);
                Assert.Equal(new[] { "Enter a whole number of 1 or more.", "Select at least one day of the week.", "Add at least one domain.",
                    "The agent will be deployed to every computer that auto discovery finds, without asking. Continue?",
                    "The user name \" \" is not valid.", "The user name \"a@b\" is not valid.", "The user name \"a@b\" is not valid." }, messages);
            }
        }

        [Fact]
        public void SettingsAreSavedWithoutAnyPolicyAndAFailedSaveKeepsTheDialogOpen()
        {
            // With no policies stored, enabling discovery and pressing OK still saves the
            // settings.
            using (TestConsole console = new TestConsole("Policies.xml", "<Policies/>").Open())
            {
                Settings(console, dialog =>
                {
                    Check(dialog, "checkBoxAutoDiscoveryEnabled");
                    Control<Button>(dialog, "btnOk").PerformClick();
                });
                Assert.Equal("1", new ESECCrmi.Settings.AutoProtectSettings().GetProperty("AutoDiscovery"));

                string file = Path.Combine(console.DataDir, "AutoProtect.xml");
                bool open = false;
                Settings(console, dialog =>
                {
                    Check(dialog, "checkBoxAutoDiscoveryEnabled", false);
                    // The stored file is damaged while the dialog is open, so it cannot be saved.
                    File.WriteAllText(file, "<AutoProtect");
                    Control<Button>(dialog, "btnOk").PerformClick();
                    Ui.Pump();
                    open = dialog.DialogResult == DialogResult.None;
                });
                Assert.True(open);
                // A failed save leaves the damaged file as it was and keeps the dialog open.
                Assert.Equal("<AutoProtect", File.ReadAllText(file));
            }
        }

        [Fact]
        public void DomainsAreAddedOnceEditedAndRemoved()
        {
            using (TestConsole console = new TestConsole("AutoProtect.xml", Stored).Open())
            {
                List<string> lists = new List<string>();
                List<bool> buttons = new List<bool>();
                Settings(console, dialog =>
                {
                    // The domains list is reached on the second tab.
                    Control<TabControl>(dialog, "tabControl1").SelectedIndex = 1;
                    ListView domains = Control<ListView>(dialog, "listViewDomains");
                    Func<string> list = () => string.Join(";", domains.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // "corp" matches the stored CORP regardless of case, so it adds nothing; "
                    // Sales  " is added trimmed, keeping its case.
                    foreach (string domain in new[] { "corp", "  Sales  " })
                    {
                        Ui.OnForm<AddDomain>(add => { Ui.Field<TextBox>(add, "textBoxDomain").Text = domain; Ui.Field<Button>(add, "btnOk").PerformClick(); });
                        Control<Button>(dialog, "buttonAdd").PerformClick();
                    }
                    lists.Add(list());
                    // With one item selected Edit is enabled; the edit dialog opens with LAB and
                    // replaces it with LABS in place.
                    domains.Items[1].Selected = true;
                    buttons.Add(Control<Button>(dialog, "buttonEdit").Enabled);
                    string edited = null;
                    Ui.OnForm<AddDomain>(edit =>
                    {
                        edited = Ui.Field<TextBox>(edit, "textBoxDomain").Text;
                        Ui.Field<TextBox>(edit, "textBoxDomain").Text = "LABS";
                        Ui.Field<Button>(edit, "btnOk").PerformClick();
                    });
                    Control<Button>(dialog, "buttonEdit").PerformClick();
                    lists.Add(edited + ">" + list());
                    // Item 1 stays selected, so selecting item 0 makes two selected items. That
                    // disables Edit but not Remove, and Remove deletes both, leaving only Sales.
                    domains.Items[0].Selected = true;
                    buttons.Add(Control<Button>(dialog, "buttonEdit").Enabled);
                    buttons.Add(Control<Button>(dialog, "buttonRemove").Enabled);
                    Control<Button>(dialog, "buttonRemove").PerformClick();
                    lists.Add(list());
                    // Choosing the current domain disables Add.
                    Check(dialog, "radioButtonCurrentDomain");
                    buttons.Add(Control<Button>(dialog, "buttonAdd").Enabled);
                });
                Assert.Equal(new[] { "CORP;LAB;Sales", "LAB>CORP;LABS;Sales", "Sales" }, lists);
                Assert.Equal(new[] { true, false, true, false }, buttons);
            }
        }

        [Fact]
        public void AutoProtectAsksBeforeDeployingAndNamesThePolicysAlertRecipients()
        {
            // Policy P1 names u1 in two alerts. labelUsers lists each recipient once, with user
            // names first and then group names, joined by commas.
            string policies = "<Policies><Policy policyName='Default protection' policyGUID='{P1}'><Alerting>" +
                "<Alert users='u1;u2' groups='g1'/><Alert users='u1' groups=''/></Alerting></Policy>" +
                "<Policy policyName='Strict' policyGUID='{P2}'/></Policies>";
            using (TestConsole console = new TestConsole("Policies.xml", policies, "AutoProtect.xml", "<AutoProtect DiscoveryStart='0' DefaultPolicy='{P1}'/>",
                "Users.xml", "<Users><User id='u1'><General name='Alice'/></User><User id='u2'><General name='Bob'/></User></Users>",
                "UserGroups.xml", "<UserGroups><Group id='g1' name='Admins'/></UserGroups>").Open())
            {
                // Answering No to the auto deploy question leaves checkBoxProtect unchecked.
                List<string> messages = Ui.AnswerMessages(DialogResult.No);
                List<string> shown = new List<string>();
                Settings(console, dialog =>
                {
                    shown.Add(Text(dialog, "labelUsers"));
                    Check(dialog, "checkBoxProtect");
                    shown.Add(Checked(dialog, "checkBoxProtect").ToString());
                    // Strict has no alerting, so the label shows "-".
                    Control<ComboBox>(dialog, "comboBoxDefaultPolicy").SelectedIndex = 1;
                    shown.Add(Text(dialog, "labelUsers"));
                });
                Assert.Equal(new[] { "Alice, Bob, Admins", "False", "-" }, shown);
                Assert.Equal(new[] { "The agent will be deployed to every computer that auto discovery finds, without asking. Continue?" }, messages);
            }
        }

        [Fact]
        public void StartDiscoveryNeedsTheServiceAndRunsUntilThePageHearsItFinished()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                List<string> messages = Ui.AnswerMessages();
                // Without the service account variable, the start button only reports that the
                // service is not running, and DiscoveryRunning stays 0.
                Settings(console, dialog => Control<Button>(dialog, "buttonStartDiscovery").PerformClick());
                Assert.Equal(new[] { "The agent service is not running." }, messages);
                Assert.Equal("0", new ESECCrmi.Settings.AutoProtectSettings().GetProperty("DiscoveryRunning"));

                Environment.SetEnvironmentVariable("COMPUTERS_SERVICE_ACCOUNT", "svc");
                List<string> states = new List<string>();
                Func<AutoDiscovery, string> state = d => Control<Button>(d, "buttonStartDiscovery").Enabled + " " + Control<ProgressBar>(d, "progressBarDiscovery").Visible;
                try
                {
                    Settings(console, dialog =>
                    {
                        // While discovery runs, the button is disabled, the progress bar is
                        // visible and DiscoveryRunning is stored as 1.
                        Control<Button>(dialog, "buttonStartDiscovery").PerformClick();
                        states.Add(state(dialog) + " " + new ESECCrmi.Settings.AutoProtectSettings().GetProperty("DiscoveryRunning"));
                        // The finished event is sent from another thread, as the service would
                        // send it. The dialog re-enables the button once the page hears the event,
                        // so the test polls for that.
                        Thread service = new Thread(() => Host.Program.Request(console.Page, "DiscoveryStatusEvent DISCOVERY_FINISHED"));
                        service.Start();
                        Ui.WaitFor(() => !service.IsAlive && Control<Button>(dialog, "buttonStartDiscovery").Enabled);
                        states.Add(state(dialog));
                    });
                    console.Call("OnRequest", "idConsole", "RefreshAll", new object[0]);
                    // With the page's status set to UNKNOWN, the reopened dialog shows the start
                    // button disabled and no progress bar.
                    Ui.Field<DiscoveryStatusHelper>(console.Page, "currentStatus").status = OpCommon.DiscoveryStatus.UNKNOWN;
                    Settings(console, dialog => states.Add(state(dialog)));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("COMPUTERS_SERVICE_ACCOUNT", null);
                }
                Assert.Equal(new[] { "False True 1", "True False", "False False" }, states);
                Assert.Single(messages);
            }
        }
    }
}
