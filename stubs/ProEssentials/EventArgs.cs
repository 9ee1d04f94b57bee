// Stand-in for ProEssentials' event arguments and hot-spot struct (Gigasoft.ProEssentials.EventArg, .Structs).
using System;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials.EventArg
{
    public class CustomMenuEventArgs : EventArgs
    {
        public CustomMenuEventArgs(int menuIndex) { MenuIndex = menuIndex; }
        public int MenuIndex { get; }
    }

    /// <summary>Raised for a graph annotation and for a vertical line annotation under the mouse.</summary>
    public class GraphAnnotHotSpotEventArgs : EventArgs
    {
        public GraphAnnotHotSpotEventArgs(int annotationIndex) { AnnotationIndex = annotationIndex; }
        public int AnnotationIndex { get; }
    }

    public class TableAnnotationEventArgs : EventArgs
    {
        public int WorkingTable { get; set; }
    }

    public class CustomGridNumberEventArgs : EventArgs
    {
    }
}

namespace Gigasoft.ProEssentials.Structs
{
    public struct HotSpotData
    {
        public HotSpotType Type;
        // Annotation index, or subset and point of a data hot spot.
        internal int Index, Point;
    }
}
