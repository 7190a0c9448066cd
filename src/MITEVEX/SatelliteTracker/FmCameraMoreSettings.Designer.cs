namespace MITEVEX.SatelliteTracker
{
    partial class FmCameraMoreSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmCameraMoreSettings));
            this.LabNumX = new System.Windows.Forms.Label();
            this.NudBinX = new System.Windows.Forms.NumericUpDown();
            this.BtnSave = new System.Windows.Forms.Button();
            this.LabCameraXSize = new System.Windows.Forms.Label();
            this.LabCameraYSize = new System.Windows.Forms.Label();
            this.LabBinX = new System.Windows.Forms.Label();
            this.LabBinY = new System.Windows.Forms.Label();
            this.LabNumY = new System.Windows.Forms.Label();
            this.LbCameraXSize = new System.Windows.Forms.Label();
            this.NudBinY = new System.Windows.Forms.NumericUpDown();
            this.PaneTable = new System.Windows.Forms.TableLayoutPanel();
            this.LabAtMostNumX = new System.Windows.Forms.Label();
            this.LabAtMostNumY = new System.Windows.Forms.Label();
            this.LabStartX = new System.Windows.Forms.Label();
            this.LabStartY = new System.Windows.Forms.Label();
            this.LbCameraYSize = new System.Windows.Forms.Label();
            this.LbAtMostNumX = new System.Windows.Forms.Label();
            this.LbAtMostNumY = new System.Windows.Forms.Label();
            this.NudNumX = new System.Windows.Forms.NumericUpDown();
            this.NudNumY = new System.Windows.Forms.NumericUpDown();
            this.NudStartX = new System.Windows.Forms.NumericUpDown();
            this.NudStartY = new System.Windows.Forms.NumericUpDown();
            this.BtnApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NudBinX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudBinY)).BeginInit();
            this.PaneTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudNumX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudNumY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudStartX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudStartY)).BeginInit();
            this.SuspendLayout();
            // 
            // LabNumX
            // 
            resources.ApplyResources(this.LabNumX, "LabNumX");
            this.LabNumX.Name = "LabNumX";
            // 
            // NudBinX
            // 
            resources.ApplyResources(this.NudBinX, "NudBinX");
            this.NudBinX.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NudBinX.Name = "NudBinX";
            this.NudBinX.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.NudBinX.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // BtnSave
            // 
            resources.ApplyResources(this.BtnSave, "BtnSave");
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // LabCameraXSize
            // 
            resources.ApplyResources(this.LabCameraXSize, "LabCameraXSize");
            this.LabCameraXSize.Name = "LabCameraXSize";
            // 
            // LabCameraYSize
            // 
            resources.ApplyResources(this.LabCameraYSize, "LabCameraYSize");
            this.LabCameraYSize.Name = "LabCameraYSize";
            // 
            // LabBinX
            // 
            resources.ApplyResources(this.LabBinX, "LabBinX");
            this.LabBinX.Name = "LabBinX";
            // 
            // LabBinY
            // 
            resources.ApplyResources(this.LabBinY, "LabBinY");
            this.LabBinY.Name = "LabBinY";
            // 
            // LabNumY
            // 
            resources.ApplyResources(this.LabNumY, "LabNumY");
            this.LabNumY.Name = "LabNumY";
            // 
            // LbCameraXSize
            // 
            resources.ApplyResources(this.LbCameraXSize, "LbCameraXSize");
            this.LbCameraXSize.Name = "LbCameraXSize";
            // 
            // NudBinY
            // 
            resources.ApplyResources(this.NudBinY, "NudBinY");
            this.NudBinY.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NudBinY.Name = "NudBinY";
            this.NudBinY.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.NudBinY.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // PaneTable
            // 
            resources.ApplyResources(this.PaneTable, "PaneTable");
            this.PaneTable.Controls.Add(this.LabCameraXSize, 0, 0);
            this.PaneTable.Controls.Add(this.LabCameraYSize, 0, 1);
            this.PaneTable.Controls.Add(this.LabBinX, 0, 2);
            this.PaneTable.Controls.Add(this.LabBinY, 0, 3);
            this.PaneTable.Controls.Add(this.LabAtMostNumX, 0, 4);
            this.PaneTable.Controls.Add(this.LabAtMostNumY, 0, 5);
            this.PaneTable.Controls.Add(this.LabNumX, 0, 6);
            this.PaneTable.Controls.Add(this.LabNumY, 0, 7);
            this.PaneTable.Controls.Add(this.LabStartX, 0, 8);
            this.PaneTable.Controls.Add(this.LabStartY, 0, 9);
            this.PaneTable.Controls.Add(this.LbCameraXSize, 1, 0);
            this.PaneTable.Controls.Add(this.LbCameraYSize, 1, 1);
            this.PaneTable.Controls.Add(this.NudBinX, 1, 2);
            this.PaneTable.Controls.Add(this.NudBinY, 1, 3);
            this.PaneTable.Controls.Add(this.LbAtMostNumX, 1, 4);
            this.PaneTable.Controls.Add(this.LbAtMostNumY, 1, 5);
            this.PaneTable.Controls.Add(this.NudNumX, 1, 6);
            this.PaneTable.Controls.Add(this.NudNumY, 1, 7);
            this.PaneTable.Controls.Add(this.NudStartX, 1, 8);
            this.PaneTable.Controls.Add(this.NudStartY, 1, 9);
            this.PaneTable.Name = "PaneTable";
            // 
            // LabAtMostNumX
            // 
            resources.ApplyResources(this.LabAtMostNumX, "LabAtMostNumX");
            this.LabAtMostNumX.Name = "LabAtMostNumX";
            // 
            // LabAtMostNumY
            // 
            resources.ApplyResources(this.LabAtMostNumY, "LabAtMostNumY");
            this.LabAtMostNumY.Name = "LabAtMostNumY";
            // 
            // LabStartX
            // 
            resources.ApplyResources(this.LabStartX, "LabStartX");
            this.LabStartX.Name = "LabStartX";
            // 
            // LabStartY
            // 
            resources.ApplyResources(this.LabStartY, "LabStartY");
            this.LabStartY.Name = "LabStartY";
            // 
            // LbCameraYSize
            // 
            resources.ApplyResources(this.LbCameraYSize, "LbCameraYSize");
            this.LbCameraYSize.Name = "LbCameraYSize";
            // 
            // LbAtMostNumX
            // 
            resources.ApplyResources(this.LbAtMostNumX, "LbAtMostNumX");
            this.LbAtMostNumX.Name = "LbAtMostNumX";
            // 
            // LbAtMostNumY
            // 
            resources.ApplyResources(this.LbAtMostNumY, "LbAtMostNumY");
            this.LbAtMostNumY.Name = "LbAtMostNumY";
            // 
            // NudNumX
            // 
            resources.ApplyResources(this.NudNumX, "NudNumX");
            this.NudNumX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.NudNumX.Name = "NudNumX";
            this.NudNumX.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // NudNumY
            // 
            resources.ApplyResources(this.NudNumY, "NudNumY");
            this.NudNumY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.NudNumY.Name = "NudNumY";
            this.NudNumY.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // NudStartX
            // 
            resources.ApplyResources(this.NudStartX, "NudStartX");
            this.NudStartX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.NudStartX.Name = "NudStartX";
            this.NudStartX.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // NudStartY
            // 
            resources.ApplyResources(this.NudStartY, "NudStartY");
            this.NudStartY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.NudStartY.Name = "NudStartY";
            this.NudStartY.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // BtnApply
            // 
            resources.ApplyResources(this.BtnApply, "BtnApply");
            this.BtnApply.Name = "BtnApply";
            this.BtnApply.UseVisualStyleBackColor = true;
            this.BtnApply.Click += new System.EventHandler(this.BtnApply_Click);
            // 
            // FmCameraMoreSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PaneTable);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnApply);
            this.MaximizeBox = false;
            this.Name = "FmCameraMoreSettings";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.FmCameraMoreSettings_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.NudBinX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudBinY)).EndInit();
            this.PaneTable.ResumeLayout(false);
            this.PaneTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudNumX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudNumY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudStartX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudStartY)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LabNumX;
        private System.Windows.Forms.NumericUpDown NudBinX;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Label LabCameraXSize;
        private System.Windows.Forms.Label LabCameraYSize;
        private System.Windows.Forms.Label LabBinX;
        private System.Windows.Forms.Label LabBinY;
        private System.Windows.Forms.Label LabNumY;
        private System.Windows.Forms.Label LbCameraXSize;
        private System.Windows.Forms.NumericUpDown NudBinY;
        private System.Windows.Forms.TableLayoutPanel PaneTable;
        private System.Windows.Forms.NumericUpDown NudStartY;
        private System.Windows.Forms.Label LbAtMostNumY;
        private System.Windows.Forms.NumericUpDown NudStartX;
        private System.Windows.Forms.Label LbAtMostNumX;
        private System.Windows.Forms.NumericUpDown NudNumY;
        private System.Windows.Forms.Label LbCameraYSize;
        private System.Windows.Forms.NumericUpDown NudNumX;
        private System.Windows.Forms.Label LabStartY;
        private System.Windows.Forms.Label LabStartX;
        private System.Windows.Forms.Label LabAtMostNumX;
        private System.Windows.Forms.Label LabAtMostNumY;
        private System.Windows.Forms.Button BtnApply;
    }
}
