// Stand-in for ProEssentials' property groups (Pesgo.PeData, PeGrid, PeAnnotation ...): plain holders of what the code sets and reads.
using System;
using System.Collections.Generic;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.Structs;

namespace Gigasoft.ProEssentials
{
    internal interface ICells
    {
        double Get(int index);
        void Set(int index, double value);
        void Clear(int from);
    }

    /// <summary>Array property: grows on write, reads past the end give the default.</summary>
    public class PeArray<T> : ICells
    {
        private readonly List<T> _items = new List<T>();
        private readonly T _default;
        private readonly Func<int> _rowLength;

        internal PeArray(T defaultValue = default(T), Func<int> rowLength = null)
        {
            _default = defaultValue;
            _rowLength = rowLength;
        }

        public T this[int index]
        {
            get { return index >= 0 && index < _items.Count ? _items[index] : _default; }
            set
            {
                while (_items.Count <= index) _items.Add(_default);
                _items[index] = value;
            }
        }

        /// <summary>Data arrays: [subset, point] is cell subset * Points + point.</summary>
        public T this[int row, int column]
        {
            get { return this[row * _rowLength() + column]; }
            set { this[row * _rowLength() + column] = value; }
        }

        /// <summary>Drops the entries from index from on (all by default).</summary>
        public void Clear(int from = 0)
        {
            if (from < _items.Count) _items.RemoveRange(from, _items.Count - from);
        }

        public int Length() { return _items.Count; }

        double ICells.Get(int index) { return Convert.ToDouble(this[index]); }
        void ICells.Set(int index, double value) { this[index] = (T)Convert.ChangeType(value, typeof(T)); }
    }

    /// <summary>Two-index property ([row, column]) with no fixed size.</summary>
    public class PeTable<T>
    {
        private readonly Dictionary<Tuple<int, int>, T> _cells = new Dictionary<Tuple<int, int>, T>();

        public T this[int row, int column]
        {
            get { T value; return _cells.TryGetValue(Tuple.Create(row, column), out value) ? value : default(T); }
            set { _cells[Tuple.Create(row, column)] = value; }
        }
    }

    public class DataItems
    {
        public DataItems()
        {
            X = new PeArray<float>(0, () => Points);
            Y = new PeArray<float>(0, () => Points);
            Xii = new PeArray<double>(0, () => Points);
        }

        public int Subsets { get; set; } = 1;
        public int Points { get; set; }
        public PeArray<float> X { get; }
        public PeArray<float> Y { get; }
        /// <summary>Double X values, used instead of X while UsingXDataii is set.</summary>
        public PeArray<double> Xii { get; }
        public bool UsingXDataii { get; set; }
        /// <summary>Y cells holding this value are not drawn (NaN: none).</summary>
        public double NullDataValue { get; set; } = double.NaN;
        public double NullDataValueX { get; set; } = double.NaN;
        public bool AutoScaleData { get; set; }
        public bool DateTimeMode { get; set; }
        public Filter2D Filter2D { get; set; }
        public DataPrecision Precision { get; set; }
        public int SpeedBoost { get; set; }
    }

    public class GridItems
    {
        public GridConfigureItems Configure { get; } = new GridConfigureItems();
        public GridOptionItems Option { get; } = new GridOptionItems();
        public ZoomItems Zoom { get; } = new ZoomItems();
        public GridLineControl LineControl { get; set; }
        public GridStyle Style { get; set; }
        public PeArray<int> MultiAxesSubsets { get; } = new PeArray<int>();
        public PeArray<int> OverlapMultiAxes { get; } = new PeArray<int>();
        public int WorkingAxis { get; set; }
    }

    public class GridConfigureItems
    {
        public ManualScaleControl ManualScaleControlX { get; set; }
        public ManualScaleControl ManualScaleControlY { get; set; }
        public double ManualMinX { get; set; }
        public double ManualMaxX { get; set; }
        public double ManualMinY { get; set; }
        public double ManualMaxY { get; set; }
        public int AutoMinMaxPadding { get; set; }
    }

