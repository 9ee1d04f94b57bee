// Stand-in for Infragistics (helper): turns the Infragistics border style into the nearest WinForms one.
using System.Windows.Forms;

namespace Infragistics.Win
{
    internal static class Styles
    {
        internal static BorderStyle ToBorder(UIElementBorderStyle s)
        {
            switch (s)
            {
                case UIElementBorderStyle.None: return BorderStyle.None;
                case UIElementBorderStyle.Default:
                case UIElementBorderStyle.Etched:
                case UIElementBorderStyle.RoundedRaised: return BorderStyle.Fixed3D;
                default: return BorderStyle.FixedSingle;
            }
        }
    }
}
