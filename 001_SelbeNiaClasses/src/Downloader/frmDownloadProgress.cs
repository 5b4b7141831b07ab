using System;
using System.Windows.Forms;

namespace SelbeNia.Classes.Downloader
{
    /// <summary>
    /// Runs a download once shown; the downloader closes it.
    /// </summary>
    public class frmDownloadProgress : Form
    {
        IsDownloadProcessFuncDelegate process;

        public frmDownloadProgress(IsDownloadProcessFuncDelegate process)
        {
            this.process = process;
            var pbDownload = new ProgressBar();
            pbDownload.Style = ProgressBarStyle.Marquee;
            pbDownload.Dock = DockStyle.Fill;
            Controls.Add(pbDownload);
            ClientSize = new System.Drawing.Size(300, 30);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            Text = "Downloading...";
            Shown += frmDownloadProgress_Shown;
        }

        private void frmDownloadProgress_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            process(this);
        }
    }
}
