namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    #region --Templates for output device plug-in

    /// <summary>
    /// Templates for output device plug-in
    /// </summary>
    public interface IOutputDevicePlugin
    {
        /// <summary>
        /// Returns an NAudio IWavePlayer for the given latency, callback strategy and device
        /// number. IsAvailable and Priority let a caller choose among plugins, with the lower
        /// number ranked first.
        /// </summary>
        NAudio.Wave.IWavePlayer CreateDevice(int latency,
                                             NAudio.Wave.WaveCallbackStrategy wavCallbackStrategy,
                                             int selectedDeviceNumber);

        /// <summary>
        /// Name of the output device plugin
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Is this plugin available. Can check things like driver installed
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// The priority (lower number means higher priority)
        /// </summary>
        int Priority { get; }
    }
    #endregion

}
