/*
 * Declares GetVersion, which derives a version string from the installation data.
 */
namespace SelbeNia.Classes
{
    interface IMSIMSPNumber
    {    
        string GetVersion(clData InstallationData);  
    }
}
