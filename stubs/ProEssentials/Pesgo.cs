// Stand-in for the ProEssentials scientific graph control (Gigasoft.ProEssentials.Pesgo): draws each subset as a plain line over its axes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;
using Gigasoft.ProEssentials.Structs;

namespace Gigasoft.ProEssentials
{
    public class Pesgo : UserControl
    {
        public delegate void CursorMovedEventHandler(object sender, EventArgs e);
        public delegate void CustomGridNumberEventHandler(object sender, CustomGridNumberEventArgs e);
        public delegate void CustomMenuEventHandler(object sender, CustomMenuEventArgs e);
        public delegate void GraphAnnotHotSpotEventHandler(object sender, GraphAnnotHotSpotEventArgs e);
        public delegate void TableAnnotationEventHandler(object sender, TableAnnotationEventArgs e);
        public delegate void VertLineAnnotHotSpotEventHandler(object sender, GraphAnnotHotSpotEventArgs e);

        public event CursorMovedEventHandler PeCursorMoved;
        /// <summary>
        /// PeCustomGridNumber and PeTableAnnotation are declared but never raised in this stub. In
        /// ProEssentials, PeCustomGridNumber fires so the caller can supply grid number text when
        /// custom grid numbers are enabled, and PeTableAnnotation fires for a table annotation hot
        /// spot.
        /// </summary>
        public event CustomGridNumberEventHandler PeCustomGridNumber;
        public event CustomMenuEventHandler PeCustomMenu;
        public event GraphAnnotHotSpotEventHandler PeGraphAnnotHotSpot;
        public event TableAnnotationEventHandler PeTableAnnotation;
        public event VertLineAnnotHotSpotEventHandler PeVertLineAnnotHotSpot;

        // How near (pixels) the mouse must be to a point, annotation or line to hit it.
        private const int HotSpotRadius = 6;
        private static readonly Dictionary<IntPtr, Pesgo> Charts = new Dictionary<IntPtr, Pesgo>();
        private static int _lastHandle;

        public Pesgo()
        {
            PeSpecial = new SpecialItems(new IntPtr(Interlocked.Increment(ref _lastHandle)));
            PeFunction = new FunctionItems(this);
            lock (Charts) Charts[PeSpecial.HObject] = this;
            ResetItems();
            DoubleBuffered = true;
        }

        public DataItems PeData { get; private set; }
        public GridItems PeGrid { get; private set; }
        public PlotItems PePlot { get; private set; }
        public AnnotationItems PeAnnotation { get; private set; }
        public UserInterfaceItems PeUserInterface { get; private set; }
        public FontItems PeFont { get; private set; }
        public ConfigureItems PeConfigure { get; private set; }
        public ColorItems PeColor { get; private set; }
        public StringItems PeString { get; private set; }
        public LegendItems PeLegend { get; private set; }
        public SpecialItems PeSpecial { get; }
        public FunctionItems PeFunction { get; }

        internal static Pesgo FromHandle(IntPtr hObject)
        {
            Pesgo chart;
            lock (Charts)
                if (Charts.TryGetValue(hObject, out chart)) return chart;
            throw new ArgumentException("No chart has this handle.", nameof(hObject));
        }

        internal void ResetItems()
        {
            PeData = new DataItems();
            PeGrid = new GridItems();
            PePlot = new PlotItems();
            PeAnnotation = new AnnotationItems();
            PeUserInterface = new UserInterfaceItems();
            PeFont = new FontItems();
            PeConfigure = new ConfigureItems();
            PeColor = new ColorItems();
            PeString = new StringItems();
            PeLegend = new LegendItems();
            Invalidate();
        }

        private double XAt(int cell) { return PeData.UsingXDataii ? PeData.Xii[cell] : PeData.X[cell]; }

        private bool IsNull(int cell)
        {
            return PeData.Y[cell] == PeData.NullDataValue || XAt(cell) == PeData.NullDataValueX;
        }

