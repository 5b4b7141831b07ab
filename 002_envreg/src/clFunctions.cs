/*
 * Static helpers for registry access, installed MSI products, version strings, scraping a web page
 * and writing a log file. clManagmentByOrg writes string values under the current user hive,
 * creating the key when it is missing. clFunctions does the same for either the current user or
 * the local machine hive, and reads values back as strings, returning "" when the key or the value
 * is absent. GetVersion walks the installed product list through msi.dll until a product name
 * matches.
 */
using Microsoft.Win32;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace envreg
{
    class clManagmentByOrg
    {
        /// <summary>
        /// Opens the key for writing and creates it when missing; an existing value of the same
        /// name is overwritten with the string.
        /// </summary>
        public static void saveValueToReestr(string parName, string sFolderPath, string Value)
        {
            RegistryKey reg_k = Microsoft.Win32.Registry.CurrentUser;
            RegistryKey reg_kSubKey = reg_k.OpenSubKey(sFolderPath, true);
            if (reg_kSubKey == null)
                reg_kSubKey = reg_k.CreateSubKey(sFolderPath);
            reg_kSubKey.SetValue(parName, Value);
            reg_kSubKey.Close();
        }
        /// <summary>
        /// Stores the flag as the value AdminPermission under HKCU\SOFTWARE\IT.
        /// </summary>
        public static void saveAdminPermission(string permission)
        {
            saveValueToReestr("AdminPermission", "SOFTWARE\\IT\\", permission);
        }
    }
}

static class clFunctions
{
    /// <summary>
    /// On input, len is the buffer size in characters; the call writes the requested property into
    /// valueBuf.
    /// </summary>
    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    static extern int MsiGetProductInfo(
     string product, string property,
     [Out] StringBuilder valueBuf, ref int len);

    /// <summary>
    /// Returns 0 while the index names an installed product and writes that product's code into the
    /// buffer.
    /// </summary>
    [DllImport("msi.dll", SetLastError = true)]
    static extern int MsiEnumProducts(
     int iProductIndex, StringBuilder lpProductBuf);


    /// <summary>
    /// Takes the text after the first occurrence of the parameter name, skips past the next '&gt;',
    /// and cuts at the next "&lt;/div&gt;"; for example "&lt;div id=ver&gt;1.2.3&lt;/div&gt;" with
    /// "ver" gives "ver&gt;1.2.3&lt;/div&gt;", then "1.2.3&lt;/div&gt;", then "1.2.3". Any
    /// exception, including a network failure or a missing "&lt;/div&gt;" that makes Substring
    /// throw, yields "".
    /// </summary>
    static public string getVersionFromSite(string SitePath, string ParamerterName)
    {
        string strVersion = "";
        try
        {
            System.Net.WebClient webClient = new System.Net.WebClient();
            strVersion = webClient.DownloadString(SitePath);
            if (strVersion.IndexOf(ParamerterName) == -1)
            {
                strVersion = "";
            }
            else
            {
                strVersion = strVersion.Substring(strVersion.IndexOf(ParamerterName));
                strVersion = strVersion.Substring(strVersion.IndexOf(">") + 1);
                strVersion = strVersion.Substring(0, strVersion.IndexOf("</div>"));
            }
            strVersion = strVersion.Trim();
        }
        catch
        {
            strVersion = "";
        }
        return strVersion;

    }
    public static string GetVersion(string sProductName)
    {
        // Enumerate all of the products
        // http://msdn.microsoft.com/library/en-us/msi/setup/msienumproducts.asp
        StringBuilder sb = new StringBuilder(39); // 38 + 1 for the guid
        // The index is post-incremented in the loop condition, so the products are queried at 0,
        // 1, 2 and so on.
        int i = 0;

        // Loop until failure.
        while (MsiEnumProducts(i++, sb) == 0)
        {
            // Get ProductName
            int iLength = 512;
            StringBuilder ProductName = new StringBuilder(iLength);
            // The return code of MsiGetProductInfo is not checked here.
            MsiGetProductInfo(sb.ToString(), "ProductName", ProductName, ref iLength);

            // The match is exact and case-sensitive, and the first matching product is the one
            // used.
            if (ProductName.ToString() == sProductName)
            {
                // Get version
                // http://msdn.microsoft.com/library/en-us/msi/setup/versionstring.asp
                int iLength1 = 255;
                StringBuilder Version = new StringBuilder(iLength1);
                MsiGetProductInfo(sb.ToString(), "VersionString", Version, ref iLength1);


                return Version.ToString();
            }
        }
        // Returns "" when no installed product has the requested name.
        return "";
    }
    /// <summary>
    /// Returns true only when version1 is strictly greater, comparing the first three dot-separated
    /// parts as integers in order; for example "1.10.0" against "1.9.5" has an equal first part and
    /// then 10 &gt; 9, so it returns true, while equal versions return false. Parts after the third
    /// are ignored, a non-numeric part throws FormatException, and a missing part throws
    /// IndexOutOfRangeException only when the earlier parts were equal.
    /// </summary>
    public static bool isOneMoreTwo(string version1, string version2)
    {
        // An empty argument throws a plain Exception with no message.
        if (version1 == "" || version2 == "")
        {
            throw new Exception();
        }

        string[] ver1 = version1.Split('.');
        string[] ver2 = version2.Split('.');

        int resVer1 = Convert.ToInt32(ver1[0]);
        int resVer2 = Convert.ToInt32(ver2[0]);
        if (resVer1 > resVer2)
        {
            return true;
        }
        else if (resVer1 < resVer2)
        {
            return false;
        }

        resVer1 = Convert.ToInt32(ver1[1]);
        resVer2 = Convert.ToInt32(ver2[1]);
        if (resVer1 > resVer2)
        {
            return true;
        }
        else if (resVer1 < resVer2)
        {
            return false;
        }

        resVer1 = Convert.ToInt32(ver1[2]);
        resVer2 = Convert.ToInt32(ver2[2]);
        if (resVer1 > resVer2)
        {
            return true;
        }
        else if (resVer1 < resVer2)
        {
            return false;
        }

        return false;
    }
    /// <summary>
    /// The flag selects HKCU or HKLM; writing under HKLM needs write access to that hive.
    /// </summary>
    static public void SaveValueToRegister(string parName, string sFolderPath, string Value, bool isCurrentUser)
    {
        RegistryKey reg_k;
        if (isCurrentUser)
            reg_k = Microsoft.Win32.Registry.CurrentUser;
        else
            reg_k = Microsoft.Win32.Registry.LocalMachine;

        RegistryKey reg_kSubKey = reg_k.OpenSubKey(sFolderPath, true);
        if (reg_kSubKey == null)
        {
            reg_kSubKey = reg_k.CreateSubKey(sFolderPath);
        }


        reg_kSubKey.SetValue(parName, Value);
        reg_kSubKey.Close();
    }
    /// <summary>
    /// Opens the key read-only just to test for it, and closes it when found.
    /// </summary>
    static public bool Folder_Exist(string Str_FolderPath, bool isCurrentUser)
    {
        bool exist = false;
        RegistryKey hive;
        if (isCurrentUser)
            hive = Microsoft.Win32.Registry.CurrentUser;
        else
            hive = Microsoft.Win32.Registry.LocalMachine;

        RegistryKey _key = hive.OpenSubKey(Str_FolderPath, false);
        if (_key == null)
        {
            return exist;
        }
        else
        {
            exist = true;
            _key.Close();
            return exist;
        }
    }

