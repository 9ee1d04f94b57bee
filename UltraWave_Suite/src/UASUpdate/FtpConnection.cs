/*
 * Downloads one file from an FTP server with the Starksoft FtpsClient, optionally through an HTTP
 * CONNECT proxy taken from the system configuration, and reports progress through two delegates.
 * Callers set host and credentials with SetupFTPParameters, which applies them through
 * setProperties, before calling DownloadFile. DownloadFile connects, changes directory, reads the
 * remote size, opens the local stream and registers the transfer events. It then pumps the Windows
 * message loop until the completion event or Abort ends the wait. Because that loop keeps
 * processing window messages, a UI handler can call Abort during the transfer, and results are
 * read back through the p_ properties.
 */
using System;
using System.Text;
using Starksoft.Aspen;
using Starksoft.Aspen.Proxy;
using Starksoft.Aspen.Ftps;
using System.IO;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.UASUpdate
{
    class FtpConnection
    {
        #region Const Properties

        /// <summary>
        /// One client per connection object, created in the constructor and configured by
        /// setProperties.
        /// </summary>
        private Starksoft.Aspen.Ftps.FtpsClient ftp;
        /// <summary>
        /// Target stream for the current download; DownloadFile opens it and closes it in its
        /// finally block.
        /// </summary>
        private FileStream localFileStream;
        // indicates to restart transfer
        private bool chkRestart;
        // ftp buffer size
        private const int BUFFERSIZE = 32768;
        // indicates to cancel the file transfer
        private bool m_Aborted;
        // file transfer successfully
        private bool m_Success;

        /// <summary>
        /// Remote size read before the transfer; a download counts as successful only when the
        /// local stream ends at exactly this length.
        /// </summary>
        private long m_filesize;

        /// <summary>
        /// Set by ftp_TransferComplete; DownloadFile's wait loop ends when this or m_Aborted
        /// becomes true.
        /// </summary>
        private bool m_complete;

        /// <summary>
        /// Running total from the latest progress event.
        /// </summary>
        private long m_BytesTransferred;

        private string m_server;
        private string m_username;
        private string m_passwd;
        private string m_remoteFile;
        private string m_localFile;

        /// <summary>
        /// Supplies the localized message prefixes for the exceptions DownloadFile throws.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.UASUpdate.UpdateStrings", System.Reflection.Assembly.GetExecutingAssembly());

        #endregion

        /// <summary>
        /// Receives a DownloadProgressChangedArgs for each progress event.
        /// </summary>
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        /// <summary>
        /// Called with 0, 100, 0 once per download after the remote size is known.
        /// </summary>
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;


        #region Constructors

        /// <summary>
        /// Stores the two UI callbacks; host and credentials still have to be set through
        /// SetupFTPParameters before DownloadFile.
        /// </summary>
        public FtpConnection(DelegateUpdateProgressBar upb, DelegateSetupProgressBar spb)
        {
            ftp = new Starksoft.Aspen.Ftps.FtpsClient();
            m_DelegateUpdateProgressBar = upb;
            m_DelegateSetupProgressBar = spb;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills the connection fields from built-in values and applies them, as the public
        /// overload does with given ones.
        /// </summary>
        private void SetupFTPParameters()
        {
            m_username = "YOUR_FTP_USERNAME";
            m_passwd = "YOUR_FTP_PASSWORD";
            m_server = "ftp3.phpnet.org";
            setProperties();
        }


        /// <summary>
        /// Stores host and credentials, then setProperties copies the host onto the client along
        /// with port, binary type, active mode and any configured proxy.
        /// </summary>
        public void SetupFTPParameters(string server, string username, string password)
        {
            m_server = server;
            m_username = username;
            m_passwd = password;
            setProperties();
        }

        /// <summary>
        /// Downloads remotefile from the server directory path into localfile and blocks until the
        /// transfer completes or is aborted. Any failure, including the wrapped directory and size
        /// errors, is logged and rethrown with a localized prefix. A transfer that ends short
        /// leaves p_Success false without throwing, and the stream and connection are closed in
        /// every case.
        /// </summary>
        public void DownloadFile(string path, string localfile, string remotefile)
        {
            m_filesize = 0;
            localFileStream = null;
            // Reset so that p_Success reflects only this call.
            m_Success = false;

            m_remoteFile = remotefile;
            m_localFile = localfile;          

            Log.Instance.LogMsg("Connecting to " + ftp.Host, Log.Level.Verbose);

            // Connect to the FTP server.
            ftp.TcpTimeout = 10000;

            try
            {
                // Connects to the host set by setProperties and logs in with the stored
                // credentials.
                ftp.Open(m_username, m_passwd);

                try
                {
                    // The path is wrapped in slashes, so updates becomes /updates/ from the server
                    // root.
                    ftp.ChangeDirectory("/" + path + "/");
                }
                catch (Exception e)
                {
                    // This prefix marks directory failures; the outer catch wraps the message once
                    // more, so the caller sees both prefixes.
                    throw new Exception(_ResManager.GetString("String1", BLShared.CurrentUICulture) + e.Message);
                }

                Log.Instance.LogMsg("Changed directory.", Log.Level.Verbose);

                try
                {
                    m_filesize = ftp.GetFileSize(m_remoteFile);

                    // The bar is reset to a 0 to 100 range before any data moves; a failure of
                    // this callback is also reported as a size error.
                    m_DelegateSetupProgressBar(0, 100, 0);
                }
                catch (Exception e)
                {
                    throw new Exception(_ResManager.GetString("String2", BLShared.CurrentUICulture) + e.Message);
                }

                Log.Instance.LogMsg("Got remote filesize.", Log.Level.Verbose);

                // When chkRestart is true, the local file is opened for appending and its length
                // is checked against the remote size; otherwise the file is created or truncated
                // and the transfer starts from zero.
                if (chkRestart)
                {

                    // Restart from previous point
                    localFileStream = new FileStream(m_localFile, FileMode.Append, FileAccess.Write);

                    Log.Instance.LogMsg("restart, opened local filestream.", Log.Level.Verbose);

                    // A local file already as long as the remote one leaves nothing to resume, so
                    // the download fails with String3 instead of appending.
                    if (localFileStream.Length >= m_filesize)
                    {

                        Log.Instance.LogMsg(m_localFile + " is larger than the file on the server. No data was transferred...", Log.Level.Error);

                        throw new Exception(_ResManager.GetString("String3", BLShared.CurrentUICulture));
                    }
                    else
                    {

                        Log.Instance.LogMsg("Restarting at " + localFileStream.Length.ToString() + "...", Log.Level.Warning);
                    }

                }
                else
                {
                    // Start from beginning
                    localFileStream = new FileStream(m_localFile, FileMode.Create, FileAccess.Write);

                    Log.Instance.LogMsg("Opened local filestream.", Log.Level.Verbose);
                }

                Log.Instance.LogMsg("Downloading file " + m_remoteFile + "...", Log.Level.Verbose);

                // register for events 
                ftp.TransferProgress += new EventHandler<TransferProgressEventArgs>(ftp_TransferProgress);
                // Handlers are attached before GetFile so the first events are caught;
                // ftp_TransferComplete or Abort removes them again.
                ftp.TransferComplete += new EventHandler<TransferCompleteEventArgs>(ftp_TransferComplete);

                /// wait for the download to finish
                m_complete = false;
                m_BytesTransferred = 0;
                m_complete = false;

                try
                {
                    ftp.GetFile(m_remoteFile, localFileStream, false);
                }
                catch (FtpsException ex)
                {
                    // An FtpsException after Abort has set m_Aborted is expected and dropped, so
                    // an abort ends quietly; any other FtpsException is rethrown and wrapped by
                    // the outer catch.
                    if (m_Aborted == true)
                    {

                    }
                    else
                    {
                        throw ex;
                    }
                }

                // Keeps the UI responsive by pumping messages until ftp_TransferComplete sets
                // m_complete or Abort sets m_Aborted.
                while (m_complete == false && m_Aborted == false)
                {

                    System.Windows.Forms.Application.DoEvents();

                }                
                   
                // Compared with the size read before the transfer; an aborted or short download
                // leaves m_Success false.
                if (localFileStream.Length == m_filesize)
                {
                    Log.Instance.LogMsg(m_remoteFile + " downloaded successfully.", Log.Level.Verbose);

                    m_Success = true;                    
                }
                
            }
            catch (Exception err)
            {
                Log.Instance.LogMsg("ERROR:" + err.Message, Log.Level.Error);

                throw new Exception(_ResManager.GetString("String4", BLShared.CurrentUICulture) + err.Message);
            }
            finally
            {
                // Closing flushes written data and releases the local file whether or not the
                // transfer succeeded.
                if (localFileStream != null)
                {
                    // Close file stream
                    localFileStream.Close();
                }

                // A failing close is only logged, so it can't replace an exception already leaving
                // the try block.
                try
                {
                    // Close ftp connection
                    if (ftp != null && ftp.IsConnected == true)
                    {
                        ftp.Close();
                    }                    
                }
                catch (Exception e)
                {
                    Log.Instance.LogMsg("Could not succesfully close the FTP connection: " + e.Message, Log.Level.Error);
                }
            }
        }

        #endregion

        #region Private Event Methods

        /// <summary>
        /// TransferProgress callback function - tracks status of the file download.  This is always called when
        /// the file transfer progress changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ftp_TransferProgress(object sender, TransferProgressEventArgs e)
        {
            //if file transfer aborted, code enter to the handler
            if (m_Aborted == true)
            {
                // After Abort, late progress events change nothing.
                return;
            }

            // look at how much data has been transfered
            m_BytesTransferred = e.TotalBytesTransferred;

            // find out what percentage of the file has been downloaded				
            decimal percentage = (m_BytesTransferred / m_filesize) * 100;

            // call back to the form to update the file progress bar
            DownloadProgressChangedArgs args = new DownloadProgressChangedArgs(this.m_BytesTransferred, Convert.ToInt64(this.m_filesize));

            // The callback gets the running byte count and the size read before the transfer; the
            // DoEvents call after it lets the UI repaint during the transfer.
            this.m_DelegateUpdateProgressBar(args);

            //update UI
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// TransferComplete callback function - tracks the status of the file download.  This is called when
        /// the file transfer is complete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ftp_TransferComplete(object sender, TransferCompleteEventArgs e)
        {
            /// indicate transfer complete
            m_complete = true;

            // remove events
            ftp.TransferProgress -= new EventHandler<TransferProgressEventArgs>(ftp_TransferProgress);
            // Removing both handlers here keeps a later DownloadFile call, which adds them again,
            // from receiving each event twice.
            ftp.TransferComplete -= new EventHandler<TransferCompleteEventArgs>(ftp_TransferComplete);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets port 21, binary type so file bytes arrive unchanged, and active mode for data
        /// connections, then applies a proxy if one is configured.
        /// </summary>
        private void setProperties()
        {
            // setup properties
            ftp.Host = m_server;
            ftp.Port = Convert.ToInt32("21");
            ftp.FileTransferType = TransferType.Binary;
            ftp.DataTransferMode = TransferMode.Active;

            // check for and set a proxy
            UltraWave_Suite.SystemConfig.SysConfigBusinessLogic biz = new UltraWave_Suite.SystemConfig.SysConfigBusinessLogic();

            // A proxy is set only when the system configuration has one enabled; an unparsable
            // port such as abc falls back to 8080.
            if (biz.ProxySetting != null && biz.ProxySetting.ProxySettingsEnabled == true)
            {
                int port;
                try
                {
                    port = Convert.ToInt32(biz.ProxySetting.Port);
                }
                catch
                {
                    port = 8080;
                }

                // Create the Proxy Client with authentication
                ProxyClientFactory factory = new ProxyClientFactory();

                IProxyClient proxy;

                // Credentials go to the proxy only when authentication is enabled in the settings.
                if (biz.ProxySetting.AuthenticationEnabled == true)
                {
                    proxy = factory.CreateProxyClient(ProxyType.HttpConnect, biz.ProxySetting.Address, port, biz.ProxySetting.UserName, biz.ProxySetting.Password);
                }
                else
                {
                    proxy = factory.CreateProxyClient(ProxyType.HttpConnect, biz.ProxySetting.Address, port);
                }

                // assign a proxy object
                ftp.Proxy = proxy;
            }

        }

        #endregion

        /// <summary>
        /// True once Abort has been called on this object.
        /// </summary>
        public bool p_Abort
        {
            get { return m_Aborted; }
        }

        public bool p_Connected
        {
            get
            {
                return ftp.IsConnected;
            }
        }

        /// <summary>
        /// Reflects the completion event of the latest transfer.
        /// </summary>
        public bool p_Complete
        {
            get { return m_complete; }
        }

        /// <summary>
        /// True only when the last DownloadFile ended with the local length equal to the remote
        /// size.
        /// </summary>
        public bool p_Success
        {
            get { return m_Success; }
        }
        /// <summary>
        /// Passes through to the client's TCP timeout; DownloadFile sets it to 10000 before
        /// connecting, replacing any value set here earlier.
        /// </summary>
        public int p_Timeout
        {
            get
            {
                return ftp.TcpTimeout;
            }
            set
            {
                ftp.TcpTimeout = value;
            }
        }

        public override string ToString()
        {
            return "Host " + ftp.Host;
        }

        /// <summary>
        /// Sets m_Aborted first so the wait loop in DownloadFile and the progress handler stop,
        /// then aborts the client and detaches the handlers; any exception from these steps is
        /// ignored.
        /// </summary>
        public void Abort()
        {
            m_Aborted = true;
            try
            {
                ftp.Abort();
                ftp.TransferProgress -= new EventHandler<TransferProgressEventArgs>(ftp_TransferProgress);
                ftp.TransferComplete -= new EventHandler<TransferCompleteEventArgs>(ftp_TransferComplete);

            }
            catch (Exception e)
            {

            }
        }
        
    }
}
