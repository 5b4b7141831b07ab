using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelbeNia.Classes.Downloader
{
    /// <summary>
    /// Downloads the installer to MSIFilePath while its constructor blocks, then stores that path in
    /// the registry.
    /// </summary>
    class clMSIDownloader : IDownloader
    {
        clData installationData;
        public clMSIDownloader(clData InstallationData1)
        {
            installationData = InstallationData1;
            using (var frm = new frmDownloadProgress(isProcess))
            {
                frm.ShowDialog();
            }
        }

        public bool isProcess(frmDownloadProgress frm)
        {
            using WebClient wc = new WebClient();
            Uri Uri = new Uri(@"https://downloads.example/files/EnvironmentSetup.msi");
            string MSIFilePath = installationData.MSIFilePath;
            bool isTaskError = false;

            Task t = new Task(() =>
            {
                try
                {
                    wc.DownloadFile(Uri, MSIFilePath);
                }
                catch
                {
                    isTaskError = true;
                }
            });
            t.Start();
            while (!t.IsCompleted)
            {
                Thread.Sleep(50);
            }
            frm.Close();
            if (isTaskError)
            {
                MessageBox.Show("Can't download or save to folder " + MSIFilePath, "Warning!");
                return false;
            }

            // Saved only after a successful download, as the patch's path is.
            clFunctions.SaveValueToRegister("MSIFilePath", new clRegistratorSettings().sFolderPath, MSIFilePath);
            return true;
        }
    }
}
