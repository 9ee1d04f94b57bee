using System;
using System.Collections.Generic;
using System.Linq;
using ZalnoVio.Enums;

namespace ZalnoVio.Classes
{
    /// <summary>
    /// Result of a connection check: its stage and status and the GARRALIA2xx USB devices it found.
    /// The model is read from the device name that follows the driver's "GARRALIA2xx" prefix.
    /// </summary>
    public class ConnectionCheckResponse
    {
        private readonly List<string> m_DeviceNames = new List<string>();

        public CheckStage CheckStage { get; set; }
        public CheckStatus CheckStatus { get; set; }
        public ConnectionStatus ConnectionStatus { get; set; }
        public DriverStatus DriverStatus { get; set; }
        public Exception CheckException { get; set; }

        public void AddDevice(string name, string pnpDeviceId, string hardwareId)
        {
            m_DeviceNames.Add(name);
        }

        public void Clear()
        {
            m_DeviceNames.Clear();
            CheckStage = CheckStage.CHECK_STARTED;
            CheckStatus = CheckStatus.SUCCESS;
            ConnectionStatus = ConnectionStatus.NOT_CONNECTED;
            DriverStatus = DriverStatus.NOT_FOUND;
            CheckException = null;
        }

        public bool IsGARRALIA340DeviceConnected() { return hasDevice("340"); }

        public bool IsGARRALIA270MK1DeviceConnected() { return hasDevice("MK1"); }

        public bool IsGARRALIA270MK2DeviceConnected() { return hasDevice("MK2"); }

        public bool IsRapsodyBoxConnected() { return hasDevice("RAPSODY"); }

        private bool hasDevice(string model)
        {
            return m_DeviceNames.Any(n => n.IndexOf(model, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
