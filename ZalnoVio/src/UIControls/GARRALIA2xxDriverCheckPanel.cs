/*
 * Shows the result of the latest USB connection check. A timer on the UI thread starts the
 * background worker only when it is idle, so checks never overlap and a tick during a running
 * check is dropped. The completion handler stores the result and updates the label. The
 * constructor only wires the events; OnLoad starts the first check and the timer, and Dispose
 * releases both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalnoVio.Classes;
using ZalnoVio.Enums;

namespace ZalnoVio.UIControls
{
    /// <summary>
    /// Runs ConnectionChecker.Check in the background while it is shown (again every few seconds, so a
    /// device plugged in later is seen) and shows the result. The device forms read the last result
    /// through GetConnectionCheckResponse (null until the first check ends).
    /// </summary>
    public class GARRALIA2xxDriverCheckPanel : UserControl
    {
        private const int CHECK_INTERVAL_MS = 3000;

        private readonly Label lblStatus = new Label();
        private readonly Timer m_CheckTimer = new Timer();
        private readonly BackgroundWorker m_CheckWorker = new BackgroundWorker();
        private ConnectionCheckResponse m_ConnectionCheckResponse;

        public ConnectionCheckResponse GetConnectionCheckResponse { get { return m_ConnectionCheckResponse; } }

        public GARRALIA2xxDriverCheckPanel()
        {
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(3, 9);
            lblStatus.Text = "Checking the USB connection...";
            this.Controls.Add(lblStatus);
            this.Size = new Size(425, 32);

            m_CheckWorker.DoWork += (sender, e) => e.Result = ConnectionChecker.Check();
            m_CheckWorker.RunWorkerCompleted += m_CheckWorker_RunWorkerCompleted;
            m_CheckTimer.Interval = CHECK_INTERVAL_MS;
            m_CheckTimer.Tick += (sender, e) => startCheck();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Inside the designer no check or timer is started.
            if (DesignMode)
                return;
            startCheck();
            m_CheckTimer.Start();
        }

        private void startCheck()
        {
            // RunWorkerAsync throws InvalidOperationException on a worker that is still busy,
            // hence the test.
            if (!m_CheckWorker.IsBusy)
                m_CheckWorker.RunWorkerAsync();
        }

        private void m_CheckWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A check can end after the panel has been disposed; touching the label then would
            // fail.
            if (IsDisposed)
                return;
            m_ConnectionCheckResponse = (ConnectionCheckResponse)e.Result;
            lblStatus.Text = getStatusText(m_ConnectionCheckResponse);
        }

        private static string getStatusText(ConnectionCheckResponse response)
        {
            // The order of the tests sets priority: an error wins, then a missing driver, so
            // UNSTABLE_DRIVER is reported even when ConnectionStatus is CONNECTED.
            if (response.CheckStatus == CheckStatus.ERROR)
                return "Unable to check the USB connection: " + response.CheckException.Message;
            if (response.DriverStatus == DriverStatus.UNSTABLE_DRIVER)
                return "A device is connected but its GARRALIA2xx USB driver is not installed.";
            if (response.ConnectionStatus == ConnectionStatus.CONNECTED)
                return "GARRALIA device connected.";
            return "No GARRALIA device connected.";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer stops further ticks from starting new checks.
                m_CheckTimer.Dispose();
                m_CheckWorker.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
