using System;

namespace SelbeNia.Classes.NetworkBrowser
{
    /// <summary>
    /// Each flag occupies one bit and flags combine with |; ALLOWRTLREADING uses the top bit, which
    /// is why the base type is uint.
    /// </summary>
    [Flags]
    public enum FOLDERFLAGS : uint
    {
        NONE = 0x00000000,
        AUTOARRANGE = 0x00000001,
        ABBREVIATEDNAMES = 0x00000002,
        SNAPTOGRID = 0x00000004,
        OWNERDATA = 0x00000008,
        BESTFITWINDOW = 0x00000010,
        DESKTOP = 0x00000020,
        SINGLESEL = 0x00000040,
        NOSUBFOLDERS = 0x00000080,
        TRANSPARENT = 0x00000100,
        NOCLIENTEDGE = 0x00000200,
        NOSCROLL = 0x00000400,
        ALIGNLEFT = 0x00000800,
        NOICONS = 0x00001000,
        SHOWSELALWAYS = 0x00002000,
        NOVISIBLE = 0x00004000,
        SINGLECLICKACTIVATE = 0x00008000,
        NOWEBVIEW = 0x00010000,
        HIDEFILENAMES = 0x00020000,
        CHECKSELECT = 0x00040000,
        NOENUMREFRESH = 0x00080000,
        NOGROUPING = 0x00100000,
        FULLROWSELECT = 0x00200000,
        NOFILTERS = 0x00400000,
        NOCOLUMNHEADER = 0x00800000,
        NOHEADERINALLVIEWS = 0x01000000,
        EXTENDEDTILES = 0x02000000,
        TRICHECKSELECT = 0x04000000,
        AUTOCHECKSELECT = 0x08000000,
        NOBROWSERVIEWSTATE = 0x10000000,
        SUBSETGROUPS = 0x20000000,
        USESEARCHFOLDER = 0x40000000,
        ALLOWRTLREADING = 0x80000000
    }
    /// <summary>
    /// The field order is the layout, with the view mode first and the flags second.
    /// </summary>
    public struct FOLDERSETTINGS
    {
        /// <summary>
        /// Type: UINT->unsigned int The view mode of the folder. This member can be one of the following values.  Value Description ... For a history of these view mode values, see the Help and Support article, ??View modes that can be set by using the FOLDERSETTINGS structure?? (http://support.microsoft.com/kb/291697). For more information, see ??How to set the preferred view mode for a folder?? (http://support.microsoft.com/kb/291697).
        /// </summary>
        public FOLDERVIEWMODE ViewMode;
        /// <summary>
        /// Type: UINT->unsigned int A set of bit flags used to indicate the view modifications that are to be applied, and to indicate which view options to enable. This member can be a combination of the values listed in the following table... For a history of these view mode values, see the Help and Support article, ??View modes that can be set by using the FOLDERSETTINGS structure?? (http://support.microsoft.com/kb/291697). For more information, see ??How to set the preferred view mode for a folder?? (http://support.microsoft.com/kb/291697).
        /// </summary>
        public FOLDERFLAGS fFlags;
        
    }

    /// <summary>
    /// FIRST and ICON share 1, and the unnumbered members follow, so DETAILS is 4 and THUMBSTRIP is
    /// 7, the same as LAST.
    /// </summary>
    public enum FOLDERVIEWMODE : uint
    {
        FIRST = 1,
        ICON = 1,
        SMALLICON,
        LIST,
        DETAILS,
        THUMBNAIL,
        TILE,
        THUMBSTRIP,
        LAST = 7
    }
}
