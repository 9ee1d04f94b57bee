/*
 * Downloads one file from an FTP server and reports progress through two delegates supplied by the
 * caller. SetupFTPParameters stores the server and credentials, and setProperties applies them to
 * the FtpsClient with port 21, binary type, passive mode and, if enabled in system config, an HTTP
 * proxy. DownloadFile connects, changes directory, reads the remote size and opens the local file.
 * It then hooks the transfer events, calls GetFile and pumps messages until the completion event
 * fires or Abort is called. Errors are logged rather than thrown, so callers learn the outcome
 * from p_Success.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Starksoft.Aspen.Ftps;
using UltraWave_Suite.SystemConfig;
using Starksoft.Aspen.Proxy;

namespace UltraWave_Suite.Device.Update
{
    /// <summary>
    /// The FtpsClient is created once and reused for every download made through this instance.
    /// </summary>
    class FtpConnection
    {
        #region Declarations

        /// <summary>
        /// The setup delegate is called once with 0..100 after the remote size is known, and the
        /// update delegate then gets percentages.
        /// </summary>
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;

        private Starksoft.Aspen. Ftps.FtpsClient ftp;
        private FileStream localFileStream;
        private bool chkRestart;
        private const int BUFFERSIZE = 32768; //32Kb
        private bool m_Aborted;
        private bool m_Success;
        private long m_filesize;
        
        #endregion
        #region Constructor 
        public FtpConnection(DelegateUpdateProgressBar upb, DelegateSetupProgressBar spb)
        {
            ftp = new FtpsClient();
            m_DelegateUpdateProgressBar = upb;
            m_DelegateSetupProgressBar = spb;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Fills the connection fields with built-in defaults and applies them to the client.
        /// </summary>
        private void SetupFTPParameters()
        {
            m_username = "<ftp-username>";
            m_passwd = "<ftp-password>";
            m_server = "ftp.updates.example";
            setProperties();
        }

        /// <summary>
        /// DownloadFile connects to whatever host and credentials were last applied here, so one of
        /// these overloads must run first.
        /// </summary>
        public void SetupFTPParameters(string server, string username, string password)
        {
            m_server = server;
            m_username = username;
            m_passwd = password;
            setProperties();
        }
        public void DownloadFile(string path, string localfile, string remotefile)
        {
            Log.Instance.LogMsg("Connecting to " + ftp.Host, Log.Level.Verbose);
            // Clears the per-download state so a reused instance starts each download without old
            // size, stream or success values.
            m_filesize = 0;
            localFileStream = null;
            m_Success = false;
            m_remoteFile = remotefile;
            m_localFile = localfile;

            // the time out was included due to the fact that if no connection existed the software would hang 
            ftp.TcpTimeout = 10 * 1000; // 10secs
            try
            {
                ftp.Open(m_username, m_passwd);

                // Change directory
                try
                {
                    // The path is wrapped in slashes, e.g. "updates" becomes "/updates/". Failures
                    // are rethrown with a prefix and end up in the outer catch.
                    ftp.ChangeDirectory("/" + path + "/");
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Changing Directory Transfer: An error has occured: " + ex.Message);
                }
                Log.Instance.LogMsg("Changed directory.", Log.Level.Verbose);

                // Get file size on server
                try
                {
                    // The remote size is needed both for the restart check and for the final
                    // completeness test.
                    m_filesize = ftp.GetFileSize(m_remoteFile);
                    m_DelegateSetupProgressBar(0, 100, 0);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Initializing Transfer: An error has occured: " + ex.Message);
                }
                Log.Instance.LogMsg("Got remote filesize.", Log.Level.Verbose);

                // Open local file...
                if (chkRestart == true)
                {
                    // Append to the local file...
                    localFileStream = new FileStream(m_localFile, FileMode.Append, FileAccess.Write);
                    Log.Instance.LogMsg("restart, opened local filestream.", Log.Level.Verbose);
                    // When restarting, nothing is transferred if the local copy is already at
                    // least as long as the remote file. For example, 5000 local bytes against 5000
                    // remote bytes throws, is logged, and m_Success stays false.
                    if (localFileStream.Length >= m_filesize)
                    {
                        Log.Instance.LogMsg(m_localFile + " is larger than the file on the server. No data was transferred...", Log.Level.Error);
                        throw new Exception("Locale file is larger than the file on the server. No data was transferred.");
                    }
                    else
                    {
                        Log.Instance.LogMsg("Restarting at " + localFileStream.Length.ToString() + "...", Log.Level.Warning);
                    }
                }
                else
                {
                    // Create a new local file...
                    localFileStream = new FileStream(m_localFile, FileMode.Create, FileAccess.Write);
                    Log.Instance.LogMsg("Opened local filestream.", Log.Level.Verbose);
                }

                // Download the file
                Log.Instance.LogMsg("Downloading file " + m_remoteFile + "...", Log.Level.Verbose);
                // Handlers are attached per download and detached again in ftp_TransferComplete
                // and Abort.
                ftp.TransferProgress += new EventHandler<TransferProgressEventArgs>(ftp_TransferProgress);
                ftp.TransferComplete += new EventHandler<TransferCompleteEventArgs>(ftp_TransferComplete);
                m_BytesTransferred = 0;

                m_complete = false;
                // start the download ..
                try
                {
                    // Abort makes GetFile fail with an FtpsException. That case is swallowed, and
                    // any other FtpsException goes on to the outer catch.
                    ftp.GetFile(m_remoteFile, localFileStream, false);
                }
                catch (FtpsException fex)
                {
                    if( !m_Aborted)
                    { 
                        throw fex;
                    }
                }
                // Waits, pumping messages, until the completion handler or Abort sets its flag.
                while (!m_complete && !m_Aborted)
                {
                    Application.DoEvents();
                }
                // Success needs a byte-for-byte length match and no abort. With 1048576 bytes
                // remote and 1048576 local the download succeeds; a shorter file just leaves
                // m_Success false.
                if (localFileStream.Length == m_filesize && !m_Aborted)
                {
                    Log.Instance.LogMsg(m_remoteFile + " downloaded successfully.", Log.Level.Verbose);
                    m_Success = true;
                }

            }
            catch (Exception ex)
            {
                // Errors end here and are logged, not rethrown; callers check p_Success.
                Log.Instance.LogMsg("ERROR:" + ex.Message, Log.Level.Error);
            }
            finally
            {
                // Always closes the local stream and, if still connected, the FTP connection. A
                // failure while closing is logged so it cannot escape.
                if(localFileStream != null)
                    localFileStream.Close();
                try
                {
                    if (ftp != null && ftp.IsConnected)
                        ftp.Close();
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg("Could not succesfully close the FTP connection: " + ex.Message, Log.Level.Error);
                }
            }
        }
        #endregion

        /// <summary>
        /// Ignores events after Abort. Otherwise it stores the running byte count and passes the
        /// client's own PercentComplete to the update delegate.
        /// </summary>
        void ftp_TransferProgress(object sender, TransferProgressEventArgs e)
        {
            if ( m_Aborted)
                return;

            m_BytesTransferred = e.TotalBytesTransferred;

           
            // calculater de percentage complete
            int progress = (int)((m_BytesTransferred / m_filesize) * 100);
            // setup the event arg
            DownloadProgressChangedArgs progArg = 
                new DownloadProgressChangedArgs(m_BytesTransferred, Convert.ToInt64(m_filesize));


            m_DelegateUpdateProgressBar(e.PercentComplete);
            // Lets the progress bar repaint while the transfer is running.
            Application.DoEvents();
        }

        /// <summary>
        /// Setting m_complete ends the wait loop in DownloadFile. The -= with a new delegate
        /// removes the earlier handler because delegates compare equal by method and target.
        /// </summary>
        void ftp_TransferComplete(object sender, TransferCompleteEventArgs e)
        {
            m_complete = true;
            ftp.TransferProgress -= new EventHandler<TransferProgressEventArgs>(ftp_TransferProgress);
            ftp.TransferComplete -= new EventHandler<TransferCompleteEventArgs>(ftp_TransferComplete);
        }

        #region Private Methods
        /// <summary>
        /// The setProperties method is used to make 
        /// sure that the names of the host, username and password are 
        /// set to the values it is meant for
        /// </summary>
        private void setProperties()
        {
            ftp.Host = m_server;
            // Port 21 is always used, whatever server is set.
            ftp.Port = Convert.ToInt32("21");
            // Binary type keeps the bytes unchanged, so the final length check can match the
            // remote size. In passive mode the client opens the data connection.
            ftp.FileTransferType = TransferType.Binary;
            ftp.DataTransferMode = TransferMode.Passive;
            //
            // Setting the proxy
            // 
            SysConfigBusinessLogic SysConfBL = new SysConfigBusinessLogic();
            // A proxy is set only when proxy settings exist and are enabled. If converting the
            // configured port throws, 8080 is used.
            if ((SysConfBL.ProxySetting != null) && (SysConfBL.ProxySetting.ProxySettingsEnabled == true))
            {
                int port;
                try
                {
                    port = Convert.ToInt32(SysConfBL.ProxySetting.Port);
                }
                catch
                {
                    port = 8080;
                }
                ProxyClientFactory factory = new ProxyClientFactory();
                IProxyClient proxy;
                // Credentials go to the proxy only when proxy authentication is enabled.
                if (SysConfBL.ProxySetting.AuthenticationEnabled == true)
                {
                    proxy = factory.CreateProxyClient(ProxyType.Http, SysConfBL.ProxySetting.Address, port,
                        SysConfBL.ProxySetting.UserName, SysConfBL.ProxySetting.Password);
                }
                else
                {
                    proxy = factory.CreateProxyClient(ProxyType.Http, SysConfBL.ProxySetting.Address, port);
                }
                ftp.Proxy = proxy;
            }
        }
        #endregion
        /// <summary>
        /// The flag is set before aborting the client so the progress handler, the FtpsException
        /// catch and the wait loop all see the abort.
        /// </summary>
        public void Abort()
        {
            m_Aborted = true;
            ftp.Abort();
            ftp.TransferProgress -= new EventHandler<TransferProgressEventArgs>(ftp_TransferProgress);
            ftp.TransferComplete -= new EventHandler<TransferCompleteEventArgs>(ftp_TransferComplete);
        }

        #region Private variable
        private bool m_complete;
        private long m_BytesTransferred;
        private string m_server;
        private string m_username;
        private string m_passwd;
        private string m_remoteFile;
        private string m_localFile;
        public bool p_Abort
        {
            get { return m_Aborted; }
        }
        public bool p_Connected
        {
            get { return ftp.IsConnected; }
        }
        public bool p_Complete
        {
            get { return m_complete; }
        }

        public bool p_Success
        {
            get { return m_Success; }
        }

        /// <summary>
        /// Timeout in milliseconds, passed straight to the client. DownloadFile sets it to 10000 on
        /// every call, replacing any value set here.
        /// </summary>
        public int p_Timeout
        {
            get { return ftp.TcpTimeout; }
            set { ftp.TcpTimeout = value; }
        }
        #endregion

        public override string ToString()
        {
            return "Host " + ftp.Host;
        }
    }

    /// <summary>
    /// Holds a downloaded byte count and a total byte count set once in the constructor; both are
    /// read-only afterwards.
    /// </summary>
    public class DownloadProgressChangedArgs :System.EventArgs
    {
        private long _BytesDownload;
        private long _TotalBytes;

        public DownloadProgressChangedArgs(
            long BytesDownload,
            long TotleBytes)
            {
                _BytesDownload=BytesDownload;
                _TotalBytes=TotleBytes;
            }
        public long BytesDownloaded
        {
            get{ return _BytesDownload;}
        }
        public long TotleBytes
        {
            get{ return _TotalBytes;}
        }
      }
}
