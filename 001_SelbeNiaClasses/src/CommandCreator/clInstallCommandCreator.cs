/*
 * Builds an msiexec line that installs the MSI quietly and writes a verbose log to envinstall.log.
 * The end-of-process, organization-management and pause command sets follow, each on its own line.
 */
using System;
using System.IO;

namespace SelbeNia.Classes.CommandCreator
{
    class clInstallCommandCreator : ICommandCreator
    {
        public string CreateCommand(clData installationData)
        {
            try
            {
                // Only the file name of MSIFilePath is kept, so D:\dist\env.msi becomes
                // "C:\Windows\env.msi", and the package must already be in that folder on the
                // target.
                string sDefaultCommand = " msiexec /i \"C:\\Windows\\" + Path.GetFileName(installationData.MSIFilePath) +  
                    "\"  /L*V \"envinstall.log\" /quiet" +  "\r\n" + 
                installationData.CommandSetIndicateOfEndProcess + "\r\n" + 
                installationData.CommandSetManagementByOrganization + "\r\n" +
                installationData.PauseAfterProcessingText;
                return sDefaultCommand;
            }
            catch(Exception)
            {
                return "";
            }            
        }
    }
}
