using SelbeNia.Classes.SignVerificator;
using SelbeNia.Classes.WorkWithSets;
using System;
using System.IO;
using System.Windows.Forms;

namespace SelbeNia.Classes
{
    /// <summary>
    /// Class clData, It's used for working with data: checking and replacing
    /// </summary>
    public class clData : ICloneable
    {
        #region Private data
        /// <summary>
        /// Latest instalation number (MSI number file)
        /// </summary>
        public clLatestNumbers LatestNumbers;
        #endregion

        #region Public properties
        /// <summary>
        /// MSI file path
        /// </summary> 
        public string MSIFilePath { get; set; }

        /// <summary>
        /// MSP file path
        /// </summary>
        public string MSPFilePath { get; set; }

        /// <summary>
        /// Computers list file path
        /// </summary>
        public string CompListFilePath { get; set; }

        /// <summary>
        /// Administrator name (account)
        /// </summary>
        public string AdministratorName { get; set; }

        /// <summary>
        /// this variable determines if it stop after processing comutters list
        /// </summary>
        public bool PauseAfterProcessing;

        /// <summary>
        /// PauseAfterProcessing convert to command
        /// </summary>
        public string PauseAfterProcessingText
        {
            // Returns the word padded with spaces so it can be spliced between other command
            // parts; when off, it adds nothing at all.
            get
            {
                if (PauseAfterProcessing)
                {
                    return " pause ";
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// this variable determines if it use administrator name
        /// </summary>
        public bool UseAdministratorName;

        /// <summary>
        /// Use administrator name convert to command
        /// </summary>
        public string AdministratorNameText
        { 
            // When off this still returns a single space, so command text joined around it keeps
            // its separation.
            get
            {
                if (UseAdministratorName)
                {
                    // The name is appended unquoted, so a name containing spaces splits into
                    // several command-line arguments.
                    return " -u " + AdministratorName;
                }
                else
                {
                    return " ";
                }
            }
        }
        public bool isCMDShow { get; set; }

        #endregion

        #region Public methods 
        /// <summary>
        /// Shallow copy: LatestNumbers and MegaSets refer to the same objects as the source, or
        /// MegaSets is left at a fresh default.
        /// </summary>
        public object Clone()
        {
            // UseAdministratorName, isCMDShow, EnvSysFolder, isCheckMSIVersion and the envreg
            // command strings are not copied, so the clone has their defaults.
            clData item = new clData();
            item.LatestNumbers = this.LatestNumbers;
            item.MSIFilePath = this.MSIFilePath;
            item.MSPFilePath = this.MSPFilePath;
            item.CompListFilePath = this.CompListFilePath;
            item.AdministratorName = this.AdministratorName;
            item.isDownloadBeforeInstall = this.isDownloadBeforeInstall;
            item.PauseAfterProcessing = this.PauseAfterProcessing;
            return item;
        }

        /// <summary>
        /// It copy filse from Application startup folder to msi folder 
        /// It's critical for update or installation path.
        /// </summary>
        public void CopyEnvironmentSysDll()
        {
            // Each helper file is checked for a signature before it is copied; the first unsigned
            // file stops the whole method, so files after it are not copied.
            ISignVerificator sv = new clSignVerificator();
            try
            {

                // Reads the path from the shared clStatic.InstallationData rather than this
                // instance, and stores the folder with a trailing backslash so file names can be
                // appended directly.
                EnvSysFolder = Path.GetDirectoryName(clStatic.InstallationData.MSIFilePath) + "\\";
                var CheckMultisource = Application.StartupPath + "\\CheckMulti.dll";
                var CheckMultitrg = EnvSysFolder + "CheckMulti.dll";
                if (!sv.isSigned(CheckMultisource))
                {
                    MessageBox.Show("Your Environment system files is not signed. The program will not work correctly.");
                    return;
                }
                // Overwrite is true so a copy left by an earlier run is replaced.
                File.Copy(CheckMultisource, CheckMultitrg, true);
                var licensesource = Application.StartupPath + "\\license.dll";
                var license = EnvSysFolder + "license.dll";
                if (!sv.isSigned(licensesource))
                {
                    MessageBox.Show("Your Environment system files is not signed. The program will not work correctly.");
                    return;
                }
                File.Copy(licensesource, license, true);
                var envregsource = Application.StartupPath + "\\envreg.exe";
                var envreg = EnvSysFolder + "envreg.exe";
                if (!sv.isSigned(envregsource))
                {
                    MessageBox.Show("Your Environment system files is not signed. The program will not work correctly.");
                    return;
                }
                File.Copy(envregsource, envreg, true);
            }
            catch (ArgumentException)
            {

            }
            catch (Exception EX)
            {
                // Only ArgumentException is silently ignored, for example when the MSI path is
                // empty or invalid; any other failure is shown to the user.
                MessageBox.Show(EX.Message, "CopyEnvironmentSysDll");
            }

        }

        /// <summary>
        /// Return MSI file path fobetter 
        /// </summary>
        /// <returns></returns>
        public string GetMsiPathFolder()
        {
            // An empty path returns an empty string before FileInfo is built, because FileInfo
            // rejects an empty path.
            if (clStatic.InstallationData.MSIFilePath == "") return "";
            FileInfo FI = new FileInfo(clStatic.InstallationData.MSIFilePath);

            DirectoryInfo DI = new DirectoryInfo(FI.DirectoryName);
            // An empty string means the folder is missing; callers get no exception.
            if (!DI.Exists) return "";
            return DI.FullName;
        }
        #endregion

        #region Public methods and properties
        /// <summary>
        /// Determines if this option MSI and MSP files will be download before installation 
        /// </summary>
        public bool isDownloadBeforeInstall = false;
        /// <summary>
        /// Env Sys folder
        /// </summary>
        public string EnvSysFolder;
        /// <summary>
        /// environment command
        /// </summary>
        public string CommandSetManagementByOrganization = " envreg 4 ";

        /// <summary>
        /// environment command
        /// </summary>
        public string CommandSetIndicateOfEndProcess = " envreg 3, " + clStatic.ProcessFileName;
        /// <summary>
        /// environment command
        /// </summary>
        public string CommandSetIndicateOfEndFill = " envreg 3, " + clStatic.GridFillFileName;
        /// <summary>
        /// Check version install and MSI before.
        /// </summary>
        public bool isCheckMSIVersion = true;

        public clMegaSets MegaSets = new clMegaSets();


        #endregion
    }
}
