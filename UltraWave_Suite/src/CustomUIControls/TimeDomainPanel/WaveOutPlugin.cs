using System;
using NAudio.Wave;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    /// <summary>
    /// Output device plug-in "WaveOut": plays through the Windows wave-out API.
    /// </summary>
    public class WaveOutPlugin : IOutputDevicePlugin
    {
        public IWavePlayer CreateDevice(int latency, WaveCallbackStrategy wavCallbackStrategy, int selectedDeviceNumber)
        {
            WaveOut outputDevice = new WaveOut(wavCallbackStrategy == WaveCallbackStrategy.NewWindow ? WaveCallbackInfo.NewWindow() : WaveCallbackInfo.FunctionCallback());
            outputDevice.DesiredLatency = latency;
            outputDevice.DeviceNumber = selectedDeviceNumber;
            return outputDevice;
        }

        public string Name
        {
            get { return "WaveOut"; }
        }

        /// <summary>
        /// True when the system has a wave-out device. Without the Windows multimedia library
        /// (winmm.dll, as under Mono) there is none.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                try
                {
                    return WaveOut.DeviceCount > 0;
                }
                catch (DllNotFoundException)
                {
                    return false;
                }
            }
        }

        public int Priority
        {
            get { return 1; }
        }
    }
}
