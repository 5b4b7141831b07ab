/*
 * Loads and saves the settings in clStatic.InstallationData under one key in the current user's
 * registry hive, through clFunctions' string helpers. Read copies four path and name strings as
 * stored and parses three flags from their text. Write stores the same seven values, writing the
 * flags with bool.ToString so that Read can parse them back. Neither method touches the other
 * clData fields, such as isDownloadBeforeInstall or isCheckMSIVersion. The constructor sets the
 * key path, which can be changed before either call.
 */
using System;

namespace MultiTask
{
    class clRegistratorSettings : IRegister
    {
        public string sFolderPath { get; set; }
        public clRegistratorSettings()
        {
            // Relative to HKEY_CURRENT_USER; clFunctions opens this path for reading and creates
            // it on the first save if it is missing.
            sFolderPath = @"SOFTWARE\IT\RIT\";
        }

        public void Read()
        {
            // A missing key or value comes back from ReadValueFromRegister as "", so a first run
            // leaves the path settings empty rather than null.
            clStatic.InstallationData.MSIFilePath =
                clFunctions.ReadValueFromRegister(this.sFolderPath, "MSIFilePath");

            clStatic.InstallationData.MSPFilePath =
                clFunctions.ReadValueFromRegister(this.sFolderPath, "MSPFilePath");


            clStatic.InstallationData.CompListFilePath =
                clFunctions.ReadValueFromRegister(this.sFolderPath, "CompListFilePath");

            clStatic.InstallationData.AdministratorName =
                clFunctions.ReadValueFromRegister(this.sFolderPath, "AdministratorName");

            string pauseAfterProcessing =
                clFunctions.ReadValueFromRegister(this.sFolderPath, "PauseAfterProcessing");

            // An unset flag reads as "" and stays false; any other text goes to Convert.ToBoolean,
            // which accepts "True" or "False" in any letter case and throws FormatException for
            // anything else.
            if (pauseAfterProcessing == "")
                clStatic.InstallationData.PauseAfterProcessing = false;
            else
                clStatic.InstallationData.PauseAfterProcessing =
                    Convert.ToBoolean(pauseAfterProcessing);

            string useAdministratorName =
                clFunctions.ReadValueFromRegister(this.sFolderPath, "UseAdministratorName");

            // Trimming here means a value made only of spaces also counts as unset for this flag.
            if (useAdministratorName.Trim() == "")
                clStatic.InstallationData.UseAdministratorName = false;
            else
                clStatic.InstallationData.UseAdministratorName =
                    Convert.ToBoolean(useAdministratorName);

            string isCMDShow =
                clFunctions.ReadValueFromRegister(this.sFolderPath, "isCMDShow");

            if (isCMDShow == "")
                clStatic.InstallationData.isCMDShow = false;
            else
                clStatic.InstallationData.isCMDShow =
                    Convert.ToBoolean(isCMDShow);

        } //Read



        public void Write()
        {
            // Each save opens the key, or creates it if it is missing, writes one string value and
            // closes the key, so the values are stored one at a time.
            clFunctions.SaveValueToRegister("MSIFilePath",
                this.sFolderPath, clStatic.InstallationData.MSIFilePath);

            clFunctions.SaveValueToRegister("MSPFilePath",
                this.sFolderPath, clStatic.InstallationData.MSPFilePath);

            clFunctions.SaveValueToRegister("CompListFilePath",
                this.sFolderPath, clStatic.InstallationData.CompListFilePath);

            clFunctions.SaveValueToRegister("AdministratorName",
                this.sFolderPath, clStatic.InstallationData.AdministratorName);

            // bool.ToString writes "True" or "False", the exact form that Read's Convert.ToBoolean
            // parses back.
            clFunctions.SaveValueToRegister("PauseAfterProcessing",
                this.sFolderPath, clStatic.InstallationData.PauseAfterProcessing.ToString());

            clFunctions.SaveValueToRegister("UseAdministratorName",
                this.sFolderPath, clStatic.InstallationData.UseAdministratorName.ToString());

            clFunctions.SaveValueToRegister("isCMDShow",
                this.sFolderPath, clStatic.InstallationData.isCMDShow.ToString());

        }



    }
}
