using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SelbeNia.Classes.NetworkBrowser
{
    /// <summary>
    /// A shell namespace item (a special folder or one of its children) through shell32's
    /// IShellItem.
    /// </summary>
    [TypeConverter(typeof(ShellItemConverter))]
    public class clShellItem
    {
        [DllImport("shell32.dll")]
        static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, int nFolder, out IntPtr ppidl);

        [DllImport("shell32.dll", PreserveSig = false)]
        static extern IShellItem SHCreateItemFromIDList(IntPtr pidl, [MarshalAs(UnmanagedType.LPStruct)] Guid riid);

        [DllImport("shell32.dll", PreserveSig = false)]
        static extern IShellItem SHCreateItemWithParent(IntPtr pidlParent, IShellFolder psfParent, IntPtr pidl, [MarshalAs(UnmanagedType.LPStruct)] Guid riid);

        IShellItem item;

        public clShellItem(Environment.SpecialFolder folder)
        {
            IntPtr pidl;
            Marshal.ThrowExceptionForHR(SHGetSpecialFolderLocation(IntPtr.Zero, (int)folder, out pidl));
            try
            {
                item = SHCreateItemFromIDList(pidl, typeof(IShellItem).GUID);
            }
            finally
            {
                Marshal.FreeCoTaskMem(pidl);
            }
        }

        clShellItem(IShellItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// The full parsing name, e.g. \\PC01 for a computer of the network folder.
        /// </summary>
        public string ParsingName
        {
            get
            {
                IntPtr name = item.GetDisplayName(SIGDN.DESKTOPABSOLUTEPARSING);
                try
                {
                    return Marshal.PtrToStringUni(name);
                }
                finally
                {
                    Marshal.FreeCoTaskMem(name);
                }
            }
        }

        public IEnumerator<clShellItem> GetEnumerator(SHCONTF filter)
        {
            IntPtr folderPtr = item.BindToHandler(IntPtr.Zero, BHID.SFObject, typeof(IShellFolder).GUID);
            var folder = (IShellFolder)Marshal.GetObjectForIUnknown(folderPtr);
            Marshal.Release(folderPtr);
            IEnumIDList list;
            if (folder.EnumObjects(IntPtr.Zero, filter, out list) != HResult.S_OK || list == null)
                yield break;

            IntPtr pidl;
            uint fetched;
            while (list.Next(1, out pidl, out fetched) == HResult.S_OK && fetched == 1)
            {
                try
                {
                    yield return new clShellItem(SHCreateItemWithParent(IntPtr.Zero, folder, pidl, typeof(IShellItem).GUID));
                }
                finally
                {
                    Marshal.FreeCoTaskMem(pidl);
                }
            }
        }
    }
}
