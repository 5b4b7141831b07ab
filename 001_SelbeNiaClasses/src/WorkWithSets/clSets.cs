using System.Collections.Generic;

namespace SelbeNia.Classes.WorkWithSets
{
    public class clSets
    {
        public string Name;
        /// <summary>
        /// Machine names as written in the set file.
        /// </summary>
        public List<string> Computers = new List<string>();
    }
}
