/*
 * Declares Read, which returns the gathered entries as a list of strings.
 */
using System.Collections.Generic;

namespace SelbeNia.Classes.CompReader
{
    interface ICompReader
    {
        List<string> Read();
    }
}
