/*
 * Reads a text file line by line into a list of strings, one entry per line.
 */
using System.Collections.Generic;
using System.IO;

using SelbeNia.Classes.CompReader;

namespace SelbeNia.Classes
{
    internal class clCompReaderFromFile : ICompReader
    {
        /// <summary>
        /// Must be set before Read is called.
        /// </summary>
        public string FilePath;
        public List<string> Read()
        {
            List<string> compList = new List<string>();
            using (StreamReader streamReader = new StreamReader(FilePath))
            {
                // Peek returns -1 at end of file, so an empty file yields an empty list.
                while (streamReader.Peek() >= 0)
                {
                    compList.Add(streamReader.ReadLine());
                }
            }
            return compList;
        }
    }
}
