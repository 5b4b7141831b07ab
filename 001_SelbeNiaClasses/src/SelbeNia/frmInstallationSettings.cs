/*
 * A settings form for the installation run: it fills its fields from the shared
 * clStatic.InstallationData, lets the user browse for or download the MSI and MSP files and build
 * a computer list, and writes validated values back on Save. clStatic.InstallationData is the
 * state shared with the rest of the program, and Registrator reads and writes it. The flag
 * isCheckMSIVersion on that data controls whether editing the MSI path refreshes the version
 * label. Save closes the form only when every check passes.
 */
using SelbeNia.Classes;
using SelbeNia.Classes.Downloader;
using System;
using System.IO;
using System.Windows.Forms;

namespace SelbeNia
{
    public partial class frmInstallationSettings : Form
    {
        Classes.clRegistratorSettings Registrator;
        /// <summary>
        /// Set to true only by "Save and check status" and reset to false when a validation check
        /// refuses the save; a successful plain Save leaves it unchanged.
        /// </summary>
        public bool bcheckstatus = false;

        public frmInstallationSettings()
        {
            InitializeComponent();
            Registrator = new Classes.clRegistratorSettings();
        }

        #region Events

        private void frm_Load(object sender, EventArgs e)
        {
            // Read runs before the fields are filled from clStatic.InstallationData, the same
            // object Save later writes into before calling Registrator.Write.
            Registrator.Read();
            
            txtMSIFilePath.Text = clStatic.InstallationData.MSIFilePath;
            txtMSPFilePath.Text = clStatic.InstallationData.MSPFilePath;
            txtCompListFilePath.Text = clStatic.InstallationData.CompListFilePath;
            cbPause.Checked = clStatic.InstallationData.PauseAfterProcessing;
            cbUseAdministratorName.Checked = clStatic.InstallationData.UseAdministratorName;
            cbCMDShow.Checked = clStatic.InstallationData.isCMDShow;
            // Called after cbCMDShow is loaded so a stored pause flag is cleared and disabled when
            // CMD show is off.
            cbPauseEnable();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // && binds tighter than ||, so the save is refused if the MSI or list path fails, or
            // if the MSP box is non-empty and fails; an empty MSP box skips its checks entirely.
            // Short-circuiting means that after the first failure the remaining checks don't run,
            // and their error icons are not refreshed.
            if (!(PathValidating(txtMSIFilePath) &&
                       PathValidating(txtCompListFilePath) &&
                       TwoSlashPathValidating(txtMSIFilePath)) ||
                      !(txtMSPFilePath.Text == "") &&
                      (!PathValidating(txtMSPFilePath) || !TwoSlashPathValidating(txtMSPFilePath)))
            {
                bcheckstatus = false;
                return;
            }

            clStatic.InstallationData.MSIFilePath = txtMSIFilePath.Text;
            clStatic.InstallationData.MSPFilePath = txtMSPFilePath.Text;
            clStatic.InstallationData.CompListFilePath = txtCompListFilePath.Text;
            clStatic.InstallationData.PauseAfterProcessing = cbPause.Checked;
            clStatic.InstallationData.UseAdministratorName = cbUseAdministratorName.Checked;
            clStatic.InstallationData.isCMDShow = cbCMDShow.Checked;

            // Write and CopyEnvironmentSysDll run only after the shared data holds the values that
            // just passed validation.
            Registrator.Write();

            clStatic.InstallationData.CopyEnvironmentSysDll();

            Close();

           
        }

        private bool TwoSlashPathValidating(TextBox txt)
        {
            // Every caller runs PathValidating first, so the text here already names an existing
            // file; only UNC paths that begin with two backslashes are accepted.
            if (txt.Text.Substring(0,2) != @"\\")
            {
                this.errorProvider1.SetError(txt, "This is not network folder");
                return false;
            }
            // An empty message clears any earlier error icon on this box.
            this.errorProvider1.SetError(txt, "");
            return true;
        }

        private bool PathValidating(TextBox txt)
        {
            // The checks run in order: empty, missing file, spaces. A missing file with spaces in
            // its path reports "File doesn't exist", not the spaces message.
            if (string.IsNullOrEmpty(txt.Text))
            {
                this.errorProvider1.SetError(txt, "Here is not path.");
                return false;
            }
            
            if (!File.Exists(txt.Text))
            {
                this.errorProvider1.SetError(txt, "File doesn't exist");
                return false;
            }

            if (txt.Text.Contains(" "))
            {
                this.errorProvider1.SetError(txt, "The path must not contain spaces");
                return false;
            }
            this.errorProvider1.SetError(txt, "");
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMSIFilePath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = @"msi files (*.msi)|*.msi";
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                txtMSIFilePath.Text = openFileDialog.FileName;
            }
        }

