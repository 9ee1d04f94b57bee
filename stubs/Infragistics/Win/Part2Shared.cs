// Stand-in for Infragistics (Infragistics.Shared and Infragistics.Win types used by the grid, tree and list view).
namespace Infragistics.Shared
{
    /// <summary>Base of the tree's node collections; the code reads Count through it.</summary>
    public abstract class DisposableObjectCollectionBase
    {
        public abstract int Count { get; }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>The look of a list view's scroll bars: stored, WinForms draws its own.</summary>
    public class ScrollBarLook
    {
        public ScrollBarViewStyle ViewStyle { get; set; }
        public DefaultableBoolean ShowMinMaxButtons { get; set; }
    }
}
