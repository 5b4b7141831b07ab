using System.Windows.Forms;

namespace SelbeNia.Forms
{
    /// <summary>
    /// Shown while an executor waits for its process.
    /// </summary>
    public class frmWait : Form
    {
        public frmWait()
        {
            var lbWait = new Label();
            lbWait.Text = "Please wait...";
            lbWait.Dock = DockStyle.Fill;
            lbWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(lbWait);
            ClientSize = new System.Drawing.Size(240, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            Text = "Environment Installation Tool";
        }
    }
}
