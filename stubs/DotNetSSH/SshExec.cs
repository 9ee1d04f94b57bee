// Stand-in for FSM.DotNetSSH (SshExec): runs shell commands on a host, handed on to SSH.NET's SshClient.
using Renci.SshNet;

namespace FSM.DotNetSSH
{
    public class SshExec : SshBase
    {
        private SshClient m_Client;

        public SshExec(string host, string user, string password) : base(host, user, password)
        {
        }

        /// <summary>Throws when the host cannot be reached or refuses the login.</summary>
        public void Connect(int timeout)
        {
            Close();
            m_Client = Open(info => new SshClient(info), timeout);
        }

        /// <summary>Runs command in the remote shell and waits for it; returns its exit status.</summary>
        public int RunCommand(string command, ref string stdOut, ref string stdErr)
        {
            using (SshCommand cmd = m_Client.RunCommand(command))
            {
                stdOut = cmd.Result;
                stdErr = cmd.Error;
                return cmd.ExitStatus;
            }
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
