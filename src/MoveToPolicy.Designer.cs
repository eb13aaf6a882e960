namespace Computers
{
  partial class MoveToPolicy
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveToPolicy));
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.label1 = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.cbProtection = new System.Windows.Forms.ComboBox();
      this.ilIcons = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // pictureBox1
      // 
      this.pictureBox1.AccessibleDescription = null;
      this.pictureBox1.AccessibleName = null;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.BackgroundImage = null;
      this.pictureBox1.Font = null;
      this.pictureBox1.Image = global::Computers.Properties.Resources.certmgr_6170x32;
      this.pictureBox1.ImageLocation = null;
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // label1
      // 
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleDescription = null;
      this.btnCancel.AccessibleName = null;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackgroundImage = null;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Font = null;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOk
      // 
      this.btnOk.AccessibleDescription = null;
      this.btnOk.AccessibleName = null;
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.BackgroundImage = null;
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Font = null;
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      // 
      // cbProtection
      // 
      this.cbProtection.AccessibleDescription = null;
      this.cbProtection.AccessibleName = null;
      resources.ApplyResources(this.cbProtection, "cbProtection");
      this.cbProtection.BackgroundImage = null;
      this.cbProtection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbProtection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbProtection.Font = null;
      this.cbProtection.FormattingEnabled = true;
      this.cbProtection.Name = "cbProtection";
      this.cbProtection.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbProtection_DrawItem);
      this.cbProtection.SelectedIndexChanged += new System.EventHandler(this.cbProtection_SelectedIndexChanged);
      // 
      // ilIcons
      // 
      this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
      this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
      this.ilIcons.Images.SetKeyName(0, "certmgr_16.ico");
      // 
      // MoveToPolicy
      // 
      this.AcceptButton = this.btnOk;
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.cbProtection);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.pictureBox1);
      this.Font = null;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = null;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MoveToPolicy";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.MoveToPolicy_Load);
      this.Shown += new System.EventHandler(this.MoveToPolicy_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MoveToPolicy_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.ComboBox cbProtection;
    private System.Windows.Forms.ImageList ilIcons;
  }
}
