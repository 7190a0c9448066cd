namespace MITEVEX.SatelliteTracker
{
    partial class FmMountSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmMountSettings));
            this.LabPort = new System.Windows.Forms.Label();
            this.NudPort = new System.Windows.Forms.NumericUpDown();
            this.LabTimeout = new System.Windows.Forms.Label();
            this.NudTimeout = new System.Windows.Forms.NumericUpDown();
            this.LabRetries = new System.Windows.Forms.Label();
            this.NudRetries = new System.Windows.Forms.NumericUpDown();
            this.RbSearch = new System.Windows.Forms.RadioButton();
            this.RbHost = new System.Windows.Forms.RadioButton();
            this.TbHost = new System.Windows.Forms.TextBox();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NudPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudRetries)).BeginInit();
            this.SuspendLayout();
            // 
            // LabPort
            // 
            resources.ApplyResources(this.LabPort, "LabPort");
            this.LabPort.Name = "LabPort";
            // 
            // NudPort
            // 
            resources.ApplyResources(this.NudPort, "NudPort");
            this.NudPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.NudPort.Name = "NudPort";
            // 
            // LabTimeout
            // 
            resources.ApplyResources(this.LabTimeout, "LabTimeout");
            this.LabTimeout.Name = "LabTimeout";
            // 
            // NudTimeout
            // 
            resources.ApplyResources(this.NudTimeout, "NudTimeout");
            this.NudTimeout.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.NudTimeout.Name = "NudTimeout";
            // 
            // LabRetries
            // 
            resources.ApplyResources(this.LabRetries, "LabRetries");
            this.LabRetries.Name = "LabRetries";
            // 
            // NudRetries
            // 
            resources.ApplyResources(this.NudRetries, "NudRetries");
            this.NudRetries.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.NudRetries.Name = "NudRetries";
            // 
            // RbSearch
            // 
            resources.ApplyResources(this.RbSearch, "RbSearch");
            this.RbSearch.Name = "RbSearch";
            this.RbSearch.UseVisualStyleBackColor = true;
            // 
            // RbHost
            // 
            resources.ApplyResources(this.RbHost, "RbHost");
            this.RbHost.Name = "RbHost";
            this.RbHost.UseVisualStyleBackColor = true;
            // 
            // TbHost
            // 
            resources.ApplyResources(this.TbHost, "TbHost");
            this.TbHost.Name = "TbHost";
            // 
            // BtnOk
            // 
            resources.ApplyResources(this.BtnOk, "BtnOk");
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FmMountSettings
            // 
            this.AcceptButton = this.BtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.TbHost);
            this.Controls.Add(this.RbHost);
            this.Controls.Add(this.RbSearch);
            this.Controls.Add(this.NudRetries);
            this.Controls.Add(this.LabRetries);
            this.Controls.Add(this.NudTimeout);
            this.Controls.Add(this.LabTimeout);
            this.Controls.Add(this.NudPort);
            this.Controls.Add(this.LabPort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmMountSettings";
            this.VisibleChanged += new System.EventHandler(this.FmMountSettings_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.NudPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudRetries)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabPort;
        private System.Windows.Forms.NumericUpDown NudPort;
        private System.Windows.Forms.Label LabTimeout;
        private System.Windows.Forms.NumericUpDown NudTimeout;
        private System.Windows.Forms.Label LabRetries;
        private System.Windows.Forms.NumericUpDown NudRetries;
        private System.Windows.Forms.RadioButton RbSearch;
        private System.Windows.Forms.RadioButton RbHost;
        private System.Windows.Forms.TextBox TbHost;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Button BtnCancel;
    }
}
