namespace SelbeNia
{
    partial class MainForm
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
            this.lblPath = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.llLatestVersion = new System.Windows.Forms.LinkLabel();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnUpdateComputerList = new System.Windows.Forms.Button();
            this.btnCheckStatus = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnPatch = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRegistration = new System.Windows.Forms.Button();
            this.txtLicenseKey = new System.Windows.Forms.TextBox();
            this.dgvComputers = new System.Windows.Forms.DataGridView();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ComputerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetButton = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstallationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbSets = new System.Windows.Forms.ComboBox();
            this.txtSetName = new System.Windows.Forms.TextBox();
            this.btnAddSet = new System.Windows.Forms.Button();
            this.btnRenameSet = new System.Windows.Forms.Button();
            this.btnRemoveSet = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComputers)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(12, 12);
            this.lblPath.Name = "lblPath";
            // 
            // llLatestVersion
            // 
            this.llLatestVersion.AutoSize = true;
            this.llLatestVersion.Location = new System.Drawing.Point(12, 34);
            this.llLatestVersion.Name = "llLatestVersion";
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(12, 60);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(130, 23);
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnUpdateComputerList
            // 
            this.btnUpdateComputerList.Location = new System.Drawing.Point(148, 60);
            this.btnUpdateComputerList.Name = "btnUpdateComputerList";
            this.btnUpdateComputerList.Size = new System.Drawing.Size(150, 23);
            this.btnUpdateComputerList.Text = "Update computer list";
            this.btnUpdateComputerList.Click += new System.EventHandler(this.btnUpdateComputerList_Click);
            // 
            // btnCheckStatus
            // 
            this.btnCheckStatus.Location = new System.Drawing.Point(304, 60);
            this.btnCheckStatus.Name = "btnCheckStatus";
            this.btnCheckStatus.Size = new System.Drawing.Size(130, 23);
            this.btnCheckStatus.Text = "Check status";
            this.btnCheckStatus.Click += new System.EventHandler(this.btnCheckStatus_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(440, 60);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(150, 23);
            this.btnInstall.Text = "Install Latest";
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnPatch
            // 
            this.btnPatch.Location = new System.Drawing.Point(596, 60);
            this.btnPatch.Name = "btnPatch";
            this.btnPatch.Size = new System.Drawing.Size(90, 23);
            this.btnPatch.Text = "Patch";
            this.btnPatch.Click += new System.EventHandler(this.btnPatch_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(692, 60);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.Text = "Uninstall";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtLicenseKey
            // 
            this.txtLicenseKey.Location = new System.Drawing.Point(12, 92);
            this.txtLicenseKey.Name = "txtLicenseKey";
            this.txtLicenseKey.Size = new System.Drawing.Size(286, 20);
            // 
            // btnRegistration
            // 
            this.btnRegistration.Location = new System.Drawing.Point(304, 90);
            this.btnRegistration.Name = "btnRegistration";
            this.btnRegistration.Size = new System.Drawing.Size(130, 23);
            this.btnRegistration.Text = "Registration";
            this.btnRegistration.Click += new System.EventHandler(this.btnRegistration_Click);
            // 
            // cbSets
            // 
            this.cbSets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSets.Location = new System.Drawing.Point(12, 122);
            this.cbSets.Name = "cbSets";
            this.cbSets.Size = new System.Drawing.Size(200, 21);
            this.cbSets.SelectedIndexChanged += new System.EventHandler(this.cbSets_SelectedIndexChanged);
            // 
            // txtSetName
            // 
            this.txtSetName.Location = new System.Drawing.Point(218, 122);
            this.txtSetName.Name = "txtSetName";
            this.txtSetName.Size = new System.Drawing.Size(200, 20);
            // 
            // btnAddSet
            // 
            this.btnAddSet.Location = new System.Drawing.Point(424, 120);
            this.btnAddSet.Name = "btnAddSet";
            this.btnAddSet.Size = new System.Drawing.Size(75, 23);
            this.btnAddSet.Text = "Add";
            this.btnAddSet.Click += new System.EventHandler(this.btnAddSet_Click);
            // 
            // btnRenameSet
            // 
            this.btnRenameSet.Location = new System.Drawing.Point(505, 120);
            this.btnRenameSet.Name = "btnRenameSet";
            this.btnRenameSet.Size = new System.Drawing.Size(75, 23);
            this.btnRenameSet.Text = "Rename";
            this.btnRenameSet.Click += new System.EventHandler(this.btnRenameSet_Click);
            // 
            // btnRemoveSet
            // 
            this.btnRemoveSet.Location = new System.Drawing.Point(586, 120);
            this.btnRemoveSet.Name = "btnRemoveSet";
            this.btnRemoveSet.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveSet.Text = "Remove";
            this.btnRemoveSet.Click += new System.EventHandler(this.btnRemoveSet_Click);
            // 
            // dgvComputers
            // 
            this.dgvComputers.AllowUserToAddRows = false;
            this.dgvComputers.AllowUserToDeleteRows = false;
            this.dgvComputers.AutoGenerateColumns = false;
            this.dgvComputers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvComputers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.ComputerName,
            this.SetColumn,
            this.SetButton,
            this.Version,
            this.Status,
            this.InstallationDate});
            this.dgvComputers.Location = new System.Drawing.Point(12, 152);
            this.dgvComputers.Name = "dgvComputers";
            this.dgvComputers.Size = new System.Drawing.Size(860, 300);
            this.dgvComputers.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvComputers_CellContentClick);
            // 
            // colSelect
            // 
            this.colSelect.DataPropertyName = "Select";
            this.colSelect.HeaderText = "";
            this.colSelect.Name = "Select";
            this.colSelect.Width = 30;
            // 
            // ComputerName
            // 
            this.ComputerName.DataPropertyName = "ComputerName";
            this.ComputerName.HeaderText = "Computer";
            this.ComputerName.Name = "ComputerName";
            this.ComputerName.ReadOnly = true;
            this.ComputerName.Width = 150;
            // 
            // SetColumn
            // 
            this.SetColumn.DataPropertyName = "SetColumn";
            this.SetColumn.HeaderText = "Set";
            this.SetColumn.Name = "SetColumn";
            this.SetColumn.ReadOnly = true;
            // 
            // SetButton
            // 
            this.SetButton.DataPropertyName = "SetButton";
            this.SetButton.HeaderText = "";
            this.SetButton.Name = "SetButton";
            this.SetButton.Width = 30;
            // 
            // Version
            // 
            this.Version.DataPropertyName = "Version";
            this.Version.HeaderText = "Version";
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 250;
            // 
            // InstallationDate
            // 
            this.InstallationDate.DataPropertyName = "InstallationDate";
            this.InstallationDate.HeaderText = "Date";
            this.InstallationDate.Name = "InstallationDate";
            this.InstallationDate.ReadOnly = true;
            this.InstallationDate.Width = 140;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 464);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.llLatestVersion);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnUpdateComputerList);
            this.Controls.Add(this.btnCheckStatus);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnPatch);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtLicenseKey);
            this.Controls.Add(this.btnRegistration);
            this.Controls.Add(this.cbSets);
            this.Controls.Add(this.txtSetName);
            this.Controls.Add(this.btnAddSet);
            this.Controls.Add(this.btnRenameSet);
            this.Controls.Add(this.btnRemoveSet);
            this.Controls.Add(this.dgvComputers);
            this.Name = "MainForm";
            this.Text = "Environment Installation Tool";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComputers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label lblPath;
        internal System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.LinkLabel llLatestVersion;
        private System.Windows.Forms.Button btnSettings;
        internal System.Windows.Forms.Button btnUpdateComputerList;
        internal System.Windows.Forms.Button btnCheckStatus;
        internal System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Button btnPatch;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnRegistration;
        private System.Windows.Forms.TextBox txtLicenseKey;
        private System.Windows.Forms.DataGridView dgvComputers;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn ComputerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SetColumn;
        private System.Windows.Forms.DataGridViewButtonColumn SetButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Version;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstallationDate;
        private System.Windows.Forms.ComboBox cbSets;
        private System.Windows.Forms.TextBox txtSetName;
        private System.Windows.Forms.Button btnAddSet;
        private System.Windows.Forms.Button btnRenameSet;
        private System.Windows.Forms.Button btnRemoveSet;
    }
}
