/*
 * Declares a void delegate type taking a nullable FieldsOnTrigger, so a handler receives either
 * one measured field or null.
 */
using System;
using System.ComponentModel.Design;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Npgsql;
using ZedGraph;
using UltraWave_Suite.Node;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.CustomUIControls.MatrixPanel
{
	public delegate void RefreshStaticTrendCurvesDelegate(Nullable<AlarmBusinessLogic.FieldsOnTrigger> indicator);
}