        /// <summary>Axis ranges {min X, max X, min Y, max Y}: the data's extent, with the Manual* values where ManualScaleControl says and the zoom range while zoomed.</summary>
        private double[] Range()
        {
            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
            for (int cell = 0; cell < PeData.Subsets * PeData.Points; cell++)
            {
                if (IsNull(cell)) continue;
                minX = Math.Min(minX, XAt(cell));
                maxX = Math.Max(maxX, XAt(cell));
                minY = Math.Min(minY, PeData.Y[cell]);
                maxY = Math.Max(maxY, PeData.Y[cell]);
            }
            GridConfigureItems scale = PeGrid.Configure;
            if (scale.ManualScaleControlX == ManualScaleControl.MinMax) minX = scale.ManualMinX;
            if (scale.ManualScaleControlX != ManualScaleControl.None) maxX = scale.ManualMaxX;
            if (scale.ManualScaleControlY == ManualScaleControl.MinMax) minY = scale.ManualMinY;
            if (scale.ManualScaleControlY != ManualScaleControl.None) maxY = scale.ManualMaxY;
            if (PeGrid.Zoom.Mode)
            {
                minX = PeGrid.Zoom.MinX;
                maxX = PeGrid.Zoom.MaxX;
            }
            if (minX == double.MaxValue) minX = 0;
            if (minY == double.MaxValue) minY = 0;
            return new[] { minX, maxX > minX ? maxX : minX + 1, minY, maxY > minY ? maxY : minY + 1 };
        }

        // The plot fills the client area: pixel (0, 0) is (min X, max Y), (Width, Height) is (max X, min Y).
        internal void ToGraph(int pixelX, int pixelY, out double graphX, out double graphY)
        {
            // This stub maps the whole client area to the axis range. ProEssentials insets its
            // plot area for titles, axis labels and the legend, so the pixels found here differ
            // from the real control's.
            double[] r = Range();
            graphX = r[0] + pixelX * (r[1] - r[0]) / Math.Max(1, ClientSize.Width);
            graphY = r[3] - pixelY * (r[3] - r[2]) / Math.Max(1, ClientSize.Height);
        }

        internal PointF ToPixel(double graphX, double graphY) { return ToPixel(Range(), graphX, graphY); }

        private PointF ToPixel(double[] r, double graphX, double graphY)
        {
            double x = (graphX - r[0]) * Math.Max(1, ClientSize.Width) / (r[1] - r[0]);
            double y = (r[3] - graphY) * Math.Max(1, ClientSize.Height) / (r[3] - r[2]);
            return new PointF((float)Math.Max(-1e6, Math.Min(1e6, x)), (float)Math.Max(-1e6, Math.Min(1e6, y)));
        }

        private static double Distance(PointF a, int x, int y) { return Math.Sqrt((a.X - x) * (a.X - x) + (a.Y - y) * (a.Y - y)); }

        /// <summary>Nearest drawn data cell to the pixel, or -1 when there is none.</summary>
        private int NearestCell(double[] r, int x, int y, out double distance)
        {
            int nearest = -1;
            distance = double.MaxValue;
            for (int cell = 0; cell < PeData.Subsets * PeData.Points; cell++)
            {
                if (IsNull(cell)) continue;
                double d = Distance(ToPixel(r, XAt(cell), PeData.Y[cell]), x, y);
                if (d < distance) { distance = d; nearest = cell; }
            }
            return nearest;
        }

        /// <summary>Graph annotations first, then vertical line annotations, then data points; each only where PeUserInterface.HotSpot enables it.</summary>
        internal HotSpotData FindHotSpot(int x, int y)
        {
            double[] r = Range();
            GraphAnnotationItems graph = PeAnnotation.Graph;
            if (PeUserInterface.HotSpot.GraphAnnotation != AnnotationHotSpot.Off)
                for (int i = 0; i < graph.X.Length(); i++)
                    if (Distance(ToPixel(r, graph.X[i], graph.Y[i]), x, y) <= HotSpotRadius)
                        return new HotSpotData { Type = HotSpotType.GraphAnnotation, Index = i };
            LineAnnotationItems lines = PeAnnotation.Line;
            if (PeUserInterface.HotSpot.XAxisLineAnnotation != AnnotationHotSpot.Off)
                for (int i = 0; i < lines.XAxis.Length(); i++)
                    if (Math.Abs(ToPixel(r, lines.XAxis[i], 0).X - x) <= HotSpotRadius)
                        return new HotSpotData { Type = HotSpotType.XAxisLineAnnotation, Index = i };
            double distance;
            int cell = NearestCell(r, x, y, out distance);
            if (PeUserInterface.HotSpot.Data && cell >= 0 && distance <= HotSpotRadius)
                return new HotSpotData { Type = HotSpotType.DataPoint, Index = cell / PeData.Points, Point = cell % PeData.Points };
            return new HotSpotData();
        }

