/*
 * Names COM HRESULT values as ints: success codes are zero or positive, and failure codes are
 * negative.
 */
namespace SelbeNia.Classes.NetworkBrowser
{
    public enum HResult : int
    {
        DRAGDROP_S_CANCEL = 0x00040101,
        DRAGDROP_S_DROP = 0x00040100,
        DRAGDROP_S_USEDEFAULTCURSORS = 0x00040102, // Placed on DoDragDrop
        DATA_S_SAMEFORMATETC = 0x00040130,
        S_OK = 0,
        S_FALSE = 1,
        /// <summary>
        /// Failure codes have the top bit set, so unchecked turns 0x80004002 into a negative value
        /// that fits the int base type.
        /// </summary>
        E_NOINTERFACE = unchecked((int)0x80004002),
        E_NOTIMPL = unchecked((int)0x80004001),
        OLE_E_ADVISENOTSUPPORTED = unchecked((int)0x80040003),
        MK_E_NOOBJECT = unchecked((int)0x800401E5),
    }
}
