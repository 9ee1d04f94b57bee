// Stand-in for Starksoft.Aspen.Ftps (Starksoft Aspen library): FtpsClient and its types, over the framework's FtpWebRequest.
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Starksoft.Aspen.Proxy;

namespace Starksoft.Aspen.Ftps
{
    public enum TransferType { Binary }

    public enum TransferMode { Active, Passive }

    public class FtpsException : Exception
    {
        public FtpsException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }

    public class TransferProgressEventArgs : EventArgs
    {
        public TransferProgressEventArgs(long totalBytesTransferred, int percentComplete)
        {
            TotalBytesTransferred = totalBytesTransferred;
            PercentComplete = percentComplete;
        }
        public long TotalBytesTransferred { get; private set; }
        /// <summary>0 while the server has not told the size.</summary>
        public int PercentComplete { get; private set; }
    }

    public class TransferCompleteEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Each command is one FtpWebRequest on its own control connection; Open checks the login and
    /// ChangeDirectory the directory, and later commands run in that directory. Plain FTP: the callers
    /// ask for no TLS.
    /// </summary>
    public class FtpsClient
    {
        private NetworkCredential credentials;
        private string directory = "/";
        private FtpWebRequest current;
        private volatile bool aborted;

        public string Host { get; set; }
        public int Port { get; set; } = 21;
        public TransferType FileTransferType { get; set; }
        public TransferMode DataTransferMode { get; set; } = TransferMode.Passive;
        /// <summary>Milliseconds a connection or a read may take.</summary>
        public int TcpTimeout { get; set; } = 30000;
        public IProxyClient Proxy { get; set; }
        public bool IsConnected { get; private set; }

        public event EventHandler<TransferProgressEventArgs> TransferProgress;
        public event EventHandler<TransferCompleteEventArgs> TransferComplete;

        public void Open(string user, string password)
        {
            credentials = new NetworkCredential(user, password);
            directory = "/";
            Run("", WebRequestMethods.Ftp.PrintWorkingDirectory).Close();
            IsConnected = true;
        }

        public void Close()
        {
            IsConnected = false;
        }

        /// <summary>Stops a running GetFile, which then throws FtpsException.</summary>
        public void Abort()
        {
            aborted = true;
            FtpWebRequest request = current;
            if (request != null)
                request.Abort();
        }

        public void ChangeDirectory(string path)
        {
            string target = Regex.Replace((path.StartsWith("/") ? "" : directory) + path + "/", "/+", "/");
            Run(target, WebRequestMethods.Ftp.ListDirectory).Close();
            directory = target;
        }

        public long GetFileSize(string path)
        {
            using (FtpWebResponse response = Run(path, WebRequestMethods.Ftp.GetFileSize))
                return response.ContentLength;
        }

        /// <summary>Downloads into the stream; with restart, from the stream's position on. Raises TransferProgress per block and TransferComplete at the end.</summary>
        public void GetFile(string remotePath, Stream output, bool restart)
        {
            aborted = false;
            long done = 0;
            using (FtpWebResponse response = Run(remotePath, WebRequestMethods.Ftp.DownloadFile, restart ? output.Position : 0))
            using (Stream input = response.GetResponseStream())
            {
                long size = response.ContentLength;
                byte[] buffer = new byte[32768];
                int n;
                while ((n = Read(input, buffer)) > 0)
                {
                    output.Write(buffer, 0, n);
                    done += n;
                    if (TransferProgress != null)
                        TransferProgress(this, new TransferProgressEventArgs(done, size > 0 ? (int)(done * 100 / size) : 0));
                    if (aborted)
                        throw new FtpsException("The transfer was aborted.");
                }
            }
            if (TransferComplete != null)
                TransferComplete(this, new TransferCompleteEventArgs());
        }

        private int Read(Stream input, byte[] buffer)
        {
            try
            {
                return input.Read(buffer, 0, buffer.Length);
            }
            catch (Exception ex)
            {
                throw new FtpsException(aborted ? "The transfer was aborted." : ex.Message, ex);
            }
        }

        private FtpWebResponse Run(string path, string method, long offset = 0)
        {
            string target = path.StartsWith("/") ? path : directory + path;
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new UriBuilder("ftp", Host, Port, target).Uri);
            request.Method = method;
            request.Credentials = credentials;
            request.UseBinary = FileTransferType == TransferType.Binary;
            request.UsePassive = DataTransferMode == TransferMode.Passive;
            request.KeepAlive = false;
            request.Timeout = TcpTimeout;
            request.ReadWriteTimeout = TcpTimeout;
            request.ContentOffset = offset;
            HttpProxyClient proxy = Proxy as HttpProxyClient;
            request.Proxy = proxy == null ? null : proxy.Proxy;
            current = request;
            try
            {
                return (FtpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                throw new FtpsException(ex.Message, ex);
            }
        }
    }
}
