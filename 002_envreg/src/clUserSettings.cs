/*
 * Holds five string values read from the key S-1-5-18\SOFTWARE\IT\UserSettings through the
 * current-user registry reader, where each missing value becomes an empty string. The values can
 * then be written as name=value lines, followed by a timestamp, to Reg.txt in an EnvironmentData
 * folder under common application data.
 */
using Microsoft.Win32;
using System;
using System.IO;

namespace envreg
{
    class clUserSettings
    {
        /// <summary>
        /// All five values are read once, here in the constructor; later changes in the registry
        /// are not seen by this instance.
        /// </summary>
        public clUserSettings()
        {
            string sFolderPath = "S-1-5-18\\SOFTWARE\\IT\\UserSettings\\";
            e = clFunctions.GetRegisterParameterValue("e", sFolderPath);
            key = clFunctions.GetRegisterParameterValue("key", sFolderPath);
            s = clFunctions.GetRegisterParameterValue("s", sFolderPath);
            type = clFunctions.GetRegisterParameterValue("type", sFolderPath);
            u = clFunctions.GetRegisterParameterValue("u", sFolderPath);
        }
        /// <summary>
        /// True only when all five values are empty, and Program skips saving the file in that
        /// case.
        /// </summary>
        public bool isEmpty()
        {
            return e == String.Empty && key == String.Empty && s == String.Empty
              && type == String.Empty && u == String.Empty;
        }
        public string e;
        public string key;
        public string s;
        public string type;
        public string u;
        /// <summary>
        /// Creates the folder if needed and overwrites Reg.txt. Carriage returns in e and s are
        /// replaced with the marker $$##RR##$$, other fields are written as they are, and dt holds
        /// DateTime.Now.Ticks, the local time in 100-nanosecond ticks.
        /// </summary>
        internal void SaveToFile()
        {
            string basicPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            DirectoryInfo directoryInfo = Directory.CreateDirectory(basicPath + @"\EnvironmentData");
            using (StreamWriter outputFile = new StreamWriter(Path.Combine(directoryInfo.FullName, "Reg.txt")))
            {
                outputFile.WriteLine("e=" + e.Replace("\r", "$$##RR##$$"));
                outputFile.WriteLine("key=" + key);
                outputFile.WriteLine("s=" + s.Replace("\r", "$$##RR##$$"));
                outputFile.WriteLine("type=" + type);
                outputFile.WriteLine("u=" + u);
                outputFile.WriteLine("dt=" + DateTime.Now.Ticks.ToString());
            }
        }
    }
}
