/*
 * Builds an envreg 0 line that passes the LicenseKey field as one quoted argument. The
 * end-of-process and pause texts follow.
 */
using System;
using System.Windows.Forms;

namespace SelbeNia.Classes.CommandCreator
{
    class clRegistrationCommandCreator : ICommandCreator
    {
        public string LicenseKey;
        public string CreateCommand(clData installationData)
        {
            try
            {
                // Quotes and line breaks are removed so the key can neither close the quoted
                // argument nor start a new batch line. A null key becomes empty, and ab"c followed
                // by a line break gives abc.
                string safeLicenseKey = (LicenseKey ?? "").Replace("\"", "").Replace("\r", "").Replace("\n", "");
                string sDefaultCommand = "envreg 0, \"" +
                   safeLicenseKey + "\"\r\n" + installationData.CommandSetIndicateOfEndProcess+
              "\r\n" + installationData.PauseAfterProcessingText;
                return sDefaultCommand;
            }
            catch(Exception)
            {
                return "";
            }
        }
              

    }
    
 }
