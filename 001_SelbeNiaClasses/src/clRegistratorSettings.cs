using System;
using static clFunctions;

namespace SelbeNia.Classes
{
    internal class clRegistratorSettings : IRegister
    {
        public string sFolderPath { get; set; }

        public clRegistratorSettings()
        {
            // Settings live under this key path; the hive is chosen inside ReadValueFromRegister.
            this.sFolderPath = @"SOFTWARE\IT\RIT\";
        }

        public void Read()
        {
            clStatic.InstallationData.MSIFilePath = ReadValueFromRegister(sFolderPath, "MSIFilePath");
            clStatic.InstallationData.MSPFilePath = ReadValueFromRegister(sFolderPath, "MSPFilePath");
            clStatic.InstallationData.CompListFilePath = ReadValueFromRegister(sFolderPath, "CompListFilePath");
            clStatic.InstallationData.AdministratorName = ReadValueFromRegister(sFolderPath, "AdministratorName");
            var PauseAfterProcessing = ReadValueFromRegister(sFolderPath, "PauseAfterProcessing");
            // A missing value reads as an empty string and means false. Any other text must be
            // "True" or "False", or Convert.ToBoolean throws.
            if (PauseAfterProcessing == "")
            {
                clStatic.InstallationData.PauseAfterProcessing = false;
            }
            else
            {
                clStatic.InstallationData.PauseAfterProcessing = Convert.ToBoolean(PauseAfterProcessing);
            }

            var UseAdministratorName = ReadValueFromRegister(sFolderPath, "UseAdministratorName");
            // Only this value is trimmed before the empty check, so whitespace alone counts as
            // unset.
            if(UseAdministratorName.Trim()=="")
            {
                clStatic.InstallationData.UseAdministratorName = false;
            }
            else
            {
                clStatic.InstallationData.UseAdministratorName = Convert.ToBoolean(UseAdministratorName);
            }

            var isCMDShow = ReadValueFromRegister(sFolderPath, "isCMDShow");
            if (isCMDShow == "")
            {
                clStatic.InstallationData.isCMDShow = false;
            }
            else
            {
                clStatic.InstallationData.isCMDShow = Convert.ToBoolean(isCMDShow);
            }
        }

        public void Write()
        {
            SaveValueToRegister("MSIFilePath", sFolderPath, clStatic.InstallationData.MSIFilePath);
            SaveValueToRegister("MSPFilePath", sFolderPath, clStatic.InstallationData.MSPFilePath);
            SaveValueToRegister("CompListFilePath", sFolderPath, clStatic.InstallationData.CompListFilePath);
            SaveValueToRegister("AdministratorName", sFolderPath, clStatic.InstallationData.AdministratorName);
            // Booleans are stored as "True" or "False" so that Read can parse them back with
            // Convert.ToBoolean.
            SaveValueToRegister("PauseAfterProcessing", sFolderPath, Convert.ToString(clStatic.InstallationData.PauseAfterProcessing));
            SaveValueToRegister("UseAdministratorName", sFolderPath, Convert.ToString(clStatic.InstallationData.UseAdministratorName));
            SaveValueToRegister("isCMDShow", sFolderPath, Convert.ToString(clStatic.InstallationData.isCMDShow));
        }

    }
}
