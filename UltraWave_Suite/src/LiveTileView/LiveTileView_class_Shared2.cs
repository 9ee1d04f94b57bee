/*
 * Delegate type passing a wave stream, FFT data, node, measurement id, sample count, special FFT
 * function and nullable wave file id.
 */
using System.IO;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.LiveTileView
{
	public delegate void WavFileCopySelectedDelegate(Stream waveFileStream, FFTMeasurement fftData, MeasurementNode dynamicMeasurementNode, int measurementId, int numberOfSamples, CustomUIControls.FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction specialFFTFunction, int? waveFileId);
}
