using SelbeNia.Classes;
using SelbeNia.Classes.NetworkBrowser;
using SelbeNia.Classes.NetworkHelper;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsInstaller;
using System.Security.Principal;
using System.Net;
using System.Net.NetworkInformation;

static class clFunctions
{
    #region Обработка версий
    /// <summary>
    /// Функция, отвечающая за получение версий из Сайтов. Используется для Непрерывного обновления.
    /// </summary>
    /// <param name="SitePath">Путь до сайта для обработки</param>
    /// <param name="ParamerterName">Параметр для поиска версии</param>
    /// <returns></returns>
    public static string getVersionFromSite(string SitePath, string ParamerterName)
    {
        string Version = "";
        try
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            Version = wc.DownloadString(SitePath);
            if (Version.IndexOf(ParamerterName) == -1)
                Version = "";
            else
            {
                // Takes the text after the first match of ParamerterName, skips past the next '>'
                // and stops at the next "</div>". Example: with parameter id="ver", the markup
                // <div id="ver">1.2.3</div> gives "1.2.3".
                Version = Version.Substring(Version.IndexOf(ParamerterName));
                Version = Version.Substring(Version.IndexOf(">") + 1);
                Version = Version.Substring(0, Version.IndexOf("</div>"));
            }
            Version = Version.Trim();
        }
        catch
        {
            // A network error or a missing "</div>" ends here, so callers only ever get a version
            // or "".
            Version = "";
        }

