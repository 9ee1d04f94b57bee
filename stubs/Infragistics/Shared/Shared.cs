// Stand-in for Infragistics (Infragistics.Shared, Infragistics.Win.Layout, Infragistics.UltraChart.Shared.Styles).
using System.Collections.ObjectModel;

namespace Infragistics.Shared
{
    public abstract class KeyedSubObjectBase
    {
        public string Key { get; set; }
    }

    /// <summary>A list of keyed objects that can also be read by key.</summary>
    public class KeyedList<T> : Collection<T> where T : KeyedSubObjectBase
    {
        public T this[string key] { get { foreach (T t in this) if (t.Key == key) return t; return null; } }
        public void AddRange(T[] items) { foreach (T t in items) Add(t); }
    }
}

namespace Infragistics.Win.Layout
{
    public enum DefaultableFlowLayoutAlignment { Default, Left, Center, Right }
}

namespace Infragistics.UltraChart.Shared.Styles
{
    /// <summary>Line styles; the stored number is read back as a System.Drawing.Drawing2D.DashStyle, so the order matches it.</summary>
    public enum LineDrawStyle { Solid, Dash, Dot, DashDot, DashDotDot }
}
