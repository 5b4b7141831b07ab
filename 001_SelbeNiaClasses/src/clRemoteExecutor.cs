using SelbeNia.Classes.RemoteExecutor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;

namespace SelbeNia.Classes
{
    /// <summary>
    /// This class uses for remote process execute.
    /// All computers based on Win7. I had to change SecurePolicies:
    /// "Network access:Sharing and security model for local accounts" -> "Classic"
    /// </summary>
    internal class clRemoteExecutor : IRemoteExecutor
    {
        /// <summary>
        /// Errors. Store all errors in the dictionary(computer name, error message)
        /// </summary>
        public Dictionary<string, string> Errors { get; set; }

        /// <summary>
        /// BatchRun. Update computer list
        /// </summary>
        public void BatchRun(List<string> CompList, string Command, string BatFileName = "process.bat")
        {
            // Errors build up in Errors across the whole batch; one computer failing does not stop
            // the others.
            for (int i = 0; i < CompList.Count; i++)
            {
                this.Run(CompList[i], Command, BatFileName);
            }
        }

        /// <summary>
        /// Create a bat file,
        /// copy this file to a remote computer, 
        /// remote call this file 
        /// </summary>
        /// <param name="RemoteMachine"></param>
        public bool Run(string RemoteMachine, string Command, string BatFileName = "process.bat")
        {
            // Errors are collected per computer name, and Add throws if the same computer fails
            // twice without the dictionary being cleared.
            if (this.Errors == null)
            {
                this.Errors = new Dictionary<string, string>();
            }
            clCompStatus NetworkPath = clStatic.CheckAccessibilityOfNetworkPath(@"\\" + RemoteMachine + "\\Admin$", RemoteMachine );
            // An unreachable admin share is recorded as an error before any file work is
            // attempted.
            if(NetworkPath.Status != NetworkStatus.OK)
            {
                Errors.Add(RemoteMachine, NetworkPath.Status);
                return false;
            }
            var processPath = string.Empty;
            try
            {
                
                #region Create file names
                processPath = @"\\" + RemoteMachine + "\\Admin$\\" + BatFileName;
                var CompPath = @"\\" + RemoteMachine + "\\Admin$\\" + clStatic.ProcessFileName;
                #endregion
                #region Delete previous paths
                // The old batch and process marker files are deleted first so a stale marker is
                // not mistaken for the new run's result.
                if (File.Exists(processPath))
                {
                    File.Delete(processPath);
                }
                if (File.Exists(CompPath))
                {
                    File.Delete(CompPath);
                }    
                #endregion
                #region Copy MSI to remote machine
                try
                {
                    // The file-name check picks what to copy: "envfill" batches get the helper
                    // files, and names containing "msi" get the installer and patch.
                    if (processPath.ToLower().Contains("envfill"))
                    {
                        if (string.IsNullOrEmpty(clStatic.InstallationData.EnvSysFolder))
                        {
                            // Falls back to the MSI folder when CopyEnvironmentSysDll has not set
                            // the folder yet.
                            clStatic.InstallationData.EnvSysFolder = Path.GetDirectoryName(clStatic.InstallationData.MSIFilePath) + "\\";
                        }
                        string CheckMultisource = Path.Combine(clStatic.InstallationData.EnvSysFolder, "CheckMulti.dll");
                        string licensesource = Path.Combine(clStatic.InstallationData.EnvSysFolder, "license.dll");
                        string envreg = Path.Combine(clStatic.InstallationData.EnvSysFolder, "envreg.exe");
                        string CheckMultitrg = Path.Combine(@"\\" + RemoteMachine + "\\Admin$", "CheckMulti.dll");
                        string licensetrg = Path.Combine(@"\\" + RemoteMachine + "\\Admin$", "license.dll");
                        string envregtrg = Path.Combine(@"\\" + RemoteMachine + "\\Admin$", "envreg.exe");
                        File.Copy(CheckMultisource, CheckMultitrg, true);
                        File.Copy(licensesource, licensetrg, true);
                        File.Copy(envreg, envregtrg, true);
                        var envPar = Path.Combine(@"\\" + RemoteMachine + "\\Admin$", "EnvPar.txt");
                        // The old EnvPar.txt is removed so results from an earlier run are not
                        // read back.
                        if (File.Exists(envPar))
                        {
                            File.Delete(envPar);
                        }
                    }

                    if (processPath.ToLower().Contains("msi"))
                    {
                        if (File.Exists(clStatic.InstallationData.MSIFilePath))
                        {
                            var FTC = @"\\" + RemoteMachine + "\\Admin$\\" + Path.GetFileName(clStatic.InstallationData.MSIFilePath);
                            File.Copy(clStatic.InstallationData.MSIFilePath, FTC, true);
                        }
                        if (File.Exists(clStatic.InstallationData.MSPFilePath))
                        {
                            var FTC = @"\\" + RemoteMachine + "\\Admin$\\" + Path.GetFileName(clStatic.InstallationData.MSPFilePath);
                            File.Copy(clStatic.InstallationData.MSPFilePath, FTC, true);
                        }

                    }
                }
                catch (IOException ioEx)
                {
                    Errors.Add(RemoteMachine, ioEx.Message);
                    return false;
                }
                #endregion
                #region Create a bat file with command
                StreamWriter sw = new StreamWriter(processPath);
                // Every "%%i" in the command is replaced with the target computer name before the
                // batch file is written.
                sw.WriteLine(Command.Replace("%%i", RemoteMachine));
                sw.Close();
                #endregion
                #region Call the bat file
                ConnectionOptions connOptions = new ConnectionOptions();
                connOptions.Impersonation = ImpersonationLevel.Impersonate;
                connOptions.EnablePrivileges = true;
                // The batch is started through WMI Win32_Process.Create on the remote machine
                // under the caller's impersonated identity.
                ManagementScope AManagmentScope = new ManagementScope(@"\\" + string.Format("{0}\\ROOT\\CIMV2", RemoteMachine), connOptions);
                AManagmentScope.Connect();
                var ob = new ObjectGetOptions();
                var ManagementPath = new ManagementPath("Win32_Process");
                var AManagementClass = new ManagementClass(AManagmentScope, ManagementPath, ob);
                ManagementBaseObject inParams = AManagementClass.GetMethodParameters("Create");
                inParams["CommandLine"] = processPath;
                // Create returns once the process has started, without waiting for it to finish;
                // its return value is not checked.
                AManagementClass.InvokeMethod("Create", inParams, null);
                #endregion
            }
            catch (Exception ex)
            {
                Errors.Add(RemoteMachine, ex.Message);
                return false;
            }
            return true;

        }
    }
}