        return Version;
    }

    /// <summary>
    /// Функция, которая обрабатывает переданные версии.
    /// </summary>
    /// <param name="version1">Актуальная версия в формате #.#.#</param>
    /// <param name="version2">Версия для обработки в формате #.#.#</param>
    /// <returns>В случае если version1 > version2 возвращается true</returns>
    public static bool isOneMoreTwo(string version1, string version2)
    {
        // Empty input throws, while "Unknown" in version2 or a non-numeric first part gives false.
        if (version1 == "" || version2 == "")
            throw new Exception();
        if (version2.Contains("Unknown"))
            return false;
        string[] str1 = version1.Split('.');
        string[] str2 = version2.Split('.');
        int num1;
        int num2;
        if (!Int32.TryParse(str1[0], out num1))
            return false;
        if (!Int32.TryParse(str2[0], out num2))
            return false;
        if (num1 > num2)
            return true;
        if (num1 < num2)
            return false;
        else
        {
            num1 = Convert.ToInt32(str1[1]);
            num2 = Convert.ToInt32(str2[1]);
            if (num1 > num2)
                return true;
            if (num1 < num2)
                return false;

            num1 = Convert.ToInt32(str1[2]);
            num2 = Convert.ToInt32(str2[2]);
            if (num1 > num2)
                return true;
            if (num1 < num2)
                return false;

            return false;
        }

    }
    #endregion

    #region Работа с реестром
    public static void SaveValueToRegister(string parName, string sFolderPath, string Value)
    {
        string st = sFolderPath;
        // Settings are stored per user under HKEY_CURRENT_USER. The key is created if missing, and
        // the value is written as a string.
        RegistryKey currentKey = Registry.CurrentUser;
        RegistryKey ProductKey = currentKey.OpenSubKey(st, true);
        if (ProductKey == null)
        {
            ProductKey = currentKey.CreateSubKey(st);
        }
        ProductKey.SetValue(parName, Value);
        // Closing writes the value out at once, so MultiTask.exe started next reads it.
        ProductKey.Close();
    }

    public static bool Folder_Exist(string Str_FolderPath)
    {
        bool retb = false;
        RegistryKey currentKey = Registry.CurrentUser;
        RegistryKey ProductKey = currentKey.OpenSubKey(Str_FolderPath, false);
        if (ProductKey == null)
        {
            return retb;
        }
        retb = true;
        ProductKey.Close();
        return retb;
    }

    public static string ReadValueFromRegister(string Str_FolderPath, string Str_PrmName)
    {
        string Str_PrmValue;
        // Checked before the key is opened: under Mono, closing another handle to the same key
        // empties this one.
        bool FlagFolderExist = Folder_Exist(Str_FolderPath);
        RegistryKey currentkey = Registry.CurrentUser;
        using RegistryKey ProductKey = currentkey.OpenSubKey(Str_FolderPath, false);

        if (FlagFolderExist)
        {
            if (ProductKey.GetValue(Str_PrmName) != null)
            {
                Str_PrmValue = ProductKey.GetValue(Str_PrmName).ToString();
                return Str_PrmValue;
            }
            // Returns "" when either the key or the value is missing.
            return "";
        }
        else
        {
            return "";
        }
    }
    #endregion

    #region Получить версию файла MSI
    public static string GetMSIVersion(string MSIPath)
    {
        try
        {
            Type type = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            Installer windowsInstaller = (Installer)Activator.CreateInstance(type);

            // Mode 0 opens the package read-only.
            Database database = windowsInstaller.OpenDatabase(MSIPath, 0);
            WindowsInstaller.View view = database.OpenView("SELECT `Value` FROM `Property` WHERE `Property`='ProductVersion'");
            Record record = null;
            view.Execute(record);
            record = view.Fetch();

            // Record fields are 1-based. If there is no ProductVersion row, Fetch gives null and
            // the catch returns "".
            string Version = record[1].ToString();

            return Version;
        }
        catch (Exception)
        { return ""; }
    }
    /// <summary>
    /// Получить версию пакета установки обновления (.msp)
    /// </summary>
    /// <param name="MSPPath"></param>
    /// <returns></returns>
    public static string GetMSPVersion(string MSPPath)
    {
        try
        {
            string MSPText = System.IO.File.ReadAllText(MSPPath);
            // The file is read as text and split on ";{", so each candidate version ends where a
            // separator begins.
            string[] Src_Msps = MSPText.Split(new string[] { ";{" }, StringSplitOptions.None);
            List<string> Versions = new List<string>();
            for (int i = 0; i < Src_Msps.Count(); i++)
            {
                if (Src_Msps[i].Length < 10)
                    continue;
                // Each chunk must end in a version right before ";{", closed by '}' at 9 or 10
                // characters from the end. Example: "}16.0.4266" gives "16.0.4266" and
                // "a}6.0.4266" gives "6.0.4266", so the build number always has four digits.
                string Version = Src_Msps[i].Substring(Src_Msps[i].Length - 10);
                // The two '.' checks need dots at 5 and 7 characters from the end, so the minor
                // part is exactly one digit.
                if (!(Src_Msps[i].Substring(Src_Msps[i].Length - 5, 1) == "." & Src_Msps[i].Substring(Src_Msps[i].Length - 7, 1) == "."))
                    continue;
                if (!(Src_Msps[i].Substring(Src_Msps[i].Length - 9, 1) == "}" || Src_Msps[i].Substring(Src_Msps[i].Length - 10, 1) == "}"))
                    continue;
                Version = Version.Substring(Version.IndexOf("}") + 1);
                if (!IsDigitsAndPointOnly(Version))
                    continue;
                Versions.Add(Version);
            }
            // Returns "" when no chunk matches; a read failure also ends in "" through the catch.
            if (Versions.Count == 0)
                return "";
            // Keeps the highest candidate; on equal versions the earlier one stays, because
            // isOneMoreTwo returns false for equal versions.
            string MaxVersion = Versions[0];
            for (int i = 1; i < Versions.Count; i++)
            {
                if (isOneMoreTwo(Versions[i], MaxVersion))
                    MaxVersion = Versions[i];
            }
            return MaxVersion;
        }
        catch (Exception)
        {
            return "";
        }
    }
    #endregion

    #region Строковые функции
    /// <summary>
    /// Проверка, явялется ли строка версией
    /// </summary>
    /// <param name="str">Проверяемая строка</param>
    /// <returns></returns>
    public static bool IsDigitsAndPointOnly(string str)
    {
        foreach (char c in str)
        {
            if (c < '0' || c > '9')
            {
                if (c != '.')
                    return false;
            }
        }

        // An empty string also passes, and the position of the dots is not checked.
        return true;
    }

    /// <summary>
    /// Обнуляет последние 4 цифры в строке
    /// </summary>
    /// <param name="par"></param>
    /// <returns></returns>
    public static string ZeroingLast4(string par)
    {
        // par must have at least four characters. Example: "16.0.4266.1001" becomes
        // "16.0.4266.0000".
        return par.Substring(0, par.Length - 4) + "0000";
    }
    #endregion

    #region Функции связанные с формой
    /// <summary>
    /// Список в строковое представление с переходом на новую строку
    /// </summary>
    /// <param name="los">List строки</param>
    /// <returns></returns>
    public static string ListOfStringToString(List<string> los)
    {
        string ret = "";
        for (int i = 0; i < los.Count; i++)
        {
            // Every item, including the last, ends with CRLF. An empty list gives "".
            ret += los[i] + "\r\n";
        }
        return ret;
    }

    /// <summary>
    /// Возвращает заначение CheckBox'ов по указанному имени столбца.
    /// </summary>
    /// <param name="dgv">Таблица для прочтения CheckBox</param>
    /// <param name="ColumnName">Имя столбца с CheckBox</param>
    /// <returns>Лист с значением CheckBoxs</returns>
    public static List<bool> GetCheckBoxesValue(DataGridView dgv, string ColumnName = "Select")
    {
        List<bool> ret = new List<bool>();
        for (int i = 0; i < dgv.RowCount; i++)
        {
            // Every cell Value must be non-null and an empty string counts as false. Entries are
            // index-aligned with the rows.
            string str = dgv.Rows[i].Cells[ColumnName].Value.ToString();
            if (!string.IsNullOrEmpty(str))
                ret.Add(bool.Parse(str));
            else ret.Add(false);
        }

        return ret;
    }

    /// <summary>
    /// Оставляет единственный отмеченный CheckBox в таблице
    /// </summary>
    /// <param name="dgv">Таблица с CheckBox</param>
    /// <param name="ColumnName">Имя столбца с CheckBox'ами</param>
    public static void SetCurrentCheckBoxValue(DataGridView dgv, string ColumnName = "Select")
    {
        for (int i = 0; i < dgv.RowCount; i++)
        {
            // Needs a current cell. Afterwards only the current row stays checked.
            dgv.Rows[i].Cells[ColumnName].Value = false;
            if (i == dgv.CurrentCell.RowIndex)
                dgv.Rows[i].Cells[ColumnName].Value = true;
        }
    }

    /// <summary>
    /// Устанавливает значение CheckBox'ам по указанному имени столбца.
    /// </summary>
    /// <param name="dgv">Таблица с CheckBox</param>
    /// <param name="chbxs">Список значений, которые нужно установить</param>
    /// <param name="ColumnName">Имя столбца с значениями</param>
    /// <returns></returns>
    public static void SetCheckBoxesValue(DataGridView dgv, List<bool> chbxs, string ColumnName = "Select")
    {
        // chbxs needs at least RowCount entries in row order, as GetCheckBoxesValue returns them.
        for (int i = 0; i < dgv.RowCount; i++)
        {
            dgv.Rows[i].Cells[ColumnName].Value = chbxs[i];
        }
    }
    #endregion

    #region Функции работы с процессом
    /// <summary>
    /// Устанавка свойства Процесса, выполняющего установку *.msi
    /// </summary>
    /// <param name="isCMDShow">Отображать ли его</param>
    /// <param name="startInfo">Свойство Процесса</param>
    public static void SetCMD(bool isCMDShow, ref ProcessStartInfo startInfo)
    {
        if (isCMDShow)
            startInfo.WindowStyle = ProcessWindowStyle.Maximized;
        else
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
    }
    #endregion

    #region Функции работы с Сетью
    /// <summary>
    /// Получить список компьютеров в сети
    /// </summary>
    /// <returns>Список компьютеров в сети</returns>
    public static List<string> GetComputers_v1()
    {
        List<string> comps = new List<string>();
        try
        {
            // Виртуальная папка «Сеть»
            clShellItem network = new clShellItem((Environment.SpecialFolder)CSIDL.NETWORK);

            IEnumerator<clShellItem> it = network.GetEnumerator(SHCONTF.FOLDERS);
            while (it.MoveNext())
            {
                // Parsing names come back as "\\NAME". Removing the backslashes leaves only the
                // computer name.
                comps.Add(it.Current.ParsingName.Replace("\\", ""));
            }
        }
        catch (Exception)
        {
            MessageBox.Show("Can't create computer list!", "Error!");
            // After the message, callers get null instead of a list, so they must check for it.
            return null;
        }
        return comps;
    }

    /// <summary>
    /// Получить список компьютеров локальной сети
    /// </summary>
    /// <returns>Список компьютеров локальной сети</returns>
    public static List<string> GetComputers_v2()
    {
        List<string> comps = new List<string>();

        try
        {
            Dictionary<IPAddress, PhysicalAddress> AddrPairs = IPHelper.GetAllDevicesOnLAN();
            foreach (var Addr in AddrPairs)
            {
                string Name = "";
                try
                {
                    // A failed reverse lookup for one device is ignored so the rest of the list is
                    // still built. Devices without a name are left out.
                    IPHostEntry CurrHostEntry = Dns.GetHostEntry(Addr.Key);
                    Name = CurrHostEntry.HostName;
                }
                catch (Exception) { }
                if (!String.IsNullOrWhiteSpace(Name))
                    comps.Add(Name);
            }
        }
        catch (Exception)
        {
            MessageBox.Show("Can't create computer list!", "Error!");
            return null;
        }

        return comps;
    }
    #endregion

    #region Проверить запущена ли программа от имени администратора
    /// <summary>
    /// Проверка роли
    /// </summary>
    /// <returns></returns>
    public static bool IsAdministrator()
    {
        using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
        {
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // Under UAC this is true only for an elevated process, not just for a user in the
            // Administrators group.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
    #endregion

    #region Манипуляция с списками
    #region SplitLists
    /// <summary>
    /// Добавляет keys в Lst3, далее удаляет elemets из Lst1,Lst2
    /// </summary>
    /// <param name="Lst1"></param>
    /// <param name="Lst2"></param>
    /// <param name="Lst3"></param>
    public static void SplitLists(ref List<string> Lst1, ref List<string> Lst2, ref List<string> Lst3)
    {
        // Lst3 gets the distinct common items, and Except also drops duplicates. Example: {A,B,B}
        // and {B,C} give Lst3 {B}, Lst1 {A}, Lst2 {C}. The parameters are ref because new lists
        // are assigned.
        Lst3 = Lst1.Intersect(Lst2).ToList();
        Lst1 = Lst1.Except(Lst3).ToList();
        Lst2 = Lst2.Except(Lst3).ToList();
    }
    #endregion

    #region DisableOfflineComp
    /// <summary>
    /// Отключает редактирование строк, которые недоступны в DataGridView
    /// </summary>
    /// <param name="dgv"></param>
    public static void DisableOfflineComp(DataGridView dgv)
    {
        for (int i = 0; i < dgv.Rows.Count; i++)
        {
            if (dgv.Rows[i].Cells["Version"].Value == (object)clEnumState.NoConnect)
            {
                dgv.Rows[i].ReadOnly = true;
                dgv.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Gray;
            }
        }
    }
    #endregion
    #endregion
}
