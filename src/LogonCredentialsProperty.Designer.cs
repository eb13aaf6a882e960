namespace Computers
{
    partial class LogonCredentialsProperty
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogonCredentialsProperty));
            this.tabPageLogon = new System.Windows.Forms.TabPage();
            this.edPassword = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.edUserName = new System.Windows.Forms.TextBox();
            this.lbUserName = new System.Windows.Forms.Label();
            this.rbSpecified = new System.Windows.Forms.RadioButton();
            this.rbInherit = new System.Windows.Forms.RadioButton();
            this.propertyPageHeader1 = new CommonUtils.PropertyPage.PropertyPageHeader();
            this.tabProperties.SuspendLayout();
            this.tabPageLogon.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabProperties
            // 
            this.tabProperties.AccessibleDescription = null;
            this.tabProperties.AccessibleName = null;
            resources.ApplyResources(this.tabProperties, "tabProperties");
            this.tabProperties.BackgroundImage = null;
            this.tabProperties.Controls.Add(this.tabPageLogon);
            this.tabProperties.Font = null;
            // 
            // btnApply
            // 
            this.btnApply.AccessibleDescription = null;
            this.btnApply.AccessibleName = null;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackgroundImage = null;
            this.btnApply.Font = null;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            // 
            // tabPageLogon
            // 
            this.tabPageLogon.AccessibleDescription = null;
            this.tabPageLogon.AccessibleName = null;
            resources.ApplyResources(this.tabPageLogon, "tabPageLogon");
            this.tabPageLogon.BackgroundImage = null;
            this.tabPageLogon.Controls.Add(this.edPassword);
            this.tabPageLogon.Controls.Add(this.lbPassword);
            this.tabPageLogon.Controls.Add(this.edUserName);
            this.tabPageLogon.Controls.Add(this.lbUserName);
            this.tabPageLogon.Controls.Add(this.rbSpecified);
            this.tabPageLogon.Controls.Add(this.rbInherit);
            this.tabPageLogon.Controls.Add(this.propertyPageHeader1);
            this.tabPageLogon.Font = null;
            this.tabPageLogon.Name = "tabPageLogon";
            this.tabPageLogon.UseVisualStyleBackColor = true;
            // 
            // edPassword
            // 
            this.edPassword.AccessibleDescription = null;
            this.edPassword.AccessibleName = null;
            resources.ApplyResources(this.edPassword, "edPassword");
            this.edPassword.BackgroundImage = null;
            this.edPassword.Font = null;
            this.edPassword.Name = "edPassword";
            this.edPassword.UseSystemPasswordChar = true;
            this.edPassword.TextChanged += new System.EventHandler(this.edPassword_TextChanged);
            // 
            // lbPassword
            // 
            this.lbPassword.AccessibleDescription = null;
            this.lbPassword.AccessibleName = null;
            resources.ApplyResources(this.lbPassword, "lbPassword");
            this.lbPassword.Font = null;
            this.lbPassword.Name = "lbPassword";
            // 
            // edUserName
            // 
            this.edUserName.AccessibleDescription = null;
            this.edUserName.AccessibleName = null;
            resources.ApplyResources(this.edUserName, "edUserName");
            this.edUserName.BackgroundImage = null;
            this.edUserName.Font = null;
            this.edUserName.Name = "edUserName";
            this.edUserName.TextChanged += new System.EventHandler(this.edUserName_TextChanged);
            // 
            // lbUserName
            // 
            this.lbUserName.AccessibleDescription = null;
            this.lbUserName.AccessibleName = null;
            resources.ApplyResources(this.lbUserName, "lbUserName");
            this.lbUserName.Font = null;
            this.lbUserName.Name = "lbUserName";
            // 
            // rbSpecified
            // 
            this.rbSpecified.AccessibleDescription = null;
            this.rbSpecified.AccessibleName = null;
            resources.ApplyResources(this.rbSpecified, "rbSpecified");
            this.rbSpecified.BackgroundImage = null;
            this.rbSpecified.Checked = true;
            this.rbSpecified.Font = null;
            this.rbSpecified.Name = "rbSpecified";
            this.rbSpecified.TabStop = true;
            this.rbSpecified.UseVisualStyleBackColor = true;
            this.rbSpecified.CheckedChanged += new System.EventHandler(this.rbSpecified_CheckedChanged);
            // 
            // rbInherit
            // 
            this.rbInherit.AccessibleDescription = null;
            this.rbInherit.AccessibleName = null;
            resources.ApplyResources(this.rbInherit, "rbInherit");
            this.rbInherit.BackgroundImage = null;
            this.rbInherit.Font = null;
            this.rbInherit.Name = "rbInherit";
            this.rbInherit.UseVisualStyleBackColor = true;
            this.rbInherit.CheckedChanged += new System.EventHandler(this.rbInherit_CheckedChanged);
            // 
            // propertyPageHeader1
            // 
            this.propertyPageHeader1.AccessibleDescription = null;
            this.propertyPageHeader1.AccessibleName = null;
            resources.ApplyResources(this.propertyPageHeader1, "propertyPageHeader1");
            this.propertyPageHeader1.BackgroundImage = null;
            this.propertyPageHeader1.Font = null;
            this.propertyPageHeader1.Image = global::Computers.Properties.Resources.people32;
            this.propertyPageHeader1.Name = "propertyPageHeader1";
            this.propertyPageHeader1.TabStop = false;
            // 
            // LogonCredentialsProperty
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Font = null;
            this.Icon = null;
            this.Name = "LogonCredentialsProperty";
            this.Load += new System.EventHandler(this.LogonCredentialsProperty_Load);
            this.SaveData += new CommonUtils.PropertyPage.PropertyPageBase.SaveDataDelegate(this.LogonCredentialsProperty_SaveData);
            this.ValidateData += new CommonUtils.PropertyPage.PropertyPageBase.ValidateDataDelegate(this.LogonCredentialsProperty_ValidateData);
            this.tabProperties.ResumeLayout(false);
            this.tabPageLogon.ResumeLayout(false);
            this.tabPageLogon.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage tabPageLogon;
        private CommonUtils.PropertyPage.PropertyPageHeader propertyPageHeader1;
        private System.Windows.Forms.TextBox edPassword;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox edUserName;
        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.RadioButton rbSpecified;
        private System.Windows.Forms.RadioButton rbInherit;
    }
}
