/*
 * Bit flags for a shell file-info query: the higher bits choose what to retrieve and the low bits
 * modify it, so ICON | SMALLICON is 0x101.
 */
using System;

namespace SelbeNia.Classes.NetworkBrowser
{
    [Flags]
    internal enum SHGFI : int
    {
        ICON = 0x000000100,
        DISPLAYNAME = 0x000000200,
        TYPENAME = 0x000000400,
        ATTRIBUTES = 0x000000800,
        ICONLOCATION = 0x000001000,
        EXETYPE = 0x000002000,
        SYSICONINDEX = 0x000004000,
        LINKOVERLAY = 0x000008000,
        SELECTED = 0x000010000,
        ATTR_SPECIFIED = 0x000020000,
        /// <summary>
        /// LARGEICON is zero, so it applies whenever SMALLICON is clear, and HasFlag(LARGEICON) is
        /// true for every value.
        /// </summary>
        LARGEICON = 0x000000000,
        SMALLICON = 0x000000001,
        OPENICON = 0x000000002,
        SHELLICONSIZE = 0x000000004,
        PIDL = 0x000000008,
        USEFILEATTRIBUTES = 0x000000010,
        ADDOVERLAYS = 0x000000020,
        OVERLAYINDEX = 0x000000040,
    }
}
