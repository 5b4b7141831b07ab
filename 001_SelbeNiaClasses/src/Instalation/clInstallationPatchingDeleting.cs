using SelbeNia.Classes.CommandCreator;
using SelbeNia.Classes.Observer;
using SelbeNia.Classes.RemoteExecutor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SelbeNia.Classes.Instalation
{
    class clInstallationPatchingDeleting : IProgress
    {
        clData installationData;
        List<string> CompList;
        string sBatFileName;
        private ICommandCreator CommandCreator;
        private IRemoteExecutor remoteExecutor;

        public clInstallationPatchingDeleting(List<string> CompList1, clData InstallationData1, ICommandCreator CommandCreator1, IRemoteExecutor remoteExecutor1, string sBatFileName1)
        {
            installationData = InstallationData1;
            CompList = CompList1;
            CommandCreator = CommandCreator1;
            remoteExecutor = remoteExecutor1;
            sBatFileName = sBatFileName1;
        }

        /// <summary>
        /// Order matters: observers and the list box are filled first, then the machine list and
        /// command are written to the files MultiTask.exe reads.
        /// </summary>
        public bool isProcess(frmObserverProgress frmProgress)
        {
            var megaObserver = new clMegaObserver(CompList, frmProgress, clStatic.ProcessFileName);
            megaObserver.Start();
            File.WriteAllLines(clStatic.CompsForRemoteProcessFilePath, CompList);
            string command = CommandCreator.CreateCommand(installationData);
            File.WriteAllText(clStatic.CommandForProcessFilePath, command);

            // Blocks the caller until MultiTask.exe exits, so the form only updates through
            // DoEvents calls made elsewhere.
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("MultiTask.exe", " 2 " + sBatFileName);
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = false;
            info.UseShellExecute = false;
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

            System.Diagnostics.Process p = System.Diagnostics.Process.Start(info);
            p.WaitForExit();

            int i = 0;
            // Polls every 5 s and gives up after 73 checks, about 6 minutes, still returning true.
            while (!megaObserver.IsComplete(true))
            {
                i++;
                Thread.Sleep(5000);
                if (i > 72)
                    break;
            }

            megaObserver.End();

            return true;
        }
    }
}
