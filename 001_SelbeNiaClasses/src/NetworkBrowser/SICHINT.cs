/*
 * Flag sets for comparing shell items. SHCIDS holds a column index in its low 16 bits and option
 * flags in its high 16 bits, as BITMASK and COLUMNMASK show.
 */
using System;

namespace SelbeNia.Classes.NetworkBrowser
{
    [Flags]
    public enum SHCIDS : uint
    {
        ALLFIELDS = 0x80000000,
        CANONICALONLY = 0x10000000,
        BITMASK = 0xFFFF0000,
        COLUMNMASK = 0x0000FFFF
    }

    public enum SICHINT : uint
    {
        DISPLAY = 0x00000000,
        CANONICAL = 0x10000000,
        ALLFIELDS = 0x80000000,
    }

    public enum SVSI : uint
    {
        SVSI_DESELECT = 0, // removes selection
        SVSI_SELECT = 1,   // selects it

    }
}
