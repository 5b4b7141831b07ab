namespace SelbeNia
{
    partial class frmInstallationSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInstallationSettings));
            this.txtMSIFilePath = new System.Windows.Forms.TextBox();
            this.lbMSIFilePath = new System.Windows.Forms.Label();
            this.lbCompListFilePath = new System.Windows.Forms.Label();
            this.txtCompListFilePath = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnMSIFilePath = new System.Windows.Forms.Button();
            this.btnCompListFilePath = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCreateListOfComputer = new System.Windows.Forms.Button();
            this.lbVersMSP = new System.Windows.Forms.Label();
            this.lbVersMSI = new System.Windows.Forms.Label();
            this.btnDownLoadMSP = new System.Windows.Forms.Button();
            this.btnDownLoadMSI = new System.Windows.Forms.Button();
            this.cbCMDShow = new System.Windows.Forms.CheckBox();
            this.cbUseAdministratorName = new System.Windows.Forms.CheckBox();
            this.cbPause = new System.Windows.Forms.CheckBox();
            this.btnMSPFilePath = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMSPFilePath = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnSaveAndCheckStatus = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMSIFilePath
            // 
            this.txtMSIFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMSIFilePath.Location = new System.Drawing.Point(264, 54);
            this.txtMSIFilePath.Name = "txtMSIFilePath";
            this.txtMSIFilePath.Size = new System.Drawing.Size(524, 20);
            this.txtMSIFilePath.TabIndex = 5;
            this.txtMSIFilePath.TextChanged += new System.EventHandler(this.txtMSIFilePath_TextChanged);
            // 
            // lbMSIFilePath
            // 
            this.lbMSIFilePath.AutoSize = true;
            this.lbMSIFilePath.Location = new System.Drawing.Point(12, 56);
            this.lbMSIFilePath.Name = "lbMSIFilePath";
            this.lbMSIFilePath.Size = new System.Drawing.Size(242, 13);
            this.lbMSIFilePath.TabIndex = 1;
            this.lbMSIFilePath.Text = "MSI file path (SHARED FOLDER FOR WRITING)";
            // 
            // lbCompListFilePath
            // 
            this.lbCompListFilePath.AutoSize = true;
            this.lbCompListFilePath.Location = new System.Drawing.Point(12, 27);
            this.lbCompListFilePath.Name = "lbCompListFilePath";
            this.lbCompListFilePath.Size = new System.Drawing.Size(124, 13);
            this.lbCompListFilePath.TabIndex = 5;
            this.lbCompListFilePath.Text = "Path to computers list file";
            // 
            // txtCompListFilePath
            // 
            this.txtCompListFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompListFilePath.Location = new System.Drawing.Point(264, 20);
            this.txtCompListFilePath.Name = "txtCompListFilePath";
            this.txtCompListFilePath.Size = new System.Drawing.Size(524, 20);
            this.txtCompListFilePath.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(7, 131);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(837, 131);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "Save";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnMSIFilePath
            // 
            this.btnMSIFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMSIFilePath.Location = new System.Drawing.Point(794, 52);
            this.btnMSIFilePath.Name = "btnMSIFilePath";
            this.btnMSIFilePath.Size = new System.Drawing.Size(31, 23);
            this.btnMSIFilePath.TabIndex = 6;
            this.btnMSIFilePath.Tag = "0";
            this.btnMSIFilePath.Text = "...";
            this.btnMSIFilePath.UseVisualStyleBackColor = true;
            this.btnMSIFilePath.Click += new System.EventHandler(this.btnMSIFilePath_Click);
            // 
            // btnCompListFilePath
            // 
            this.btnCompListFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompListFilePath.Location = new System.Drawing.Point(794, 18);
            this.btnCompListFilePath.Name = "btnCompListFilePath";
            this.btnCompListFilePath.Size = new System.Drawing.Size(31, 23);
            this.btnCompListFilePath.TabIndex = 4;
            this.btnCompListFilePath.Text = "...";
            this.btnCompListFilePath.UseVisualStyleBackColor = true;
            this.btnCompListFilePath.Click += new System.EventHandler(this.btnCompListFilePath_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCreateListOfComputer);
            this.groupBox1.Controls.Add(this.lbVersMSP);
            this.groupBox1.Controls.Add(this.lbVersMSI);
            this.groupBox1.Controls.Add(this.btnDownLoadMSP);
            this.groupBox1.Controls.Add(this.btnDownLoadMSI);
            this.groupBox1.Controls.Add(this.cbCMDShow);
            this.groupBox1.Controls.Add(this.cbUseAdministratorName);
            this.groupBox1.Controls.Add(this.cbPause);
            this.groupBox1.Controls.Add(this.btnMSPFilePath);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtMSPFilePath);
            this.groupBox1.Controls.Add(this.btnMSIFilePath);
            this.groupBox1.Controls.Add(this.lbMSIFilePath);
            this.groupBox1.Controls.Add(this.lbCompListFilePath);
            this.groupBox1.Controls.Add(this.btnCompListFilePath);
            this.groupBox1.Controls.Add(this.txtMSIFilePath);
            this.groupBox1.Controls.Add(this.txtCompListFilePath);
            this.groupBox1.Location = new System.Drawing.Point(7, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(907, 123);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // btnCreateListOfComputer
            // 
            this.btnCreateListOfComputer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateListOfComputer.Location = new System.Drawing.Point(833, 17);
            this.btnCreateListOfComputer.Name = "btnCreateListOfComputer";
            this.btnCreateListOfComputer.Size = new System.Drawing.Size(68, 23);
            this.btnCreateListOfComputer.TabIndex = 19;
            this.btnCreateListOfComputer.Tag = "0";
            this.btnCreateListOfComputer.Text = "Get list";
            this.btnCreateListOfComputer.UseVisualStyleBackColor = true;
            this.btnCreateListOfComputer.Click += new System.EventHandler(this.btnCreateListOfComputer_Click);
            // 
            // lbVersMSP
            // 
            this.lbVersMSP.AutoSize = true;
            this.lbVersMSP.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbVersMSP.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbVersMSP.Location = new System.Drawing.Point(633, 75);
            this.lbVersMSP.Name = "lbVersMSP";
            this.lbVersMSP.Size = new System.Drawing.Size(0, 12);
            this.lbVersMSP.TabIndex = 18;
            // 
            // lbVersMSI
            // 
            this.lbVersMSI.AutoSize = true;
            this.lbVersMSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbVersMSI.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbVersMSI.Location = new System.Drawing.Point(633, 41);
            this.lbVersMSI.Name = "lbVersMSI";
            this.lbVersMSI.Size = new System.Drawing.Size(0, 12);
            this.lbVersMSI.TabIndex = 17;
            // 
            // btnDownLoadMSP
            // 
            this.btnDownLoadMSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownLoadMSP.Location = new System.Drawing.Point(833, 86);
            this.btnDownLoadMSP.Name = "btnDownLoadMSP";
            this.btnDownLoadMSP.Size = new System.Drawing.Size(68, 23);
            this.btnDownLoadMSP.TabIndex = 16;
            this.btnDownLoadMSP.Tag = "0";
            this.btnDownLoadMSP.Text = "Download";
            this.btnDownLoadMSP.UseVisualStyleBackColor = true;
            this.btnDownLoadMSP.Click += new System.EventHandler(this.btnDownLoadMSP_Click);
            // 
            // btnDownLoadMSI
            // 
            this.btnDownLoadMSI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownLoadMSI.Location = new System.Drawing.Point(833, 51);
            this.btnDownLoadMSI.Name = "btnDownLoadMSI";
            this.btnDownLoadMSI.Size = new System.Drawing.Size(68, 23);
            this.btnDownLoadMSI.TabIndex = 15;
            this.btnDownLoadMSI.Tag = "0";
            this.btnDownLoadMSI.Text = "Download";
            this.btnDownLoadMSI.UseVisualStyleBackColor = true;
            this.btnDownLoadMSI.Click += new System.EventHandler(this.btnDownLoadMSI_Click);
            // 
            // cbCMDShow
            // 
            this.cbCMDShow.AutoSize = true;
            this.cbCMDShow.Location = new System.Drawing.Point(282, 128);
            this.cbCMDShow.Name = "cbCMDShow";
            this.cbCMDShow.Size = new System.Drawing.Size(80, 17);
            this.cbCMDShow.TabIndex = 12;
            this.cbCMDShow.Text = "CMD Show";
            this.cbCMDShow.UseVisualStyleBackColor = true;
            this.cbCMDShow.Visible = false;
            this.cbCMDShow.CheckedChanged += new System.EventHandler(this.cbCMDShow_CheckedChanged);
            // 
            // cbUseAdministratorName
            // 
            this.cbUseAdministratorName.AutoSize = true;
            this.cbUseAdministratorName.Location = new System.Drawing.Point(180, 128);
            this.cbUseAdministratorName.Name = "cbUseAdministratorName";
            this.cbUseAdministratorName.Size = new System.Drawing.Size(70, 17);
            this.cbUseAdministratorName.TabIndex = 11;
            this.cbUseAdministratorName.Text = "Use login";
            this.cbUseAdministratorName.UseVisualStyleBackColor = true;
            this.cbUseAdministratorName.Visible = false;
            // 
            // cbPause
            // 
            this.cbPause.AutoSize = true;
            this.cbPause.Location = new System.Drawing.Point(394, 128);
            this.cbPause.Name = "cbPause";
            this.cbPause.Size = new System.Drawing.Size(134, 17);
            this.cbPause.TabIndex = 10;
            this.cbPause.Text = "Pause after processing";
            this.cbPause.UseVisualStyleBackColor = true;
            this.cbPause.Visible = false;
            // 
            // btnMSPFilePath
            // 
            this.btnMSPFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMSPFilePath.Location = new System.Drawing.Point(795, 86);
            this.btnMSPFilePath.Name = "btnMSPFilePath";
            this.btnMSPFilePath.Size = new System.Drawing.Size(31, 23);
            this.btnMSPFilePath.TabIndex = 9;
            this.btnMSPFilePath.Tag = "0";
            this.btnMSPFilePath.Text = "...";
            this.btnMSPFilePath.UseVisualStyleBackColor = true;
            this.btnMSPFilePath.Click += new System.EventHandler(this.btnMSPFilePath_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(246, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "MSP file path (SHARED FOLDER FOR WRITING)";
            // 
            // txtMSPFilePath
            // 
            this.txtMSPFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMSPFilePath.Location = new System.Drawing.Point(264, 88);
            this.txtMSPFilePath.Name = "txtMSPFilePath";
            this.txtMSPFilePath.Size = new System.Drawing.Size(524, 20);
            this.txtMSPFilePath.TabIndex = 8;
            this.txtMSPFilePath.TextChanged += new System.EventHandler(this.txtMSPFilePath_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnSaveAndCheckStatus
            // 
            this.btnSaveAndCheckStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAndCheckStatus.Location = new System.Drawing.Point(685, 131);
            this.btnSaveAndCheckStatus.Name = "btnSaveAndCheckStatus";
            this.btnSaveAndCheckStatus.Size = new System.Drawing.Size(145, 23);
            this.btnSaveAndCheckStatus.TabIndex = 12;
            this.btnSaveAndCheckStatus.Text = "Save and check status";
            this.btnSaveAndCheckStatus.UseVisualStyleBackColor = true;
            this.btnSaveAndCheckStatus.Click += new System.EventHandler(this.btnSaveAndCheckStatus_Click);
            // 
            // frmInstallationSettings
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(921, 162);
            this.Controls.Add(this.btnSaveAndCheckStatus);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInstallationSettings";
            this.Text = "Environment Installation Tool";
            this.Load += new System.EventHandler(this.frm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtMSIFilePath;
        private System.Windows.Forms.Label lbMSIFilePath;
        private System.Windows.Forms.Label lbCompListFilePath;
        private System.Windows.Forms.TextBox txtCompListFilePath;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnMSIFilePath;
        private System.Windows.Forms.Button btnCompListFilePath;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnMSPFilePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMSPFilePath;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.CheckBox cbPause;
        private System.Windows.Forms.CheckBox cbUseAdministratorName;
        private System.Windows.Forms.CheckBox cbCMDShow;
        private System.Windows.Forms.Button btnDownLoadMSI;
        private System.Windows.Forms.Button btnDownLoadMSP;
        private System.Windows.Forms.Label lbVersMSP;
        private System.Windows.Forms.Label lbVersMSI;
        private System.Windows.Forms.Button btnCreateListOfComputer;
        private System.Windows.Forms.Button btnSaveAndCheckStatus;
    }
}
