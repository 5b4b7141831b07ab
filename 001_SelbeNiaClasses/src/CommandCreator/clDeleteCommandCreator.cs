/*
 * Builds a wmic command that uninstalls, without prompting, the installed product named exactly
 * Environment. It then adds the end-of-process command set and the pause text. Any exception gives
 * an empty string.
 */
using System;

namespace SelbeNia.Classes.CommandCreator
{
    class clDeleteCommandCreator : ICommandCreator
    {
        public string CreateCommand(clData installationData)
        {
            try
            {
                string UninstallName = "Environment";
                string sDefaultCommand = " wmic product where name=\"" + UninstallName + "\" " + "call uninstall /nointeractive" + "\r\n" +
                    installationData.CommandSetIndicateOfEndProcess
                    + "\r\n" + installationData.PauseAfterProcessingText;
                return sDefaultCommand;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
 }
