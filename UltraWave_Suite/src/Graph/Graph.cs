/*
 * Wraps a ZedGraph control so callers can build multi-pane charts by string keys: panes, curves
 * and Y axes are found again through the Tag each one gets when it is created. AddCurve is the
 * main entry point. It creates the pane on first use through AddPane, styles the X axis, picks or
 * creates a left Y axis, and attaches the curve to that axis by index. A static list of pane keys
 * records which panes already hold a multi-point curve, and this decides how later single-point
 * curves set the X range. Other methods toggle titles and legends, shift tagged text labels, and
 * change pane layout and X-axis synchronisation. Scales and zoom history carry across a rebuild
 * when GetXAxisScales is called before it and PreserveXAxisScales after.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZedGraph;

namespace UltraWave_Suite.Graph
{
    public class Graph
    {        
        #region Constructors

        /// <summary>
        /// The chart every method acts on. It is either created here or supplied by the caller, and
        /// it is exposed through p_ZedGraphControl.
        /// </summary>
        private ZedGraphControl m_ZedGraphControl;

        public Graph()
        {
            m_ZedGraphControl = new ZedGraphControl();
            // Starts from an empty MasterPane, so the first AddCurve creates the first pane.
            // ClearPanes also empties the auto-scale key list, which is static and so affects
            // every Graph instance.
            ClearPanes();
            m_ZedGraphControl.MasterPane.Border.IsVisible = false;
        }
        public Graph(ZedGraphControl zedGraphControl)
        {
            // Adopts the caller's control as it is: existing panes are kept and the auto-scale
            // list is left untouched. Panes already in the control need a Tag before FindPane
            // reaches them, since it calls ToString on each pane's Tag.
            m_ZedGraphControl = zedGraphControl;
        }
        #endregion
        
        #region Extin
        /// <summary>
        /// Gives every pane's chart area a two-color gradient at 45 degrees. Either color left null
        /// falls back to white, so passing two nulls yields a plain white fill.
        /// </summary>
        public void SetBackColor(Color? color1, Color? color2)
        {
            try
            {
                if (m_ZedGraphControl == null) return;

                for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
                {
                    GraphPane myPane = m_ZedGraphControl.MasterPane.PaneList[i];

                    Color c1 = Color.White;
                    Color c2 = Color.White;

                    if (color1 != null) c1 = (Color)color1;
                    if (color2 != null) c2 = (Color)color2;

                    myPane.Chart.Fill = new Fill(c1, c2, 45.0f);
                }
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Returns the first pane whose Tag text equals the key, or null when none matches.
        /// </summary>
        private GraphPane FindPane(string paneKey)
        {
            return m_ZedGraphControl.MasterPane.PaneList.Find(pane => paneKey.Equals(pane.Tag.ToString()));
        }
        /// <summary>
        /// The cast succeeds for curves created by AddCurve, which are LineItems. Null passes
        /// through when no Tag matches.
        /// </summary>
        private LineItem FindCurve(GraphPane Pane, string curveKey)
        {
            return (LineItem)Pane.CurveList.Find(curve => curveKey.Equals(curve.Tag.ToString()));
        }
        /// <summary>
        /// Gives the position of the left Y axis tagged with the key, or -1 when no axis has it.
        /// That position is what a curve's YAxisIndex refers to.
        /// </summary>
        private int YaxisIndex(GraphPane Pane, string axiskey)
        {
            int index = -1;

            YAxis axis = Pane.YAxisList.Find(item => item.Tag.ToString() == axiskey);
            if (axis != null)
                index = Pane.YAxisList.IndexOf(axis);

            return index;
        }
        /// <summary>
        /// The same lookup over the right-side Y2 axes; -1 means not found.
        /// </summary>
        private int Y2axisIndex(GraphPane Pane, string axiskey)
        {
            int index = -1;

            Y2Axis axis = Pane.Y2AxisList.Find(item => item.Tag.ToString() == axiskey);
            if (axis != null)
                index = Pane.Y2AxisList.IndexOf(axis);

            return index;
        }
        
        /// <summary>
        /// Copies the format's key, title, axis type and grid flags onto the X axis and hides the
        /// secondary X2 axis. AddCurve reapplies this on every call, so the most recent format wins
        /// for the whole pane.
        /// </summary>
        private bool FormatXAxis(GraphPane Pane, AxisFormat xAxisFormat)
        {
            try
            {
                if (m_ZedGraphControl == null || Pane == null) return false;

                Pane.XAxis.Tag = xAxisFormat.Key;
                Pane.XAxis.Title.Text = xAxisFormat.Title;
                Pane.XAxis.Type = xAxisFormat.Type;

                Pane.XAxis.MajorGrid.IsZeroLine = false;
                Pane.XAxis.MajorGrid.IsVisible = xAxisFormat.MajorGridLines;
                Pane.XAxis.MinorGrid.IsVisible = xAxisFormat.MinorGridLines;

                // Skipping both end labels leaves only the interior tick labels shown.
                Pane.XAxis.Scale.IsSkipLastLabel = true;
                Pane.XAxis.Scale.IsSkipFirstLabel = true;

                // A single color drives the axis line, tick labels, both sets of tics and the
                // title.
                Pane.XAxis.Color = xAxisFormat.LineColor;
                Pane.XAxis.Scale.FontSpec.FontColor = xAxisFormat.LineColor;
                Pane.XAxis.MajorTic.Color = xAxisFormat.LineColor;
                Pane.XAxis.MinorTic.Color = xAxisFormat.LineColor;
                Pane.XAxis.Title.FontSpec.FontColor = xAxisFormat.LineColor;

                Pane.X2Axis.IsVisible = false;

                return true;
            }
            catch (Exception e) {throw e;}
        }
        /// <summary>
        /// Formats the Y axis
        /// </summary>
        /// <param name="IsLeftBased">True for left based axis. False for right based axis</param>
        /// <returns>The index of the YAxis used in the curve</returns>
        private int AddYAxis(GraphPane Pane, AxisFormat yAxisFormat, bool IsLeftBased)
        {
            // Starts at -1, the not-found marker returned by both tag lookups.
            int axisIndex = -1;

            if (IsLeftBased)
                axisIndex = YaxisIndex(Pane, yAxisFormat.Key);
            else
                axisIndex = Y2axisIndex(Pane, yAxisFormat.Key);

            // A new axis is built only when no axis with this key exists. A second curve with the
            // same key shares the axis and its first format, and later formats for that key are
            // ignored.
            if (axisIndex < 0)
            {
                // The new index is taken from the left-axis count before the add, so for a left
                // axis it equals the position the axis is about to occupy. For example, two
                // existing axes give index 2.
                axisIndex = Pane.YAxisList.Count;

                Axis a;                
                if (IsLeftBased)
                    a = new YAxis();
                else
                    a = new Y2Axis();

                a.Tag = yAxisFormat.Key;
                a.Title.Text = yAxisFormat.Title;

                a.MajorGrid.IsZeroLine = false;
                // Max is applied only when set; otherwise the new axis keeps its default scale
                // maximum.
                if (yAxisFormat.Max != null)
                    a.Scale.Max = Convert.ToDouble(yAxisFormat.Max);

                a.Color = yAxisFormat.LineColor;
                a.Scale.FontSpec.FontColor = yAxisFormat.LineColor;
                a.MajorTic.Color = yAxisFormat.LineColor;
                a.MinorTic.Color = yAxisFormat.LineColor;
                a.Title.FontSpec.FontColor = yAxisFormat.LineColor;
                a.MajorGrid.IsVisible = yAxisFormat.MajorGridLines;
                a.MinorGrid.IsVisible = yAxisFormat.MinorGridLines;
                a.IsVisible = true;
                a.Scale.IsSkipLastLabel = true;

                if (IsLeftBased)
                    Pane.YAxisList.Add((YAxis)a);
                else
                    Pane.Y2AxisList.Add((Y2Axis)a);
                

                // For any axis after the first on its side, tics are drawn on that axis only and
                // are not mirrored across the chart. The first axis keeps its default, and
                // RemoveCurve sets opposite tics back on whichever axis is first.
                if (IsLeftBased)
                {
                    if (Pane.YAxisList.Count - 1 > 0)
                    {
                        a.MajorTic.IsOpposite = false;
                        a.MinorTic.IsOpposite = false;
                    }
                }
                else
                {
                    if (Pane.Y2AxisList.Count - 1 > 0)
                    {
                        a.MajorTic.IsOpposite = false;
                        a.MinorTic.IsOpposite = false;
                    }
                }
            }

            return axisIndex;
        }
        private GraphPane AddPane(string paneKey)
        {
            try
            {
                // Works as get-or-create by key: an existing pane is returned unchanged, so
                // repeated AddCurve calls with one key stack their curves in one pane.
                GraphPane myPane = FindPane(paneKey);
                if (myPane == null)
                {
                    myPane = new GraphPane();

                    // The new pane's default axes are removed, so both axis lists hold only axes
                    // added through AddYAxis, each tagged with a key for the tag lookups.
                    ClearYAxis(myPane);
                    ClearY2Axis(myPane);

                    myPane.Tag = paneKey;

                    // Panes are kept in insertion order, which ArrangePanes and SyncXAxis use to
                    // pick the last pane.
                    m_ZedGraphControl.MasterPane.PaneList.Add(myPane);
                }

                return myPane;
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Adds a curve under a pane key, creating the pane on first use. The curve always goes on
        /// a left Y axis chosen by yAxisFormat.Key, and the method returns false only when there is
        /// no control.
        /// </summary>
        public bool AddCurve(string paneKey, string curveKey, PointPairList pointPairList, AxisFormat xAxisFormat, AxisFormat yAxisFormat, SymbolType symbolType, Color curveColor, int curveWidth, DashStyle curveStyle)
        {
            try
            {
                if (m_ZedGraphControl == null) return false;

                GraphPane myPane = AddPane(paneKey);
                FormatXAxis(myPane, xAxisFormat);

                // A single point gives no range to auto-scale from, so unless the pane already
                // holds a multi-point curve, the X axis is set to a six-hour window around the
                // point and only ever widened. Example: a point at 12:00 yields 09:00 to 15:00; a
                // later point at 14:00 wants 11:00 to 17:00, so Min stays at 09:00 and Max rises
                // to 17:00.
                if (pointPairList.Count == 1)
                {
                    if (!_XAxisAutoScale.Contains(paneKey))
                    {
                        // The X value is read as an XDate day number, so three hours is 0.125 of a
                        // unit on either side.
                        DateTime dTime = XDate.XLDateToDateTime(pointPairList[0].X);

                        double min = (double)new XDate(dTime.AddHours(-3));
                        double max = (double)new XDate(dTime.AddHours(3));

                        // The code treats Min 0 and Max 1 as an untouched scale, so those values
                        // are always overwritten.
                        if (myPane.XAxis.Scale.Min == 0 || myPane.XAxis.Scale.Min > min)
                            myPane.XAxis.Scale.Min = min;
                        if (myPane.XAxis.Scale.Max == 1 || myPane.XAxis.Scale.Max < max)
                            myPane.XAxis.Scale.Max = max;
                    }
                }
                else
                {
                    // With several points ZedGraph scales the X axis itself. The pane key is
                    // recorded so that later single-point curves leave that range alone.
                    myPane.XAxis.Scale.MinAuto = true;
                    myPane.XAxis.Scale.MaxAuto = true;
                    if (!_XAxisAutoScale.Contains(paneKey))
                        _XAxisAutoScale.Add(paneKey);
                }
                int yAxisIndex = AddYAxis(myPane, yAxisFormat, true);

                // The curve's identity comes from the Tag set next, not from the empty label;
                // FindCurve and RemoveCurve match on that Tag.
                LineItem myCurve = myPane.AddCurve("", pointPairList, curveColor, symbolType);
                myCurve.Tag = curveKey;
                // Links the curve to the axis position returned by AddYAxis. RemoveCurve shifts
                // these indices when an axis is deleted.
                myCurve.YAxisIndex = yAxisIndex;
                myCurve.Line.Style = curveStyle;
                myCurve.Line.Width = curveWidth;
                myCurve.IsSelectable = true;

                return true;
            }
            catch (Exception e) { throw e; }            
        }

        /// <summary>
        /// Snapshots each pane as a clone keyed by its Tag text, to be taken before the graph is
        /// cleared and rebuilt. When two panes share a tag, only the first pane's clone is kept.
        /// The result feeds PreserveXAxisScales.
        /// </summary>
        public Hashtable GetXAxisScales()
        {
            Hashtable scale = new Hashtable();

            if (m_ZedGraphControl != null)
            {
                foreach (GraphPane myPane in m_ZedGraphControl.MasterPane.PaneList)
                {
                    if (!scale.Contains(myPane.Tag.ToString()))
                        scale.Add(myPane.Tag.ToString(), myPane.Clone());
                }
            }

            return scale;
        }
        /// <summary>
        /// Matches rebuilt panes to snapshot clones by Tag text and copies back the X scale
        /// settings, the scales of Y axes with matching titles, and the zoom history, then
        /// refreshes the control. Panes with no snapshot keep their new scales.
        /// </summary>
        public void PreserveXAxisScales(Hashtable OldScale)
        {
            if (m_ZedGraphControl != null)
            {
                foreach (GraphPane newPane in m_ZedGraphControl.MasterPane.PaneList)
                {
                    if (OldScale.ContainsKey(newPane.Tag.ToString()))
                    {
                        GraphPane oldPane = (GraphPane)OldScale[newPane.Tag.ToString()];

                        Scale scale = oldPane.XAxis.Scale;

                        newPane.XAxis.Scale.Format = scale.Format;
                        newPane.XAxis.Scale.Min = scale.Min;
                        newPane.XAxis.Scale.Max = scale.Max;
                        newPane.XAxis.Scale.MinorUnit = scale.MinorUnit;
                        newPane.XAxis.Scale.MajorUnit = scale.MajorUnit;
                        newPane.XAxis.Scale.MinorStep = scale.MinorStep;
                        newPane.XAxis.Scale.MajorStep = scale.MajorStep;
                        // The auto flags are copied after Min and Max, so a saved axis that was
                        // auto-scaled returns to auto rather than staying fixed at the copied
                        // values.
                        newPane.XAxis.Scale.MinAuto = scale.MinAuto;
                        newPane.XAxis.Scale.MaxAuto = scale.MaxAuto;
                        
                        foreach (var y in oldPane.YAxisList)
                        {
                            // Y axes are paired by title text, not by Tag, through the list's
                            // string index.
                            if (newPane.YAxisList.IndexOf(y.Title.Text) >= 0)
                            {
                                newPane.YAxisList[y.Title.Text].Scale.Format = y.Scale.Format;
                                newPane.YAxisList[y.Title.Text].Scale.Min = y.Scale.Min;
                                newPane.YAxisList[y.Title.Text].Scale.Max = y.Scale.Max;
                                newPane.YAxisList[y.Title.Text].Scale.MinorUnit = y.Scale.MinorUnit;
                                newPane.YAxisList[y.Title.Text].Scale.MajorUnit = y.Scale.MajorUnit;
                                newPane.YAxisList[y.Title.Text].Scale.MinorStep = y.Scale.MinorStep;
                                newPane.YAxisList[y.Title.Text].Scale.MajorStep = y.Scale.MajorStep;
                                newPane.YAxisList[y.Title.Text].Scale.MinAuto = y.Scale.MinAuto;
                                newPane.YAxisList[y.Title.Text].Scale.MaxAuto = y.Scale.MaxAuto;
                            }
                        }

                        // The zoom stack is replaced wholesale, so zoom-out steps taken after the
                        // rebuild walk back through the earlier zoom history.
                        newPane.ZoomStack.Clear();                                                
                        for (int i = 0; i < oldPane.ZoomStack.Count; i++)                        
                            newPane.ZoomStack.Add(oldPane.ZoomStack[i]);                                                
                    }
                }

                m_ZedGraphControl.Refresh();
            }
        }
        public bool RemovePane(string paneKey)
        {
            try
            {
                bool IsSccess = false;
                if (m_ZedGraphControl != null)
                {
                    GraphPane myPane = FindPane(paneKey);
                    // Returns false when the key matches no pane. The auto-scale list keeps the
                    // key, so a pane recreated under it is still treated as auto-scaled.
                    if (myPane != null)
                    {
                        m_ZedGraphControl.MasterPane.PaneList.Remove(myPane);
                        IsSccess = true;                        
                    }
                }

                return IsSccess;
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Removes the keyed curve. When it was the last curve on its Y axis, it also deletes that
        /// axis and decrements higher YAxisIndex values, so the remaining curves keep pointing at
        /// their own axes. Example: with axes 0, 1 and 2, removing the only curve on axis 1 moves a
        /// curve on axis 2 to index 1.
        /// </summary>
        public bool RemoveCurve(string paneKey, string curveKey)
        {
            try
            {
                bool IsSccess = false;
                if (m_ZedGraphControl != null)
                {
                    GraphPane myPane = FindPane(paneKey);
                    if (myPane != null)
                    {
                        LineItem myCurve = FindCurve(myPane, curveKey);

                        if (myCurve != null)
                        {
                            int removedAxisIndex = myCurve.YAxisIndex;
                            myPane.CurveList.Remove(myCurve);
                            if (!myPane.CurveList.Exists(curve => curve.YAxisIndex == removedAxisIndex))
                            {
                                myPane.YAxisList.RemoveAt(removedAxisIndex);
                                foreach (CurveItem item in myPane.CurveList)
                                    if (item.YAxisIndex > removedAxisIndex) item.YAxisIndex--;
                            }

                            // Whichever axis is now first gets opposite tics, since AddYAxis
                            // turned them off only for axes after the first.
                            if (myPane.YAxisList.Count > 0)
                            {
                                myPane.YAxisList[0].MinorTic.IsOpposite = true;
                                myPane.YAxisList[0].MajorTic.IsOpposite = true;
                            }

                            myPane.CurveList.Remove(myCurve);
                            IsSccess = true;
                        }
                    }
                }

                return IsSccess;
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Appends graph objects, such as event labels, to an existing pane. Unlike AddCurve it
        /// never creates the pane, and it returns false for an unknown key.
        /// </summary>
        public bool AddObject(string paneKey, List<GraphObj> Objects)
        {
            try
            {
                if (m_ZedGraphControl == null) return false;

                GraphPane pane = FindPane(paneKey);
                if (pane != null)
                {
                    // Labels meant for ArrangeEventLabels and MoveEventLabels must carry LabelKey
                    // as their Tag to be found later.
                    pane.GraphObjList.AddRange(Objects);                    
                    return true;
                }
                return false;                
            }
            catch (Exception e) { throw e; }
        }
        
        /// <summary>
        /// Sets labels to an absolute Y rather than nudging them: AddToExisting is false, so every
        /// selected label's Y becomes MovePercentage.
        /// </summary>
        public void ArrangeEventLabels(string LabelKey, bool MoveOddNumbers, double MovePercentage, bool IsSyncX)
        {
            try
            {
                BrowseEventLabels(LabelKey, MoveOddNumbers, MovePercentage, false, IsSyncX);
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Collects TextObj items whose Tag text equals LabelKey, skipping untagged and non-text
        /// objects. With IsSyncX, each pane's labels are ordered and alternated on their own;
        /// otherwise the labels of all panes are pooled and alternated once, in a single X order.
        /// </summary>
        private void BrowseEventLabels(string LabelKey, bool MoveOddNumbers, double MovePercentage, bool AddToExisting, bool IsSyncX)
        {
            try
            {
                if (m_ZedGraphControl == null) return;

                List<TextObj> EventLabels = new List<TextObj>();
                for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
                {
                    // Resetting the list per pane keeps one pane's labels from shifting another
                    // pane's odd/even positions.
                    if(IsSyncX) EventLabels.Clear();

                    for (int j = 0; j < m_ZedGraphControl.MasterPane.PaneList[i].GraphObjList.Count; j++)
                    {
                        if (m_ZedGraphControl.MasterPane.PaneList[i].GraphObjList[j].Tag != null && m_ZedGraphControl.MasterPane.PaneList[i].GraphObjList[j].Tag.ToString() == LabelKey)
                        {
                            TextObj to = m_ZedGraphControl.MasterPane.PaneList[i].GraphObjList[j] as TextObj;
                            if (to != null)
                            {
                                EventLabels.Add(to);
                            }
                        }
                    }

                    if (IsSyncX) ChangePossitions(EventLabels, MoveOddNumbers, MovePercentage, AddToExisting);
                }

                if (!IsSyncX) ChangePossitions(EventLabels, MoveOddNumbers, MovePercentage, AddToExisting);
            }
            catch (Exception e) {throw e;}
        }
        /// <summary>
        /// Sorts labels by X and walks them with a zero-based counter. The remainder of count over
        /// 2 is 0 for positions 0, 2 and 4, and plus or minus 1 for the others. So MoveOddNumbers
        /// picks the first, third and fifth labels, while false picks the second and fourth; labels
        /// not picked are left untouched.
        /// </summary>
        private void ChangePossitions(List<TextObj> EventLabels, bool MoveOddNumbers, double MovePercentage, bool AddToExisting)
        {
            try
            {
                IOrderedEnumerable<TextObj> OrderedEventLabels = EventLabels.OrderBy(O => O.Location.X);

                int count = 0;
                bool IsUpdateValue = true;
                foreach (TextObj OrderedEventLabel in OrderedEventLabels)
                {
                    double ConvertedCount = Math.IEEERemainder(Convert.ToDouble(count), Convert.ToDouble(2));
                    IsUpdateValue = true;

                    // In nudge mode, a label at or past 1 is not moved further by a positive step,
                    // and one at or below 0 is not moved further by a negative step. This keeps
                    // repeated nudges from running far outside 0 to 1, though a label at 0.995 can
                    // still step once to 1.005.
                    if (AddToExisting)
                    {
                        if (MovePercentage > 0 && OrderedEventLabel.Location.Y >= 1) IsUpdateValue = false;
                        else if (MovePercentage < 0 && OrderedEventLabel.Location.Y <= 0) IsUpdateValue = false;
                    }

                    if (IsUpdateValue)
                    {
                        if (MoveOddNumbers && ConvertedCount == 0)
                        {
                            // Absolute mode places the label at MovePercentage itself; nudge mode
                            // adds MovePercentage to the current Y.
                            if (AddToExisting)
                                OrderedEventLabel.Location.Y = OrderedEventLabel.Location.Y + MovePercentage;
                            else
                                OrderedEventLabel.Location.Y = MovePercentage;
                        }
                        else if (MoveOddNumbers == false && ConvertedCount != 0)
                        {
                            if (AddToExisting)
                                OrderedEventLabel.Location.Y = OrderedEventLabel.Location.Y + MovePercentage;
                            else
                                OrderedEventLabel.Location.Y = MovePercentage;
                        }
                    }

                    count++;
                }

            }
            catch (Exception e) {throw e;}
        }
        public void MoveEventLabels(string LabelKey, bool MoveOddNumbers, bool MoveDown, bool IsSyncX)
        {
            try
            {
                // Each call nudges alternate labels by 0.01: a positive step when MoveDown is true
                // and a negative one otherwise. ChangePossitions applies the 0 to 1 stop.
                double movePercentage = 0.01;
                if (!MoveDown)
                    movePercentage *= -1;

                BrowseEventLabels(LabelKey, MoveOddNumbers, movePercentage, true, IsSyncX);
            }
            catch (Exception e) {throw e;}
        }

        public void ShowTitle()
        {
            // Applies only to the panes present now; ArrangePanes and SyncXAxis hide the titles
            // again when called.
            if (m_ZedGraphControl == null)
                return;

            for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
            {
                m_ZedGraphControl.MasterPane.PaneList[i].Title.IsVisible = true;
            }
        }
        public void HideTitle()
        {
            if (m_ZedGraphControl == null)
                return;

            for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
            {
                m_ZedGraphControl.MasterPane.PaneList[i].Title.IsVisible = false;
            }
        }

        public void ShowLegend()
        {
            // Affects current panes only; panes added later keep their own legend setting.
            if (m_ZedGraphControl == null)
                return;

            for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
            {
                m_ZedGraphControl.MasterPane.PaneList[i].Legend.IsVisible = true;
            }
        }
        public void HideLegend()
        {
            if (m_ZedGraphControl == null)
                return;

            for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
            {
                m_ZedGraphControl.MasterPane.PaneList[i].Legend.IsVisible = false;
            }
        }
        
        /// <summary>
        /// Refresh the Graph control
        /// </summary>
        public void Refresh()
        {            
            // Only recomputes axis scales through AxisChange. It does not relayout the panes,
            // which ArrangePanes and SyncXAxis do.
            if (m_ZedGraphControl == null)
                return;

            m_ZedGraphControl.AxisChange();            
        }
        /// <summary>
        /// Clear all Y axes of a pane while preserving the pane object.
        /// </summary>
        public void ClearYAxis(GraphPane myPane)
        {
            // AddPane also calls this on a fresh pane, so its axis lists start empty.
            if (m_ZedGraphControl == null || myPane == null)
                return;

            myPane.YAxisList.Clear();
        }
        public void ClearY2Axis(GraphPane myPane)
        {
            if (m_ZedGraphControl == null || myPane == null)
                return;

            myPane.Y2AxisList.Clear();
        }
        /// <summary>
        /// Clear all panes on a graph while preserving the graph object.
        /// </summary>
        public void ClearPanes()
        {
            if (m_ZedGraphControl == null)
                return;

            m_ZedGraphControl.MasterPane.PaneList.Clear();
            // The static key list is emptied too, so after a clear, single-point curves again set
            // the X range themselves. This affects every Graph instance, since they all share the
            // list.
            _XAxisAutoScale.Clear();
        }
        /// <summary>
        /// Change the Axis base dimension
        /// </summary>
        /// <param name="Incrase">Incrase the gap or Decrase it</param>
        public void AxisGap(bool Incrase)
        {
            try
            {
                // Steps BaseDimension by 2 per call: down when widening the gap and up otherwise.
                // Any pane where the result would not stay positive is skipped. Example: 4 becomes
                // 2 on an increase, but 2 would become 0, so it is left at 2.
                int op = 2;
                if (Incrase)
                    op *= -1;

                for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
                {
                    if (m_ZedGraphControl.MasterPane.PaneList[i].BaseDimension + op > 0)
                    {
                        m_ZedGraphControl.MasterPane.PaneList[i].BaseDimension = m_ZedGraphControl.MasterPane.PaneList[i].BaseDimension + op;
                    }
                }
            }
            catch (Exception e) {throw e;}
        }
        
        /// <summary>
        /// Arrange all panes in the Graph Control; with multiple panes hides the Title, Border and Legend of each pane
        /// </summary>
        public void ArrangePanes(bool IsMultiplePanes)
        {
            try
            {
                // Only the multiple-pane case hides titles, legends and borders, and showing the X
                // title on the last pane alone gives one shared caption. Either way, panes are
                // placed side by side in a single row and X synchronisation is turned off.
                if (IsMultiplePanes)
                {                    
                    for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
                    {
                        m_ZedGraphControl.MasterPane.PaneList[i].XAxis.Title.IsVisible = false;
                        m_ZedGraphControl.MasterPane.PaneList[i].Legend.IsVisible = false;                                                
                        m_ZedGraphControl.MasterPane.PaneList[i].Border.IsVisible = false;
                        m_ZedGraphControl.MasterPane.PaneList[i].Title.IsVisible = false;
                    }

                    m_ZedGraphControl.MasterPane.Border.IsVisible = false;

                    int SigePaneIndex = m_ZedGraphControl.MasterPane.PaneList.Count - 1;
                    if (SigePaneIndex >= 0)
                        m_ZedGraphControl.MasterPane.PaneList[SigePaneIndex].XAxis.Title.IsVisible = true;
                }

                // SetLayout needs a Graphics from the control; it is disposed after the axes are
                // recomputed.
                using (Graphics g = m_ZedGraphControl.CreateGraphics())
                {
                    m_ZedGraphControl.MasterPane.SetLayout(g, PaneLayout.SingleRow);
                    m_ZedGraphControl.IsSynchronizeXAxes = false;
                    m_ZedGraphControl.AxisChange();                    
                }
            }
            catch (Exception e) { throw e; }
        }
        public void SyncXAxis(bool IsSyncX)
        {
            try
            {
                // Synchronised mode stacks panes in one column and hides every X scale and title
                // except the last pane's, so one X axis labels the stack and the panes share their
                // X range. Passing false falls back to the single-row, unsynchronised layout
                // without reshowing what an earlier call hid.
                if (IsSyncX)
                {
                    for (int i = 0; i < m_ZedGraphControl.MasterPane.PaneList.Count; i++)
                    {
                        m_ZedGraphControl.MasterPane.PaneList[i].XAxis.Title.IsVisible = false;
                        m_ZedGraphControl.MasterPane.PaneList[i].XAxis.Scale.IsVisible = false;
                        m_ZedGraphControl.MasterPane.PaneList[i].Legend.IsVisible = false;
                        m_ZedGraphControl.MasterPane.PaneList[i].Border.IsVisible = false;
                        m_ZedGraphControl.MasterPane.PaneList[i].Title.IsVisible = false;
                    }

                    m_ZedGraphControl.MasterPane.Border.IsVisible = false;

                    int SigePaneIndex = m_ZedGraphControl.MasterPane.PaneList.Count - 1;
                    if (SigePaneIndex >= 0)
                    {
                        m_ZedGraphControl.MasterPane.PaneList[SigePaneIndex].XAxis.Title.IsVisible = true;
                        m_ZedGraphControl.MasterPane.PaneList[SigePaneIndex].XAxis.Scale.IsVisible = true;
                    }
                }

                using (Graphics g = m_ZedGraphControl.CreateGraphics())
                {
                    m_ZedGraphControl.MasterPane.SetLayout(g, IsSyncX ? PaneLayout.SingleColumn : PaneLayout.SingleRow);
                    m_ZedGraphControl.IsSynchronizeXAxes = IsSyncX;
                    m_ZedGraphControl.AxisChange();
                }
            }
            catch (Exception e) { throw e; }
        }
        #endregion
        
        #region Public

        /// <summary>
        /// Read-only access to the wrapped control, the same instance every method here acts on.
        /// </summary>
        public ZedGraphControl p_ZedGraphControl
        {
            get { return m_ZedGraphControl; }
        }
        #endregion

        #region Private

        /// <summary>
        /// Pane keys whose X axis a multi-point curve switched to auto-scale. Because the list is
        /// static, every Graph instance shares it, and it survives RemovePane; only ClearPanes
        /// empties it.
        /// </summary>
        private static List<string> _XAxisAutoScale = new List<string>();
        #endregion

        #region Structs
        /// <summary>
        /// Describes one axis for AddCurve. Key is the tag used to find the axis again, Max is
        /// applied only to new Y axes and only when set, and Type is used only for the X axis.
        /// </summary>
        public struct AxisFormat
        {
            public string Key;
            public string Title;
            public AxisType Type;
            public string ScaleFormat;
            public Color LineColor;
            public bool MajorGridLines;
            public bool MinorGridLines;
            public double? Max;
        }
        #endregion
    }
}
