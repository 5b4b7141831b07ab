/*
 * Holds the latest installation and patch numbers as plain strings, with a fixed "No data" label.
 */
namespace MultiTask
{
    public class clLatestNumbers
    {
        public string LatestInstallationNumberOnSite { get; set; }
        public string LatestPatchNumberOnSite { get; set; }
        public string NoData = "No data";

        public clLatestNumbers()
        {

        }
    }
}
