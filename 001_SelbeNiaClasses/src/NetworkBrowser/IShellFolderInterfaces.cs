/*
 * Declares interop types for the Windows shell namespace. IShellFolder enumerates and names items
 * by pidl, IEnumIDList hands out those pidls, and IShellItem wraps a single item. The structs
 * carry change-notification and display-name data. A caller usually gets an enumerator from
 * EnumObjects, calls Next until it stops returning S_OK, and passes each pidl to GetDisplayNameOf
 * or GetAttributesOf. Members marked PreserveSig return the HResult as a value. The others throw a
 * COMException on failure, and their last out parameter becomes the return value.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SelbeNia.Classes.NetworkBrowser
{
    /// <summary>
    /// Sequential layout keeps the pidl pointer first and the 4-byte BOOL after it, in the same
    /// order as the native struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SHChangeNotifyEntry
    {
        public IntPtr pidl;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fRecursive;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SHNOTIFYSTRUCT
    {
        public IntPtr dwItem1;
        public IntPtr dwItem2;
    }

    // Change notification enums (for Vista)
    public enum SHCNRF : int
    {
        InterruptLevel = 0x0001,
        ShellLevel = 0x0002,
        RecursiveInterrupt = 0x1000,
        NewDelivery = 0x8000
    }
    // STRRET structure for returning strings from IShellFolder member functions
    [StructLayout(LayoutKind.Sequential, Size = 272)]
    public struct STRRET
    {
        /// <summary>
        /// The 260-byte union follows uType at pointer alignment, offset 4 in a 32-bit process and
        /// 8 in a 64-bit one, so Size 272 holds either; uType decides which overlapping member of
        /// it is valid.
        /// </summary>
        public uint uType;                  // One of the STRRET_* values

        public STRRETUnion Data;
    }

    /// <summary>
    /// Every field starts at offset 0, so all of them read the same bytes; uOffset reads only the
    /// first four.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct STRRETUnion
    {
        [FieldOffset(0)]
        public IntPtr pOleStr;              // must be freed by caller of GetDisplayNameOf

        [FieldOffset(0)]
        public IntPtr pStr;                 // NOT USED

        [FieldOffset(0)]
        public uint uOffset;                // Offset into SHITEMID

        [FieldOffset(0)]
        public IntPtr cStr;                 // Buffer to fill in (ANSI)
    }

    [ComImport]
    [Guid("000214F2-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIDList
    {
        /// <summary>
        /// Returns S_OK when all celt items were returned and S_FALSE when fewer were. A loop
        /// asking for one item at a time therefore ends on S_FALSE, with pceltFetched set to 0.
        /// </summary>
        [PreserveSig]
        HResult Next(
            uint celt,
            out IntPtr rgelt,
            out uint pceltFetched);

        [PreserveSig]
        HResult Skip(
            uint celt);

        [PreserveSig]
        HResult Reset();

        IEnumIDList Clone();
    }

    [ComImport]
    [Guid("000214E6-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellFolder
    {
        void ParseDisplayName(
            [In]IntPtr hwnd,
            [In]IntPtr pbc,
            [In, MarshalAs(UnmanagedType.LPWStr)]string pszDisplayName,
            out uint pchEaten,
            out IntPtr ppidl,
            [In, Out]ref uint pdwAttributes);

        /// <summary>
        /// PreserveSig lets the caller see S_FALSE, which can mean there is nothing to enumerate,
        /// without an exception being thrown.
        /// </summary>
        [PreserveSig]
        HResult EnumObjects(
            [In]IntPtr hwnd,
            [In]SHCONTF grfFlags,
            out IEnumIDList ppenumIDList);

        /// <summary>
        /// Guid parameters marshal as a pointer to a GUID, the native REFIID form, and ppv returns
        /// a raw interface pointer that the caller must wrap.
        /// </summary>
        void BindToObject(
            IntPtr pidl,
            IntPtr pbc,
            [MarshalAs (UnmanagedType.LPStruct)]Guid riid,
            out IntPtr ppv);

        void BindToStorage(
            IntPtr pidl,
            IntPtr pbc,
            [MarshalAs (UnmanagedType.LPStruct)]Guid riid,
            out IntPtr ppv);

        [PreserveSig]
        Int16 CompareIDs(
            SHCIDS lParam,
            IntPtr pidl1,
            IntPtr pidl2);

        IntPtr CreateViewObject(IntPtr hwndOwner,
            [MarshalAs(UnmanagedType.LPStruct)]Guid riid);

        /// <summary>
        /// SizeParamIndex 0 takes the length of apidl from cidl. rgfInOut goes in as the attributes
        /// being asked for and comes back holding those that all the items share.
        /// </summary>
        void GetAttributesOf(
            uint cidl,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
            IntPtr[] apidl,
            ref SFGAO rgfInOut);

        /// <summary>
        /// SizeParamIndex is 1 here because cidl comes after hwndOwner.
        /// </summary>
        void GetUIObjectOf(
            IntPtr hwndOwner,
            uint cidl,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]
            IntPtr[] apidl,
            [MarshalAs (UnmanagedType.LPStruct)]Guid riid,
            uint rgfReserved,
            out IntPtr ppv);

        void GetDisplayNameOf(
            IntPtr pidl,
            SHGNO uFlags,
            out STRRET pName);

        void SetNameOf(
            IntPtr hwnd,
            IntPtr pidl,
            string pszName,
            SHGNO uFlags,
            out IntPtr ppidlOut);
    }

    [ComImport]
    [Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellItem
    {
        IntPtr BindToHandler(
            IntPtr pbc,
            [MarshalAs(UnmanagedType.LPStruct)]Guid bhid,
            [MarshalAs(UnmanagedType.LPStruct)]Guid riid);

        [PreserveSig]
        HResult GetParent(
            out IShellItem ppsi);

        /// <summary>
        /// Returns a pointer to a string that the caller frees with CoTaskMemFree after reading it,
        /// for example with Marshal.PtrToStringUni.
        /// </summary>
        IntPtr GetDisplayName(
            SIGDN sigdnName);

        SFGAO GetAttributes(
            SFGAO sfgaoMask);

        int Compare(
            IShellItem psi,
            SICHINT hint);
    }



    /// <summary>
    /// These flags combine: INFOLDER | FORPARSING, which is 0x8001, asks for a parsing name
    /// relative to the folder, while FORPARSING alone gives one relative to the desktop.
    /// </summary>
    public enum SHGNO
    {
        NORMAL = 0x0000,        // default (display purpose)
        INFOLDER = 0x0001,      // displayed under a folder
        FOREDITING = 0x1000,    // for in-place editing
        FORADDRESSBAR = 0x4000, // UI friendly parsing name (remove ugly stuff like %20)
        FORPARSING = 0x8000     // folder relative parsing name
    }

}
