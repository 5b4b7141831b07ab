using System.Drawing;
using System.Windows.Forms;

namespace SelbeNia.Classes
{
    /// <summary>
    /// Marks the link as valid: the link covers 9 characters from index 57 and is drawn blue.
    /// </summary>
    internal class clDisplayedLinkGood : IDisplayedDataLink
    {
        public void SetLink(LinkLabel ll)
        {
            ll.Links.Clear();
            // The offset 57 assumes the label text is laid out so the linked word begins at that
            // position.
            ll.Links.Add(57, 9);
            ll.LinkColor = Color.Blue;
        }
    }
}