    /// <summary>
    /// The key is opened once for reading and checked for existence separately by Folder_Exist;
    /// _key is read only when that check succeeds, and the using declaration disposes it at the end
    /// of the method.
    /// </summary>
    static public string ReadValueFromRegister(string Str_FolderPath, string Str_PrmName, bool isCurrentUser)
    {
        string retVal;
        RegistryKey hive;
        if (isCurrentUser)
            hive = Microsoft.Win32.Registry.CurrentUser;
        else
            hive = Microsoft.Win32.Registry.LocalMachine;
        using RegistryKey _key = hive.OpenSubKey(Str_FolderPath, false);
        bool exist = Folder_Exist(Str_FolderPath, isCurrentUser);
        if (exist)
        {
            if (_key.GetValue(Str_PrmName) != null)
            {
                retVal = _key.GetValue(Str_PrmName).ToString();
                return retVal;
            }
            else
            {
                return "";
            }
        }
        else
        {
            return "";
        }

    }

    /// <summary>
    /// Reads from the current user hive only; any stored value comes back through ToString, so a
    /// DWORD value returns its decimal text.
    /// </summary>
    static public string GetRegisterParameterValue(string parName, string sFolderPath)
    {
        string parValue = "";
        RegistryKey reg_k = Microsoft.Win32.Registry.CurrentUser;
        RegistryKey reg_kSubKey = reg_k.OpenSubKey(sFolderPath, true);
        if (reg_kSubKey == null)
        {
            return "";
        }
        else
        {
            if (reg_kSubKey.GetValue(parName) != null)
            {
                parValue = reg_kSubKey.GetValue(parName).ToString();
            }
            else
            {
                return "";
            }
            return parValue;

        }

    }
    /// <summary>
    /// File.Create overwrites any existing file, and the text is encoded with code page 866.
    /// </summary>
    public static void WriteToFile(string sCommand, string sPath = "C:\\Temp\\log.txt")
    {
        using (FileStream fs = File.Create(sPath))
        {
            byte[] newInfo = Encoding.GetEncoding(866).GetBytes(sCommand);
            fs.Write(newInfo, 0, newInfo.Length);
        }
    }
}
