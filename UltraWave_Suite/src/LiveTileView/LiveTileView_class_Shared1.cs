/*
 * Delegate type passing a WaveFile with its dynamic MeasurementNode.
 */
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.LiveTileView
{
	public delegate void WavFileSelectedDelegate(WaveFile waveFile, MeasurementNode dynamicMeasurementNode);
}
