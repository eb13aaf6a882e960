/*
 * Backs a modal dialog for scheduling network discovery and for automatically protecting the
 * computers it finds. On Load, LoadData reads each stored key from the AutoProtectSettings object
 * and the policy list into the controls, inside sessions it only reads and then cancels. From then
 * on, the control handlers only switch which controls are enabled and whether Apply is enabled. OK
 * and Apply run ValidateData and then SaveData, which writes the controls back and commits, unless
 * WorkInMemory leaves the session to the caller. Separately, the start button commits a
 * DiscoveryRunning flag through its own settings object, and a 500 ms timer mirrors the shared
 * discovery status into the progress bar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ServiceProcess;
using ESECCrmi;
using ESECCrmi.Settings;
using OpCommon;
using CommonUtils;

namespace Computers
{
    /// <summary>
    /// This class handles auto discovery settings of the system
    /// </summary>
    public partial class AutoDiscovery : Form
    {
        /// <summary>
        /// Indicated that we are just starting the discover
        /// </summary>
        private bool discoveryJustStarting;
        /// <summary>
        /// Settings object passed in by the caller. LoadData reads from it and SaveData writes to
        /// it. Unless workInMemory is set, each of those two methods opens and closes its own
        /// session on it.
        /// </summary>
        private ESECCrmi.Settings.AutoProtectSettings autoProtectSettings;
        /// <summary>
        /// Holder for module strings
        /// </summary>
        private ESECCrmi.ModuleStrings moduleStrings;
        /// <summary>
        /// Starts false, so the deployment warning cannot appear while LoadData sets
        /// checkBoxProtect. AutoDiscovery_Load sets it true afterwards, and
        /// checkBoxProtect_CheckedChanged clears it after the first showing, so the warning appears
        /// at most once per dialog.
        /// </summary>
        private bool displayAutoProtectWarning;
        /// <summary>
        /// Discovery status object given to the constructor. timerRefresh_Tick reads its status on
        /// each tick, and buttonStartDiscovery_Click sets it to DISCOVERY_STARTED.
        /// </summary>
        private DiscoveryStatusHelper currentStatus;
        /// <summary>
        /// When true, LoadData and SaveData never begin, commit or cancel the settings session, and
        /// LoadData disables the start button, so edits stay in the session the caller already
        /// holds open.
        /// </summary>
        private bool workInMemory = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="autoProtectSettings">autoProtectSettings</param>
        /// <param name="status">current discovery status</param>
        public AutoDiscovery(ESECCrmi.Settings.AutoProtectSettings autoProtectSettings, ref DiscoveryStatusHelper status)
        {
            InitializeComponent();
            currentStatus = status;

            discoveryJustStarting = false;

            this.autoProtectSettings = autoProtectSettings;

            // The module is selected once here. checkBoxProtect_CheckedChanged reads the
            // deployment warning text and header from it.
            moduleStrings = new ESECCrmi.ModuleStrings();
            moduleStrings.SetModule("AutoProtect");
        }

        #region REFACTOR AUTOPROTECT SETTINGS
        /// <summary>
        /// Must be set before the form is shown, because LoadData reads it from the Load event to
        /// decide whether to open its own session and whether to offer the start button.
        /// </summary>
        public bool WorkInMemory
        {
            get { return workInMemory; }
            set { workInMemory = value; }
        }
        #endregion

        private void radioButtonHourly_CheckedChanged(Object sender, EventArgs e)
        {
            UpdatePanels();
        }

        private void radioButtonDaily_CheckedChanged(Object sender, EventArgs e)
        {
            UpdatePanels();
        }

        private void radioButtonWeekly_CheckedChanged(Object sender, EventArgs e)
        {
            UpdatePanels();
        }

        private void radioButtonMonthly_CheckedChanged(Object sender, EventArgs e)
        {
            UpdatePanels();
        }

        /// <summary>
        /// Shared by the four schedule radios. CheckedChanged fires for both the radio that is
        /// unchecked and the one that is checked, so this runs twice per switch with the same
        /// result. The index values follow the order of overlappedControl1.Panels set in
        /// InitializeComponent: hours 0, days 1, weeks 2, months 3. Changing that order means
        /// changing these numbers.
        /// </summary>
        private void UpdatePanels()
        {
            btnApply.Enabled = true;
            if (radioButtonHourly.Checked)
            {
                overlappedControl1.PanelIndex = 0; // show hours panel
            }
            else if (radioButtonDaily.Checked)
            {
                overlappedControl1.PanelIndex = 1; // show day panel
            }
            else if (radioButtonWeekly.Checked)
            {
                overlappedControl1.PanelIndex = 2; // show weeks panel
            }
            else if (radioButtonMonthly.Checked)
            {
                overlappedControl1.PanelIndex = 3; // show months panel
            }
        }

        /// <summary>
        /// Fills the controls from stored settings and policies. Setting a control value here
        /// raises its change handler, which can enable Apply or switch the month radios, so
        /// AutoDiscovery_Load disables Apply again once this returns. Both sessions opened here are
        /// only read and are cancelled, never committed.
        /// </summary>
        private void LoadData()
        {
            // Declared outside the try so the catch block can cancel the policy session if one was
            // created.
            ESECCrmi.Policies policies = null;
            try
            {
                #region REFACTOR AUTOPROTECT SETTINGS
                // Starting a discovery commits through a separate settings object, so it is not
                // offered while the dialog works inside the caller's session.
                buttonStartDiscovery.Enabled = !workInMemory;
                #endregion

                // Set explicitly because checking radioButtonHourly when it is already checked
                // raises no CheckedChanged. UpdatePanels would then not run, and the PanelIndex of
                // -1 from InitializeComponent would leave no panel shown.
                overlappedControl1.PanelIndex = 0; // show hourly panel as default
                btnApply.Enabled = false;
                #region REFACTOR AUTOPROTECT SETTINGS
                if (!workInMemory)
                {
                    autoProtectSettings.Begin();
                }
                #endregion
                // Only the exact string "1" enables discovery. Any other value, including an empty
                // one, disables it and greys out the whole schedule group.
                if (autoProtectSettings.GetProperty("AutoDiscovery") == "1")
                {
                    checkBoxAutoDiscoveryEnabled.Checked = true;
                    groupBox1.Enabled = true;
                }
                else
                {
                    checkBoxAutoDiscoveryEnabled.Checked = false;
                    groupBox1.Enabled = false;
                }
                #region SET WEEK DAY
                // set today as default
                switch (DateTime.Now.DayOfWeek)
                {
                    // Both the weekly checkbox and the monthly weekday combo default to today. The
                    // combo index is the DayOfWeek number plus one: Sunday (0) becomes 1 and
                    // Saturday (6) becomes 7, so index 0 of the eight items is never picked as a
                    // default. A stored weekly bitmask below overwrites all seven checkboxes.
                    case DayOfWeek.Sunday: checkBoxSunday.Checked = true;
                        comboBoxMonthDay2.SelectedIndex = 1;
                        break;
                    case DayOfWeek.Monday: checkBoxMonday.Checked = true;
                        comboBoxMonthDay2.SelectedIndex = 2;
                        break;
                    case DayOfWeek.Tuesday: checkBoxTuesday.Checked = true;
                        comboBoxMonthDay2.SelectedIndex = 3;
                        break;
                    case DayOfWeek.Wednesday: checkBoxWednesday.Checked = true;
                        comboBoxMonthDay2.SelectedIndex = 4;
                        break;
                    case DayOfWeek.Thursday: checkBoxThursday.Checked = true;
                        comboBoxMonthDay2.SelectedIndex = 5;
                        break;
                    case DayOfWeek.Friday: checkBoxFriday.Checked = true;
                        comboBoxMonthDay2.SelectedIndex = 6;
                        break;
                    case DayOfWeek.Saturday: checkBoxSaturday.Checked = true;
                        comboBoxMonthDay2.SelectedIndex = 7;
                        break;
                }
                #endregion

                #region SET MONTH DAY 
                // set today as default day and weekday
                textBoxMonthDays.Text = DateTime.Now.Day.ToString();
                // Integer division gives day 1–7 → 0, 8–14 → 1, 15 → 2, and 29–31 → 4. Index 4 is
                // the last of the five comboBoxDayPosition items, so the index always fits.
                int weekDay = (DateTime.Now.Day - 1) / 7;
                comboBoxDayPosition.SelectedIndex = weekDay;
                #endregion

                #region DISCOVERY START
                String discoveryStart = autoProtectSettings.GetProperty("DiscoveryStart");
                double discStart = Convert.ToDouble(discoveryStart);
                DateTime discoveryStartDate = DateTime.FromOADate(discStart);
                // A stored 0 means no start was saved, so the picker shows the current time
                // instead.
                if (discStart == 0)
                {
                    discoveryStartDate = DateTime.Now;
                }
                dateTimePicker1.Value = discoveryStartDate;
                #endregion

                #region SCHEDULE INTERVAL AND PARAMETERS
                // All four parameter keys are read whatever the interval. Their meaning depends on
                // the interval and matches what SaveData writes for each radio.
                String interval = autoProtectSettings.GetProperty("ScheduleInterval");

                String param1 = autoProtectSettings.GetProperty("DiscoveryParam1");
                String param2 = autoProtectSettings.GetProperty("DiscoveryParam2");
                String param3 = autoProtectSettings.GetProperty("DiscoveryParam3");
                String param4 = autoProtectSettings.GetProperty("DiscoveryParam4");

                if (interval == "hourly")
                {
                    radioButtonHourly.Checked = true;
                    // For the hourly interval, the first parameter is the number of hours between
                    // runs.
                    textBoxHours.Text = param1;
                }
                else if (interval == "daily")
                {
                    radioButtonDaily.Checked = true;
                    // A daily parameter of "-1" leaves the text of textBoxDays as
                    // InitializeComponent set it.
                    if (param1 != "-1")
                    {
                        textBoxDays.Text = param1;
                    }
                }
                else if (interval == "weekly")
                {
                    radioButtonWeekly.Checked = true;
                    textBoxWeeks.Text = param1;
                    // The second parameter is a weekday bitmask, with Sunday at bit 0 up to
                    // Saturday at bit 6. For example, "34" is 0x22, that is 0x02 plus 0x20, which
                    // checks only Monday and Friday. Convert.ToUInt32 throws on empty or negative
                    // text, and loading then ends in the catch block.
                    UInt32 days = Convert.ToUInt32(param2);
                    checkBoxSunday.Checked = (days & 0x00000001) != 0;
                    checkBoxMonday.Checked = (days & 0x00000002) != 0;
                    checkBoxTuesday.Checked = (days & 0x00000004) != 0;
                    checkBoxWednesday.Checked = (days & 0x00000008) != 0;
                    checkBoxThursday.Checked = (days & 0x00000010) != 0;
                    checkBoxFriday.Checked = (days & 0x00000020) != 0;
                    checkBoxSaturday.Checked = (days & 0x00000040) != 0;

                }
                else if (interval == "monthly")
                {
                    radioButtonMonthly.Checked = true;
                    // A first parameter of "1" selects the day-of-month form: param2 is the day
                    // and param3 the month interval. Any other value selects the weekday-position
                    // form: param2 is the position index, param3 the weekday index and param4 the
                    // month interval. Each value setter's handler checks the radio of its own
                    // form, and the explicit Checked at the end of each branch fixes the final
                    // choice.
                    if (param1 == "1")
                    {
                        textBoxMonthDays.Text = param2;
                        textBoxMonthsEvery.Text = param3;

                        radioButtonMonthDay.Checked = true;
                    }
                    else
                    {
                        // These indices go straight into SelectedIndex. A value outside the combo
                        // items makes SelectedIndex throw, and loading ends in the catch block.
                        comboBoxDayPosition.SelectedIndex = Convert.ToInt32(param2);
                        comboBoxMonthDay2.SelectedIndex = Convert.ToInt32(param3);
                        textBoxMonthsEvery2.Text = param4;

                        radioButtonMonthDay2.Checked = true;
                    }
                }
                #endregion

                String discoveryArea = autoProtectSettings.GetProperty("DiscoveryArea");
                // Area codes are "0" for the current domain, "1" for the listed domains and "2"
                // for the entire network. Any other value leaves all three radios unchecked.
                if (discoveryArea == "0")
                {
                    radioButtonCurrentDomain.Checked = true;
                }
                else if (discoveryArea == "1")
                {
                    radioButtonFollowingDomains.Checked = true;
                }
                else if (discoveryArea == "2")
                {
                    radioButtonEntireNetwork.Checked = true;
                }
                // The domain list is loaded for both the listed-domains and the entire-network
                // choice, matching SaveData, which writes DiscoveryDomains for both.
                if (radioButtonEntireNetwork.Checked || radioButtonFollowingDomains.Checked)
                {
                    String discoveryDomains = autoProtectSettings.GetProperty("DiscoveryDomains");
                    // The empty check avoids adding one blank item, since splitting "" yields a
                    // single empty string. For example, "a;b" adds the two items a and b.
                    if (discoveryDomains != "")
                    {
                        String[] domains = discoveryDomains.Split(';');
                        foreach (String s in domains)
                        {
                            listViewDomains.Items.Add(s);
                        }
                    }
                }
                #region AUTOMATICALLY PROTECT COMPUTERS REGION
                // DEFAULT POLICY----------------------------------------
                String autoDeploy = autoProtectSettings.GetProperty("AutoDeploy");
                // Only "1" turns on automatic deployment. The toggle runs before the logon radio
                // is set, and the branch below then sets the credential fields again from the
                // final radio state.
                checkBoxProtect.Checked = (autoDeploy == "1");
                ToggleProtectDefaultPolicy(checkBoxProtect.Checked);

                String defaultPolicy = autoProtectSettings.GetProperty("DefaultPolicy");
                // Begin opens the policy list. MoveFirstPolicy and MoveNextPolicy step a cursor,
                // and GetProperty reads from the current entry.
                policies = new ESECCrmi.Policies();

                policies.Begin();

                bool foundPolicy = policies.MoveFirstPolicy();
                int itemCount = 0;
                while (foundPolicy)
                {
                    String policyName = policies.GetProperty("policyName");
                    String policyGuid = policies.GetProperty("policyGUID");

                    // Entries without a name or GUID are skipped and not counted, so itemCount
                    // stays equal to the combo index of the next added item. Example: P1 is valid,
                    // P2 has no GUID and P3 matches DefaultPolicy. The items are then [P1, P3],
                    // with SelectedIndex 1.
                    if (policyName == "" || policyGuid == "")
                    {
                        foundPolicy = policies.MoveNextPolicy();
                        continue;
                    }

                    comboBoxDefaultPolicy.Items.Add(policyName);

                    if (policyGuid == defaultPolicy)
                    {
                        comboBoxDefaultPolicy.SelectedIndex = itemCount;
                    }
                    itemCount++;
                    foundPolicy = policies.MoveNextPolicy();
                }

                // When no GUID matched the stored DefaultPolicy, the first listed policy is shown
                // instead. With no policies at all, the combo stays unselected.
                if (this.comboBoxDefaultPolicy.SelectedIndex < 0 && this.comboBoxDefaultPolicy.Items.Count > 0)
                {
                    this.comboBoxDefaultPolicy.SelectedIndex = 0;
                }

                String useSecurityService = autoProtectSettings.GetProperty("InheritLogon");
                // Any InheritLogon value other than "0", including an empty one, chooses the
                // security service account and disables the credential fields. With specific
                // credentials, the fields can be edited only while automatic protection is on.
                if (useSecurityService != "0")
                {
                    radioButtonSecurityService.Checked = true;
                    labelUserName.Enabled = false;
                    textBoxUserName.Enabled = false;
                    labelPassword.Enabled = false;
                    textBoxPassword.Enabled = false;
                }
                else
                {
                    radioButtonSecuritySpecific.Checked = true;
                    labelUserName.Enabled = checkBoxProtect.Checked;
                    textBoxUserName.Enabled = checkBoxProtect.Checked;
                    labelPassword.Enabled = checkBoxProtect.Checked;
                    textBoxPassword.Enabled = checkBoxProtect.Checked;
                }
                textBoxUserName.Text = autoProtectSettings.GetProperty("LogonUser");
                String passd = autoProtectSettings.GetProperty("LogonPassword");
                // The stored password never enters the box. A fixed marker text shows that one
                // exists, and SaveData recognises that text and leaves LogonPassword unchanged.
                // Without a stored user name, the box stays empty.
                if (passd != "" && textBoxUserName.Text != "")
                {
                    textBoxPassword.Text = "<DummyPassword>";
                }

                checkBoxAlert.Checked = autoProtectSettings.GetProperty("SendAlert") == "1";
                // The recipient label is built from the stored DefaultPolicy GUID, not from the
                // combo selection, which may have fallen back to the first policy.
                this.labelUsers.Text = FormatAlertSendText(defaultPolicy);

                #endregion AUTOMATICALLY PROTECT COMPUTERS REGION

                #region REFACTOR AUTOPROTECT SETTINGS
                // Loading ends by cancelling both sessions, so nothing read here is written back.
                policies.Cancel();
                if (!workInMemory)
                {
                    autoProtectSettings.Cancel();
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                // Any exception is logged and the sessions begun here are cancelled. Controls
                // after the failing step keep their designer or default values.
                GfiLogging.GFILog.LogError("Error loading data: {0}", ex.Message);
                if (policies != null)
                {
                    policies.Cancel();
                }
                if (!workInMemory)
                {
                    autoProtectSettings.Cancel();
                }
            }
        }

        /// <summary>
        /// Writes the control state back. Keys for sections that are off or not chosen keep their
        /// stored values. Returns false when saving failed; nothing is committed then.
        /// </summary>
        private bool SaveData()
        {
            try
            {
                #region REFACTOR AUTOPROTECT SETTINGS
                // With workInMemory set, no session is begun or committed here; the writes below
                // land in the session the caller holds.
                if (!workInMemory)
                {
                    autoProtectSettings.Begin();
                }
                #endregion
                #region AUTODISCOVERY
                // AutoDiscovery is always written, but the start and the schedule are written only
                // while discovery is on. Switching it off therefore keeps the last schedule
                // stored.
                autoProtectSettings.SetProperty("AutoDiscovery", checkBoxAutoDiscoveryEnabled.Checked ? "1" : "0");
                if (checkBoxAutoDiscoveryEnabled.Checked)
                {
                    #region SCHEDULED DISCOVERY START
                    double discStart = this.dateTimePicker1.Value.ToOADate();
                    autoProtectSettings.SetProperty("DiscoveryStart", discStart.ToString());

                    #endregion

                    #region SCHEDULED DISCOVERY INTERVAL
                    if (radioButtonHourly.Checked == true)
                    {
                        autoProtectSettings.SetProperty("ScheduleInterval", "hourly");
                        // Reaching this branch means discovery is enabled, so ValidateData has
                        // already required that this text parse to a number of at least 1.
                        autoProtectSettings.SetProperty("DiscoveryParam1", textBoxHours.Text);
                    }
                    else if (radioButtonDaily.Checked == true)
                    {
                        autoProtectSettings.SetProperty("ScheduleInterval", "daily");
                        autoProtectSettings.SetProperty("DiscoveryParam1", textBoxDays.Text);
                    }
                    else if (radioButtonWeekly.Checked == true)
                    {
                        autoProtectSettings.SetProperty("ScheduleInterval", "weekly");
                        autoProtectSettings.SetProperty("DiscoveryParam1", textBoxWeeks.Text);

                        // Each checked day sets its own bit, the reverse of the decoding in
                        // LoadData. Example: Sunday and Wednesday give 0x01 | 0x08 = 9, stored as
                        // "9".
                        UInt32 weekDays = 0;
                        if (checkBoxSunday.Checked == true)
                        {
                            weekDays |= 0x00000001;
                        }
                        if (checkBoxMonday.Checked == true)
                        {
                            weekDays |= 0x00000002;
                        }
                        if (checkBoxTuesday.Checked == true)
                        {
                            weekDays |= 0x00000004;
                        }
                        if (checkBoxWednesday.Checked == true)
                        {
                            weekDays |= 0x00000008;
                        }
                        if (checkBoxThursday.Checked == true)
                        {
                            weekDays |= 0x00000010;
                        }
                        if (checkBoxFriday.Checked == true)
                        {
                            weekDays |= 0x00000020;
                        }
                        if (checkBoxSaturday.Checked == true)
                        {
                            weekDays |= 0x00000040;
                        }

                        autoProtectSettings.SetProperty("DiscoveryParam2", weekDays.ToString());
                    }
                    else if (radioButtonMonthly.Checked == true)
                    {
                        autoProtectSettings.SetProperty("ScheduleInterval", "monthly");

                        // DiscoveryParam1 records the chosen monthly form. "1" goes with the day
                        // and interval texts, and "2" with the two combo indices and the second
                        // interval text. Only the second form writes DiscoveryParam4.
                        if (radioButtonMonthDay.Checked == true)
                        {
                            autoProtectSettings.SetProperty("DiscoveryParam1", "1");
                            autoProtectSettings.SetProperty("DiscoveryParam2", textBoxMonthDays.Text);
                            autoProtectSettings.SetProperty("DiscoveryParam3", textBoxMonthsEvery.Text);
                        }
                        else
                        {
                            autoProtectSettings.SetProperty("DiscoveryParam1", "2");
                            autoProtectSettings.SetProperty("DiscoveryParam2", comboBoxDayPosition.SelectedIndex.ToString());
                            autoProtectSettings.SetProperty("DiscoveryParam3", comboBoxMonthDay2.SelectedIndex.ToString());
                            autoProtectSettings.SetProperty("DiscoveryParam4", textBoxMonthsEvery2.Text);
                        }
                    }
                    #endregion
                }

                #region AREA
                // With none of the three area radios checked, nothing is written. DiscoveryDomains
                // is written for both non-current choices, even when the list is empty in the
                // entire-network case.
                if (radioButtonCurrentDomain.Checked)
                {
                    autoProtectSettings.SetProperty("DiscoveryArea", "0");
                }
                else if (radioButtonFollowingDomains.Checked || radioButtonEntireNetwork.Checked)
                {
                    autoProtectSettings.SetProperty("DiscoveryArea", radioButtonFollowingDomains.Checked ? "1" : "2");
                    // Items are joined with ';' and trailing separators are trimmed. Items a and b
                    // give "a;b", and no items give "".
                    String domains = "";
                    for (int i = 0; i < listViewDomains.Items.Count; i++)
                    {
                        domains += listViewDomains.Items[i].Text + ";";
                    }
                    domains = domains.TrimEnd(';');
                    autoProtectSettings.SetProperty("DiscoveryDomains", domains);
                }
                #endregion

                #endregion

                #region AUTOMATICALLY PROTECT COMPUTERS
                // The default policy is stored by GUID, found from the combo text.
                // PolicyNameExists returns "" when no policy has that name, and the stored
                // DefaultPolicy then stays as it was. The policy session is only read and is
                // cancelled.
                ESECCrmi.Policies policies = new ESECCrmi.Policies();
                policies.Begin();

                String newGuid = policies.PolicyNameExists(comboBoxDefaultPolicy.Text);
                if (newGuid != "")
                {
                    autoProtectSettings.SetProperty("DefaultPolicy", newGuid);
                }

                policies.Cancel();

                // Logon settings are written only while automatic protection is on. Turning
                // protection off keeps the stored logon choice and credentials.
                autoProtectSettings.SetProperty("AutoDeploy", checkBoxProtect.Checked ? "1" : "0");
                if (checkBoxProtect.Checked)
                {
                    autoProtectSettings.SetProperty("InheritLogon", radioButtonSecurityService.Checked ? "1" : "0");

                    // ValidateData has already rejected a blank user name and one containing any
                    // of its listed characters. The name is stored trimmed.
                    if (radioButtonSecuritySpecific.Checked)
                    {
                        autoProtectSettings.SetProperty("LogonUser", textBoxUserName.Text.Trim());

                        String password = "";
                        // A new password is passed through StockEx.SetData, and only its result is
                        // stored. An empty box, or the unchanged marker text set by LoadData,
                        // leaves LogonPassword as it was, so opening and saving the dialog never
                        // replaces the stored value with the marker.
                        if (textBoxPassword.Text != "" && textBoxPassword.Text != "<DummyPassword>")
                        {
                            StockEx hashingAndEncryption = new StockEx();
                            password = hashingAndEncryption.SetData(textBoxPassword.Text,
                                "<PASSPHRASE_PLACEHOLDER>",
                                "<SALT_PLACEHOLDER>",
                                "SHA1",
                                5,
                                "0123456789012345",
                                256);
                            autoProtectSettings.SetProperty("LogonPassword", password);
                        }

                    }
                }

                // SendAlert is written whether or not protection is on.
                autoProtectSettings.SetProperty("SendAlert", checkBoxAlert.Checked ? "1" : "0");

                #endregion

                #region REFACTOR AUTOPROTECT SETTINGS
                if (!workInMemory)
                {
                    autoProtectSettings.Commit();
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                // Any exception is logged, the session is cancelled when this method owns it, and
                // false is returned. ApplyChanges then reports failure, and OK keeps the dialog
                // open.
                GfiLogging.GFILog.LogError("Error saving data: {0}", ex.Message);
                if (!workInMemory)
                {
                    autoProtectSettings.Cancel();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the controls in a fixed order and stops at the first problem. It shows a message,
        /// focuses the offending control where one is named and returns false. True means SaveData
        /// may run.
        /// </summary>
        private bool ValidateData()
        {
            // With discovery disabled the schedule and domain checks are skipped. The logon
            // credentials are checked either way, since SaveData writes them either way.
            bool discoveryEnabled = checkBoxAutoDiscoveryEnabled.Checked;
            if (discoveryEnabled && radioButtonHourly.Checked)
            {
                int i = 0;
                // The trimmed text must parse as an Int32 of at least 1. "0", "-2", "abc" and ""
                // all fail. The daily, weekly and monthly intervals below use the same rule.
                if (!Int32.TryParse(textBoxHours.Text.Trim(), out i) || i < 1)
                {
                    MessageBox.Show(Properties.Resources.InvalidNumber, Properties.Resources.InvalidNumberShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxHours.Focus();
                    return false;
                }
            }
            if (discoveryEnabled && radioButtonDaily.Checked)
            {
                int i = 0;
                if (!Int32.TryParse(textBoxDays.Text.Trim(), out i) || i < 1)
                {
                    MessageBox.Show(Properties.Resources.InvalidNumber, Properties.Resources.InvalidNumberShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxDays.Focus();
                    return false;
                }
            }
            if (discoveryEnabled && radioButtonWeekly.Checked)
            {
                int i = 0;
                if (!Int32.TryParse(textBoxWeeks.Text.Trim(), out i) || i < 1)
                {
                    MessageBox.Show(Properties.Resources.InvalidNumber, Properties.Resources.InvalidNumberShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxWeeks.Focus();
                    return false;
                }
                if (!checkBoxSunday.Checked &&
                    !checkBoxMonday.Checked &&
                    !checkBoxTuesday.Checked &&
                    !checkBoxWednesday.Checked &&
                    !checkBoxThursday.Checked &&
                    !checkBoxFriday.Checked &&
                    !checkBoxSaturday.Checked)
                {
                    MessageBox.Show(Properties.Resources.NoWeekDays, Properties.Resources.NoWeekDaysShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    checkBoxSunday.Focus();
                    return false;
                }
            }
            if (discoveryEnabled && radioButtonMonthly.Checked)
            {
                int i = 0;
                if (radioButtonMonthDay.Checked)
                {
                    if (!Int32.TryParse(textBoxMonthsEvery.Text.Trim(), out i) || i < 1)
                    {
                        MessageBox.Show(Properties.Resources.InvalidNumber, Properties.Resources.InvalidNumberShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        textBoxMonthsEvery.Focus();
                        return false;
                    }
                    // The day must be 1 to 31. The variable i is reused, so the warning below
                    // works on this day value.
                    if (!Int32.TryParse(textBoxMonthDays.Text.Trim(), out i) || i < 1 || i > 31)
                    {
                        MessageBox.Show(Properties.Resources.InvalidNumber, Properties.Resources.InvalidNumberShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        textBoxMonthDays.Focus();
                        return false;
                    }
                    // Days 29 to 31 only produce a warning, and validation goes on. For example,
                    // 30 shows the warning formatted with "30", and the method still returns true
                    // if nothing else fails.
                    if (i > 28 && i < 32)
                    {
                        String s = String.Format(Properties.Resources.MonthDaysWarning, i.ToString());
                        MessageBox.Show(s, Properties.Resources.WarningShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    if (!Int32.TryParse(textBoxMonthsEvery2.Text.Trim(), out i) || i < 1)
                    {
                        MessageBox.Show(Properties.Resources.InvalidNumber, Properties.Resources.InvalidNumberShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        textBoxMonthsEvery2.Focus();
                        return false;
                    }

                }
            }
            // Only the listed-domains choice needs at least one domain. The entire-network choice
            // is accepted with an empty list.
            if (discoveryEnabled && radioButtonFollowingDomains.Checked)
            {
                if (listViewDomains.Items.Count == 0)
                {
                    MessageBox.Show(Properties.Resources.NoDomains, Properties.Resources.NoDomainsShort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    buttonAdd.Focus();
                    return false;
                }
            }
            if (checkBoxProtect.Checked)
            {
                if (radioButtonSecuritySpecific.Checked)
                {
                    // The user name must be non-blank and free of the listed characters, so a name
                    // containing '@' or '\\' fails. Only the user name is checked; the password
                    // may be empty.
                    if (
                        textBoxUserName.Text.Trim() == "" ||
                        textBoxUserName.Text.IndexOfAny(new char[] { '\\', '/', '\"', '[', ']', ':', '|', '<', '>', '+', '=', ';', ',', '?', '*', '@' }) != -1
                    )
                    {
                        CommonUtils.MsgBox.Show(String.Format(Properties.Resources.CredentialsInvalidUserName, textBoxUserName.Text), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Enables the two logon radios together with the protect checkbox. The credential fields
        /// are enabled only when protection is on and the specific-credentials radio is checked.
        /// </summary>
        private void ToggleProtectDefaultPolicy(bool enable)
        {
            this.radioButtonSecurityService.Enabled = enable;
            this.radioButtonSecuritySpecific.Enabled = enable;
            this.labelUserName.Enabled = enable && radioButtonSecuritySpecific.Checked;
            this.textBoxUserName.Enabled = enable && radioButtonSecuritySpecific.Checked;
            this.labelPassword.Enabled = enable && radioButtonSecuritySpecific.Checked;
            this.textBoxPassword.Enabled = enable && radioButtonSecuritySpecific.Checked;
        }

        /// <summary>
        /// Disabling the group box disables every schedule control inside it. Their values stay,
        /// and SaveData does not write them while discovery is off.
        /// </summary>
        private void checkBoxAutoDiscoveryEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.ApplyButtonEnabled(true);
            if (this.checkBoxAutoDiscoveryEnabled.Checked)
            {
                this.groupBox1.Enabled = true;
            }
            else
            {
                this.groupBox1.Enabled = false;
            }
        }

        /// <summary>
        /// A blank hours box disables Apply, and any other text enables it. The numeric check is
        /// left to ValidateData.
        /// </summary>
        private void textBoxHours_TextChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(textBoxHours.Text.Trim().Length > 0);
        }

        /// <summary>
        /// btnApply.Enabled is the only record of unsaved changes. btnOk_Click saves only when it
        /// is true, so a handler passing false makes OK only validate and close.
        /// </summary>
        private void ApplyButtonEnabled(bool enabled)
        {
            btnApply.Enabled = enabled;
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            this.ApplyButtonEnabled(true);
        }

        private void radioButtonEveryDays_CheckedChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(textBoxDays.Text.Trim().Length > 0);
        }

        private void textBoxDays_TextChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(textBoxDays.Text.Trim().Length > 0);
        }

        private void textBoxWeeks_TextChanged(object sender, EventArgs e)
        {
            this.ApplyButtonEnabled(this.GetWeeklySelectApplyEnabled());
        }

        /// <summary>
        /// True only when the week interval is non-blank and at least one weekday is checked, the
        /// same two conditions ValidateData requires for a weekly schedule.
        /// </summary>
        private bool GetWeeklySelectApplyEnabled()
        {
            if (this.textBoxWeeks.Text.Trim().Length == 0)
            {
                return false;
            }
            if (
               this.checkBoxSunday.Checked ||
               this.checkBoxMonday.Checked ||
               this.checkBoxTuesday.Checked ||
               this.checkBoxWednesday.Checked ||
               this.checkBoxThursday.Checked ||
               this.checkBoxFriday.Checked ||
               this.checkBoxSaturday.Checked
               )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks only the form whose radio is checked. Day-of-month needs both texts non-blank,
        /// and weekday-position needs its interval text. With neither radio checked, it returns
        /// true.
        /// </summary>
        private bool GetMonthlySelectApplyEnabled()
        {
            if (this.radioButtonMonthDay.Checked)
            {
                if ((this.textBoxMonthDays.Text.Trim().Length == 0) ||
                    (this.textBoxMonthsEvery.Text.Trim().Length == 0))
                    return false;
            }
            else
            {
                if (this.radioButtonMonthDay2.Checked && this.textBoxMonthsEvery2.Text.Trim().Length == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Each weekday box re-evaluates the weekly rule, so unchecking the last checked day
        /// disables Apply.
        /// </summary>
        private void checkBoxSunday_CheckedChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(this.GetWeeklySelectApplyEnabled());
        }

        private void checkBoxMonday_CheckedChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(this.GetWeeklySelectApplyEnabled());
        }

        private void checkBoxTuesday_CheckedChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(this.GetWeeklySelectApplyEnabled());
        }

        private void checkBoxWednesday_CheckedChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(this.GetWeeklySelectApplyEnabled());
        }

        private void checkBoxThursday_CheckedChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(this.GetWeeklySelectApplyEnabled());
        }

        private void checkBoxFriday_CheckedChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(this.GetWeeklySelectApplyEnabled());
        }

        private void checkBoxSaturday_CheckedChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(this.GetWeeklySelectApplyEnabled());
        }

        private void radioButtonMonthDay_CheckedChanged(object sender, EventArgs e)
        {
            this.ApplyButtonEnabled(this.GetMonthlySelectApplyEnabled());
        }

        /// <summary>
        /// Typing in either day-of-month field first selects that monthly form, so the rule below
        /// is judged against the form being edited.
        /// </summary>
        private void textBoxMonthDays_TextChanged(object sender, EventArgs e)
        {
            if (!this.radioButtonMonthDay.Checked)
            {
                this.radioButtonMonthDay.Checked = true;
            }
            this.ApplyButtonEnabled(this.GetMonthlySelectApplyEnabled());
        }

        private void textBoxMonthsEvery_TextChanged(object sender, EventArgs e)
        {
            if (!this.radioButtonMonthDay.Checked)
            {
                this.radioButtonMonthDay.Checked = true;
            }
            this.ApplyButtonEnabled(this.GetMonthlySelectApplyEnabled());
        }

        private void radioButtonMonthDay2_CheckedChanged(object sender, EventArgs e)
        {
            this.ApplyButtonEnabled(this.GetMonthlySelectApplyEnabled());
        }

        /// <summary>
        /// Changing either combo, or the second interval text, selects the weekday-position form
        /// first.
        /// </summary>
        private void comboBoxDayPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.radioButtonMonthDay2.Checked)
            {
                this.radioButtonMonthDay2.Checked = true;
            }
            this.ApplyButtonEnabled(this.GetMonthlySelectApplyEnabled());
        }

        private void comboBoxMonthDay2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.radioButtonMonthDay2.Checked)
            {
                this.radioButtonMonthDay2.Checked = true;
            }
            this.ApplyButtonEnabled(this.GetMonthlySelectApplyEnabled());
        }

        private void textBoxMonthsEvery2_TextChanged(object sender, EventArgs e)
        {
            if (!this.radioButtonMonthDay2.Checked)
            {
                this.radioButtonMonthDay2.Checked = true;
            }
            this.ApplyButtonEnabled(this.GetMonthlySelectApplyEnabled());
        }


        /// <summary>
        /// AcceptButton points here, and the button has no DialogResult of its own. Setting
        /// DialogResult to OK closes the modal dialog, while None keeps it open. With Apply
        /// enabled, the changes are validated and saved; otherwise the controls are only validated.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.btnApply.Enabled)
            {
                if (!this.ApplyChanges())
                    this.DialogResult = DialogResult.None;
                else
                    this.DialogResult = DialogResult.OK;
            }
            else
            {
                if (!this.ValidateData())
                    this.DialogResult = DialogResult.None;
                else
                    this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Apply is disabled before saving, so a following OK only validates instead of saving
        /// again. A failed apply saved nothing, so Apply is enabled again.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Apply is disabled before saving, so a following OK only validates instead of saving
            // again. A failed apply saved nothing, so Apply is enabled again.
            this.btnApply.Enabled = false;
            if (!this.ApplyChanges())
                this.btnApply.Enabled = true;
        }

        /// <summary>
        /// SaveData runs only after validation passes. Either failure gives false, which OK and
        /// Apply treat alike.
        /// </summary>
        private bool ApplyChanges()
        {
            if (this.ValidateData())
            {
                return this.SaveData();
            }

            return false;
        }

        /// <summary>
        /// Current domain disables the list and its buttons. Each of the three area handlers also
        /// runs for the radio being unchecked, and then only enables Apply.
        /// </summary>
        private void radioButtonCurrentDomain_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonCurrentDomain.Checked)
            {
                this.EnableDiscoveryAreaButtons(false);
            }
            ApplyButtonEnabled(true);
        }

        /// <summary>
        /// Edit needs exactly one selected domain and Remove at least one. Both stay off while the
        /// list is disabled.
        /// </summary>
        private void EnableDiscoveryAreaButtons(bool enable)
        {
            this.listViewDomains.Enabled = enable;
            this.buttonAdd.Enabled = enable;
            this.buttonEdit.Enabled = enable && (this.listViewDomains.SelectedItems.Count == 1);
            this.buttonRemove.Enabled = enable && (this.listViewDomains.SelectedItems.Count > 0);
        }

        private void radioButtonFollowingDomains_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonFollowingDomains.Checked)
            {
                this.EnableDiscoveryAreaButtons(true);
            }
            ApplyButtonEnabled(true);
        }

        private void radioButtonEntireNetwork_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonEntireNetwork.Checked)
            {
                this.EnableDiscoveryAreaButtons(true);
            }
            ApplyButtonEnabled(true);
        }

        /// <summary>
        /// Keeps the same rule as EnableDiscoveryAreaButtons: Remove for one or more selected
        /// items, Edit for exactly one.
        /// </summary>
        private void listViewDomains_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listViewDomains.SelectedItems.Count > 0)
            {
                this.buttonRemove.Enabled = true;
            }
            else
            {
                this.buttonRemove.Enabled = false;
                this.buttonEdit.Enabled = false;
            }
            if (this.listViewDomains.SelectedItems.Count == 1)
            {
                this.buttonEdit.Enabled = true;
            }
            else
            {
                this.buttonEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Duplicates are compared without regard to case through ToLower. A name already in the
        /// list is dropped without notice, and Apply is not enabled.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddDomain addDomain = new AddDomain(AddDomain.DomainActions.AddNewDomain, "");
            if (addDomain.ShowDialog() == DialogResult.OK)
            {
                String domain = addDomain.GetDomain();
                bool domainExists = false;
                for (int i = 0; i < listViewDomains.Items.Count; i++)
                {
                    if (listViewDomains.Items[i].Text.ToLower() == domain.ToLower())
                    {
                        domainExists = true;
                        break;
                    }
                }
                if (!domainExists)
                {
                    this.listViewDomains.Items.Add(domain);
                    ApplyButtonEnabled(true);
                }
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // Edit is enabled only with exactly one selection, so SelectedItems[0] is the item
            // being edited. The duplicate check includes that item, so confirming the same name in
            // any letter case changes nothing.
            AddDomain editDomain = new AddDomain(AddDomain.DomainActions.EditDomain, listViewDomains.SelectedItems[0].Text);
            if (editDomain.ShowDialog() == DialogResult.OK)
            {
                String domain = editDomain.GetDomain();
                bool domainExists = false;
                for (int i = 0; i < listViewDomains.Items.Count; i++)
                {
                    if (listViewDomains.Items[i].Text.ToLower() == domain.ToLower())
                    {
                        domainExists = true;
                        break;
                    }
                }
                if (!domainExists)
                {
                    ApplyButtonEnabled(true);
                    listViewDomains.SelectedItems[0].Text = domain;
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The count is taken first, and the first selected item is removed that many times,
            // because each removal shrinks SelectedItems. With three selected, index 0 is removed
            // three times.
            Int32 count = this.listViewDomains.SelectedItems.Count;
            for (int i = 0; i < count; i++)
            {
                this.listViewDomains.SelectedItems[0].Remove();
            }
            this.ApplyButtonEnabled(true);
        }

        private void radioButtonSecurityService_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between the two logon radios fires both handlers. They compute the same
            // state, since the radios exclude each other.
            ToggleUseCredentials(!radioButtonSecurityService.Checked);
            ApplyButtonEnabled(true);
        }

        /// <summary>
        /// The credential fields follow the requested state only while protection is on; otherwise
        /// they are disabled.
        /// </summary>
        private void ToggleUseCredentials(bool enabled)
        {
            if (!checkBoxProtect.Checked) enabled = false;
            labelUserName.Enabled = enabled;
            textBoxUserName.Enabled = enabled;
            labelPassword.Enabled = enabled;
            textBoxPassword.Enabled = enabled;
        }

        private void radioButtonSecuritySpecific_CheckedChanged(object sender, EventArgs e)
        {
            ToggleUseCredentials(radioButtonSecuritySpecific.Checked);
            ApplyButtonEnabled(true);
        }

        /// <summary>
        /// The deployment warning is shown only the first time protection is turned on after
        /// loading. Answering No unchecks the box, which re-enters this handler with Checked false
        /// and disables the logon controls before the outer call goes on.
        /// </summary>
        private void checkBoxProtect_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxProtect.Checked && displayAutoProtectWarning)
            {
                displayAutoProtectWarning = false;
                DialogResult res = MessageBox.Show(
                    moduleStrings.GetString("IDS_DeploymentWarningText"),
                    moduleStrings.GetString("IDS_DeploymentWarningHeader"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);
                if (res == DialogResult.No)
                {
                    this.checkBoxProtect.Checked = false;
                }
            }
            ToggleProtectDefaultPolicy(checkBoxProtect.Checked);
            ApplyButtonEnabled(true);
        }

        /// <summary>
        /// Reacts only while the field is enabled. A blank name disables Apply, so OK only
        /// validates, and validation then rejects the blank name.
        /// </summary>
        private void textBoxUserName_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxUserName.Enabled)
            {
                bool enabled = this.checkBoxProtect.Checked && this.radioButtonSecuritySpecific.Checked && this.textBoxUserName.Text.Trim().Length > 0;
                ApplyButtonEnabled(enabled);
            }
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxPassword.Enabled)
            {
                this.ApplyButtonEnabled(true);
            }
        }

        private void checkBoxAlert_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAlert.Enabled)
            {
                ApplyButtonEnabled(true);
            }
        }

        /// <summary>
        /// Also fires when LoadData selects a policy. The recipient label follows the selection:
        /// the name is turned into a GUID in a short read-only policy session. When the name is not
        /// found, the label keeps its text.
        /// </summary>
        private void comboBoxDefaultPolicy_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyButtonEnabled(true);
            ESECCrmi.Policies tempPolicies = new ESECCrmi.Policies();
            tempPolicies.Begin();

            String guid = tempPolicies.PolicyNameExists(comboBoxDefaultPolicy.SelectedItem.ToString());
            tempPolicies.Cancel();
            if (guid != "")
            {
                labelUsers.Text = this.FormatAlertSendText(guid);
            }

        }


        /// <summary>
        /// Runs every 500 ms once started, and once directly after each start or load-time
        /// detection. It turns the shared status into the visibility of the progress bar and
        /// enables the start button again only on DISCOVERY_FINISHED.
        /// </summary>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            switch (currentStatus.status)
            {
                case DiscoveryStatus.UNKNOWN:
                    // Right after a start the status can still read UNKNOWN, so the
                    // progress bar stays visible and the start button stays disabled.
                    if (discoveryJustStarting)
                    {
                        progressBarDiscovery.Visible = true;
                        //leave start btn disabled
                    }
                    else
                    {
                        progressBarDiscovery.Visible = false;
                    }
                    break;
                // Any active state clears the just-started flag, so a later UNKNOWN hides the bar.
                case DiscoveryStatus.DISCOVERY_STARTED:
                    progressBarDiscovery.Visible = true;
                    discoveryJustStarting = false;
                    break;
                case DiscoveryStatus.DISCOVERY_ACTIVE:
                    discoveryJustStarting = false;
                    progressBarDiscovery.Visible = true;
                    break;
                case DiscoveryStatus.DISCOVERY_FINISHED:
                    discoveryJustStarting = false;
                    progressBarDiscovery.Visible = false;
                    buttonStartDiscovery.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Refuses to start unless the service named in serviceController reports Running. The
        /// request is committed through a new settings object, separate from the dialog's own
        /// object and its session, so it takes effect at once.
        /// </summary>
        private void buttonStartDiscovery_Click(object sender, EventArgs e)
        {
            if (this.serviceController.Status != ServiceControllerStatus.Running)
            {
                MessageBox.Show(Properties.Resources.ServiceNotStarted, Properties.Resources.ServiceNotStarted, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ESECCrmi.Settings.AutoProtectSettings autoProtectSettings = new ESECCrmi.Settings.AutoProtectSettings();
            autoProtectSettings.Begin();
            autoProtectSettings.SetProperty("DiscoveryRunning", "1");
            autoProtectSettings.Commit();
            this.buttonStartDiscovery.Enabled = false;
            discoveryJustStarting = true;
            // The status is set here and the tick is called directly, so the bar appears at once
            // instead of after the first interval.
            currentStatus.status = DiscoveryStatus.DISCOVERY_STARTED;
            this.timerRefresh.Start();
            timerRefresh_Tick(null, null);
        }


        /// <summary>
        /// The setters in LoadData enable Apply through their handlers, so Apply is disabled again
        /// here to mark the loaded state as unchanged. The warning flag is armed last for the same
        /// reason.
        /// </summary>
        private void AutoDiscovery_Load(object sender, EventArgs e)
        {
            LoadData();
            btnApply.Enabled = false;

            //check whether discovery is running
            ESECCrmi.Settings.AutoProtectSettings autoProtectSettings = new ESECCrmi.Settings.AutoProtectSettings();
            // A separate read-only session checks the DiscoveryRunning flag. When it is "1", the
            // start button stays disabled and the timer starts following the discovery.
            autoProtectSettings.Begin();
            String s = autoProtectSettings.GetProperty("DiscoveryRunning");
            autoProtectSettings.Cancel();
            if (s == "1")
            {
                buttonStartDiscovery.Enabled = false;
                this.timerRefresh.Start();
                timerRefresh_Tick(null, null);
            }

            displayAutoProtectWarning = true;

        }

        /// <summary>
        /// Builds the comma-separated list of user and group names that receive alerts under the
        /// given policy, walking every Alert sub-node of its Alerting node. Each ';'-separated
        /// entry that MoveToUser or MoveToGroup finds adds its name. Names already seen are
        /// skipped, so a user listed in two alerts appears once.
        /// </summary>
        private String FormatAlertSendText(String policyGuid)
        {
            String text = "";
            ESECCrmi.PolicySettings policy = new ESECCrmi.PolicySettings(policyGuid);
            policy.SelectNode("Alerting");
            ESECCrmi.Settings.Users usersTools = new ESECCrmi.Settings.Users();
            ESECCrmi.Settings.Groups groupsTools = new ESECCrmi.Settings.Groups();

            Dictionary<String, Boolean> names = new Dictionary<String, Boolean>();

            bool foundAlert = policy.MoveFirstSubNode("Alert");
            while (foundAlert == true)
            {
                String users = policy.GetSubNodeProperty("users");
                String[] s = users.Split(';');
                foreach (String u in s)
                {
                    // Entries are tried as given, including empty strings produced by a trailing
                    // or doubled ';'. Entries that are not found add nothing.
                    if (usersTools.MoveToUser(u, false))
                    {
                        String name = usersTools.GetUserProperty("General", "name");
                        if (!names.ContainsKey(name))
                        {
                            names.Add(name, true);
                        }
                    }
                }

                users = policy.GetSubNodeProperty("groups");
                s = users.Split(';');
                foreach (String u in s)
                {
                    if (groupsTools.MoveToGroup(u, false))
                    {
                        String name = groupsTools.GetGroupProperty("name");
                        if (!names.ContainsKey(name))
                        {
                            names.Add(name, true);
                        }
                    }
                }

                foundAlert = policy.MoveNextSubNode("Alert");
            }

            // Example: the names admins and Sales give "admins, Sales, ", trimmed below to
            // "admins, Sales". No names give "", which becomes "-".
            foreach (KeyValuePair<String, Boolean> kvp in names)
            {
                text += kvp.Key + ", ";
            }

            if (text.EndsWith(", "))
            {
                text = text.Remove(text.Length - 2);
            }

            if (text == "")
            {
                text += "-";
            }

            return text;
        }
    }
}