    public class GridOptionItems
    {
        public bool CustomGridNumbersX { get; set; }
        public MonthLabelType MonthLabelType { get; set; }
        public MultiAxisStyle MultiAxisStyle { get; set; }
        public ShowTickMarks ShowTickMarkX { get; set; }
        public ShowTickMarks ShowTickMarkY { get; set; }
        public ShowAxis ShowXAxis { get; set; }
        public YearMonthDayPrompt YearMonthDayPrompt { get; set; }
        public YearMonthDayStyle YearMonthDayStyle { get; set; }
    }

    /// <summary>While Mode is set, the X axis shows MinX..MaxX.</summary>
    public class ZoomItems
    {
        public bool Mode { get; set; }
        public double MinX { get; set; }
        public double MaxX { get; set; }
    }

    public class PlotItems
    {
        public PlotAllowItems Allow { get; } = new PlotAllowItems();
        public PlotOptionItems Option { get; } = new PlotOptionItems();
        public ZoomWindowItems ZoomWindow { get; } = new ZoomWindowItems();
        public DataShadows DataShadows { get; set; }
        public bool MarkDataPoints { get; set; }
        public SGraphPlottingMethod Method { get; set; }
        public PeArray<LineType> SubsetLineTypes { get; } = new PeArray<LineType>();
    }

    public class PlotAllowItems
    {
        public bool PointsPlusLine { get; set; }
        public bool PointsPlusSpline { get; set; }
        public bool Ribbon { get; set; }
    }

    public class PlotOptionItems
    {
        public BevelStyle AreaBevelStyle { get; set; }
        public int AreaBorder { get; set; }
        public PlotGradientStyle AreaGradientStyle { get; set; }
        public bool BarGlassEffect { get; set; }
        public int GradientBars { get; set; }
        public bool LineShadows { get; set; }
        public int LineSymbolThickness { get; set; }
        public PlotGradientStyle PointGradientStyle { get; set; }
        public int SolidLineOverArea { get; set; }
        public SplineBevelStyle SplineBevelStyle { get; set; }
        public PlotGradientStyle SplineGradientStyle { get; set; }
    }

    public class ZoomWindowItems
    {
        public bool Show { get; set; }
        public bool ShowAnnotations { get; set; }
    }

    public class AnnotationItems
    {
        public GraphAnnotationItems Graph { get; } = new GraphAnnotationItems();
        public LineAnnotationItems Line { get; } = new LineAnnotationItems();
        public TableAnnotationItems Table { get; } = new TableAnnotationItems();
        public bool Show { get; set; }
        public bool InFront { get; set; }
    }

    /// <summary>Text annotations placed at graph coordinates X[i], Y[i].</summary>
    public class GraphAnnotationItems
    {
        public bool Show { get; set; }
        public bool Moveable { get; set; }
        public PeArray<double> X { get; } = new PeArray<double>();
        public PeArray<double> Y { get; } = new PeArray<double>();
        public PeArray<string> Text { get; } = new PeArray<string>("");
        public PeArray<int> Type { get; } = new PeArray<int>();
        public PeArray<bool> Bold { get; } = new PeArray<bool>();
        public PeArray<Color> Color { get; } = new PeArray<Color>();
        public PeArray<string> Font { get; } = new PeArray<string>("");
        public PeArray<int> GradientStyle { get; } = new PeArray<int>();
        public PeArray<bool> Shadow { get; } = new PeArray<bool>();
    }

    /// <summary>Vertical lines at X values XAxis[i] and horizontal lines at Y values YAxis[i].</summary>
    public class LineAnnotationItems
    {
        public PeArray<double> XAxis { get; } = new PeArray<double>();
        public PeArray<string> XAxisText { get; } = new PeArray<string>("");
        public PeArray<LineAnnotationType> XAxisType { get; } = new PeArray<LineAnnotationType>();
        public PeArray<Color> XAxisColor { get; } = new PeArray<Color>();
        public PeArray<AnnotationZoomWindow> XAxisZoomWindow { get; } = new PeArray<AnnotationZoomWindow>();
        public PeArray<double> YAxis { get; } = new PeArray<double>();
        public PeArray<int> YAxisAxis { get; } = new PeArray<int>();
        public PeArray<LineAnnotationType> YAxisType { get; } = new PeArray<LineAnnotationType>();
        public PeArray<Color> YAxisColor { get; } = new PeArray<Color>();
        public int TextSize { get; set; }
        public string TopMargin { get; set; }
        public string BottomMargin { get; set; }
    }

