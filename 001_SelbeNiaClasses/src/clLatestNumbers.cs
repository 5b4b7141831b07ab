namespace SelbeNia.Classes
{
    /// <summary>
    /// Latest Numbers data: Installation number and Patch number
    /// </summary>
    public class clLatestNumbers
    {
        /// <summary>
        /// Marker text returned by GetLatestNumber when either number is missing; callers compare
        /// against this field.
        /// </summary>
        public string NoData = "No data";
        /// <summary>
        /// Latest instalation number
        /// </summary>
        public string LatestInstallationNumberOnSite { get; set; }

        /// <summary>
        /// Latest patch number
        /// </summary>
        public string LatestPatchNumberOnSite { get; set; }

        /// <summary>
        /// Return Latest Number. it is LatestInstallationNumberOnSite or LatestPatchNumberOnSite
        /// </summary>
        /// <returns>LatestNumber</returns>
        public string GetLatestNumber()
        {
            // Both numbers must be present; if either is empty, NoData is returned.
            if (this.LatestInstallationNumberOnSite == "" ||
                this.LatestPatchNumberOnSite== "") return NoData;

            // Returns whichever number isOneMoreTwo ranks higher; when they are equal the patch
            // number is returned.
            if (clFunctions.isOneMoreTwo(this.LatestInstallationNumberOnSite, this.LatestPatchNumberOnSite))
            {
                return this.LatestInstallationNumberOnSite;
            }
            else
            {
                return this.LatestPatchNumberOnSite;
            }
        }

    }
}
