// Stand-in for FSM.DotNetSSH (jsch.JSch): creates SSH sessions.
namespace FSM.DotNetSSH.jsch
{
    public class JSch
    {
        public Session getSession(string user, string host, int port = 22)
        {
            return new Session(user, host, port);
        }
    }
}
