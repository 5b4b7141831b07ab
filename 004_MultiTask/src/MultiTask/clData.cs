/*
 * Holds the installation settings that the program shares through clStatic.InstallationData:
 * installer and patch paths, the computer-list file path, an administrator name and several flags.
 * The text properties and command strings turn these settings into fragments for building
 * commands, and the command strings take clStatic's file names when the object is built.
 * clRegistratorSettings loads and saves most of these fields in the registry. Clone copies a
 * subset, and GetMsiPathFolder derives the installer's folder from the shared instance.
 */
using MultiTask;
using System;
using System.IO;

namespace MultiTask
{
    public class clData : ICloneable
    {
        public clLatestNumbers LatestNumbers;
        public string MSIFilePath { get; set; }
        public bool isDownloadBeforeInstall = false; //Индикатор скачивания установщика перед установкой
        public string MSPFilePath { get; set; }
        public bool PauseAfterProcessing;

        public string CommandSetManagementByOrganization = " envreg 4 ";
        public string CompListFilePath { get; set; }
        public string AdministratorName { get; set; }//Имя администратора для выолнения команды регистрации
        public string PauseAfterProcessingText
        {
            get
            {
                // The surrounding spaces let the fragment sit between other command parts; when
                // the flag is false it adds nothing.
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

        public bool UseAdministratorName;
        public string AdministratorNameText
        {
            get
            {
                if (UseAdministratorName)
                {
                    // With the flag on and AdministratorName "admin", this gives " -u admin"; with
                    // it off, a single space keeps the surrounding parts apart.
                    return $" -u {AdministratorName}";
                }
                else
                {
                    return " ";
                }
            }
        }


        /// <summary>
        /// The interpolation runs when each clData is constructed. With the shown default it gives
        /// " envreg 3, envprocess.txt", and a later change to clStatic.ProcessFileName does not
        /// alter objects that already exist.
        /// </summary>
        public string CommandSetIndicateOfEndProcess = $" envreg 3, {clStatic.ProcessFileName}";
        public string CommandSetIndicateOfEndFill = $" envreg 3, {clStatic.GridFillFileName}";
        public bool isCMDShow { get; set; }

        public string EnvSysFolder;
        /// <summary>
        /// Copies only the settings fields; LatestNumbers is shared by reference, and isCMDShow,
        /// UseAdministratorName and EnvSysFolder keep their defaults in the copy.
        /// </summary>
        public object Clone()
        {
            // The new object also rebuilds its command strings from the current clStatic file
            // names, and its isCheckMSIVersion starts at true instead of being copied.
            clData ins = new clData();
            ins.LatestNumbers = LatestNumbers;
            ins.MSIFilePath = this.MSIFilePath;
            ins.MSPFilePath = this.MSPFilePath;
            ins.CompListFilePath = this.CompListFilePath;
            ins.AdministratorName = this.AdministratorName;
            ins.isDownloadBeforeInstall = isDownloadBeforeInstall;
            ins.PauseAfterProcessing = PauseAfterProcessing;
            return ins;
        }

        public clData()
        {

        }
        /// <summary>Инфиикатор необходимости проверки версии MSI документа</summary>
        public bool isCheckMSIVersion = true;
        /// <summary>
        /// Вовращает путь к папке, содержащей файл установщика
        /// </summary>
        /// <returns></returns>
        public string GetMsiPathFolder()
        {
            // Reads the shared clStatic.InstallationData rather than this instance, so a clone's
            // own MSIFilePath is ignored; an empty path returns "" before FileInfo sees it.
            if (clStatic.InstallationData.MSIFilePath == "")
                return "";

            FileInfo fl =
                    new FileInfo(clStatic.InstallationData.MSIFilePath);
            // For "D:\setup\app.msi" the folder is "D:\setup"; if that folder does not exist, the
            // method returns "" instead of the path.
            DirectoryInfo dr = new DirectoryInfo(fl.DirectoryName);
            if (!dr.Exists)
                return "";
            return dr.FullName;
        }

    }
}
