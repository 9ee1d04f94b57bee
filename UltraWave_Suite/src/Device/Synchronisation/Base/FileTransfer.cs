/*
 * Queues device tasks through the Add methods and replays them in Run, which hands each one to
 * RunTask. RunTask sends it either down the SSH path (OpenExec, OpenScp, Shell) or down the
 * transfer-service path (Download, Upload, Copy, Process, Command), which talks through Exchange.
 * Each connection is opened on first use, reused by later tasks, and closed only by Disconnect.
 * Disconnect runs at the end of Run and of each direct request. All progress goes through
 * ProcessInfo and the Transfer* methods to the form, by BeginInvoke, and to the optional
 * callbacks. The static clock flag is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using FSM.DotNetSSH;
using GARRALIA.SharedClasses.Enums;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Device.Synchronisation.Base
{
    /// <summary>
    /// Queue of transfer tasks for one device, run in the order added by Run on the TransferForm's
    /// worker thread. The *Scp tasks go by SSH: files by SCP, commands through the remote shell.
    /// The other tasks go as the framed messages of Messages over a TCP connection to the
    /// device's transfer service (Protocol.PORT). The first failing task ends the run, and the
    /// run reports false.
    /// </summary>
    public class FileTransfer
    {
        /// <summary>
        /// Connect and socket read timeout, in milliseconds.
        /// </summary>
        private const int TIMEOUT = 10000;

        /// <summary>
        /// Set by SetTimeDate340. The device clock is set by the next run, in any FileTransfer, that
        /// connects by SSH.
        /// </summary>
        private static bool s_SetTimeDatePending = false;

        /// <summary>
        /// Polled with WaitOne(0) before each task, so a stop never waits and never interrupts a
        /// task already running.
        /// </summary>
        private ManualResetEvent m_EventStopThread;
        /// <summary>
        /// Set in Run's finally block, after the connections are closed, whether the run succeeded
        /// or not.
        /// </summary>
        private ManualResetEvent m_EventThreadStopped;
        /// <summary>
        /// Called on the worker thread, both for transfer-service transfers and, through OpenScp's
        /// handlers, for SCP transfers.
        /// </summary>
        private FileTransferEvent m_OnTransferStart;
        private FileTransferEvent m_OnTransferProgress;
        private FileTransferEvent m_OnTransferEnd;
        /// <summary>
        /// Touched only through BeginInvoke once its handle exists, so the worker thread never
        /// blocks on the UI.
        /// </summary>
        private TransferForm m_Form;
        private string m_RemoteIP;
        /// <summary>
        /// Run leaves the list as it is, so a second Run repeats every task unless ClearFiles is
        /// called first.
        /// </summary>
        private List<TransferInfo> m_Tasks = new List<TransferInfo>();
        private Messages m_Messages = new Messages();
        /// <summary>
        /// m_Exec, m_Scp and m_Socket are null until first use; Disconnect sets them back to null
        /// so that the next use reconnects.
        /// </summary>
        private SshExec m_Exec;
        private Scp m_Scp;
        private TcpClient m_Socket;

        /// <summary>
        /// The transfer events and the form may be null. The login is the one of the connected
        /// device family.
        /// </summary>
        public FileTransfer(ManualResetEvent eventStopThread, ManualResetEvent eventThreadStopped,
            FileTransferEvent remoteHostActionStart, FileTransferEvent remoteHostActionProgress, FileTransferEvent remoteHostActionEnd,
            TransferForm form, string remoteIP)
        {
            m_EventStopThread = eventStopThread;
            m_EventThreadStopped = eventThreadStopped;
            m_OnTransferStart = remoteHostActionStart;
            m_OnTransferProgress = remoteHostActionProgress;
            m_OnTransferEnd = remoteHostActionEnd;
            m_Form = form;
            m_RemoteIP = remoteIP;

            // Any connected type other than the two below, including none, falls back to the
            // GARRALIA2xx login.
            DeviceFamilyType family = DeviceFamilyType.GARRALIA2xx;
            if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
                family = DeviceFamilyType.GARRALIA340;
            else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIARapsodyBox)
                family = DeviceFamilyType.RAPSODYBOX;
            // The login is read once here; setting p_user or p_password later affects only
            // connections opened after that.
            p_user = GARRALIA.SharedClasses.Helpers.Utils.GetDeviceUser(family);
            p_password = GARRALIA.SharedClasses.Helpers.Utils.GetDevicePwd(family);
        }

        #region Public properties
        public string p_user { get; set; }
        public string p_password { get; set; }
        #endregion

        #region Task list
        public void AddDownloadFile(string localfile, string remotefile)
        {
            AddTask(localfile, remotefile, TransferInfo.Direction.Download, false);
        }
        public void AddDownloadScpFile(string localfile, string remotefile)
        {
            AddTask(localfile, remotefile, TransferInfo.Direction.DownloadScp, false);
        }
        public void AddUploadFile(string localfile, string remotefile)
        {
            AddTask(localfile, remotefile, TransferInfo.Direction.Upload, false);
        }
        public void AddUploadScpFile(string localfile, string remotefile)
        {
            AddTask(localfile, remotefile, TransferInfo.Direction.UploadScp, false);
        }
        /// <summary>
        /// Starts a program on the device.
        /// </summary>
        public void AddProcess(string processName)
        {
            // The program name travels in the remote path; the local path stays empty and is not
            // used.
            AddTask(string.Empty, processName, TransferInfo.Direction.Process, false);
        }
        /// <summary>
        /// Starts a program on the device and leaves it running.
        /// </summary>
        public void AddProcessScp(string processName)
        {
            // The true flag makes Shell wrap the command in nohup and '&', so the task does not
            // wait for the program.
            AddTask(string.Empty, processName, TransferInfo.Direction.ProcessScp, true);
        }
        /// <summary>
        /// Copies a file on the device from the first path to the second.
        /// </summary>
        public void AddCopyTask(string localfile, string remotefile)
        {
            // Both paths are on the device; localfile is sent as the source and remotefile as the
            // target.
            AddTask(localfile, remotefile, TransferInfo.Direction.Copy, false);
        }
        public void AddCopyScpTask(string localfile, string remotefile)
        {
            AddTask(localfile, remotefile, TransferInfo.Direction.CopyScp, false);
        }
        public void AddCommand(string commandString)
        {
            AddTask(string.Empty, commandString, TransferInfo.Direction.Command, false);
        }
        /// <summary>
        /// A command run in the background is not waited for, and its outcome is not checked.
        /// </summary>
        public void AddCommandScp(string commandString, bool runInBackground)
        {
            AddTask(string.Empty, commandString, TransferInfo.Direction.CommandScp, runInBackground);
        }
        public void AddSystemCommandScp(string commandString, bool runInBackground)
        {
            AddTask(string.Empty, commandString, TransferInfo.Direction.SystemCommandScp, runInBackground);
        }
        public void ClearFiles()
        {
            m_Tasks.Clear();
        }
        private void AddTask(string localPath, string remotePath, TransferInfo.Direction direction, bool runInBackground)
        {
            // The size starts at 0; Download and Upload fill it in once the device or the local
            // file reports it.
            m_Tasks.Add(new TransferInfo(localPath, remotePath, 0, direction, runInBackground));
        }
        #endregion

        #region Direct requests
        /// <summary>
        /// Asks the device by SSH whether the file (or folder) exists. An unreachable device counts
        /// as no.
        /// </summary>
        public bool FileExistsOnLinux(string fileName)
        {
            // A session of its own, separate from m_Exec, so this check neither reuses nor closes
            // a Run connection.
            SshExec exec = new SshExec(m_RemoteIP, p_user, p_password);
            try
            {
                string output = string.Empty;
                string error = string.Empty;
                exec.Connect(TIMEOUT);
                // test -e exits 0 only when the path exists; any other status, for example 1,
                // counts as absent.
                return exec.RunCommand("test -e " + Quote(fileName), ref output, ref error) == 0;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Could not check " + fileName + " on " + m_RemoteIP + ": " + ex.Message, Log.Level.Warning);
                return false;
            }
            finally
            {
                exec.Close();
            }
        }

        /// <summary>
        /// Sets the device clock to this computer's local time at once, through the transfer
        /// service. A failure is logged only: the transfer that follows does not depend on it.
        /// </summary>
        public void SetTimeDate()
        {
            try
            {
                // Thirteen bytes: the fixed part that NewMessage adds to a name's length, with no
                // name here.
                byte[] message = new byte[13];
                int length;
                m_Messages.CreateSetTimeDateMessage(DateTime.Now, ref message, out length);
                Exchange(message, length, m_Messages.HandleTimeAckMessage);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Could not set the time of " + m_RemoteIP + ": " + ex.Message, Log.Level.Error);
            }
            finally
            {
                // Disconnect closes this socket and also any SSH sessions still open on this
                // instance.
                Disconnect();
            }
        }

        /// <summary>
        /// The GARRALIA340 clock is set by SSH, so it is left to the next run that connects.
        /// </summary>
        public void SetTimeDate340()
        {
            // The flag is static, so the first OpenExec in any instance uses it and clears it.
            s_SetTimeDatePending = true;
        }

        /// <summary>
        /// Sends the PEM key to the device: first its size, then the key. The device answers with a
        /// code (0 = accepted) and a text. Throws when the device cannot be reached or the
        /// messages are refused.
        /// </summary>
        public void UploadKey(byte[] key, ref string reply, ref int result)
        {
            // With no catch block, failures reach the caller, but the socket is still closed.
            try
            {
                byte[] message = null;
                int length;
                m_Messages.CreateKeySizeUploadMessage(key.Length, ref message, out length);
                Exchange(message, length, m_Messages.HandleKeySizeUploadReply);

                m_Messages.CreateKeyUploadMessage(key, ref message, out length);
                // A lambda cannot capture ref parameters, so the values go through locals. They
                // are copied back only if both exchanges succeed; otherwise reply and result are
                // left untouched.
                string text = reply;
                int code = result;
                Exchange(message, length, (data, size) => m_Messages.HandleKeyReplyMessage(ref text, ref code, data, size));
                reply = text;
                result = code;
            }
            finally
            {
                Disconnect();
            }
        }
        #endregion

        #region Run
        /// <summary>
        /// Runs the queued tasks in order until one fails or the stop event is set, then tells the
        /// form the result and that the thread has finished. The queue stays as it is.
        /// </summary>
        public bool Run()
        {
            // Starts true, so an empty queue reports success.
            bool result = true;
            try
            {
                for (int i = 0; i < m_Tasks.Count; i++)
                {
                    if (m_EventStopThread != null && m_EventStopThread.WaitOne(0))
                    {
                        result = false;
                        break;
                    }
                    // Any exception from a task skips every remaining task and lands in the catch
                    // block below.
                    RunTask(m_Tasks[i]);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Transfer with " + m_RemoteIP + " failed: " + ex.Message, Log.Level.Error);
                result = false;
            }
            finally
            {
                // Connections are released before the stopped event is set, so a waiting thread
                // sees them closed.
                Disconnect();
                if (m_EventThreadStopped != null)
                    m_EventThreadStopped.Set();
                if (m_Form != null)
                {
                    // Set even without a window handle, and before BeginInvoke, so the finish
                    // delegate reads the final value.
                    m_Form.p_result = result;
                    if (m_Form.IsHandleCreated)
                        m_Form.BeginInvoke(m_Form.m_DelegateThreadFinished);
                }
            }
            return result;
        }

        /// <summary>
        /// A direction without a case does nothing and counts as success.
        /// </summary>
        private void RunTask(TransferInfo task)
        {
            switch (task.p_direction)
            {
                case TransferInfo.Direction.DownloadScp:
                    ProcessInfo(task.p_remotePath + " -> " + task.p_localPath);
                    // OpenScp connects on the first SCP task; later SCP tasks reuse the same
                    // session.
                    OpenScp().From(task.p_remotePath, task.p_localPath);
                    break;
                case TransferInfo.Direction.UploadScp:
                    ProcessInfo(task.p_localPath + " -> " + task.p_remotePath);
                    OpenScp().To(task.p_localPath, task.p_remotePath);
                    break;
                case TransferInfo.Direction.CopyScp:
                    // Runs cp on the device with both paths quoted, in the foreground, so a
                    // nonzero exit fails the task.
                    Shell("cp " + Quote(task.p_localPath) + " " + Quote(task.p_remotePath), false);
                    break;
                case TransferInfo.Direction.ProcessScp:
                case TransferInfo.Direction.CommandScp:
                case TransferInfo.Direction.SystemCommandScp:
                    // The command is passed as written, unquoted, so the remote shell interprets
                    // it.
                    Shell(task.p_remotePath, task.p_runInBackground);
                    break;
                case TransferInfo.Direction.Download:
                    Download(task);
                    break;
                case TransferInfo.Direction.Upload:
                    Upload(task);
                    break;
                case TransferInfo.Direction.Copy:
                    Copy(task);
                    break;
                case TransferInfo.Direction.Process:
                    Process(task);
                    break;
                case TransferInfo.Direction.Command:
                    Command(task);
                    break;
            }
        }
        #endregion

        #region SSH
        private SshExec OpenExec()
        {
            if (m_Exec == null)
            {
                m_Exec = new SshExec(m_RemoteIP, p_user, p_password);
                m_Exec.Connect(TIMEOUT);
                // The flag is cleared before Shell runs. Shell calls OpenExec again and finds
                // m_Exec already set, so there is no recursion, and a failed date command is not
                // retried by later connections.
                if (s_SetTimeDatePending)
                {
                    s_SetTimeDatePending = false;
                    // Sends local time as yyyy-MM-dd HH:mm:ss, quoted as one argument. A nonzero
                    // exit throws out of OpenExec and fails the task that needed the connection.
                    Shell("date -s " + Quote(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), false);
                }
            }
            return m_Exec;
        }

        private Scp OpenScp()
        {
            if (m_Scp == null)
            {
                // If the clock is pending, the SSH exec session is opened first, so the clock is
                // set before the first SCP transfer.
                if (s_SetTimeDatePending)
                    OpenExec();
                m_Scp = new Scp(m_RemoteIP, p_user, p_password);
                // The handlers are attached before Connect, so SCP progress goes through the same
                // reporting methods as service transfers.
                m_Scp.OnTransferStart += new FileTransferEvent(TransferStart);
                m_Scp.OnTransferProgress += new FileTransferEvent(TransferProgress);
                m_Scp.OnTransferEnd += new FileTransferEvent(TransferEnd);
                m_Scp.Connect(TIMEOUT);
            }
            return m_Scp;
        }

        /// <summary>
        /// Runs a command in the device shell and fails on a nonzero exit status. A background
        /// command is detached from the session and not waited for.
        /// </summary>
        private void Shell(string command, bool runInBackground)
        {
            ProcessInfo(command);
            string output = string.Empty;
            string error = string.Empty;
            // In the background case, output is discarded and '&' returns at once. The status
            // checked below is then only that of starting the command, not of the command itself.
            string line = runInBackground ? "nohup " + command + " > /dev/null 2>&1 &" : command;
            int status = OpenExec().RunCommand(line, ref output, ref error);
            if (status != 0)
            {
                // The message holds the command as given, without the nohup wrapper, plus the
                // trimmed stderr.
                throw new Exception(string.Format("'{0}' ended with {1}: {2}", command, status, error.Trim()));
            }
        }

        /// <summary>
        /// Single-quotes a path or argument for the remote shell.
        /// </summary>
        private static string Quote(string text)
        {
            // Closes the quote, escapes the quote and reopens it: the input it's becomes
            // 'it'\''s'.
            return "'" + text.Replace("'", "'\\''") + "'";
        }
        #endregion

        #region Transfer service
        /// <summary>
        /// Fetches the remote file: request, file name, size, then the raw bytes.
        /// </summary>
        private void Download(TransferInfo task)
        {
            ProcessInfo(task.p_remotePath + " -> " + task.p_localPath);
            // Sized from the remote path, which is the longest name any of the download messages
            // carries.
            byte[] message = NewMessage(task.p_remotePath);
            int length;
            int fileLength = 0;
            m_Messages.CreateDownloadFileMessage(ref message, out length);
            Exchange(message, length, m_Messages.HandleDownloadFileAckMessage);
            m_Messages.CreateDownloadFileNameMessage(task.p_remotePath, ref message, out length);
            Exchange(message, length, m_Messages.HandleDownloadFileNameReplyMessage);
            m_Messages.CreateDownloadFileSizeRequestMessage(ref message, out length);
            // The handler assigns fileLength through its out parameter; the lambda writes into the
            // captured local.
            Exchange(message, length, (data, size) => m_Messages.HandleDownloadFileSizeReplyMessage(data, size, out fileLength));
            task.p_filesize = fileLength;

            m_Messages.CreateDownloadStartTransferMessage(ref message, out length);
            NetworkStream stream = OpenSocket();
            // Written directly, without Exchange: no reply frame is read, and the raw file bytes
            // follow on the same stream.
            stream.Write(message, 0, length);

            TransferStart(task.p_remotePath, task.p_localPath, 0, fileLength, string.Empty);
            // FileMode.Create replaces an existing local file. A zero size leaves it empty.
            using (FileStream file = new FileStream(task.p_localPath, FileMode.Create, FileAccess.Write))
            {
                byte[] buffer = new byte[8192];
                int done = 0;
                while (done < fileLength)
                {
                    // The read is capped at the bytes still due, so nothing past the file is
                    // consumed. For a 20000-byte file the reads are at most 8192, 8192 and 3616.
                    // If the device closes early, Read throws and the local file keeps what was
                    // written.
                    int count = Read(stream, buffer, 0, Math.Min(buffer.Length, fileLength - done));
                    file.Write(buffer, 0, count);
                    done += count;
                    TransferProgress(task.p_remotePath, task.p_localPath, done, fileLength, string.Empty);
                }
            }
            TransferEnd(task.p_remotePath, task.p_localPath, fileLength, fileLength, string.Empty);
        }

        /// <summary>
        /// Sends the local file: request, remote name, size, the raw bytes, then the request to
        /// store the received file.
        /// </summary>
        private void Upload(TransferInfo task)
        {
            ProcessInfo(task.p_localPath + " -> " + task.p_remotePath);
            byte[] message = NewMessage(task.p_remotePath);
            int length;
            long fileSize;
            m_Messages.CreateFileUploadMessage(ref message, out length);
            Exchange(message, length, m_Messages.HandleFileUploadAckMessage);
            m_Messages.CreateFileNameAckMessage(task.p_remotePath, ref message, out length);
            Exchange(message, length, m_Messages.HandleFileNameAckMessage);
            // The size comes from the local file here and is then sent to the device.
            m_Messages.CreateFileSizeMessage(task.p_localPath, ref message, out length, out fileSize);
            Exchange(message, length, m_Messages.HandleFileSizeAckMessage);
            task.p_filesize = (int)fileSize;

            NetworkStream stream = OpenSocket();
            TransferStart(task.p_localPath, task.p_remotePath, 0, task.p_filesize, string.Empty);
            using (FileStream file = new FileStream(task.p_localPath, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[8192];
                int done = 0;
                int count;
                // The raw bytes are sent until the local file ends, with no reply between chunks;
                // the device knows the count from the size message.
                while ((count = file.Read(buffer, 0, buffer.Length)) > 0)
                {
                    stream.Write(buffer, 0, count);
                    done += count;
                    TransferProgress(task.p_localPath, task.p_remotePath, done, task.p_filesize, string.Empty);
                }
            }
            // Sent only after all bytes are written; this is the request for the device to store
            // the received data.
            m_Messages.CreateFileCopyMessage(ref message, out length);
            Exchange(message, length, m_Messages.HandleFileCopyAckMessage);
            TransferEnd(task.p_localPath, task.p_remotePath, task.p_filesize, task.p_filesize, string.Empty);
        }

        private void Copy(TransferInfo task)
        {
            ProcessInfo(task.p_localPath + " -> " + task.p_remotePath);
            // Sized from both paths together, so the larger of the two name messages fits.
            byte[] message = NewMessage(task.p_localPath + task.p_remotePath);
            int length;
            m_Messages.CreateCopyCmdMessage(ref message, out length);
            Exchange(message, length, m_Messages.HandleCopyCmdAckMessage);
            m_Messages.CreateSourceFileMessage(task.p_localPath, ref message, out length);
            Exchange(message, length, m_Messages.HandleSourceFileAckMessage);
            m_Messages.CreateTargetFileMessage(task.p_remotePath, ref message, out length);
            Exchange(message, length, m_Messages.HandleTargetFileAckMessage);
        }

        private void Process(TransferInfo task)
        {
            ProcessInfo(task.p_remotePath);
            byte[] message = NewMessage(task.p_remotePath);
            int length;
            m_Messages.CreateProcessRequestMessage(ref message, out length);
            Exchange(message, length, m_Messages.HandleProcessRequestAckMessage);
            // The same name message as in Upload, here carrying the program name.
            m_Messages.CreateFileNameAckMessage(task.p_remotePath, ref message, out length);
            Exchange(message, length, m_Messages.HandleFileNameAckMessage);
        }

        private void Command(TransferInfo task)
        {
            ProcessInfo(task.p_remotePath);
            byte[] message = NewMessage(task.p_remotePath);
            int length;
            m_Messages.CreateRunCmdRequestMessage(ref message, out length);
            Exchange(message, length, m_Messages.HandleRunCmdRequestAckMessage);
            m_Messages.CreateRunCmdMessage(task.p_remotePath, ref message, out length);
            Exchange(message, length, m_Messages.HandleRunCmdAckMessage);
        }

        /// <summary>
        /// A buffer big enough for every message, including one carrying name.
        /// </summary>
        private static byte[] NewMessage(string name)
        {
            // For example, the name "abc" gives a 16-byte buffer.
            return new byte[name.Length + 13];
        }

        private NetworkStream OpenSocket()
        {
            if (m_Socket == null)
            {
                m_Socket = new TcpClient();
                // These timeouts apply to each stream Read and Write, so a device silent for 10 s
                // makes the exchange throw.
                m_Socket.SendTimeout = TIMEOUT;
                m_Socket.ReceiveTimeout = TIMEOUT;
                // Wait bounds the connect attempt to TIMEOUT; a connect that does not finish in
                // time throws.
                if (!m_Socket.ConnectAsync(m_RemoteIP, Protocol.PORT).Wait(TIMEOUT))
                {
                    throw new TimeoutException("No transfer service on " + m_RemoteIP);
                }
            }
            return m_Socket.GetStream();
        }

        /// <summary>
        /// Sends a message and reads the reply frame, which check (a Messages handler) must accept
        /// with 0.
        /// </summary>
        private void Exchange(byte[] message, int length, Func<byte[], int, int> check)
        {
            NetworkStream stream = OpenSocket();
            stream.Write(message, 0, length);

            byte[] header = new byte[3];
            ReadAll(stream, header, 0, 3);
            // Big-endian length of the whole frame, header included; bytes 00 06 give 6.
            int frameLength = (header[1] << 8) | header[2];
            // Six bytes is the least that can hold STX, two length bytes, the type, one status
            // byte and ETX.
            if (header[0] != Protocol.STX || frameLength < 6)
            {
                throw new IOException("Bad reply frame from " + m_RemoteIP);
            }
            byte[] reply = new byte[frameLength];
            // The header is copied in front of the body so that the handler gets the frame from
            // STX onward.
            Array.Copy(header, reply, 3);
            ReadAll(stream, reply, 3, frameLength - 3);

            int ret = check(reply, reply.Length);
            if (ret != 0)
            {
                // message[3] is the request's type byte, the first byte after STX and the two
                // length bytes.
                throw new IOException(string.Format("Message 0x{0:X2} refused by {1}: {2}", message[3], m_RemoteIP, ret));
            }
        }

        private void ReadAll(NetworkStream stream, byte[] buffer, int offset, int count)
        {
            // NetworkStream.Read may return fewer bytes than asked, so the loop repeats until
            // count is met.
            while (count > 0)
            {
                int read = Read(stream, buffer, offset, count);
                offset += read;
                count -= read;
            }
        }

        private int Read(NetworkStream stream, byte[] buffer, int offset, int count)
        {
            int read = stream.Read(buffer, offset, count);
            // A zero return means the peer closed the connection; throwing here keeps the read
            // loops from spinning forever.
            if (read == 0)
            {
                throw new IOException("Connection closed by " + m_RemoteIP);
            }
            return read;
        }
        #endregion

        #region Reporting
        private void Disconnect()
        {
            if (m_Scp != null)
                m_Scp.Close();
            if (m_Exec != null)
                m_Exec.Close();
            if (m_Socket != null)
                m_Socket.Close();
            // Nulling the fields makes the next OpenExec, OpenScp or OpenSocket connect again.
            m_Scp = null;
            m_Exec = null;
            m_Socket = null;
        }

        private void ProcessInfo(string text)
        {
            // Without a form, or before its handle exists, the text goes to the log instead.
            if (m_Form != null && m_Form.IsHandleCreated)
                m_Form.BeginInvoke(m_Form.m_DelegateProcessInfo, text);
            else
                Log.Instance.LogMsg(text, Log.Level.Verbose);
        }

        private void TransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            if (m_Form != null && m_Form.IsHandleCreated)
                m_Form.BeginInvoke(m_Form.m_DelegateSetupProgressBar, 0, Math.Max(totalBytes, 1), 0);
            if (m_OnTransferStart != null)
                m_OnTransferStart(src, dst, transferredBytes, totalBytes, message);
        }

        private void TransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            if (m_Form != null && m_Form.IsHandleCreated)
                m_Form.BeginInvoke(m_Form.m_DelegateUpdateProgressBar, Math.Min(transferredBytes, Math.Max(totalBytes, 1)));
            if (m_OnTransferProgress != null)
                m_OnTransferProgress(src, dst, transferredBytes, totalBytes, message);
        }

        private void TransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            // Only the callback is told; the form's progress bar is left as it stands.
            if (m_OnTransferEnd != null)
                m_OnTransferEnd(src, dst, transferredBytes, totalBytes, message);
        }
        #endregion
    }
}
