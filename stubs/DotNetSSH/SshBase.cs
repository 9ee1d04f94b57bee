// Stand-in for FSM.DotNetSSH (SshBase): host, login and connect timeout shared by Scp and SshExec.
using System;
using Renci.SshNet;

namespace FSM.DotNetSSH
{
    public abstract class SshBase
    {
        protected readonly string m_Host;
        protected readonly string m_User;
        protected readonly string m_Password;

        protected SshBase(string host, string user, string password)
        {
            m_Host = host;
            m_User = user;
            m_Password = password;
        }

        /// <summary>Port 22; the device has no known-hosts file, so its host key is taken as it comes.</summary>
        internal T Open<T>(Func<ConnectionInfo, T> create, int timeout) where T : BaseClient
        {
            ConnectionInfo info = new ConnectionInfo(m_Host, 22, m_User, new PasswordAuthenticationMethod(m_User, m_Password ?? string.Empty));
            if (timeout > 0)
                info.Timeout = TimeSpan.FromMilliseconds(timeout);
            T client = create(info);
            client.HostKeyReceived += (sender, e) => e.CanTrust = true;
            client.Connect();
            return client;
        }
    }
}
