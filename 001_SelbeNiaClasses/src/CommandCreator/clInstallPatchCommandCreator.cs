/*
 * Builds a two-step script. It first installs the MSI quietly with a verbose log, then uses
 * msiexec /p to apply the MSP patch with basic UI. The end-of-process, organization-management and
 * pause texts follow.
 */
using System;
using System.IO;

namespace SelbeNia.Classes.CommandCreator
{
    class clInstallPatchCommandCreator : ICommandCreator
    {
        public string CreateCommand(clData installationData)
        {
            try
            {
                // The install comes first because msiexec /p patches a product that is already
                // installed. Both packages are named by file name only under C:\Windows.
                string sDefaultCommand = " msiexec /i \"C:\\Windows\\" + Path.GetFileName(installationData.MSIFilePath) +
                    "\"  /L*V \"envinstall.log\" /quiet" + "\r\n" +
                    "   msiexec /p \"C:\\Windows\\" + Path.GetFileName(installationData.MSPFilePath) + "\" /qb" + "\r\n" +
                    installationData.CommandSetIndicateOfEndProcess + "\r\n" +
                    installationData.CommandSetManagementByOrganization + "\r\n" +
                    installationData.PauseAfterProcessingText;
                return sDefaultCommand;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
