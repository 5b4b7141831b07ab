/*
 * Declares SetLink, which prepares a given WinForms LinkLabel.
 */
using System.Windows.Forms;

namespace SelbeNia.Classes
{
    interface IDisplayedDataLink 
    {
        void SetLink(LinkLabel ll);
    }
}
