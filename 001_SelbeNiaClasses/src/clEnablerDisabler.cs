using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static clFunctions;

namespace SelbeNia.Classes
{
    internal class clEnablerDisabler : IEnablerDisabler
    {

        /// <summary>
        /// The computer list file decides the Install button alone, while the MSI check decides the
        /// other three. Flag isMsiMissing records an MSI failure so the list check does not turn those buttons
        /// back on.
        /// </summary>
        public void SetEnableDisable(clData InstalationData, SelbeNia.MainForm frm)
        {
            bool isMsiMissing = false;
            // Disables only when the MSI file is missing and the path label already shows an
            // error; a missing file without an error still enables the buttons.
            if (!File.Exists(InstalationData.MSIFilePath) && frm.errorProvider1.GetError(frm.lblPath) != "")
            {
                frm.btnRegistration.Enabled = false;
                frm.btnDelete.Enabled = false;
                frm.btnCheckStatus.Enabled = false;
                isMsiMissing = true;
            }
            else
            {
                frm.btnRegistration.Enabled = true;
                frm.btnDelete.Enabled = true;
                frm.btnCheckStatus.Enabled = true;
            }

            if (!File.Exists(InstalationData.CompListFilePath))
            {
                frm.btnInstall.Enabled = false;
                frm.btnRegistration.Enabled = false;
                frm.btnDelete.Enabled = false;
                frm.btnCheckStatus.Enabled = false;
                // A missing list turns the update button orange-red to point the user to it; the
                // else branch restores the default look.
                frm.btnUpdateComputerList.BackColor = Color.OrangeRed;
            }
            else
            {
                frm.btnInstall.Enabled = true;
                if (!isMsiMissing)
                {
                    frm.btnRegistration.Enabled = true;
                    frm.btnDelete.Enabled = true;
                    frm.btnCheckStatus.Enabled = true;
                }
                frm.btnUpdateComputerList.UseVisualStyleBackColor = true;
            }
        }
    }
}
