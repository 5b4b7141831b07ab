using System;

namespace SelbeNia.Classes.NetworkBrowser
{
    /// <summary>
    /// What IShellFolder.EnumObjects lists; the values are the Windows ones.
    /// </summary>
    [Flags]
    public enum SHCONTF : uint
    {
        FOLDERS = 0x0020,
        NONFOLDERS = 0x0040,
        INCLUDEHIDDEN = 0x0080
    }

    /// <summary>
    /// Shell item attributes, with their Windows values.
    /// </summary>
    [Flags]
    public enum SFGAO : uint
    {
        FOLDER = 0x20000000,
        FILESYSTEM = 0x40000000,
        HASSUBFOLDER = 0x80000000
    }

    /// <summary>
    /// Forms of a shell item's name for IShellItem.GetDisplayName, with their Windows values.
    /// </summary>
    public enum SIGDN : uint
    {
        NORMALDISPLAY = 0x00000000,
        DESKTOPABSOLUTEPARSING = 0x80028000
    }
}
