using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    /// <summary>
    /// An item of the tab strip: one tab page.
    /// </summary>
    public class FATabStripItem : Panel
    {
    }
}
