// Stand-in for FSM.DotNetSSH (jsch.Session): a password SSH session, handed on to SSH.NET's SshClient.
using System;
using Renci.SshNet;

namespace FSM.DotNetSSH.jsch
{
    public class Session
    {
        private readonly string _User;
        private readonly string _Host;
        private readonly int _Port;
        private string _Password;
        private bool _TrustAnyHostKey;
        private SshClient _Client;

        internal Session(string user, string host, int port)
        {
            _User = user;
            _Host = host;
            _Port = port;
        }

        // There is no known-hosts file: only StrictHostKeyChecking=no lets a host key be trusted.
        public void setConfig(java.util.Hashtable config)
        {
            string strict;
            _TrustAnyHostKey = config.Values.TryGetValue("StrictHostKeyChecking", out strict) && strict == "no";
        }

        public void setPassword(string password)
        {
            _Password = password;
        }

        /// <summary>Opens the session; throws when the host cannot be reached or refuses the login.</summary>
        public void connect(int timeout)
        {
            ConnectionInfo info = new ConnectionInfo(_Host, _Port, _User, new PasswordAuthenticationMethod(_User, _Password ?? string.Empty));
            if (timeout > 0)
                info.Timeout = TimeSpan.FromMilliseconds(timeout);
            disconnect();
            _Client = new SshClient(info);
            _Client.HostKeyReceived += (sender, e) => e.CanTrust = _TrustAnyHostKey;
            _Client.Connect();
        }

        public bool isConnected()
        {
            return _Client != null && _Client.IsConnected;
        }

        public void disconnect()
        {
            if (_Client == null)
                return;
            if (_Client.IsConnected)
                _Client.Disconnect();
            _Client.Dispose();
            _Client = null;
        }
    }
}
