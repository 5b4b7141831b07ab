/*
 * Fixed status texts that the network-path probe stores in clCompStatus.Status. WrongCredential
 * has exactly the same text as clEnumState.AccessDenied, so statuses from either class compare
 * equal.
 */
namespace MultiTask
{
    public static class NetworkStatus
    {
        public static string OK
        {
            get
            {
                return "Ok";
            }
        }
        public static string False
        {
            get
            {
                return "False";
            }
        }
        public static string Unaccessible
        {
            get
            {
                return "Network path is unaccessible";
            }
        }

        public static string WrongCredential
        {
            get
            {
                return "Access denied   ?";
            }
        }

    }
}
