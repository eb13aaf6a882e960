namespace Computers
{
    partial class AutoDiscovery
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoDiscovery));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.progressBarDiscovery = new System.Windows.Forms.ProgressBar();
            this.buttonStartDiscovery = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelStart = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonMonthly = new System.Windows.Forms.RadioButton();
            this.radioButtonWeekly = new System.Windows.Forms.RadioButton();
            this.radioButtonDaily = new System.Windows.Forms.RadioButton();
            this.radioButtonHourly = new System.Windows.Forms.RadioButton();
            this.overlappedControl1 = new CommonUtils.OverlappedControl();
            this.panelWeeks = new System.Windows.Forms.Panel();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.labelWeeks1 = new System.Windows.Forms.Label();
            this.labelWeeks2 = new System.Windows.Forms.Label();
            this.textBoxWeeks = new System.Windows.Forms.TextBox();
            this.panelDays = new System.Windows.Forms.Panel();
            this.labelEvery2 = new System.Windows.Forms.Label();
            this.labelDays2 = new System.Windows.Forms.Label();
            this.textBoxDays = new System.Windows.Forms.TextBox();
            this.panelMonths = new System.Windows.Forms.Panel();
            this.comboBoxMonthDay2 = new System.Windows.Forms.ComboBox();
            this.comboBoxDayPosition = new System.Windows.Forms.ComboBox();
            this.radioButtonMonthDay2 = new System.Windows.Forms.RadioButton();
            this.radioButtonMonthDay = new System.Windows.Forms.RadioButton();
            this.labelMonths2 = new System.Windows.Forms.Label();
            this.labelMonths = new System.Windows.Forms.Label();
            this.labelMonthsEvery2 = new System.Windows.Forms.Label();
            this.labelMonth1 = new System.Windows.Forms.Label();
            this.textBoxMonthsEvery2 = new System.Windows.Forms.TextBox();
            this.textBoxMonthsEvery = new System.Windows.Forms.TextBox();
            this.textBoxMonthDays = new System.Windows.Forms.TextBox();
            this.panelHours = new System.Windows.Forms.Panel();
            this.labelEvery = new System.Windows.Forms.Label();
            this.labelHours = new System.Windows.Forms.Label();
            this.textBoxHours = new System.Windows.Forms.TextBox();
            this.checkBoxAutoDiscoveryEnabled = new System.Windows.Forms.CheckBox();
            this.propertyPageHeader1 = new CommonUtils.PropertyPage.PropertyPageHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listViewDomains = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.radioButtonEntireNetwork = new System.Windows.Forms.RadioButton();
            this.radioButtonFollowingDomains = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrentDomain = new System.Windows.Forms.RadioButton();
            this.propertyPageHeader2 = new CommonUtils.PropertyPage.PropertyPageHeader();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelUsers = new System.Windows.Forms.Label();
            this.labelDefaultPolicy = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.radioButtonSecuritySpecific = new System.Windows.Forms.RadioButton();
            this.radioButtonSecurityService = new System.Windows.Forms.RadioButton();
            this.comboBoxDefaultPolicy = new System.Windows.Forms.ComboBox();
            this.checkBoxAlert = new System.Windows.Forms.CheckBox();
            this.checkBoxProtect = new System.Windows.Forms.CheckBox();
            this.propertyPageHeader3 = new CommonUtils.PropertyPage.PropertyPageHeader();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.serviceController = new System.ServiceProcess.ServiceController();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.overlappedControl1.SuspendLayout();
            this.panelWeeks.SuspendLayout();
            this.panelDays.SuspendLayout();
            this.panelMonths.SuspendLayout();
            this.panelHours.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.progressBarDiscovery);
            this.tabPage1.Controls.Add(this.buttonStartDiscovery);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.checkBoxAutoDiscoveryEnabled);
            this.tabPage1.Controls.Add(this.propertyPageHeader1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // progressBarDiscovery
            // 
            resources.ApplyResources(this.progressBarDiscovery, "progressBarDiscovery");
            this.progressBarDiscovery.Name = "progressBarDiscovery";
            this.progressBarDiscovery.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // buttonStartDiscovery
            // 
            resources.ApplyResources(this.buttonStartDiscovery, "buttonStartDiscovery");
            this.buttonStartDiscovery.Name = "buttonStartDiscovery";
            this.buttonStartDiscovery.UseVisualStyleBackColor = true;
            this.buttonStartDiscovery.Click += new System.EventHandler(this.buttonStartDiscovery_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.labelStart);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.overlappedControl1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // labelStart
            // 
            resources.ApplyResources(this.labelStart, "labelStart");
            this.labelStart.Name = "labelStart";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonMonthly);
            this.panel1.Controls.Add(this.radioButtonWeekly);
            this.panel1.Controls.Add(this.radioButtonDaily);
            this.panel1.Controls.Add(this.radioButtonHourly);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // radioButtonMonthly
            // 
            resources.ApplyResources(this.radioButtonMonthly, "radioButtonMonthly");
            this.radioButtonMonthly.Name = "radioButtonMonthly";
            this.radioButtonMonthly.UseVisualStyleBackColor = true;
            this.radioButtonMonthly.CheckedChanged += new System.EventHandler(this.radioButtonMonthly_CheckedChanged);
            // 
            // radioButtonWeekly
            // 
            resources.ApplyResources(this.radioButtonWeekly, "radioButtonWeekly");
            this.radioButtonWeekly.Name = "radioButtonWeekly";
            this.radioButtonWeekly.UseVisualStyleBackColor = true;
            this.radioButtonWeekly.CheckedChanged += new System.EventHandler(this.radioButtonWeekly_CheckedChanged);
            // 
            // radioButtonDaily
            // 
            resources.ApplyResources(this.radioButtonDaily, "radioButtonDaily");
            this.radioButtonDaily.Name = "radioButtonDaily";
            this.radioButtonDaily.UseVisualStyleBackColor = true;
            this.radioButtonDaily.CheckedChanged += new System.EventHandler(this.radioButtonDaily_CheckedChanged);
            // 
            // radioButtonHourly
            // 
            resources.ApplyResources(this.radioButtonHourly, "radioButtonHourly");
            this.radioButtonHourly.Checked = true;
            this.radioButtonHourly.Name = "radioButtonHourly";
            this.radioButtonHourly.TabStop = true;
            this.radioButtonHourly.UseVisualStyleBackColor = true;
            this.radioButtonHourly.CheckedChanged += new System.EventHandler(this.radioButtonHourly_CheckedChanged);
            // 
            // overlappedControl1
            // 
            this.overlappedControl1.Controls.Add(this.panelWeeks);
            this.overlappedControl1.Controls.Add(this.panelDays);
            this.overlappedControl1.Controls.Add(this.panelMonths);
            this.overlappedControl1.Controls.Add(this.panelHours);
            resources.ApplyResources(this.overlappedControl1, "overlappedControl1");
            this.overlappedControl1.Name = "overlappedControl1";
            this.overlappedControl1.PanelIndex = -1;
            this.overlappedControl1.Panels.AddRange(new System.Windows.Forms.Panel[] {
            this.panelHours,
            this.panelDays,
            this.panelWeeks,
            this.panelMonths});
            // 
            // panelWeeks
            // 
            resources.ApplyResources(this.panelWeeks, "panelWeeks");
            this.panelWeeks.Controls.Add(this.checkBoxWednesday);
            this.panelWeeks.Controls.Add(this.checkBoxSaturday);
            this.panelWeeks.Controls.Add(this.checkBoxFriday);
            this.panelWeeks.Controls.Add(this.checkBoxTuesday);
            this.panelWeeks.Controls.Add(this.checkBoxThursday);
            this.panelWeeks.Controls.Add(this.checkBoxMonday);
            this.panelWeeks.Controls.Add(this.checkBoxSunday);
            this.panelWeeks.Controls.Add(this.labelWeeks1);
            this.panelWeeks.Controls.Add(this.labelWeeks2);
            this.panelWeeks.Controls.Add(this.textBoxWeeks);
            this.panelWeeks.Name = "panelWeeks";
            // 
            // checkBoxWednesday
            // 
            resources.ApplyResources(this.checkBoxWednesday, "checkBoxWednesday");
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            this.checkBoxWednesday.CheckedChanged += new System.EventHandler(this.checkBoxWednesday_CheckedChanged);
            // 
            // checkBoxSaturday
            // 
            resources.ApplyResources(this.checkBoxSaturday, "checkBoxSaturday");
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            this.checkBoxSaturday.CheckedChanged += new System.EventHandler(this.checkBoxSaturday_CheckedChanged);
            // 
            // checkBoxFriday
            // 
            resources.ApplyResources(this.checkBoxFriday, "checkBoxFriday");
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            this.checkBoxFriday.CheckedChanged += new System.EventHandler(this.checkBoxFriday_CheckedChanged);
            // 
            // checkBoxTuesday
            // 
            resources.ApplyResources(this.checkBoxTuesday, "checkBoxTuesday");
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            this.checkBoxTuesday.CheckedChanged += new System.EventHandler(this.checkBoxTuesday_CheckedChanged);
            // 
            // checkBoxThursday
            // 
            resources.ApplyResources(this.checkBoxThursday, "checkBoxThursday");
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            this.checkBoxThursday.CheckedChanged += new System.EventHandler(this.checkBoxThursday_CheckedChanged);
            // 
            // checkBoxMonday
            // 
            resources.ApplyResources(this.checkBoxMonday, "checkBoxMonday");
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            this.checkBoxMonday.CheckedChanged += new System.EventHandler(this.checkBoxMonday_CheckedChanged);
            // 
            // checkBoxSunday
            // 
            resources.ApplyResources(this.checkBoxSunday, "checkBoxSunday");
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            this.checkBoxSunday.CheckedChanged += new System.EventHandler(this.checkBoxSunday_CheckedChanged);
            // 
            // labelWeeks1
            // 
            resources.ApplyResources(this.labelWeeks1, "labelWeeks1");
            this.labelWeeks1.Name = "labelWeeks1";
            // 
            // labelWeeks2
            // 
            resources.ApplyResources(this.labelWeeks2, "labelWeeks2");
            this.labelWeeks2.Name = "labelWeeks2";
            // 
            // textBoxWeeks
            // 
            resources.ApplyResources(this.textBoxWeeks, "textBoxWeeks");
            this.textBoxWeeks.Name = "textBoxWeeks";
            this.textBoxWeeks.TextChanged += new System.EventHandler(this.textBoxWeeks_TextChanged);
            // 
            // panelDays
            // 
            resources.ApplyResources(this.panelDays, "panelDays");
            this.panelDays.Controls.Add(this.labelEvery2);
            this.panelDays.Controls.Add(this.labelDays2);
            this.panelDays.Controls.Add(this.textBoxDays);
            this.panelDays.Name = "panelDays";
            // 
            // labelEvery2
            // 
            resources.ApplyResources(this.labelEvery2, "labelEvery2");
            this.labelEvery2.Name = "labelEvery2";
            // 
            // labelDays2
            // 
            resources.ApplyResources(this.labelDays2, "labelDays2");
            this.labelDays2.Name = "labelDays2";
            // 
            // textBoxDays
            // 
            resources.ApplyResources(this.textBoxDays, "textBoxDays");
            this.textBoxDays.Name = "textBoxDays";
            this.textBoxDays.TextChanged += new System.EventHandler(this.textBoxDays_TextChanged);
            // 
            // panelMonths
            // 
            resources.ApplyResources(this.panelMonths, "panelMonths");
            this.panelMonths.Controls.Add(this.comboBoxMonthDay2);
            this.panelMonths.Controls.Add(this.comboBoxDayPosition);
            this.panelMonths.Controls.Add(this.radioButtonMonthDay2);
            this.panelMonths.Controls.Add(this.radioButtonMonthDay);
            this.panelMonths.Controls.Add(this.labelMonths2);
            this.panelMonths.Controls.Add(this.labelMonths);
            this.panelMonths.Controls.Add(this.labelMonthsEvery2);
            this.panelMonths.Controls.Add(this.labelMonth1);
            this.panelMonths.Controls.Add(this.textBoxMonthsEvery2);
            this.panelMonths.Controls.Add(this.textBoxMonthsEvery);
            this.panelMonths.Controls.Add(this.textBoxMonthDays);
            this.panelMonths.Name = "panelMonths";
            // 
            // comboBoxMonthDay2
            // 
            this.comboBoxMonthDay2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonthDay2.FormattingEnabled = true;
            this.comboBoxMonthDay2.Items.AddRange(new object[] {
            resources.GetString("comboBoxMonthDay2.Items"),
            resources.GetString("comboBoxMonthDay2.Items1"),
            resources.GetString("comboBoxMonthDay2.Items2"),
            resources.GetString("comboBoxMonthDay2.Items3"),
            resources.GetString("comboBoxMonthDay2.Items4"),
            resources.GetString("comboBoxMonthDay2.Items5"),
            resources.GetString("comboBoxMonthDay2.Items6"),
            resources.GetString("comboBoxMonthDay2.Items7")});
            resources.ApplyResources(this.comboBoxMonthDay2, "comboBoxMonthDay2");
            this.comboBoxMonthDay2.Name = "comboBoxMonthDay2";
            this.comboBoxMonthDay2.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonthDay2_SelectedIndexChanged);
            // 
            // comboBoxDayPosition
            // 
            this.comboBoxDayPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDayPosition.FormattingEnabled = true;
            this.comboBoxDayPosition.Items.AddRange(new object[] {
            resources.GetString("comboBoxDayPosition.Items"),
            resources.GetString("comboBoxDayPosition.Items1"),
            resources.GetString("comboBoxDayPosition.Items2"),
            resources.GetString("comboBoxDayPosition.Items3"),
            resources.GetString("comboBoxDayPosition.Items4")});
            resources.ApplyResources(this.comboBoxDayPosition, "comboBoxDayPosition");
            this.comboBoxDayPosition.Name = "comboBoxDayPosition";
            this.comboBoxDayPosition.SelectedIndexChanged += new System.EventHandler(this.comboBoxDayPosition_SelectedIndexChanged);
            // 
            // radioButtonMonthDay2
            // 
            resources.ApplyResources(this.radioButtonMonthDay2, "radioButtonMonthDay2");
            this.radioButtonMonthDay2.Name = "radioButtonMonthDay2";
            this.radioButtonMonthDay2.UseVisualStyleBackColor = true;
            this.radioButtonMonthDay2.CheckedChanged += new System.EventHandler(this.radioButtonMonthDay2_CheckedChanged);
            // 
            // radioButtonMonthDay
            // 
            resources.ApplyResources(this.radioButtonMonthDay, "radioButtonMonthDay");
            this.radioButtonMonthDay.Checked = true;
            this.radioButtonMonthDay.Name = "radioButtonMonthDay";
            this.radioButtonMonthDay.TabStop = true;
            this.radioButtonMonthDay.UseVisualStyleBackColor = true;
            this.radioButtonMonthDay.CheckedChanged += new System.EventHandler(this.radioButtonMonthDay_CheckedChanged);
            // 
            // labelMonths2
            // 
            resources.ApplyResources(this.labelMonths2, "labelMonths2");
            this.labelMonths2.Name = "labelMonths2";
            // 
            // labelMonths
            // 
            resources.ApplyResources(this.labelMonths, "labelMonths");
            this.labelMonths.Name = "labelMonths";
            // 
            // labelMonthsEvery2
            // 
            resources.ApplyResources(this.labelMonthsEvery2, "labelMonthsEvery2");
            this.labelMonthsEvery2.Name = "labelMonthsEvery2";
            // 
            // labelMonth1
            // 
            resources.ApplyResources(this.labelMonth1, "labelMonth1");
            this.labelMonth1.Name = "labelMonth1";
            // 
            // textBoxMonthsEvery2
            // 
            resources.ApplyResources(this.textBoxMonthsEvery2, "textBoxMonthsEvery2");
            this.textBoxMonthsEvery2.Name = "textBoxMonthsEvery2";
            this.textBoxMonthsEvery2.TextChanged += new System.EventHandler(this.textBoxMonthsEvery2_TextChanged);
            // 
            // textBoxMonthsEvery
            // 
            resources.ApplyResources(this.textBoxMonthsEvery, "textBoxMonthsEvery");
            this.textBoxMonthsEvery.Name = "textBoxMonthsEvery";
            this.textBoxMonthsEvery.TextChanged += new System.EventHandler(this.textBoxMonthsEvery_TextChanged);
            // 
            // textBoxMonthDays
            // 
            resources.ApplyResources(this.textBoxMonthDays, "textBoxMonthDays");
            this.textBoxMonthDays.Name = "textBoxMonthDays";
            this.textBoxMonthDays.TextChanged += new System.EventHandler(this.textBoxMonthDays_TextChanged);
            // 
            // panelHours
            // 
            resources.ApplyResources(this.panelHours, "panelHours");
            this.panelHours.Controls.Add(this.labelEvery);
            this.panelHours.Controls.Add(this.labelHours);
            this.panelHours.Controls.Add(this.textBoxHours);
            this.panelHours.Name = "panelHours";
            // 
            // labelEvery
            // 
            resources.ApplyResources(this.labelEvery, "labelEvery");
            this.labelEvery.Name = "labelEvery";
            // 
            // labelHours
            // 
            resources.ApplyResources(this.labelHours, "labelHours");
            this.labelHours.Name = "labelHours";
            // 
            // textBoxHours
            // 
            resources.ApplyResources(this.textBoxHours, "textBoxHours");
            this.textBoxHours.Name = "textBoxHours";
            this.textBoxHours.TextChanged += new System.EventHandler(this.textBoxHours_TextChanged);
            // 
            // checkBoxAutoDiscoveryEnabled
            // 
            resources.ApplyResources(this.checkBoxAutoDiscoveryEnabled, "checkBoxAutoDiscoveryEnabled");
            this.checkBoxAutoDiscoveryEnabled.Name = "checkBoxAutoDiscoveryEnabled";
            this.checkBoxAutoDiscoveryEnabled.UseVisualStyleBackColor = true;
            this.checkBoxAutoDiscoveryEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAutoDiscoveryEnabled_CheckedChanged);
            // 
            // propertyPageHeader1
            // 
            resources.ApplyResources(this.propertyPageHeader1, "propertyPageHeader1");
            this.propertyPageHeader1.Image = global::Computers.Properties.Resources.people32;
            this.propertyPageHeader1.Name = "propertyPageHeader1";
            this.propertyPageHeader1.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.propertyPageHeader2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonAdd);
            this.panel2.Controls.Add(this.listViewDomains);
            this.panel2.Controls.Add(this.buttonRemove);
            this.panel2.Controls.Add(this.buttonEdit);
            this.panel2.Controls.Add(this.radioButtonEntireNetwork);
            this.panel2.Controls.Add(this.radioButtonFollowingDomains);
            this.panel2.Controls.Add(this.radioButtonCurrentDomain);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listViewDomains
            // 
            this.listViewDomains.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewDomains.FullRowSelect = true;
            resources.ApplyResources(this.listViewDomains, "listViewDomains");
            this.listViewDomains.Name = "listViewDomains";
            this.listViewDomains.UseCompatibleStateImageBehavior = false;
            this.listViewDomains.View = System.Windows.Forms.View.Details;
            this.listViewDomains.SelectedIndexChanged += new System.EventHandler(this.listViewDomains_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // radioButtonEntireNetwork
            // 
            resources.ApplyResources(this.radioButtonEntireNetwork, "radioButtonEntireNetwork");
            this.radioButtonEntireNetwork.Name = "radioButtonEntireNetwork";
            this.radioButtonEntireNetwork.TabStop = true;
            this.radioButtonEntireNetwork.UseVisualStyleBackColor = true;
            this.radioButtonEntireNetwork.CheckedChanged += new System.EventHandler(this.radioButtonEntireNetwork_CheckedChanged);
            // 
            // radioButtonFollowingDomains
            // 
            resources.ApplyResources(this.radioButtonFollowingDomains, "radioButtonFollowingDomains");
            this.radioButtonFollowingDomains.Name = "radioButtonFollowingDomains";
            this.radioButtonFollowingDomains.TabStop = true;
            this.radioButtonFollowingDomains.UseVisualStyleBackColor = true;
            this.radioButtonFollowingDomains.CheckedChanged += new System.EventHandler(this.radioButtonFollowingDomains_CheckedChanged);
            // 
            // radioButtonCurrentDomain
            // 
            resources.ApplyResources(this.radioButtonCurrentDomain, "radioButtonCurrentDomain");
            this.radioButtonCurrentDomain.Name = "radioButtonCurrentDomain";
            this.radioButtonCurrentDomain.TabStop = true;
            this.radioButtonCurrentDomain.UseVisualStyleBackColor = true;
            this.radioButtonCurrentDomain.CheckedChanged += new System.EventHandler(this.radioButtonCurrentDomain_CheckedChanged);
            // 
            // propertyPageHeader2
            // 
            resources.ApplyResources(this.propertyPageHeader2, "propertyPageHeader2");
            this.propertyPageHeader2.Image = global::Computers.Properties.Resources.people32;
            this.propertyPageHeader2.Name = "propertyPageHeader2";
            this.propertyPageHeader2.TabStop = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panel3);
            this.tabPage3.Controls.Add(this.propertyPageHeader3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelUsers);
            this.panel3.Controls.Add(this.labelDefaultPolicy);
            this.panel3.Controls.Add(this.labelPassword);
            this.panel3.Controls.Add(this.textBoxPassword);
            this.panel3.Controls.Add(this.textBoxUserName);
            this.panel3.Controls.Add(this.labelUserName);
            this.panel3.Controls.Add(this.radioButtonSecuritySpecific);
            this.panel3.Controls.Add(this.radioButtonSecurityService);
            this.panel3.Controls.Add(this.comboBoxDefaultPolicy);
            this.panel3.Controls.Add(this.checkBoxAlert);
            this.panel3.Controls.Add(this.checkBoxProtect);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // labelUsers
            // 
            resources.ApplyResources(this.labelUsers, "labelUsers");
            this.labelUsers.Name = "labelUsers";
            // 
            // labelDefaultPolicy
            // 
            resources.ApplyResources(this.labelDefaultPolicy, "labelDefaultPolicy");
            this.labelDefaultPolicy.Name = "labelDefaultPolicy";
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // textBoxUserName
            // 
            resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
            // 
            // labelUserName
            // 
            resources.ApplyResources(this.labelUserName, "labelUserName");
            this.labelUserName.Name = "labelUserName";
            // 
            // radioButtonSecuritySpecific
            // 
            resources.ApplyResources(this.radioButtonSecuritySpecific, "radioButtonSecuritySpecific");
            this.radioButtonSecuritySpecific.Name = "radioButtonSecuritySpecific";
            this.radioButtonSecuritySpecific.TabStop = true;
            this.radioButtonSecuritySpecific.UseVisualStyleBackColor = true;
            this.radioButtonSecuritySpecific.CheckedChanged += new System.EventHandler(this.radioButtonSecuritySpecific_CheckedChanged);
            // 
            // radioButtonSecurityService
            // 
            resources.ApplyResources(this.radioButtonSecurityService, "radioButtonSecurityService");
            this.radioButtonSecurityService.Name = "radioButtonSecurityService";
            this.radioButtonSecurityService.TabStop = true;
            this.radioButtonSecurityService.UseVisualStyleBackColor = true;
            this.radioButtonSecurityService.CheckedChanged += new System.EventHandler(this.radioButtonSecurityService_CheckedChanged);
            // 
            // comboBoxDefaultPolicy
            // 
            this.comboBoxDefaultPolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultPolicy.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDefaultPolicy, "comboBoxDefaultPolicy");
            this.comboBoxDefaultPolicy.Name = "comboBoxDefaultPolicy";
            this.comboBoxDefaultPolicy.SelectedIndexChanged += new System.EventHandler(this.comboBoxDefaultPolicy_SelectedIndexChanged);
            // 
            // checkBoxAlert
            // 
            resources.ApplyResources(this.checkBoxAlert, "checkBoxAlert");
            this.checkBoxAlert.Name = "checkBoxAlert";
            this.checkBoxAlert.UseVisualStyleBackColor = true;
            this.checkBoxAlert.CheckedChanged += new System.EventHandler(this.checkBoxAlert_CheckedChanged);
            // 
            // checkBoxProtect
            // 
            resources.ApplyResources(this.checkBoxProtect, "checkBoxProtect");
            this.checkBoxProtect.Name = "checkBoxProtect";
            this.checkBoxProtect.UseVisualStyleBackColor = true;
            this.checkBoxProtect.CheckedChanged += new System.EventHandler(this.checkBoxProtect_CheckedChanged);
            // 
            // propertyPageHeader3
            // 
            resources.ApplyResources(this.propertyPageHeader3, "propertyPageHeader3");
            this.propertyPageHeader3.Image = global::Computers.Properties.Resources.people32;
            this.propertyPageHeader3.Name = "propertyPageHeader3";
            this.propertyPageHeader3.TabStop = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 500;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // serviceController
            // 
            this.serviceController.ServiceName = "EsecSvc";
            // 
            // AutoDiscovery
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoDiscovery";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AutoDiscovery_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.overlappedControl1.ResumeLayout(false);
            this.panelWeeks.ResumeLayout(false);
            this.panelWeeks.PerformLayout();
            this.panelDays.ResumeLayout(false);
            this.panelDays.PerformLayout();
            this.panelMonths.ResumeLayout(false);
            this.panelMonths.PerformLayout();
            this.panelHours.ResumeLayout(false);
            this.panelHours.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private CommonUtils.PropertyPage.PropertyPageHeader propertyPageHeader1;
        private System.Windows.Forms.CheckBox checkBoxAutoDiscoveryEnabled;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private CommonUtils.OverlappedControl overlappedControl1;
        private System.Windows.Forms.RadioButton radioButtonMonthly;
        private System.Windows.Forms.RadioButton radioButtonWeekly;
        private System.Windows.Forms.RadioButton radioButtonDaily;
        private System.Windows.Forms.RadioButton radioButtonHourly;
        private System.Windows.Forms.Panel panelHours;
        private System.Windows.Forms.Panel panelDays;
        private System.Windows.Forms.Label labelDays2;
        private System.Windows.Forms.TextBox textBoxDays;
        private System.Windows.Forms.Panel panelWeeks;
        private System.Windows.Forms.Panel panelMonths;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelHours;
        private System.Windows.Forms.TextBox textBoxHours;
        private System.Windows.Forms.Label labelWeeks1;
        private System.Windows.Forms.Label labelWeeks2;
        private System.Windows.Forms.TextBox textBoxWeeks;
        private System.Windows.Forms.CheckBox checkBoxMonday;
        private System.Windows.Forms.CheckBox checkBoxSunday;
        private System.Windows.Forms.CheckBox checkBoxWednesday;
        private System.Windows.Forms.CheckBox checkBoxTuesday;
        private System.Windows.Forms.CheckBox checkBoxSaturday;
        private System.Windows.Forms.CheckBox checkBoxFriday;
        private System.Windows.Forms.CheckBox checkBoxThursday;
        private System.Windows.Forms.RadioButton radioButtonMonthDay;
        private System.Windows.Forms.Label labelMonth1;
        private System.Windows.Forms.TextBox textBoxMonthDays;
        private System.Windows.Forms.TextBox textBoxMonthsEvery;
        private System.Windows.Forms.Label labelMonths;
        private System.Windows.Forms.ComboBox comboBoxMonthDay2;
        private System.Windows.Forms.ComboBox comboBoxDayPosition;
        private System.Windows.Forms.RadioButton radioButtonMonthDay2;
        private System.Windows.Forms.Label labelMonths2;
        private System.Windows.Forms.Label labelMonthsEvery2;
        private System.Windows.Forms.TextBox textBoxMonthsEvery2;
        private System.Windows.Forms.GroupBox groupBox2;
        private CommonUtils.PropertyPage.PropertyPageHeader propertyPageHeader2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioButtonEntireNetwork;
        private System.Windows.Forms.RadioButton radioButtonFollowingDomains;
        private System.Windows.Forms.RadioButton radioButtonCurrentDomain;
        private System.Windows.Forms.ListView listViewDomains;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TabPage tabPage3;
        private CommonUtils.PropertyPage.PropertyPageHeader propertyPageHeader3;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBoxProtect;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.RadioButton radioButtonSecuritySpecific;
        private System.Windows.Forms.RadioButton radioButtonSecurityService;
        private System.Windows.Forms.ComboBox comboBoxDefaultPolicy;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.CheckBox checkBoxAlert;
        private System.Windows.Forms.Label labelDefaultPolicy;
        private System.Windows.Forms.Label labelEvery;
        private System.Windows.Forms.Button buttonStartDiscovery;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.ProgressBar progressBarDiscovery;
        private System.ServiceProcess.ServiceController serviceController;
        private System.Windows.Forms.Label labelEvery2;
        private System.Windows.Forms.Label labelUsers;
    }
}
