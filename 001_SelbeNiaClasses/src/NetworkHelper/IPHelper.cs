using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace SelbeNia.Classes.NetworkHelper
{
    /// <summary>
    /// Reads the Windows ARP table through iphlpapi.
    /// </summary>
    public static class IPHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        struct MIB_IPNETROW
        {
            public int dwIndex;
            public int dwPhysAddrLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] bPhysAddr;
            public uint dwAddr;
            public int dwType;
        }

        [DllImport("iphlpapi.dll")]
        static extern int GetIpNetTable(IntPtr pIpNetTable, ref int pdwSize, bool bOrder);

        const int ERROR_INSUFFICIENT_BUFFER = 122;
        const int MIB_IPNET_TYPE_INVALID = 2;

        /// <summary>
        /// The IP and MAC pairs of the devices this computer has seen on the LAN.
        /// </summary>
        public static Dictionary<IPAddress, PhysicalAddress> GetAllDevicesOnLAN()
        {
            var all = new Dictionary<IPAddress, PhysicalAddress>();
            int size = 0;
            int result = GetIpNetTable(IntPtr.Zero, ref size, false);
            if (result != ERROR_INSUFFICIENT_BUFFER && result != 0)
                throw new System.ComponentModel.Win32Exception(result);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                result = GetIpNetTable(buffer, ref size, false);
                if (result != 0)
                    throw new System.ComponentModel.Win32Exception(result);
                int count = Marshal.ReadInt32(buffer);
                IntPtr rowPtr = buffer + 4;
                int rowSize = Marshal.SizeOf(typeof(MIB_IPNETROW));
                for (int i = 0; i < count; i++, rowPtr += rowSize)
                {
                    var row = (MIB_IPNETROW)Marshal.PtrToStructure(rowPtr, typeof(MIB_IPNETROW));
                    if (row.dwType == MIB_IPNET_TYPE_INVALID)
                        continue;
                    var mac = new byte[row.dwPhysAddrLen];
                    Array.Copy(row.bPhysAddr, mac, row.dwPhysAddrLen);
                    all[new IPAddress(row.dwAddr)] = new PhysicalAddress(mac);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return all;
        }
    }
}
