/*
 * Fetches the latest installation number and the latest patch number by looking up two value names
 * on the same update page. Both results are returned together in one clLatestNumbers object.
 */
namespace SelbeNia.Classes
{
    /// <summary>
    /// Final class from  latest versions
    /// </summary>
    internal class clCheckerLatestVersion : ICheckLatestVersion
    {
        string SitePath = "https://updates.example/install";
        /// <summary>
        /// Value names that getVersionFromSite looks up on the page at SitePath.
        /// </summary>
        string InstallationNumberName = "numberLatestVersion";
        string PatchNumberName = "numberLatestPatch";
        /// <summary>
        /// Check installation and number patches
        /// </summary>
        public clLatestNumbers Check()
        {
            clLatestNumbers NumberInstallationSite = new clLatestNumbers();
            NumberInstallationSite.LatestInstallationNumberOnSite = clFunctions.getVersionFromSite(SitePath, InstallationNumberName);
            // The second lookup runs even if the first returned nothing, and its result is stored
            // as returned.
            NumberInstallationSite.LatestPatchNumberOnSite = clFunctions.getVersionFromSite(SitePath, PatchNumberName);
            return NumberInstallationSite;
        }
    }
}
