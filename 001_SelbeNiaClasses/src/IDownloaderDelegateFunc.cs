/*
 * Declares the downloader contract and a delegate with the same signature. Both take the progress
 * form and return a bool, which clMSPDownloader sets to true on success.
 */
using SelbeNia.Classes.Downloader;

namespace SelbeNia.Classes
{
    public delegate bool IsDownloadProcessFuncDelegate(frmDownloadProgress frm);
}

namespace SelbeNia.Classes.Downloader
{
    interface IDownloader
    {
        bool isProcess(frmDownloadProgress frm);
    }
}
