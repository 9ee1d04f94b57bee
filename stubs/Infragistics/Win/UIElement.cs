// Stand-in for Infragistics (Infragistics.Win UI elements): the element under the mouse with its parent chain and context.
using System;

namespace Infragistics.Win
{
    public class UIElement
    {
        public UIElement(UIElement parent, object context) { Parent = parent; Context = context; }

        public UIElement Parent { get; }
        public object Context { get; }

        /// <summary>The first context of type <paramref name="type"/> found on this element or its parents.</summary>
        public object GetContext(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent)
                if (e.Context != null && type.IsInstanceOfType(e.Context)) return e.Context;
            return null;
        }
    }

    public class TextUIElement : UIElement
    {
        public TextUIElement(UIElement parent, string text) : base(parent, null) { Text = text; }
        public string Text { get; }
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
