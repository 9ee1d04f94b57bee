/*
 * Fills a readout panel with ten peak coordinates and their units, snaps a typed periodic-cursor
 * position to a neighbouring data cell, and places line and graph annotations and a custom context
 * menu on the pesgo1 ProEssentials chart. GetNearestPoint and DrawAnnotation both turn mouse
 * pixels into graph units and clamp them to the chart's manual axis range. GetNearestPoint and
 * SetPeriodicCursor1PositionX both choose between two neighbouring cells read through PEvgetcellW.
 * ShowHighestPeakValues and DrawVertLine pass their control writes to the UI thread, while
 * SetPeriodicCursor1PositionX, DrawAnnotation and AddCustomMenu touch controls directly and so
 * must run on the thread that owns them. Annotation slots are chosen by the caller's index, so
 * reusing an index overwrites that slot's earlier values.
 */
#region app using directives

using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using UltraWave_Suite.Base_Classes;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using static UltraWave_Suite.Base_Classes.BLShared;
using System.Reflection;

using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using static Gigasoft.ProEssentials.Api;

#endregion

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    /// <summary>
    /// Class definition for the dynamic measurement document window
    /// </summary>
    public partial class TimeDomainPanel : UserControl
    {
        /// <summary>
        /// Shows the peak panel and writes ten X/Y pairs plus their unit labels, choosing the
        /// all-samples array when the flag is true and the positive-samples array otherwise. Every
        /// write is queued with BeginInvoke, so the method returns before any label changes and may
        /// be called from a worker thread. The chosen array must hold at least ten points, because
        /// indexes 0 to 9 are read inside the queued delegates.
        /// </summary>
        private void ShowHighestPeakValues(bool highestPeaksInAllSamples)
        {
            PointF[] _highestPeaksArray;

            // Each child control gets its own try block, so if one BeginInvoke throws, for example
            // because a handle is not yet created, the remaining controls are still made visible.
            foreach (Control control in ultraExpandableGroupBoxPanel5.Controls)
            {
                try
                {
                    if (!control.IsDisposed)
                    {
                        control.BeginInvoke(new MethodInvoker(delegate
                       {
                           control.Visible = true;
                       }));
                    }
                }
                catch (Exception) { }
            }

            // Only the array reference is copied into the local. The delegates below read its
            // elements when they run on the UI thread, so any change to the array's contents
            // before then is what gets shown.
            if (highestPeaksInAllSamples)
            {
                _highestPeaksArray = m_highestPeaksInAllSamplesArray;
            }
            else
            {
                _highestPeaksArray = m_highestPeaksInPositiveSamplesArray;
            }

            // One try block covers every label post below. If any BeginInvoke throws, the
            // exception is swallowed and the posts after it are skipped, which can leave the panel
            // partly updated.
            try
            {
                if (!this.IsDisposed)
                {
                    // X values keep up to three decimals and Y values up to two, with trailing
                    // zeros dropped. For example, an X of 0.12345 shows as "0.123", and a Y of
                    // 1.236 shows as "1.24". The current culture sets the decimal separator.
                    label_highPeak1_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak1_valueX.Text = _highestPeaksArray[0].X.ToString("0.###");
                    }));
                    label_highPeak1_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak1_valueY.Text = _highestPeaksArray[0].Y.ToString("0.##");
                    }));

                    label_highPeak2_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak2_valueX.Text = _highestPeaksArray[1].X.ToString("0.###");
                    }));
                    label_highPeak2_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak2_valueY.Text = _highestPeaksArray[1].Y.ToString("0.##");
                    }));

                    label_highPeak3_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak3_valueX.Text = _highestPeaksArray[2].X.ToString("0.###");
                    }));
                    label_highPeak3_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak3_valueY.Text = _highestPeaksArray[2].Y.ToString("0.##");
                    }));

                    label_highPeak4_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak4_valueX.Text = _highestPeaksArray[3].X.ToString("0.###");
                    }));
                    label_highPeak4_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak4_valueY.Text = _highestPeaksArray[3].Y.ToString("0.##");
                    }));

                    label_highPeak5_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak5_valueX.Text = _highestPeaksArray[4].X.ToString("0.###");
                    }));
                    label_highPeak5_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak5_valueY.Text = _highestPeaksArray[4].Y.ToString("0.##");
                    }));

                    label_highPeak6_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak6_valueX.Text = _highestPeaksArray[5].X.ToString("0.###");
                    }));
                    label_highPeak6_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak6_valueY.Text = _highestPeaksArray[5].Y.ToString("0.##");
                    }));

                    label_highPeak7_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak7_valueX.Text = _highestPeaksArray[6].X.ToString("0.###");
                    }));
                    label_highPeak7_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak7_valueY.Text = _highestPeaksArray[6].Y.ToString("0.##");
                    }));

                    label_highPeak8_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak8_valueX.Text = _highestPeaksArray[7].X.ToString("0.###");
                    }));
                    label_highPeak8_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak8_valueY.Text = _highestPeaksArray[7].Y.ToString("0.##");
                    }));

                    label_highPeak9_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak9_valueX.Text = _highestPeaksArray[8].X.ToString("0.###");
                    }));
                    label_highPeak9_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak9_valueY.Text = _highestPeaksArray[8].Y.ToString("0.##");
                    }));

                    label_highPeak10_valueX.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak10_valueX.Text = _highestPeaksArray[9].X.ToString("0.###");
                    }));
                    label_highPeak10_valueY.BeginInvoke(new MethodInvoker(delegate
                    {
                        label_highPeak10_valueY.Text = _highestPeaksArray[9].Y.ToString("0.##");
                    }));



                    // Every X unit label gets the same localized resource string, looked up again
                    // in the current UI culture for each label.
                    ultraLabel_highPeak1_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak1_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak2_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak2_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak3_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak3_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak4_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak4_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak5_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak5_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak6_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak6_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak7_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak7_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak8_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak8_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak9_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak9_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));
                    ultraLabel_highPeak10_unit_X.BeginInvoke(new MethodInvoker(delegate
                    {
                        ultraLabel_highPeak10_unit_X.Text = _ResManager.GetString("String22", CurrentUICulture);
                    }));

                    // The Y unit depends on the measurement node. Ultrasonic nodes use the
                    // localized resource String23, and all other nodes get the literal "g".
                    if (m_dynamicMeasurementNode.IsUltraSonic)
                    {
                        ultraLabel_highPeak1_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak1_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak2_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak2_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak3_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak3_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak4_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak4_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak5_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak5_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak6_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak6_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak7_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak7_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak8_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak8_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak9_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak9_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                        ultraLabel_highPeak10_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak10_unit_Y.Text = _ResManager.GetString("String23", CurrentUICulture);
                        }));
                    }
                    else
                    {
                        ultraLabel_highPeak1_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak1_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak2_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak2_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak3_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak3_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak4_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak4_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak5_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak5_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak6_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak6_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak7_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak7_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak8_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak8_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak9_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak9_unit_Y.Text = "g";
                        }));
                        ultraLabel_highPeak10_unit_Y.BeginInvoke(new MethodInvoker(delegate
                        {
                            ultraLabel_highPeak10_unit_Y.Text = "g";
                        }));
                    }
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Parses a typed cursor position and returns the text the caller should show. Unparsable
        /// input returns the periodic-one line's current X and changes nothing. For a name
        /// containing "P1", the line is snapped to the closer of two neighbouring cells, the other
        /// cursors are moved, and the labels are refilled. Any other name returns the parsed value
        /// unchanged but still redraws the chart. Returns are formatted with "0.###".
        /// </summary>
        private string SetPeriodicCursor1PositionX(string cursorName, string positionString)
        {
            double _xLeft = 0;
            double _xRight = 0;
            int _xIndex;
            double dXPositionString;
            // TryParse uses the current culture, so "1,5" and "1.5" parse differently depending on
            // the locale. The early return skips the redraw at the end.
            if (!double.TryParse(positionString, out dXPositionString))
            {
                return pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex].ToString("0.###");
            }

            // Contains is ordinal and case-sensitive, so "p1" does not match and takes the no-snap
            // path.
            if (cursorName.Contains("P1"))
            {
                // The cast truncates toward zero. With pointsec 0.1, a typed 0.47 gives index 4,
                // so cells 4 and 5 of property 3013 are read as the left and right X candidates.
                _xIndex = (int)(dXPositionString / pointsec);
                PEvgetcellW(pesgo1.PeSpecial.HObject, 3013, _xIndex, ref _xLeft);
                PEvgetcellW(pesgo1.PeSpecial.HObject, 3013, _xIndex + 1, ref _xRight);

                // The comparison is strict, so a position exactly midway between the two cells
                // snaps right. If the cells hold 0.4 and 0.5, then 0.47 is 0.07 from the left and
                // 0.03 from the right, so it goes to 0.5.
                if (dXPositionString - _xLeft < _xRight - dXPositionString)
                {
                    pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = _xLeft;
                    dXPositionString = _xLeft;
                    MovePeriodicCursors();
                }
                else
                {
                    pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = _xRight;
                    dXPositionString = _xRight;
                    MovePeriodicCursors();
                }

                // These labels are filled from m_periodicCursorsCoord after MovePeriodicCursors
                // returns, so they show whatever that array holds after the move. The first
                // cursor's X goes into the editable text box and the others go into labels.
                textBox_periodicCursor1_valueX.Text = m_periodicCursorsCoord[0].X.ToString("0.###");
                label_periodicCursor2_valueX.Text = m_periodicCursorsCoord[1].X.ToString("0.###");
                label_periodicCursor3_valueX.Text = m_periodicCursorsCoord[2].X.ToString("0.###");
                label_periodicCursor4_valueX.Text = m_periodicCursorsCoord[3].X.ToString("0.###");
                label_periodicCursor5_valueX.Text = m_periodicCursorsCoord[4].X.ToString("0.###");
                label_periodicCursor6_valueX.Text = m_periodicCursorsCoord[5].X.ToString("0.###");

                label_periodicCursor1_valueY.Text = m_periodicCursorsCoord[0].Y.ToString("0.###");
                label_periodicCursor2_valueY.Text = m_periodicCursorsCoord[1].Y.ToString("0.###");
                label_periodicCursor3_valueY.Text = m_periodicCursorsCoord[2].Y.ToString("0.###");
                label_periodicCursor4_valueY.Text = m_periodicCursorsCoord[3].Y.ToString("0.###");
                label_periodicCursor5_valueY.Text = m_periodicCursorsCoord[4].Y.ToString("0.###");
                label_periodicCursor6_valueY.Text = m_periodicCursorsCoord[5].Y.ToString("0.###");
           

                m_cursorTextBoxValue = Convert.ToDouble(textBox_periodicCursor1_valueX.Text);
            }

            // Reinitializing before Refresh makes the chart rebuild its image with the moved
            // annotation. Both calls run on every path except the parse failure.
            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Refresh();

            return dXPositionString.ToString("0.###");
        }

        /// <summary>
        /// Reads the Y cell of the sample at XValue. Sample i is stamped at the end of its
        /// interval, X = (i + 1) * pointsec, so the rounded quotient minus one is its index. With
        /// pointsec 0.1, an X of 0.5 gives index 4; any X below 1.5 pointsec gives index 0.
        /// </summary>
        private float GetYValue(double XValue)
        {
            float _yValue = 0;
            // Math.Round uses banker's rounding here, so a quotient of exactly 2.5 gives 2 and 3.5
            // gives 4. This differs from the truncating index used by SetPeriodicCursor1PositionX
            // and GetNearestPoint.
            int _xIndex = Math.Max(0, (int)Math.Round(XValue / pointsec) - 1);
            PEvgetcellW(pesgo1.PeSpecial.HObject, 2140, _xIndex, ref _yValue);
            return _yValue;
        }
        /// <summary>
        /// Draws a thin dark-red vertical line at posX in line-annotation slot annotationIndex,
        /// with the label as its text. It also sets the graph-annotation font at that same index.
        /// Refresh runs synchronously on the UI thread, but every property write before it happens
        /// on the calling thread.
        /// </summary>
        private void DrawVertLine(string label, float posX, int annotationIndex)
        {
            // These settings apply to the whole chart, not to one slot, so they also affect lines
            // drawn earlier through other indexes.
            pesgo1.PeFont.Label.Bold = false;
            pesgo1.PeAnnotation.InFront = true;

            pesgo1.PeAnnotation.Line.TextSize = 110;
            pesgo1.PeAnnotation.Show = true;
            pesgo1.PeAnnotation.Line.TopMargin = " XX";

            // posX is in graph X units, the same units the periodic cursor lines use.
            pesgo1.PeAnnotation.Line.XAxis[annotationIndex] = posX;
            pesgo1.PeAnnotation.Line.XAxisType[annotationIndex] = LineAnnotationType.ThinSolid;
            pesgo1.PeAnnotation.Line.XAxisColor[annotationIndex] = Color.FromArgb(198, 0, 0);

            pesgo1.PeAnnotation.Graph.Font[annotationIndex] = "Verdana";
            // Spaces in the label become line breaks, so "Peak 1" turns into "|HPeak\n1" and is
            // drawn on two lines.
            pesgo1.PeAnnotation.Line.XAxisText[annotationIndex] = "|H" + label.Replace(" ", "\n");
            pesgo1.PeAnnotation.Graph.Show = true;

            pesgo1.PeFunction.ReinitializeResetImage();

            // Invoke blocks until the UI thread has refreshed. If the chart is disposed after the
            // check, the resulting exception is swallowed.
            try
            {
                if (!pesgo1.IsDisposed)
                {
                    pesgo1.Invoke(new MethodInvoker(delegate
                    {
                        pesgo1.Refresh();
                    }));
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Places a filled graph annotation with text at a mouse pixel position. It converts the
        /// pixels to graph units, clamps them into the manual axis box, and styles slot
        /// annotationIndex. The color has alpha 225, so the annotation is slightly translucent.
        /// </summary>
        private void DrawAnnotation(string label, int posX, int posY, int annotationIndex)
        {
            int hSession = 0;
            int mouseX = posX;
            int mouseY = posY;

            double graphX = 0.0;
            double graphY = 0.0;

            // The pixel values are copied into locals because ConvPixelToGraph takes every
            // argument by reference. The converted coordinates come back in graphX and graphY.
            pesgo1.PeFunction.ConvPixelToGraph(ref hSession, ref mouseX, ref mouseY, ref graphX, ref graphY, false, false, false);

            // The if/else-if pairs clamp each axis on its own. With ManualMinX 0 and ManualMaxX
            // 10, a click that converts to -0.3 is placed at 0, and one that converts to 12 is
            // placed at 10.
            if (graphX <= pesgo1.PeGrid.Configure.ManualMinX)
            {
                graphX = pesgo1.PeGrid.Configure.ManualMinX;
            }
            else if (graphX >= pesgo1.PeGrid.Configure.ManualMaxX)
            {
                graphX = pesgo1.PeGrid.Configure.ManualMaxX;
            }

            if (graphY <= pesgo1.PeGrid.Configure.ManualMinY)
            {
                graphY = pesgo1.PeGrid.Configure.ManualMinY;
            }
            else if (graphY >= pesgo1.PeGrid.Configure.ManualMaxY)
            {
                graphY = pesgo1.PeGrid.Configure.ManualMaxY;
            }

            // This text size is chart-wide, so it also applies to annotations placed by
            // DrawHighPeakAnnotation.
            pesgo1.PeFont.GraphAnnotationTextSize = 115;

            pesgo1.PeAnnotation.Graph.X[annotationIndex] = graphX;
            pesgo1.PeAnnotation.Graph.Y[annotationIndex] = graphY;
            pesgo1.PeAnnotation.Graph.Type[annotationIndex] = 16;
            pesgo1.PeAnnotation.Graph.Color[annotationIndex] = Color.FromArgb(225, 198, 98, 0);
            pesgo1.PeAnnotation.Graph.Text[annotationIndex] = label;
            pesgo1.PeAnnotation.Graph.GradientStyle[annotationIndex] = 16;
            pesgo1.PeAnnotation.Graph.Shadow[annotationIndex] = true;
            pesgo1.PeAnnotation.Graph.Bold[annotationIndex] = false;

            pesgo1.PeAnnotation.Graph.Show = true;
            pesgo1.PeFunction.ReinitializeResetImage();

            // Refresh is called directly rather than through Invoke, so this method must run on
            // the thread that owns pesgo1.
            pesgo1.Refresh();
        }

        /// <summary>
        /// Sets slot annotationIndex to a red type-18 marker at the given graph coordinates, used
        /// as they are, with no pixel conversion or clamping. It neither reinitializes nor
        /// refreshes the chart, so the marker appears only after the caller redraws. This lets a
        /// caller place several markers and redraw once.
        /// </summary>
        private void DrawHighPeakAnnotation(string label, double posX, double posY, int annotationIndex)
        {
            // Moveable and the hot-spot size are chart-wide, so they also change the behaviour of
            // annotations placed by DrawAnnotation.
            pesgo1.PeAnnotation.Graph.Moveable = false;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Small;
            pesgo1.PeFont.GraphAnnotationTextSize = 115;

            pesgo1.PeAnnotation.Graph.X[annotationIndex] = posX;
            pesgo1.PeAnnotation.Graph.Y[annotationIndex] = posY;
            pesgo1.PeAnnotation.Graph.Type[annotationIndex] = 18;
            pesgo1.PeAnnotation.Graph.Color[annotationIndex] = Color.Red;
            pesgo1.PeAnnotation.Graph.Text[annotationIndex] = label;
            pesgo1.PeAnnotation.Graph.Bold[annotationIndex] = false;

            pesgo1.PeAnnotation.Graph.Show = true;
        }

        /// <summary>
        /// Maps a mouse pixel to the closer of two neighbouring data cells. It returns that cell's
        /// X, read through property 3013, and its Y, read through property 2140, rather than the
        /// raw mouse coordinates.
        /// </summary>
        private PointF GetNearestPoint(int posX, int posY)
        {
            int hSession = 0;
            int mouseX = posX;
            int mouseY = posY;

            double graphX = 0.0;
            double graphY = 0.0;

            double xLeft = 0;
            double xRight = 0;

            var yValue = 0f;

            PointF point = new PointF();

            // Pixel-to-graph conversion and clamping work the same way as in DrawAnnotation, so a
            // click outside the plot still resolves to a point at the edge of the axis range.
            pesgo1.PeFunction.ConvPixelToGraph(ref hSession, ref mouseX, ref mouseY, ref graphX, ref graphY, false, false, false);

            if (graphX <= pesgo1.PeGrid.Configure.ManualMinX)
            {
                graphX = pesgo1.PeGrid.Configure.ManualMinX;
            }
            else if (graphX >= pesgo1.PeGrid.Configure.ManualMaxX)
            {
                graphX = pesgo1.PeGrid.Configure.ManualMaxX;
            }

            if (graphY <= pesgo1.PeGrid.Configure.ManualMinY)
            {
                graphY = pesgo1.PeGrid.Configure.ManualMinY;
            }
            else if (graphY >= pesgo1.PeGrid.Configure.ManualMaxY)
            {
                graphY = pesgo1.PeGrid.Configure.ManualMaxY;
            }

            // Truncation picks the left candidate. With pointsec 0.1, a graphX of 0.37 gives index
            // 3, so cells 3 and 4 are compared.
            var index = (int)(graphX / pointsec);

            PEvgetcellW(pesgo1.PeSpecial.HObject, 3013, index, ref xLeft);
            PEvgetcellW(pesgo1.PeSpecial.HObject, 3013, index + 1, ref xRight);

            // A tie goes to the right cell, as in SetPeriodicCursor1PositionX. The Y read uses the
            // same index as the chosen X, so the returned pair always comes from one cell.
            if (graphX - xLeft < xRight - graphX)
            {
                PEvgetcellW(pesgo1.PeSpecial.HObject, 2140, index, ref yValue);

                point.X = (float)xLeft;
                point.Y = yValue;

                return point;
            }
            else
            {
                PEvgetcellW(pesgo1.PeSpecial.HObject, 2140, index + 1, ref yValue);

                point.X = (float)xRight;
                point.Y = yValue;

                return point;
            }
        }

        /// <summary>
        /// Appends two custom items to the bottom of the chart's context menu: a separator and a
        /// localized item taken from resource String13. Item 1 starts in the Checked state.
        /// </summary>
        private void AddCustomMenu()
        {
            pesgo1.PeUserInterface.Menu.CustomMenuText[0] = "|"; // Add a Separator Bar to end of context menu
            pesgo1.PeUserInterface.Menu.CustomMenuText[1] = _ResManager.GetString("String13", CurrentUICulture);
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[0] = CustomMenuLocation.Bottom;
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[1] = CustomMenuLocation.Bottom;
            // The state array is indexed by custom item first, so [1, 0] refers to the localized
            // item, not to the separator.
            pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0] = CustomMenuState.Checked;
        }
    }
}
