using System.Drawing;
using System.Windows.Forms;

namespace SelbeNia.Classes
{
    /// <summary>
    /// Marks the link as invalid: 7 characters from index 57, drawn red.
    /// </summary>
    internal class clDisplayedLinkBad : IDisplayedDataLink
    {
        public void SetLink(LinkLabel ll)
        {
            ll.Links.Clear();
            ll.Links.Add(57, 7);
            ll.LinkColor = Color.Red;
        }
    }
}
