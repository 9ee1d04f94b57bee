// Stand-in for ProEssentials' enums (Gigasoft.ProEssentials.Enums): the names the callers use (values are the stand-in's own).
namespace Gigasoft.ProEssentials.Enums
{
    /// <summary>Property ids the Api calls take; the numbers are the ones the callers also write out (2135 X, 2140 Y).</summary>
    public enum PEP { faXData = 2135, faYData = 2140 }
    public enum pegetbuffers { YDATA = PEP.faYData }

    public enum AllowZooming { None, Horizontal, HorzAndVert }
    public enum AnnotationHotSpot { Off, Enabled, On, Small, Medium, RightClick, Manual, AllowDefaultInteraction }
    public enum AnnotationZoomWindow { On, Line, Both, UserHotspot, AllowZoomWindowAndScroll }
    public enum BevelStyle { MediumSmooth, All, Update }
    public enum Composite2D3D { Composite2D, Optimized2D, Overlapped, Foreground, G2DG3DA }
    public enum CursorMode { NoCursor, DataCross }
    public enum CursorPromptLocation { Text, Top, Upper_Left, DynamicFollowCursor }
    public enum CursorPromptStyle { XYValues, XandYValue }
    public enum CustomMenuLocation { Top, Bottom }
    public enum CustomMenuState { Unchecked, Checked, UnChecked = Unchecked }
    public enum DataPrecision { OneDecimal, ThreeDecimals }
    public enum DataShadows { Shadows }
    public enum ExportDestDef { Clipboard }
    public enum ExportSizeDef { NoSizeOrPixel }
    public enum ExportTypeDef { Jpeg }
    public enum Filter2D { Linear, Smooth, Gaussian, TriangularLinear, Filter5 }
    public enum FontSize { Large }
    public enum GridLineControl { Both }
    public enum GridStyle { Dot }
    /// <summary>What GetHotSpot found under the mouse.</summary>
    public enum HotSpotType { None, DataPoint, GraphAnnotation, XAxisLineAnnotation }
    public enum LegendAnnotationType { String, TextBox }
    public enum LegendStyle { OneLine, OneLineTopOfAxis }
    public enum LineAnnotationType { ThinSolid, MediumThinSolid, MediumSolid, ExtraThickSolid, GridTick }
    public enum LineType { ThinSolid, MediumSolid }
    /// <summary>Which ends of an axis take the Manual* values instead of the data's extent.</summary>
    public enum ManualScaleControl { None, Max, MinMax }
    public enum MenuControl { Hide, Show, Disable }
    public enum MonthLabelType { UP_TO_EIGHT_CHARACTERS }
    public enum MouseWheelFunction { Zoom, HorzZoom, HorzShiftAndZoom, XVertZoomSmooth }
    public enum MultiAxisStyle { SeparateAxes, AutoDetect, AutoPrioritized }
    public enum PlotGradientStyle { Induced, LeftToRight2, PlainLeftRight, RadialTopRight, VerticalAscentInverse }
    public enum QuickStyle { LightInset }
    public enum RenderEngine { Native, Direct2D, Direct3D }
    public enum SGraphPlottingMethod { Line, PointsPlusLine, Spline, Area, SplineArea }
    public enum SGraphTAAxisLocation { Bottom, X1Axis }
    public enum SGraphTALocation { Top, RightTop }
    public enum ShowAxis { All, Empty }
    public enum ShowTickMarks { TicksOutside, BOTH, Outside = TicksOutside }
    public enum SplineBevelStyle { MediumSmooth, All, Update }
    public enum TABorder { NoBorder, SingleLine, DropShadow, Raised, RaisedLight, Sunken }
    public enum TextShadows { NoShadows, Shadows, Disabled = NoShadows, Enabled = Shadows }
    public enum YearMonthDayPrompt { ALWAYS }
    public enum YearMonthDayStyle { MONTH_ALWAYS_DAY_FIRST_OF_MONTH_YEAR_JAN1 }
    public enum ZoomStyle { Rubberband, Transparent, FramedRect, FilledRect, ThinDotted }
}
