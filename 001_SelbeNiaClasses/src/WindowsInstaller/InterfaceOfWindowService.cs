/*
 * Declares the Windows Installer automation objects used to query an MSI package. Installer opens
 * a Database, the Database opens a View from an SQL string, and the View yields Records. Every
 * interface is dispatch-based, so each call is routed by its DispId. Those ids must match the
 * Windows Installer automation library, or a call reaches the wrong member. The calls must run in
 * order: OpenDatabase, then OpenView, then Execute, then repeated Fetch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WindowsInstaller
{

    [TypeIdentifier, Guid("000C1090-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Installer
    {
        /// <summary>
        /// OpenMode is passed as a VARIANT, so it can take either a number or a string, and the
        /// database comes back as an interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Database OpenDatabase([In, MarshalAs(UnmanagedType.BStr)] string DatabasePath, [In, MarshalAs(UnmanagedType.Struct)] object OpenMode);
    }

    [ComImport, TypeIdentifier, Guid("000C1093-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Record
    {
        [DispId(0)]
        int FieldCount { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// IndexerName exposes this indexer as the StringData property. Record fields are numbered
        /// from 1, so StringData[1] is the first column the query selected.
        /// </summary>
        [DispId(1), IndexerName("StringData")]
        string this[[In] int Field]
        {
            [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    [ComImport]
    [TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("000C109D-0000-0000-C000-000000000046")]
    public interface Database
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        View OpenView([In, MarshalAs(UnmanagedType.BStr)] string Sql);
    }

    /// <summary>
    /// Execute runs the query and Fetch returns its next row, or null when there is none.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("000C109C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface View
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Execute([In, MarshalAs(UnmanagedType.Interface)] Record Params);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        Record Fetch();
    }
}
