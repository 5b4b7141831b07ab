using Microsoft.Win32;
using System;

internal static class clFunctions
{

    //Сохранение значения параметра в реестр
    public static void SaveValueToRegister(String parName, String sFolderPath, String Value)
    {

        // All settings live under HKEY_CURRENT_USER, so each Windows user keeps a separate set.
        Microsoft.Win32.RegistryKey rk = Registry.CurrentUser;

        //открытие ключа,если ключ не существует то он создается
        RegistryKey skSess = rk.OpenSubKey(sFolderPath, true);
        // OpenSubKey returns null when the key is missing; CreateSubKey then builds every missing
        // level of the path.
        if (skSess == null)
            skSess = rk.CreateSubKey(sFolderPath);

        //запись параметра
        skSess.SetValue(parName, Value);
        skSess.Close();

    }


    //Проверка на существование указанной папки с реестром
    public static bool Folder_Exist(string Str_FolderPath)
    {
        bool Bool_FolderExist = false;
        Microsoft.Win32.RegistryKey rk = Registry.CurrentUser;
        Microsoft.Win32.RegistryKey skSess = rk.OpenSubKey(Str_FolderPath, false);
        if (skSess == null)
        {
            return Bool_FolderExist;
        }
        Bool_FolderExist = true;
        skSess.Close();
        return Bool_FolderExist;
    }


    //Чтение значения параметра в реестр
    public static String ReadValueFromRegister(String Str_FolderPath, string Str_PrmName)
    {
        String parValue;
        // Checked before the key is opened: under Mono, closing another handle to the same key
        // empties this one. This check only decides whether skSess is non-null before it is used.
        bool FolderExist = Folder_Exist(Str_FolderPath);
        Microsoft.Win32.RegistryKey rk = Registry.CurrentUser;
        using Microsoft.Win32.RegistryKey skSess = rk.OpenSubKey(Str_FolderPath, false);

        if (FolderExist)
        {
            // A missing value and a missing key both give an empty string, so callers cannot tell
            // them apart from a stored empty value.
            if (skSess.GetValue(Str_PrmName) != null)
            {
                parValue = skSess.GetValue(Str_PrmName).ToString();
                return parValue;
            }
            else
                return "";
        }
        else
            return "";
    }



}
