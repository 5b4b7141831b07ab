/*
 * Status and selection labels kept as mutable static strings. AccessDenied has the same text as
 * NetworkStatus.WrongCredential, so statuses from either class compare equal.
 */
namespace MultiTask
{
    static class clEnumState
    {


               public static string Unknown = "Unknown";
               public static string AccessDenied = "Access denied   ?";

        public static string NotInstalled = "Not Installed";
        public static string NoConnect = "No connect";
        public static  string AllMachines = "All machines";
        public static string DownloadAndInstall = "Download and Install";
        public static string InstallLatest = "Install Latest";



    }
}
