/*
 * Downloads a cumulative patch whose number the installation data gives as the latest on the site,
 * saves it to a chosen or default folder, and records where it went. isProcess names the file
 * Cumulative plus that number plus .msp and runs the download on a task while the calling thread
 * polls every 50 ms. Every path through the method closes the progress form. On success, the final
 * path is written to installationData.MSPFilePath and to the registry. On failure, a warning is
 * shown and false is returned.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading.Tasks;
using System.Threading;

namespace SelbeNia.Classes.Downloader
{
    class clMSPDownloader : IDownloader
    {
        clData installationData;
        public clMSPDownloader(clData InstallationData1)
        {
            installationData = InstallationData1;
        }
        /// <summary>
        /// Returns true only when the download finished without error and its path was stored.
        /// </summary>
        public bool isProcess(frmDownloadProgress frm)
        {
            using WebClient wc = new WebClient();
            string sMSPLinkFileOnSite = "Cumulative" + installationData.LatestNumbers.LatestPatchNumberOnSite;
            string FullMSPLink = sMSPLinkFileOnSite + ".msp";
            Uri Uri = new Uri(@"https://downloads.example/files/patches/" + FullMSPLink);
            
            bool isTaskError = false;
            FileInfo f;
            try
            {
                if (installationData.MSPFilePath == "") // ничего не вводилось в Текстбох, запускаем дефолтное поведение - скачать в папку с MSI
                {
                    // For example, MSIFilePath D:\dist\env.msi with patch number 12 gives
                    // D:\dist\Cumulative12.msp, and this default stays in the data even if the
                    // download later fails.
                    installationData.MSPFilePath = Path.GetDirectoryName(installationData.MSIFilePath) + @"\" + FullMSPLink;

                }
                f = new FileInfo(installationData.MSPFilePath);
                // Only the directory of the entered path is kept, as it was written (Mono's
                // FullName turns \\srv\share into /srv/share), and the file name is always
                // rebuilt, e.g. "Cumulative" + number + ".msp".
                string MSPFilePath = Path.GetDirectoryName(f.ToString()) + @"\" + FullMSPLink;

                Task t = new Task(() => {
                    try
                    {
                        wc.DownloadFile(Uri, MSPFilePath);
                    }
                    catch
                    {                        
                        MessageBox.Show("Can't download or save to folder " + MSPFilePath, "Warning!");
                        isTaskError = true;
                    }
                });
                t.Start();
                // The caller waits here until the task ends, so isTaskError is read only after the
                // task has written it.
                while (!t.IsCompleted)
                {
                    Thread.Sleep(50);

                }
                if (isTaskError)
                {
                    frm.Close();
                    return false;
                }
           
                installationData.MSPFilePath = MSPFilePath;
                clFunctions.SaveValueToRegister("MSPFilePath", new clRegistratorSettings().sFolderPath, installationData.MSPFilePath);
                frm.Close();

                return true;
            }
            catch
            {
                MessageBox.Show("Can't download or save to folder " + installationData.MSPFilePath, "Warning!");
                frm.Close();
                return false;
            }
            
            
        }
    }
}
