// Plain stand-in for the maker's style sheet component. The maker's style sheets are not here,
// so ApplyStyles leaves the look that the designer gave the controls.
using System.ComponentModel;

namespace PrinoVex.Gadgets.Windows.Forms.StylesSheet
{
    public class StylesSheetManager : Component
    {
        public StylesSheetManager(IContainer p_oContainer)
        {
            p_oContainer.Add(this);
        }

        public void ApplyStyles()
        {
        }
    }
}
