using static clFunctions;

namespace SelbeNia.Classes
{
    internal class clMSIMSPNumber : IMSIMSPNumber
    {
        public string sInstall = clEnumState.InstallLatest;
        public string sDownloadAndInstall = clEnumState.DownloadAndInstall;
        public  string  GetVersion(clData InstallationData)
        {
            string MSIVersion = GetMSIVersion(InstallationData.MSIFilePath);
            string MSPVersion = GetMSPVersion(InstallationData.MSPFilePath);
            // Without both published numbers it cannot compare, so a plain install is offered.
            if (InstallationData.LatestNumbers.GetLatestNumber() == InstallationData.LatestNumbers.NoData) return sInstall;
            // A missing local MSI version means the installer must be downloaded.
            if (MSIVersion == "") return sDownloadAndInstall;

            // Download when the published installation number is newer than the local MSI. When
            // they are equal, the patch is also checked: a missing or older local MSP also
            // requires a download.
            if(isOneMoreTwo(InstallationData.LatestNumbers.LatestInstallationNumberOnSite,MSIVersion))
            {
                return sDownloadAndInstall;
            }
            else
            {
                if(InstallationData.LatestNumbers.LatestInstallationNumberOnSite == MSIVersion )
                {
                    if (MSPVersion == "")
                    {
                        return sDownloadAndInstall;
                    }

                    if (isOneMoreTwo(InstallationData.LatestNumbers.LatestPatchNumberOnSite, MSPVersion))
                    {
                        return sDownloadAndInstall;
                    }
                }
            }

            // Reached when the local MSI is newer, or when it and the patch are current.
            return sInstall;
        }
        
    }
}
