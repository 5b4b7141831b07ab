/*
 * Builds two batch lines that run envreg from a computer's Admin$ share, first with argument 1 and
 * then with 3 and envprocess.txt, and adds the pause text after them. In a .bat file, %%i names
 * the FOR loop variable that supplies the computer.
 */
using System;
using System.Windows.Forms;

namespace SelbeNia.Classes.CommandCreator
{
    class clCopyCheckMultiLicenseEnvregCommandCreator : ICommandCreator
    {
        public string CreateCommand(clData installationData)
        {
            try
            {
                string sDefaultCommand =
                    "\\\\%%i\\Admin$\\envreg 1\r\n" +
                     "\\\\%%i\\Admin$\\envreg 3, envprocess.txt"
                    + "\r\n" + installationData.PauseAfterProcessingText;
                return sDefaultCommand;
            }
            catch(Exception ex)
            {
                // A failure is shown to the user before the empty string is returned.
                MessageBox.Show(ex.Message, "CreateCommand");
                return "";
            }
        }
    }    
 }
