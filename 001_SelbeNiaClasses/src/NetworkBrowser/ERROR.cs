/*
 * Names Win32 error codes as int values; for example, CANCELLED is 0x4C7, or 1223.
 */
namespace SelbeNia.Classes.NetworkBrowser
{
    public enum ERROR : int
    {
        SUCCESS = 0x00,
        FILE_EXISTS = 0x50,
        BAD_PATHNAME = 0x000A1,
        ALREADY_EXISTS = 0xB7,
        FILENAME_EXCED_RANGE = 0xCE,
        CANCELLED = 0x4C7
    }
}
