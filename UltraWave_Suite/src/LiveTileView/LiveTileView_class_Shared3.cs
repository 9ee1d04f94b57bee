/*
 * Delegate type whose handlers receive one static MeasurementNode.
 */
using UltraWave_Suite.Node;

namespace UltraWave_Suite.LiveTileView
{
	public delegate void StaticMeasurementSelectedDelegate(MeasurementNode staticMeasurementNode);
}