        /// <summary>
        /// This stub only records the position. Dragging never zooms or scrolls here, whatever
        /// PeUserInterface.Allow and Scrollbar say, whereas ProEssentials zooms with a drawn box
        /// when zooming is allowed.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            PeUserInterface.Cursor.LastMouseMove = e.Location;
            base.OnMouseMove(e);
        }

        /// <summary>A click raises the hot-spot event of what is under it; in DataCross mode it moves the cursor to the nearest point.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            PeUserInterface.Cursor.LastMouseMove = e.Location;
            PeFunction.GetHotSpot(e.X, e.Y);
            HotSpotData hotSpot = PeFunction.GetHotSpotData();
            if (hotSpot.Type == HotSpotType.GraphAnnotation)
                PeGraphAnnotHotSpot?.Invoke(this, new GraphAnnotHotSpotEventArgs(hotSpot.Index));
            else if (hotSpot.Type == HotSpotType.XAxisLineAnnotation)
                PeVertLineAnnotHotSpot?.Invoke(this, new GraphAnnotHotSpotEventArgs(hotSpot.Index));
            else if (e.Button == MouseButtons.Left && PeUserInterface.Cursor.Mode == CursorMode.DataCross)
            {
                double distance;
                int cell = NearestCell(Range(), e.X, e.Y, out distance);
                if (cell >= 0)
                {
                    PeUserInterface.Cursor.Subset = cell / PeData.Points;
                    PeUserInterface.Cursor.Point = cell % PeData.Points;
                    PeCursorMoved?.Invoke(this, EventArgs.Empty);
                    Invalidate();
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>Right click shows the custom menu entries; choosing one raises PeCustomMenu with its index.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            MenuItems menu = PeUserInterface.Menu;
            if (e.Button == MouseButtons.Right && menu.CustomMenuText.Length() > 0)
            {
                ContextMenuStrip strip = new ContextMenuStrip();
                for (int i = 0; i < menu.CustomMenuText.Length(); i++)
                {
                    int index = i;
                    if (menu.CustomMenuText[i] == "|")
                        strip.Items.Add(new ToolStripSeparator());
                    else if (menu.CustomMenuText[i] != null)
                        strip.Items.Add(new ToolStripMenuItem(menu.CustomMenuText[i], null,
                            (s, a) => PeCustomMenu?.Invoke(this, new CustomMenuEventArgs(index))) { Checked = menu.CustomMenuState[i, 0] == CustomMenuState.Checked });
                }
                strip.Show(this, e.Location);
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// This stub draws only a left and a bottom axis line and one plain polyline per subset.
        /// Titles, grid lines, the legend, annotations, table annotations, the cursor and the
        /// plotting method are set on the control but not drawn here, though ProEssentials renders
        /// them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color axisColor = PeColor.Text.IsEmpty ? ForeColor : PeColor.Text;
            using (Pen axis = new Pen(axisColor))
            {
                e.Graphics.DrawLine(axis, 0, 0, 0, ClientSize.Height - 1);
                e.Graphics.DrawLine(axis, 0, ClientSize.Height - 1, ClientSize.Width - 1, ClientSize.Height - 1);
            }
            double[] r = Range();
            for (int subset = 0; subset < PeData.Subsets; subset++)
            {
                List<PointF> line = new List<PointF>();
                for (int point = 0; point < PeData.Points; point++)
                {
                    int cell = subset * PeData.Points + point;
                    if (!IsNull(cell)) line.Add(ToPixel(r, XAt(cell), PeData.Y[cell]));
                }
                if (line.Count < 2) continue;
                Color color = PeColor.SubsetColors[subset].IsEmpty ? ForeColor : PeColor.SubsetColors[subset];
                using (Pen pen = new Pen(color))
                    e.Graphics.DrawLines(pen, line.ToArray());
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (Charts) Charts.Remove(PeSpecial.HObject);
            base.Dispose(disposing);
        }
    }
}
