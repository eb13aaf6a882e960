namespace Computers
{
    partial class AddComputers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddComputers));
            this.wizard1 = new CommonUtils.Wizard.Wizard();
            this.pageComputers = new CommonUtils.Wizard.WizardPage();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnFromDomain = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lvComputers = new CommonUtils.VirtualListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.globalImages = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.edComputer = new System.Windows.Forms.TextBox();
            this.header1 = new CommonUtils.Wizard.Header();
            this.pageProtectionPolicy = new CommonUtils.Wizard.WizardPage();
            this.vlvPolicies = new CommonUtils.VirtualListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.header2 = new CommonUtils.Wizard.Header();
            this.timerComputers = new System.Windows.Forms.Timer(this.components);
            this.wizard1.SuspendLayout();
            this.pageComputers.SuspendLayout();
            this.pageProtectionPolicy.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.AccessibleDescription = null;
            this.wizard1.AccessibleName = null;
            resources.ApplyResources(this.wizard1, "wizard1");
            this.wizard1.BackgroundImage = null;
            this.wizard1.Controls.Add(this.pageComputers);
            this.wizard1.Controls.Add(this.pageProtectionPolicy);
            this.wizard1.Name = "wizard1";
            this.wizard1.Pages.AddRange(new CommonUtils.Wizard.WizardPage[] {
            this.pageProtectionPolicy,
            this.pageComputers});
            // 
            // pageComputers
            // 
            this.pageComputers.AccessibleDescription = null;
            this.pageComputers.AccessibleName = null;
            resources.ApplyResources(this.pageComputers, "pageComputers");
            this.pageComputers.BackgroundImage = null;
            this.pageComputers.Controls.Add(this.btnImport);
            this.pageComputers.Controls.Add(this.btnFromDomain);
            this.pageComputers.Controls.Add(this.btnSelect);
            this.pageComputers.Controls.Add(this.btnRemove);
            this.pageComputers.Controls.Add(this.btnAdd);
            this.pageComputers.Controls.Add(this.lvComputers);
            this.pageComputers.Controls.Add(this.label1);
            this.pageComputers.Controls.Add(this.edComputer);
            this.pageComputers.Controls.Add(this.header1);
            this.pageComputers.Font = null;
            this.pageComputers.IsFinishPage = false;
            this.pageComputers.Name = "pageComputers";
            this.pageComputers.CloseFromNext += new CommonUtils.Wizard.PageEventHandler(this.pageComputers_CloseFromNext);
            this.pageComputers.ShowFromNext += new System.EventHandler(this.pageComputers_ShowFromNext);
            // 
            // btnImport
            // 
            this.btnImport.AccessibleDescription = null;
            this.btnImport.AccessibleName = null;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.BackgroundImage = null;
            this.btnImport.Font = null;
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnFromDomain
            // 
            this.btnFromDomain.AccessibleDescription = null;
            this.btnFromDomain.AccessibleName = null;
            resources.ApplyResources(this.btnFromDomain, "btnFromDomain");
            this.btnFromDomain.BackgroundImage = null;
            this.btnFromDomain.Font = null;
            this.btnFromDomain.Name = "btnFromDomain";
            this.btnFromDomain.UseVisualStyleBackColor = true;
            this.btnFromDomain.Click += new System.EventHandler(this.btnFromDomain_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AccessibleDescription = null;
            this.btnSelect.AccessibleName = null;
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.BackgroundImage = null;
            this.btnSelect.Font = null;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleDescription = null;
            this.btnRemove.AccessibleName = null;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.BackgroundImage = null;
            this.btnRemove.Font = null;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleDescription = null;
            this.btnAdd.AccessibleName = null;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BackgroundImage = null;
            this.btnAdd.Font = null;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lvComputers
            // 
            this.lvComputers.AccessibleDescription = null;
            this.lvComputers.AccessibleName = null;
            resources.ApplyResources(this.lvComputers, "lvComputers");
            this.lvComputers.BackgroundImage = null;
            this.lvComputers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lvComputers.Font = null;
            this.lvComputers.FullRowSelect = true;
            this.lvComputers.HideSelection = false;
            this.lvComputers.Name = "lvComputers";
            this.lvComputers.SmallImageList = this.globalImages;
            this.lvComputers.UseCompatibleStateImageBehavior = false;
            this.lvComputers.View = System.Windows.Forms.View.Details;
            this.lvComputers.VirtualMode = true;
            this.lvComputers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvComputers_KeyUp);
            this.lvComputers.QueryItemImage += new CommonUtils.QueryItemImageHandler(this.lvComputers_QueryItemImage);
            this.lvComputers.QueryItemText += new CommonUtils.QueryItemTextHandler(this.lvComputers_QueryItemText);
            this.lvComputers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvComputers_ColumnClick);
            this.lvComputers.SelectedIndexChanged += new System.EventHandler(this.lvComputers_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // globalImages
            // 
            this.globalImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("globalImages.ImageStream")));
            this.globalImages.TransparentColor = System.Drawing.Color.Transparent;
            this.globalImages.Images.SetKeyName(0, "netcenter_6.ico");
            this.globalImages.Images.SetKeyName(1, "certmgr_16x256.ico");
            this.globalImages.Images.SetKeyName(2, "upArrow.ico");
            this.globalImages.Images.SetKeyName(3, "downArrow.ico");
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // edComputer
            // 
            this.edComputer.AccessibleDescription = null;
            this.edComputer.AccessibleName = null;
            resources.ApplyResources(this.edComputer, "edComputer");
            this.edComputer.BackgroundImage = null;
            this.edComputer.Font = null;
            this.edComputer.Name = "edComputer";
            this.edComputer.Enter += new System.EventHandler(this.edComputer_Enter);
            this.edComputer.Leave += new System.EventHandler(this.edComputer_Leave);
            this.edComputer.TextChanged += new System.EventHandler(this.edComputer_TextChanged);
            // 
            // header1
            // 
            this.header1.AccessibleDescription = null;
            this.header1.AccessibleName = null;
            resources.ApplyResources(this.header1, "header1");
            this.header1.BackColor = System.Drawing.SystemColors.Control;
            this.header1.CausesValidation = false;
            this.header1.Font = null;
            this.header1.Name = "header1";
            // 
            // pageProtectionPolicy
            // 
            this.pageProtectionPolicy.AccessibleDescription = null;
            this.pageProtectionPolicy.AccessibleName = null;
            resources.ApplyResources(this.pageProtectionPolicy, "pageProtectionPolicy");
            this.pageProtectionPolicy.BackgroundImage = null;
            this.pageProtectionPolicy.Controls.Add(this.vlvPolicies);
            this.pageProtectionPolicy.Controls.Add(this.label2);
            this.pageProtectionPolicy.Controls.Add(this.header2);
            this.pageProtectionPolicy.Font = null;
            this.pageProtectionPolicy.IsFinishPage = false;
            this.pageProtectionPolicy.Name = "pageProtectionPolicy";
            this.pageProtectionPolicy.CloseFromNext += new CommonUtils.Wizard.PageEventHandler(this.pageProtectionPolicy_CloseFromNext);
            // 
            // vlvPolicies
            // 
            this.vlvPolicies.AccessibleDescription = null;
            this.vlvPolicies.AccessibleName = null;
            resources.ApplyResources(this.vlvPolicies, "vlvPolicies");
            this.vlvPolicies.BackgroundImage = null;
            this.vlvPolicies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.vlvPolicies.Font = null;
            this.vlvPolicies.FullRowSelect = true;
            this.vlvPolicies.MultiSelect = false;
            this.vlvPolicies.Name = "vlvPolicies";
            this.vlvPolicies.SmallImageList = this.globalImages;
            this.vlvPolicies.UseCompatibleStateImageBehavior = false;
            this.vlvPolicies.View = System.Windows.Forms.View.Details;
            this.vlvPolicies.VirtualMode = true;
            this.vlvPolicies.QueryItemImage += new CommonUtils.QueryItemImageHandler(this.vlvPolicies_QueryItemImage);
            this.vlvPolicies.QueryItemText += new CommonUtils.QueryItemTextHandler(this.vlvPolicies_QueryItemText);
            this.vlvPolicies.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvComputers_ColumnClick);
            this.vlvPolicies.SelectedIndexChanged += new System.EventHandler(this.vlvPolicies_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // header2
            // 
            this.header2.AccessibleDescription = null;
            this.header2.AccessibleName = null;
            resources.ApplyResources(this.header2, "header2");
            this.header2.BackColor = System.Drawing.SystemColors.Control;
            this.header2.CausesValidation = false;
            this.header2.Font = null;
            this.header2.Name = "header2";
            // 
            // timerComputers
            // 
            this.timerComputers.Tick += new System.EventHandler(this.timerComputers_Tick);
            // 
            // AddComputers
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.wizard1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddComputers";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.AddComputers_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddComputers_FormClosing);
            this.Load += new System.EventHandler(this.AddComputers_Load);
            this.wizard1.ResumeLayout(false);
            this.pageComputers.ResumeLayout(false);
            this.pageComputers.PerformLayout();
            this.pageProtectionPolicy.ResumeLayout(false);
            this.pageProtectionPolicy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CommonUtils.Wizard.Wizard wizard1;
        private CommonUtils.Wizard.WizardPage pageComputers;
        private System.Windows.Forms.Label label1;
        private CommonUtils.Wizard.Header header1;
        private System.Windows.Forms.TextBox edComputer;
        private CommonUtils.VirtualListView lvComputers;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnFromDomain;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.ImageList globalImages;
        private CommonUtils.Wizard.WizardPage pageProtectionPolicy;
        private CommonUtils.Wizard.Header header2;
        private System.Windows.Forms.Label label2;
        private CommonUtils.VirtualListView vlvPolicies;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Timer timerComputers;
    }
}