        private void btnMSPFilePath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = @"msp files (*.msp)|*.msp";
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                txtMSPFilePath.Text = openFileDialog.FileName;
            }
        }

        private void btnCompListFilePath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = @"txt files (*.txt)|*.txt";
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                txtCompListFilePath.Text = openFileDialog.FileName;
            }
        }

        private void cbCMDShow_CheckedChanged(object sender, EventArgs e)
        {
            cbPauseEnable();
        }

        #endregion Events

     

        #region Methods
        private void cbPauseEnable()
        {
            if (cbCMDShow.Checked)
            {
                cbPause.Enabled = true;
                return;
            }
            // Pause is only meaningful with the console shown, so unchecking CMD show also clears
            // it rather than only greying it out.
            cbPause.Checked = false;
            cbPause.Enabled = false;
        }

        private void btnOnOff(Button btn, bool Enbl)
        {
            if (Enbl)
                 btn.Text = @"Download";
            else btn.Text = @"Wait";
            // Enabled here is the form's own property, so the whole form is disabled while the
            // download runs, not just btn.
            Enabled = Enbl;
        }

        #endregion Methods

        private void btnDownLoadMSI_Click(object sender, EventArgs e)
        {

            btnOnOff(btnDownLoadMSI, false);
            // With no MSI path set, the user picks a network folder and the target becomes that
            // folder plus EnvironmentSetup.msi, for example \\srv\share\EnvironmentSetup.msi.
            if (txtMSIFilePath.Text == "")
            {
                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                {
                    var dres = folderBrowserDialog.ShowDialog();
                    if (dres != DialogResult.OK || string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                    {
                        MessageBox.Show(@"Select folder");
                        btnOnOff(btnDownLoadMSI, true);
                        return;
                    }
                    if (folderBrowserDialog.SelectedPath.Substring(0, 2) != @"\\")
                    {
                        MessageBox.Show(@" Select a network folder");
                        btnOnOff(btnDownLoadMSI, true);
                        return;
                    }
                    // Turning the version check off stops the TextChanged handler from reading the
                    // version of a file that has not been downloaded yet.
                    clStatic.InstallationData.isCheckMSIVersion = false;
                    txtMSIFilePath.Text = Path.Combine(folderBrowserDialog.SelectedPath, "EnvironmentSetup.msi");
                    Application.DoEvents();
                }
            }

            // The path is stored in the shared data before the downloader is created so that it
            // receives the chosen target.
            clStatic.InstallationData.MSIFilePath = txtMSIFilePath.Text;
            new clMSIDownloader(clStatic.InstallationData);
            btnOnOff(btnDownLoadMSI, true);

            // The check is turned back on and the version read directly, because the text did not
            // change at this point and TextChanged will not fire.
            clStatic.InstallationData.isCheckMSIVersion = true;
            lbVersMSI.Text = clFunctions.GetMSIVersion(txtMSIFilePath.Text);
        }

        private void btnDownLoadMSP_Click(object sender, EventArgs e)
        {
            btnOnOff(btnDownLoadMSP, false);
            // The progress dialog is modal, so the text box is refreshed from
            // InstallationData.MSPFilePath only after it closes; that assignment fires TextChanged
            // and updates the MSP version label.
            using (frmDownloadProgress frm = new frmDownloadProgress(new clMSPDownloader(clStatic.InstallationData).isProcess))
            {
                frm.ShowDialog();
            }
            txtMSPFilePath.Text = clStatic.InstallationData.MSPFilePath;
            btnOnOff(btnDownLoadMSP, true);
        }

        private void txtMSIFilePath_TextChanged(object sender, EventArgs e)
        {
            // Skipped while a download target is being set.
            if (clStatic.InstallationData.isCheckMSIVersion == false) return;
            lbVersMSI.Text = clFunctions.GetMSIVersion(txtMSIFilePath.Text);
        }

        private void txtMSPFilePath_TextChanged(object sender, EventArgs e)
        {
            lbVersMSP.Text = clFunctions.GetMSPVersion(txtMSPFilePath.Text);
        }

        private void btnCreateListOfComputer_Click(object sender, EventArgs e)
        {
            // GetComputers_v1 has already told the user when it could not make a list.
            var comps = clFunctions.GetComputers_v1();
            if (comps == null || comps.Count == 0) return;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = @"txt files (*.txt)|*.txt";
                saveFileDialog.RestoreDirectory = true;

                if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

                // Each entry of comps becomes one line of the chosen file, replacing any earlier
                // content.
                File.WriteAllLines(saveFileDialog.FileName, comps);
                txtCompListFilePath.Text = saveFileDialog.FileName;
            }
        }

        private void btnSaveAndCheckStatus_Click(object sender, EventArgs e)
        {
            // PerformClick runs the same validation and save as the Save button, which clears
            // bcheckstatus again when a check refuses the save.
            bcheckstatus = true;
            // PerformClick runs btnOk_Click synchronously, so bcheckstatus has its final value
            // once this call returns.
            btnOk.PerformClick();
        }
    }
}
