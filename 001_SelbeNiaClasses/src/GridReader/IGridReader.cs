/*
 * Declares reading string values from a DataGridView, given the latest numbers.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace SelbeNia.Classes.GridReader
{
    interface IGridReader
    {
       List<string> Read(DataGridView dgv,clLatestNumbers latestNumbers);
    }
}
