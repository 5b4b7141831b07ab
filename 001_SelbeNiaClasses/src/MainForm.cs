using SelbeNia.Classes;
using SelbeNia.Classes.CommandCreator;
using SelbeNia.Classes.Downloader;
using SelbeNia.Classes.Instalation;
using SelbeNia.Classes.Observer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SelbeNia
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 57 characters: the link classes mark the number written after it.
        /// </summary>
        const string LatestVersionText = "The latest version of Environment released by vendor is: ";

        public MainForm()
        {
            InitializeComponent();
        }

        #region Events

        private void MainForm_Load(object sender, EventArgs e)
        {
            new clRegistratorSettings().Read();
            clStatic.InstallationData.MegaSets.Read();
            clStatic.InstallationData.LatestNumbers = new clCheckerLatestVersion().Check();
            RefreshForm();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            using (var frm = new frmInstallationSettings())
            {
                frm.ShowDialog(this);
                RefreshForm();
                if (frm.bcheckstatus)
                    FillGrid(new clGridFiller(dgvComputers, new clCompReaderFromFile() { FilePath = clStatic.InstallationData.CompListFilePath },
                        new clCopyCheckMultiLicenseEnvregCommandCreator(), new clRemoteExecutor()));
            }
        }

        private void btnUpdateComputerList_Click(object sender, EventArgs e)
        {
            FillGrid(new clGridFiller(dgvComputers, new clCompReaderFromFile() { FilePath = clStatic.InstallationData.CompListFilePath },
                new clCopyCheckMultiLicenseEnvregCommandCreator(), new clRemoteExecutor(), false));
        }

        private void btnCheckStatus_Click(object sender, EventArgs e)
        {
            FillGrid(new clGridFiller(dgvComputers, GetCheckedComputers(), new clCopyCheckMultiLicenseEnvregCommandCreator(), new clRemoteExecutor()));
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            if (clStatic.InstallationData.isDownloadBeforeInstall)
            {
                new clMSIDownloader(clStatic.InstallationData);
                using (var frm = new frmDownloadProgress(new clMSPDownloader(clStatic.InstallationData).isProcess))
                {
                    frm.ShowDialog(this);
                }
                RefreshForm();
            }
            // The remote executor copies the MSI and the MSP only for a batch name holding "msi".
            if (string.IsNullOrEmpty(clStatic.InstallationData.MSPFilePath))
                RunOnCheckedComputers(new clInstallCommandCreator(), "envmsiinstall.bat");
            else
                RunOnCheckedComputers(new clInstallPatchCommandCreator(), "envmsiinstall.bat");
        }

        private void btnPatch_Click(object sender, EventArgs e)
        {
            RunOnCheckedComputers(new clPatchCommandCreator(), "envmsipatch.bat");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RunOnCheckedComputers(new clDeleteCommandCreator(), "envdelete.bat");
        }

        private void btnRegistration_Click(object sender, EventArgs e)
        {
            RunOnCheckedComputers(new clRegistrationCommandCreator() { LicenseKey = txtLicenseKey.Text }, "envregistration.bat");
        }

        private void btnAddSet_Click(object sender, EventArgs e)
        {
            clStatic.InstallationData.MegaSets.Add(txtSetName.Text);
            RefreshSets();
        }

        private void btnRenameSet_Click(object sender, EventArgs e)
        {
            if (SelectedSetName() != null)
                clStatic.InstallationData.MegaSets.Edit(SelectedSetName(), txtSetName.Text);
            RefreshSets();
        }

        private void btnRemoveSet_Click(object sender, EventArgs e)
        {
            if (SelectedSetName() != null)
                clStatic.InstallationData.MegaSets.Remove(SelectedSetName());
            RefreshSets();
        }

        private void cbSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterGrid();
        }

        private void dgvComputers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvComputers.Columns[e.ColumnIndex].Name != "SetButton")
                return;
            string comp = dgvComputers.Rows[e.RowIndex].Cells["ComputerName"].Value.ToString();
            var menu = new ContextMenuStrip();
            foreach (var name in clStatic.InstallationData.MegaSets.getSetsName())
                menu.Items.Add(name, null, (s, a) => PutIntoSet(((ToolStripItem)s).Text, comp));
            menu.Show(Cursor.Position);
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Shows the MSI path, the latest version on the site and the Install button's task, then
        /// enables the buttons and fills the set box.
        /// </summary>
        internal void RefreshForm()
        {
            var data = clStatic.InstallationData;
            lblPath.Text = data.MSIFilePath;
            errorProvider1.SetError(lblPath, File.Exists(data.MSIFilePath) ? "" : "MSI file doesn't exist");

            string latest = data.LatestNumbers.GetLatestNumber();
            llLatestVersion.Text = LatestVersionText + latest;
            IDisplayedDataLink link;
            if (latest == data.LatestNumbers.NoData)
                link = new clDisplayedLinkBad();
            else
                link = new clDisplayedLinkGood();
            link.SetLink(llLatestVersion);

            btnInstall.Text = new clMSIMSPNumber().GetVersion(data);
            data.isDownloadBeforeInstall = btnInstall.Text == clEnumState.DownloadAndInstall;
            new clEnablerDisabler().SetEnableDisable(data, this);
            FillSets();
        }

        private void FillSets()
        {
            int index = cbSets.SelectedIndex;
            cbSets.Items.Clear();
            cbSets.Items.Add(clEnumState.AllMachines);
            cbSets.Items.AddRange(clStatic.InstallationData.MegaSets.getSetsNameWithCount().ToArray());
            cbSets.SelectedIndex = index > 0 && index < cbSets.Items.Count ? index : 0;
        }

        /// <summary>
        /// The set box lists AllMachines, then the sets in MegaSets order.
        /// </summary>
        private string SelectedSetName()
        {
            if (cbSets.SelectedIndex < 1)
                return null;
            return clStatic.InstallationData.MegaSets.Sets[cbSets.SelectedIndex - 1].Name;
        }

        /// <summary>
        /// RefreshGrid matches grid rows to table rows by index, so it runs unfiltered.
        /// </summary>
        private void RefreshSets()
        {
            var table = dgvComputers.DataSource as DataTable;
            if (table != null)
            {
                table.DefaultView.RowFilter = "";
                clStatic.InstallationData.MegaSets.RefreshGrid(dgvComputers);
            }
            FillSets();
            FilterGrid();
        }

        private void PutIntoSet(string setName, string comp)
        {
            clStatic.InstallationData.MegaSets.AddToSet(setName, new List<string>() { comp });
            RefreshSets();
        }

        private void FilterGrid()
        {
            var table = dgvComputers.DataSource as DataTable;
            if (table == null)
                return;
            string setName = SelectedSetName();
            table.DefaultView.RowFilter = setName == null ? "" : "SetColumn = '" + setName.Replace("'", "''") + "'";
        }

        private List<string> GetCheckedComputers()
        {
            dgvComputers.EndEdit();
            var checkedBoxes = clFunctions.GetCheckBoxesValue(dgvComputers);
            var comps = new List<string>();
            for (int i = 0; i < checkedBoxes.Count; i++)
            {
                if (checkedBoxes[i])
                    comps.Add(dgvComputers.Rows[i].Cells["ComputerName"].Value.ToString());
            }
            return comps;
        }

        private void FillGrid(clGridFiller gridFiller)
        {
            ShowProgress(gridFiller);
            RefreshSets();
        }

        private void RunOnCheckedComputers(ICommandCreator commandCreator, string batFileName)
        {
            ShowProgress(new clInstallationPatchingDeleting(GetCheckedComputers(), clStatic.InstallationData, commandCreator, new clRemoteExecutor(), batFileName));
        }

        private void ShowProgress(IProgress job)
        {
            using (var frm = new frmObserverProgress(job.isProcess))
            {
                frm.ShowDialog(this);
            }
        }

        #endregion Methods
    }
}
