/*
 * Builds an msiexec /p line that applies the MSP patch with basic UI to a product already
 * installed. The end-of-process, organization-management and pause texts follow, and any exception
 * gives an empty string.
 */
using System;
using System.IO;

namespace SelbeNia.Classes.CommandCreator
{
    class clPatchCommandCreator : ICommandCreator
    {
        public string CreateCommand(clData installationData)
        {
            try
            {
                // Only the file name survives, so E:\p\Cumulative12.msp becomes
                // "C:\Windows\Cumulative12.msp".
                string sDefaultCommand = " msiexec /p \"C:\\Windows\\" + Path.GetFileName(installationData.MSPFilePath) +  "\" /qb" + "\r\n" + 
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
