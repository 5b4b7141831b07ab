using System;


namespace SelbeNia.Classes.CommandCreator
{
    /// <summary>
    /// Copies CheckMulti.dll, license.dll and envreg.exe to the Admin$ share of each listed
    /// computer.
    /// </summary>
    class clReadVersionActiveCommandCreator : ICommandCreator
    {
        public string CreateCommand(clData installationData)
        {
            try
            {
                // FOR /F reads the first space-separated token of each line of the list file, so
                // the file needs one computer name per line; usebackq lets the quoted path name the
                // file even when it holds spaces.
                string sDefaultCommand = "FOR /F \"usebackq\" %%i IN (\"" + installationData.CompListFilePath + "\") DO "+
                    " copy CheckMulti.dll, \\\\%%i\\Admin$ & copy license.dll, \\\\%%i\\Admin$ & copy envreg.exe, \\\\%%i\\Admin$\\envreg 1\r\n"
                    + installationData.CommandSetIndicateOfEndProcess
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
