namespace MultiTask
{
    internal partial class clStatic
    {

        /// <summary>
        /// Looked for in each computer's Admin$ share; clData builds its commands from these names,
        /// so they are set before InstallationData is made.
        /// </summary>
        public static string ProcessFileName = "envprocess.txt";
        public static string GridFillFileName = "EnvPar.txt";

        /// <summary>
        /// Single shared settings object that the registry reader and writer fill and save.
        /// </summary>
        public static clData InstallationData = new clData();

        public static string UndefinedSetName = "Undefined";

    }
}
