// Stand-in for FSM.DotNetSSH (FileTransferEvent): callback of a file transfer or remote command step.
namespace FSM.DotNetSSH
{
    public delegate void FileTransferEvent(string src, string dst, int transferredBytes, int totalBytes, string message);
}
