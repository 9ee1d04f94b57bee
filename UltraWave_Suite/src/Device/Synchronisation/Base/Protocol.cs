namespace UltraWave_Suite.Device.Synchronisation.Base
{
    /// <summary>
    /// Byte values of the framed messages that Messages builds and checks. A frame is STX, a two
    /// byte big-endian length, a type byte, the payload and ETX. Each request type is even and its
    /// reply is the next odd value; TYPE_RUNCMD (0x52) is answered by 0x53 (83), which
    /// HandleRunCmdAckMessage checks as a literal. The key upload types 0x76 to 0x79 stay in
    /// Messages.
    /// </summary>
    static class Protocol
    {
        /// <summary>
        /// TCP port of the transfer service on the device, for the tasks that do not go by SSH.
        /// </summary>
        public const int PORT = 5000;

        public const byte STX = 0x02;
        public const byte ETX = 0x03;
        /// <summary>
        /// Status byte of a positive reply. It must be 0: the replies compare their high length
        /// byte, which is 0 for a 6-byte frame, with OK as well.
        /// </summary>
        public const byte OK = 0x00;

        public const byte TYPE_COPYREQUEST = 0x40;
        public const byte TYPE_COPYREPLY = 0x41;
        public const byte TYPE_PROCESSREQUEST = 0x42;
        public const byte TYPE_PROCESSREPLY = 0x43;
        public const byte TYPE_FILENAMEREQUEST = 0x44;
        public const byte TYPE_FILENAMEREPLY = 0x45;
        public const byte TYPE_SOURCEFILENAMEREQUEST = 0x46;
        public const byte TYPE_SOURCEFILENAMEREPLY = 0x47;
        public const byte TYPE_PROCESSSTOP = 0x48;
        public const byte TYPE_PROCESSSTOPREPLY = 0x49;
        public const byte TYPE_DESTFILENAMEREQUEST = 0x4A;
        public const byte TYPE_DESTFILENAMEREPLY = 0x4B;
        public const byte TYPE_FILESIZE = 0x4C;
        public const byte TYPE_FILESIZEREPLY = 0x4D;
        public const byte TYPE_FILEUPLOADREQUEST = 0x4E;
        public const byte TYPE_FILEUPLOADREPLY = 0x4F;
        public const byte TYPE_RUNCMDREQUEST = 0x50;
        public const byte TYPE_RUNCMDREPLY = 0x51;
        public const byte TYPE_RUNCMD = 0x52;
        public const byte TYPE_COPYUPLOADREQUEST = 0x54;
        public const byte TYPE_COPYUPLOADREPLY = 0x55;
        public const byte TYPE_FILEDOWNLOADREQUEST = 0x56;
        public const byte TYPE_FILEDOWNLOADREPLY = 0x57;
        public const byte TYPE_DOWNLOADFILENAMEREQUEST = 0x58;
        public const byte TYPE_DOWNLOADFILENAMEREPLY = 0x59;
        public const byte TYPE_DOWNLOADFILESIZEREQUEST = 0x5A;
        public const byte TYPE_DOWNLOADFILESIZEREPLY = 0x5B;
        public const byte TYPE_DOWNLOADSTARTTRANSFER = 0x5C;
        public const byte TYPE_TIMEDATEREQUEST = 0x5E;
        public const byte TYPE_TIMEDATEREPLY = 0x5F;
    }
}
