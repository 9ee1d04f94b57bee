// Stand-in for FSM.DotNetSSH (Scp): copies single files to and from a host over SCP, handed on to SSH.NET's ScpClient.
using System.IO;
using Renci.SshNet;

namespace FSM.DotNetSSH
{
    public class Scp : SshBase
    {
        private ScpClient m_Client;

        /// <summary>Raised before a file moves (total bytes), while it moves and when it has arrived.</summary>
        public event FileTransferEvent OnTransferStart;
        public event FileTransferEvent OnTransferProgress;
        public event FileTransferEvent OnTransferEnd;

        public Scp(string host, string user, string password) : base(host, user, password)
        {
        }

        /// <summary>Throws when the host cannot be reached or refuses the login.</summary>
        public void Connect(int timeout)
        {
            Close();
            m_Client = Open(info => new ScpClient(info), timeout);
        }

        /// <summary>Uploads localPath to the remote file remotePath.</summary>
        public void To(string localPath, string remotePath)
        {
            FileInfo file = new FileInfo(localPath);
            int total = (int)file.Length;
            System.EventHandler<Renci.SshNet.Common.ScpUploadEventArgs> progress = (sender, e) => Raise(OnTransferProgress, localPath, remotePath, (int)e.Uploaded, total);
            Raise(OnTransferStart, localPath, remotePath, 0, total);
            m_Client.Uploading += progress;
            try
            {
                m_Client.Upload(file, remotePath);
            }
            finally
            {
                m_Client.Uploading -= progress;
            }
            Raise(OnTransferEnd, localPath, remotePath, total, total);
        }

        /// <summary>Downloads the remote file remotePath to localPath, replacing it.</summary>
        public void From(string remotePath, string localPath)
        {
            int total = 0;
            bool started = false;
            System.EventHandler<Renci.SshNet.Common.ScpDownloadEventArgs> progress = (sender, e) =>
            {
                total = (int)e.Size;
                if (!started)
                {
                    started = true;
                    Raise(OnTransferStart, remotePath, localPath, 0, total);
                }
                Raise(OnTransferProgress, remotePath, localPath, (int)e.Downloaded, total);
            };
            m_Client.Downloading += progress;
            try
            {
                m_Client.Download(remotePath, new FileInfo(localPath));
            }
            finally
            {
                m_Client.Downloading -= progress;
            }
            if (!started)
                Raise(OnTransferStart, remotePath, localPath, 0, 0);
            Raise(OnTransferEnd, remotePath, localPath, total, total);
        }

        private static void Raise(FileTransferEvent handler, string src, string dst, int transferred, int total)
        {
            if (handler != null)
                handler(src, dst, transferred, total, string.Empty);
        }

        public void Close()
        {
            if (m_Client == null)
                return;
            if (m_Client.IsConnected)
                m_Client.Disconnect();
            m_Client.Dispose();
            m_Client = null;
        }
    }
}
