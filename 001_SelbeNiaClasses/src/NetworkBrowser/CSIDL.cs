/*
 * Lists Windows shell special-folder identifiers as integer enum members. Most values come from
 * counting up after an explicit value, so inserting a member shifts every later member until the
 * next explicit value.
 */
namespace SelbeNia.Classes.NetworkBrowser
{
    public enum CSIDL //https://docs.microsoft.com/en-us/windows/desktop/shell/csidl
    {
        DESKTOP = 0,
        INTERNET,
        PROGRAMS,
        CONTROLS,
        PRINTERS,
        PERSONAL,
        FAVORITES,
        STARTUP,
        RECENT,
        SENDTO,
        BITBUCKET,
        STARTMENU,
        /// <summary>
        /// Counting from DESKTOP = 0 gives PERSONAL 5, so MYDOCUMENTS is an alias of PERSONAL.
        /// </summary>
        MYDOCUMENTS = 5,
        MYMUSIC = 13,
        MYVIDEO,
        /// <summary>
        /// 0x10 is 16, so the members that follow count up from 17 to CONNECTIONS at 49.
        /// </summary>
        DESKTOPDIRECTORY = 0x10,
        DRIVES,
        NETWORK,
        NETHOOD,
        FONTS,
        TEMPLATES,
        COMMON_STARTMENU,
        COMMON_PROGRAMS,
        COMMON_STARTUP,
        COMMON_DESKTOPDIRECTORY,
        APPDATA,
        PRINTHOOD,
        LOCAL_APPDATA,
        ALTSTARTUP,
        COMMON_ALTSTARTUP,
        COMMON_FAVORITES,
        INTERNET_CACHE,
        COOKIES,
        HISTORY,
        COMMON_APPDATA,
        WINDOWS,
        SYSTEM,
        PROGRAM_FILES,
        MYPICTURES,
        PROFILE,
        SYSTEMX86,
        PROGRAM_FILESX86,
        PROGRAM_FILES_COMMON,
        PROGRAM_FILES_COMMONX86,
        COMMON_TEMPLATES,
        COMMON_DOCUMENTS,
        COMMON_ADMINTOOLS,
        ADMINTOOLS,
        CONNECTIONS,
        /// <summary>
        /// 0x35 is 53, which skips 50 to 52, and the count continues to CDBURN_AREA at 59.
        /// </summary>
        COMMON_MUSIC = 0x35,
        COMMON_PICTURES,
        COMMON_VIDEO,
        RESOURCES,
        RESOURCES_LOCALIZED,
        COMMON_OEM_LINKS,
        CDBURN_AREA,

        /// <summary>
        /// 0x3d is 61, which leaves 60 unused.
        /// </summary>
        COMPUTERSNEARME = 0x3d
    }
}
