namespace Computers
{
    partial class SelectComputersDeployment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectComputersDeployment));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.globalImages = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.tvComputers = new TreeStateTreeView();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // globalImages
            // 
            this.globalImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("globalImages.ImageStream")));
            this.globalImages.TransparentColor = System.Drawing.Color.Transparent;
            this.globalImages.Images.SetKeyName(0, "certmgr_16x256.ico");
            this.globalImages.Images.SetKeyName(1, "netcenter_16x256.ico");
            this.globalImages.Images.SetKeyName(2, "netplwiz_16x256.ico");
            this.globalImages.Images.SetKeyName(3, "gameux_16x256.ico");
            this.globalImages.Images.SetKeyName(4, "agentInstall.ico");
            this.globalImages.Images.SetKeyName(5, "agentUninstall.ico");
            this.globalImages.Images.SetKeyName(6, "agentUpdate.ico");
            this.globalImages.Images.SetKeyName(7, "agentScheduled.ico");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tvComputers
            // 
            resources.ApplyResources(this.tvComputers, "tvComputers");
            this.tvComputers.ImageList = this.globalImages;
            this.tvComputers.Name = "tvComputers";
            // 
            // SelectComputersDeployment
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tvComputers);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectComputersDeployment";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SelectComputersDeployment_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectComputersDeployment_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private TreeStateTreeView tvComputers;
        private System.Windows.Forms.ImageList globalImages;
        private System.Windows.Forms.Label label1;
    }
}