    public class TableAnnotationItems
    {
        public int Working { get; set; }
        public bool Show { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
        public int HeaderRows { get; set; }
        public bool HeaderColumn { get; set; }
        public PeTable<string> Text { get; } = new PeTable<string>();
        public PeTable<Color> Color { get; } = new PeTable<Color>();
        public PeTable<bool> HotSpot { get; } = new PeTable<bool>();
        public PeTable<LegendAnnotationType> Type { get; } = new PeTable<LegendAnnotationType>();
        public Color BackColor { get; set; }
        public TABorder Border { get; set; }
        public SGraphTAAxisLocation AxisLocation { get; set; }
        public SGraphTALocation Location { get; set; }
        public int TextSize { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class UserInterfaceItems
    {
        public UIAllowItems Allow { get; } = new UIAllowItems();
        public CursorItems Cursor { get; } = new CursorItems();
        public DialogItems Dialog { get; } = new DialogItems();
        public HotSpotItems HotSpot { get; } = new HotSpotItems();
        public MenuItems Menu { get; } = new MenuItems();
        public ScrollbarItems Scrollbar { get; } = new ScrollbarItems();
    }

    public class UIAllowItems
    {
        public bool FocalRect { get; set; }
        public ZoomStyle ZoomStyle { get; set; }
        public AllowZooming Zooming { get; set; }
    }

    /// <summary>Mouse position and the data cursor (Subset, Point) that a click moves in DataCross mode.</summary>
    public class CursorItems
    {
        public Point LastMouseMove { get; set; }
        public CursorMode Mode { get; set; }
        public int Subset { get; set; }
        public int Point { get; set; }
        public bool MouseCursorControl { get; set; }
        public CursorPromptLocation PromptLocation { get; set; }
        public CursorPromptStyle PromptStyle { get; set; }
        public bool PromptTracking { get; set; }
    }

    public class DialogItems
    {
        public bool AllowSvgExport { get; set; }
        public ExportDestDef ExportDestDef { get; set; }
        public int ExportImageDpi { get; set; }
        public ExportSizeDef ExportSizeDef { get; set; }
        public ExportTypeDef ExportTypeDef { get; set; }
        public string ExportUnitXDef { get; set; }
        public string ExportUnitYDef { get; set; }
        public bool PlotCustomization { get; set; }
    }

    /// <summary>Which things GetHotSpot looks for.</summary>
    public class HotSpotItems
    {
        public bool Data { get; set; }
        public AnnotationHotSpot GraphAnnotation { get; set; }
        public AnnotationHotSpot XAxisLineAnnotation { get; set; }
    }

    /// <summary>Built-in menu entries (no built-in menu here) and the custom entries shown on right click ("|" is a separator).</summary>
    public class MenuItems
    {
        public MenuControl BorderType { get; set; }
        public MenuControl CustomizeDialog { get; set; }
        public MenuControl DataPrecision { get; set; }
        public MenuControl DataShadow { get; set; }
        public MenuControl FontSize { get; set; }
        public MenuControl GridBands { get; set; }
        public MenuControl GridBold { get; set; }
        public MenuControl GridInFront { get; set; }
        public MenuControl GridLine { get; set; }
        public MenuControl MarkDataPoints { get; set; }
        public MenuControl PlotMethod { get; set; }
        public MenuControl ViewingStyle { get; set; }
        public PeArray<string> CustomMenuText { get; } = new PeArray<string>();
        public PeArray<CustomMenuLocation> CustomMenuLocation { get; } = new PeArray<CustomMenuLocation>();
        public PeTable<CustomMenuState> CustomMenuState { get; } = new PeTable<CustomMenuState>();
    }

    public class ScrollbarItems
    {
        public bool DisableThumbTracking { get; set; }
        public bool MouseDraggingX { get; set; }
        public bool MouseDraggingY { get; set; }
        public MouseWheelFunction MouseWheelFunction { get; set; }
        public int MouseWheelZoomSmoothness { get; set; }
        public int PinchZoomSmoothness { get; set; }
        public bool ScrollingHorzZoom { get; set; }
        public bool ScrollingScaleControl { get; set; }
    }

    public class FontItems
    {
        public FontItem Label { get; } = new FontItem();
        public FontItem MainTitle { get; } = new FontItem();
        public FontItem SubTitle { get; } = new FontItem();
        public bool Fixed { get; set; }
        public FontSize FontSize { get; set; }
        public int GraphAnnotationTextSize { get; set; }
        public float SizeGlobalCntl { get; set; }
    }

    public class FontItem
    {
        public bool Bold { get; set; }
        public string Font { get; set; }
    }

    public class ConfigureItems
    {
        public bool AntiAliasGraphics { get; set; }
        public bool AntiAliasText { get; set; }
        public TABorder BorderTypes { get; set; }
        public bool CacheBmp { get; set; }
        public Composite2D3D Composite2D3D { get; set; }
        public int ImageAdjustLeft { get; set; }
        public int ImageAdjustRight { get; set; }
        public int ImageAdjustTop { get; set; }
        public bool PrepareImages { get; set; }
        public RenderEngine RenderEngine { get; set; }
        public TextShadows TextShadows { get; set; }
    }

    public class ColorItems
    {
        public bool BitmapGradientMode { get; set; }
        public Color PointBorderColor { get; set; }
        public QuickStyle QuickStyle { get; set; }
        /// <summary>Line colour per subset (empty: the control's ForeColor).</summary>
        public PeArray<Color> SubsetColors { get; } = new PeArray<Color>();
        /// <summary>Axis colour (empty: the control's ForeColor).</summary>
        public Color Text { get; set; }
        public Color YAxis { get; set; }
    }

    public class StringItems
    {
        public string MainTitle { get; set; }
        public string SubTitle { get; set; }
        public string XAxisLabel { get; set; }
        public string YAxisLabel { get; set; }
        public PeArray<string> SubsetLabels { get; } = new PeArray<string>("");
    }

    public class LegendItems
    {
        public bool Show { get; set; }
        public bool SimpleLine { get; set; }
        public bool SimplePoint { get; set; }
        public LegendStyle Style { get; set; }
        public PeArray<LineType> SubsetLineTypes { get; } = new PeArray<LineType>();
    }

    public class SpecialItems
    {
        internal SpecialItems(IntPtr hObject) { HObject = hObject; }
        /// <summary>The handle the Api calls take to find this chart.</summary>
        public IntPtr HObject { get; }
        public bool AutoImageReset { get; set; }
        public int DpiX { get; set; }
        public int DpiY { get; set; }
    }

    public class FunctionItems
    {
        private readonly Pesgo _chart;
        private HotSpotData _hotSpot;

        internal FunctionItems(Pesgo chart) { _chart = chart; }

        public bool Force3dxNewColors { get; set; }
        public bool Force3dxVerticeRebuild { get; set; }

        /// <summary>Clears every property group back to a new chart's state (data, annotations, scales).</summary>
        public void Reset() { _chart.ResetItems(); }
        /// <summary>
        /// Reinitialize, PartialReinitialize and ReinitializeResetImage only queue a repaint in
        /// this stub, because OnPaint reads the properties directly. In ProEssentials, the chart's
        /// image is rebuilt from the properties set since the last call only when these are called.
        /// </summary>
        public void Reinitialize() { _chart.Invalidate(); }
        public void PartialReinitialize() { _chart.Invalidate(); }
        public void ReinitializeResetImage() { _chart.Invalidate(); }
        public void ResetImage(int width, int height) { _chart.Invalidate(); }

        /// <summary>Pixel to graph value, or graph value to pixel when viceVersa is set (one axis: axis comes back 0).</summary>
        public void ConvPixelToGraph(ref int axis, ref int pixelX, ref int pixelY, ref double graphX, ref double graphY, bool rightAxis, bool topAxis, bool viceVersa)
        {
            axis = 0;
            if (viceVersa)
            {
                PointF pixel = _chart.ToPixel(graphX, graphY);
                pixelX = (int)Math.Round(pixel.X);
                pixelY = (int)Math.Round(pixel.Y);
            }
            else
                _chart.ToGraph(pixelX, pixelY, out graphX, out graphY);
        }

        /// <summary>Looks for what is under pixel (x, y); GetHotSpotData then tells what was found.</summary>
        public void GetHotSpot(int x, int y) { _hotSpot = _chart.FindHotSpot(x, y); }
        public HotSpotData GetHotSpotData() { return _hotSpot; }
    }
}
