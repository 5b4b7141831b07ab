/*
 * Match modes for finding a known folder by path: exact match is 0 and nearest parent is 1.
 */
namespace SelbeNia.Classes.NetworkBrowser
{
    public enum FFFP_MODE : int
    {
        EXACTMATCH,
        NEARESTPARENTMATCH
    }
}
