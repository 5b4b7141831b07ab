using SelbeNia.Classes.CommandCreator;
using SelbeNia.Classes.CompReader;
using SelbeNia.Classes.Observer;
using SelbeNia.Classes.RemoteExecutor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SelbeNia.Classes
{
    /// <summary>
    /// clGridFiller class creates a DataTable object and fills it from the main DataGridView object of the MainForm.
    /// </summary>
    class clGridFiller : Classes.Observer.IProgress
    {
        #region Private containing
        private DataGridView dgv;
        private ICompReader compReader;
        private ICommandCreator CommandCreator;
        private IRemoteExecutor RemoteExecutor;
        private List<string> CheckedCompList;
        private bool RunRemoteCommand = false;
        #endregion
        #region Public constructors
        public clGridFiller(DataGridView dgv,
            ICompReader compReader,
            ICommandCreator commandCreator,
            IRemoteExecutor remoteExecutor, bool runRemoteCommand = true)
        {
            this.dgv = dgv;
            this.compReader = compReader;
            this.CommandCreator = commandCreator;
            this.RemoteExecutor = remoteExecutor;
            this.RunRemoteCommand = runRemoteCommand;
        }

        public clGridFiller(DataGridView dgv,
            List<string> checkedCompList,
            ICommandCreator commandCreator,
            IRemoteExecutor remoteExecutor, bool runRemoteCommand = true)
        {
            this.dgv = dgv;
            this.CheckedCompList = checkedCompList;
            this.CommandCreator = commandCreator;
            this.RemoteExecutor = remoteExecutor;
            this.RunRemoteCommand = runRemoteCommand;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// main process method 
        /// </summary>
        /// <returns></returns>
        public bool isProcess(frmObserverProgress frmProgress)
        {
            // Columns are copied from the grid for a first fill. When the grid is already bound,
            // its table is used instead, so its existing rows are updated in place.
            var dt = new DataTable();
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                dt.Columns.Add(column.Name);
            }
            if (dgv.DataSource != null)
            {
                dt = (DataTable)dgv.DataSource;
            }
            Dictionary<string, string> Errors;
            Errors = new Dictionary<string, string>();
            var CompList = new List<string>();
            if (this.CheckedCompList != null)
            {
                CompList = this.CheckedCompList;
            }
            else
            {
                // With no checked list given, every computer from the list file is processed.
                CompList = this.compReader.Read();
            }

            //1. Check network path 
            //1.1 записали предварительно компьютеры
            File.WriteAllLines(clStatic.CompsForProcessFilePath, CompList);
            //1.2 запустили процесс 
            ProcessStartInfo CheckNetworkPathsStartInfo1 = new ProcessStartInfo("MultiTask.exe", " 0");
            CheckNetworkPathsStartInfo1.CreateNoWindow = true;
            CheckNetworkPathsStartInfo1.RedirectStandardOutput = false;
            CheckNetworkPathsStartInfo1.UseShellExecute = false;
            CheckNetworkPathsStartInfo1.WindowStyle = ProcessWindowStyle.Hidden;

            Process CheckNetworkPathsProcess1 = Process.Start(CheckNetworkPathsStartInfo1);
            CheckNetworkPathsProcess1.WaitForExit();
            //2. make a list of available computers
            List<clCompStatus> CompStatusArr = clStatic.ImportCompStatusFromTextFile(clStatic.CompStatusesFilePath);
            List<string> CompForRemoteProcess = new List<string>();
            //2.2 Make command
            var Command = this.CommandCreator.CreateCommand(clStatic.InstallationData);
            File.WriteAllText(clStatic.CommandForProcessFilePath, Command);

            // CompStatusArr is read by the same index as CompList, so the status file must list
            // the computers in the same order and count as CompList.
            if (RemoteExecutor.Errors == null)
            {
                RemoteExecutor.Errors = new Dictionary<string, string>();
            }
            for (int i = CompList.Count - 1; i >= 0; i--)
            {
                if (CompStatusArr[i].Status == NetworkStatus.OK)
                {
                    CompForRemoteProcess.Add(CompList[i]);
                }
                else
                {
                    RemoteExecutor.Errors.Add(CompList[i], CompStatusArr[i].Status);
                }
            }
            #region activity 
            //3. make a new list of available computers
            File.WriteAllLines(clStatic.CompsForRemoteProcessFilePath, CompForRemoteProcess);
            // The observer is started before the remote run so progress on the process files can
            // be tracked while MultiTask runs.
            Classes.Observer.clMegaObserver MO = new clMegaObserver(CompForRemoteProcess, frmProgress,clStatic.ProcessFileName);
            MO.Start();
            //4. start remote process
            ProcessStartInfo RemoteProcessStartInfo = new ProcessStartInfo("MultiTask.exe", " 2 envfill.bat");
            RemoteProcessStartInfo.CreateNoWindow = true;
            RemoteProcessStartInfo.RedirectStandardOutput = false;
            RemoteProcessStartInfo.UseShellExecute = false;
            RemoteProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            Process RemoteProcess = Process.Start(RemoteProcessStartInfo);
            RemoteProcess.WaitForExit();
            // Errors reported by the remote run are merged into the executor's dictionary,
            // overwriting any earlier error for the same computer.
            if(File.Exists(clStatic.RemoteExecutorErrorsFilePath))
            {
                Dictionary<string, string> Errors1 = clStatic.ImportRemoteExecutionErrorsFromTextFile(clStatic.RemoteExecutorErrorsFilePath);
                foreach (var error in Errors1)
                {
                    if (this.RemoteExecutor.Errors != null)
                        if (this.RemoteExecutor.Errors.Where(x => x.Key == error.Key).Count() == 0)
                        {
                            this.RemoteExecutor.Errors.Add(error.Key, error.Value);
                        }
                        else
                        {
                            this.RemoteExecutor.Errors[error.Key] = error.Value;
                        }
                }
            }
            Errors = this.RemoteExecutor.Errors;

            int i1 = 0;
            // Polls every 600 ms with an upper bound: about 27 s (45 loops) when commands are run,
            // or about 12 s (20 loops) otherwise. After that it continues even if the run is not
            // complete.
            while (!MO.IsComplete(this.RunRemoteCommand))
            {
                var c1 = 45;
                if(!this.RunRemoteCommand)
                {
                    c1 = 20;
                }
                i1++;
                Thread.Sleep(600);
                if (i1 > c1) break;
            }
            // The error file is merged again because more errors may have been written while
            // waiting.
            if (File.Exists(clStatic.RemoteExecutorErrorsFilePath))
            {
                Dictionary<string, string> Errors1 = clStatic.ImportRemoteExecutionErrorsFromTextFile(clStatic.RemoteExecutorErrorsFilePath);
                foreach (var error in Errors1)
                {
                    if (this.RemoteExecutor.Errors != null)
                        if (this.RemoteExecutor.Errors.Where(x => x.Key == error.Key).Count() == 0)
                        {
                            this.RemoteExecutor.Errors.Add(error.Key, error.Value);
                        }
                        else
                        {
                            this.RemoteExecutor.Errors[error.Key] = error.Value;
                        }
                }
            }
            Errors = this.RemoteExecutor.Errors;
            //2. Checking network paths 2

            ProcessStartInfo CheckNetworkPathsStartInfo2 = new ProcessStartInfo("MultiTask.exe", " 1");
            CheckNetworkPathsStartInfo2.CreateNoWindow = true;
            CheckNetworkPathsStartInfo2.RedirectStandardOutput = false;
            CheckNetworkPathsStartInfo2.UseShellExecute = false;
            CheckNetworkPathsStartInfo2.WindowStyle = ProcessWindowStyle.Hidden;
            Process CheckNetworkPathsProcess2 = Process.Start(CheckNetworkPathsStartInfo2);
            CheckNetworkPathsProcess2.WaitForExit();
            List<clFileStatus> FileStatusArr = clStatic.ImportFileStatusFromTextFile(clStatic.FileStatusesFilePath);
            //3. grid filling
            string Version;
            string Status;
            string InstallationDate;
            string CompFile;
            string[] ArrInfo;
            // FileStatusArr, like CompStatusArr, is matched to CompList by index.
            for (int i = 0; i < CompList.Count; i++)
            {
                Errors = this.RemoteExecutor.Errors;
                CompFile = @"\\" + CompList[i] + "\\Admin$\\" + clStatic.GridFillFileName;

                // A recorded error always takes priority over the status read from the file; the
                // date falls back to the current time.
                if (CompStatusArr[i].Status != NetworkStatus.OK)
                {
                    if (Errors != null && Errors.Where(x => x.Key == CompList[i]).Count() > 0)
                    {
                        Status = Errors[CompList[i]];
                    }
                    else
                    {
                        Status = clEnumState.AccessDenied;
                    }
                    Version = clEnumState.Unknown;
                    InstallationDate = Convert.ToString(DateTime.Now);
                }
                else
                {
                    if (FileStatusArr[i].Status == false)
                    {
                        if (Errors != null && Errors.Where(x => x.Key == CompList[i]).Count() > 0)
                        {
                            Status = Errors[CompList[i]];
                        }
                        else
                        {
                            Status = clEnumState.Unknown;
                        }
                        Version = clEnumState.Unknown;
                        InstallationDate = Convert.ToString(DateTime.Now);
                    }
                    else
                    {

                        try
                        {
                            // The result file is expected to hold the version, status and date on
                            // its first three lines. Fewer lines throw IndexOutOfRangeException,
                            // which is not caught here.
                            ArrInfo = File.ReadAllLines(CompFile);
                            Version = ArrInfo[0];
                            if (Errors != null && Errors.Where(x => x.Key == CompList[i]).Count() > 0)
                            {
                                Status = Errors[CompList[i]];
                            }
                            else
                            {
                                Status = ArrInfo[1];
                            }
                            InstallationDate = ArrInfo[2];
                            // An empty version line means the package is absent, so every field is
                            // overwritten as not installed.
                            if (Version == "")
                            {
                                Version = clEnumState.NotInstalled;
                                Status = clEnumState.NotInstalled;
                                InstallationDate = Convert.ToString(DateTime.Now);
                            }
                        }
                        catch (FileNotFoundException)
                        {
                            if (Errors != null && Errors.Where(x => x.Key == CompList[i]).Count() > 0)
                            {
                                Status = Errors[CompList[i]];
                            }
                            else
                            {
                                Status = clEnumState.Unknown;
                            }
                            Version = clEnumState.Unknown;
                            InstallationDate = Convert.ToString(DateTime.Now);
                        }
                    }
                }

                foreach (DataRow row in dt.Rows)
                {
                    if (row["ComputerName"].ToString() == CompList[i])
                    {
                        row["Version"] = Version;
                        row["Status"] = Status;
                        row["InstallationDate"] = InstallationDate;
                    }
                }

                // Single quotes are doubled so the name is valid inside the Select filter
                // expression. Computers not yet in the table get a new row with the undefined set
                // name.
                if (dt.Select("ComputerName='" + CompList[i].Replace("'", "''") + "'").Count() == 0)
                {
                    // The values follow the table's column order, starting with the unchecked
                    // selection box and the computer name.
                    dt.Rows.Add(false, CompList[i], clStatic.UndefinedSetName, "..", Version, Status, InstallationDate);
                }
            }
            MO.End();
            //3. Data source filling and refreshing
            dgv.AutoGenerateColumns = false;
            dgv.DataSource = dt;
            dgv.Refresh();
            // The temporary exchange files are removed so the next run does not read stale
            // statuses, commands or errors.
            if (File.Exists(clStatic.CompStatusesFilePath))
            {
                File.Delete(clStatic.CompStatusesFilePath);
            }
            if (File.Exists(clStatic.FileStatusesFilePath))
            {
                File.Delete(clStatic.FileStatusesFilePath);
            }

            if (File.Exists(clStatic.CompsForProcessFilePath))
            {
                File.Delete(clStatic.CompsForProcessFilePath);
            }
            if (File.Exists(clStatic.CompsForRemoteProcessFilePath))
            {
                File.Delete(clStatic.CompsForRemoteProcessFilePath);
            }
            if (File.Exists(clStatic.CommandForProcessFilePath))
            {
                File.Delete(clStatic.CommandForProcessFilePath);
            }
            
            if (File.Exists(clStatic.RemoteExecutorErrorsFilePath))
            {
                File.Delete(clStatic.RemoteExecutorErrorsFilePath);
            }
            
#endregion
            // Always returns true; failures are shown through the row statuses instead.
            return true;
        }
        #endregion
    }
}
