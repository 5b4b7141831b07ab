/*
 * Writes a command string to the file at the path given to the constructor, encoded with code page
 * 866, and reports success as a boolean.
 */
using System;
using System.IO;
using System.Text;

namespace SelbeNia.Classes
{
    public class CreateFile : ICreateFile
    {
        public string sPath { get; set; }

        public CreateFile(string sPath1)
        {
            sPath = sPath1;
        }

        public bool isCreateFile(string sCommand)
        {
            try
            {
                // File.Create replaces any existing file at sPath.
                using (FileStream fs = File.Create(sPath))
                {
                    byte[] info = Encoding.GetEncoding(866).GetBytes(sCommand);
                    fs.Write(info, 0, info.Length);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure returns false, and the exception is discarded.
                return false;
            }
        }
    }
}
