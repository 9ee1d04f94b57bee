using System;
using System.IO;

namespace UltraWave_Suite.Device.Synchronisation.Base
{
    /// <summary>
    /// Message definitions
    /// </summary>
    class Messages
    {
        #region RSA keyupload - SERVER SIDE ONLY
        /// <summary>
        /// Key upload message types are defined here rather than in Protocol, and only the key
        /// upload methods below use them.
        /// </summary>
        private const byte TYPE_KEYSIZEUPLOADREQUEST = 0x76;
        private const byte TYPE_KEYSIZEUPLOADREPLY = 0x77;
        private const byte TYPE_KEYUPLOADREQUEST = 0x78;
        private const byte TYPE_KEYUPLOADREPLY = 0x79;
        #endregion

        #region copycommand
        /// <summary>
        /// Creates copycommand message including header and trailer.
        /// </summary>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length </param>
        /// <returns>void</returns>
        public void CreateCopyCmdMessage(ref byte[] message, out int length)
        {
            // Every frame is STX, a two-byte big-endian total length, a type byte, the payload and
            // ETX. The length counts every byte including STX and ETX. The caller's buffer must
            // hold at least 6 bytes here.
            length = 6;
            message[0] = Protocol.STX;
            // High byte first. 6 goes out as 0x00 0x06, and 300 would go out as 0x01 0x2C.
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_COPYREQUEST;
            message[4] = Protocol.OK;
            message[5] = Protocol.ETX;
        }
        /// <summary>
        /// Handles Copycommand ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleCopyCmdAckMessage(Byte[] data, int size)
        {
            // Returns 0 for a well-formed 6-byte reply with status OK. Otherwise it returns a code
            // for the first check that failed: -1 size, -2 STX, -3 length high byte, -4 length low
            // byte, -5 type, -7 ETX.
            int ret = 0;

            // Size is checked first so the fixed indexes 0 to 5 below stay in range, provided data
            // holds at least size bytes.
            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != Protocol.OK)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_COPYREPLY)
            {
                ret = -5;
                return ret;
            }
            if (data[4] != Protocol.OK)
            {
                // A non-OK status comes back as the device's own status byte instead of -6, so the
                // caller can tell which status it was. Framing failures stay negative.
                return data[4];
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
            }
            return ret;
        }
       #endregion

        #region processrequest
        /// <summary>
        /// Creates ProcessRequest message including header and trailer.
        /// </summary>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length </param>
        /// <returns>void</returns>
        public void CreateProcessRequestMessage(ref byte[] message, out int length)
        {
            length = 6;
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_PROCESSREQUEST;
            message[4] = Protocol.OK;
            message[5] = Protocol.ETX;
        }
        /// <summary>
        /// Handles ProcessRequest ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleProcessRequestAckMessage(Byte[] data, int size)
        {
            // Same checks and codes as HandleCopyCmdAckMessage; only the expected type differs.
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != Protocol.OK)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_PROCESSREPLY)
            {
                ret = -5;
                return ret;
            }
            if (data[4] != Protocol.OK)
            {
                // As in the copy reply, the device status byte itself is returned.
                return data[4];
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
            }
            return ret;
        }

        #endregion

        #region filename_transfer
        /// <summary>
        /// Creates  file name message including header and trailer.
        /// </summary>
        /// <param name="filename">string containing the filename</param>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length</param>
        /// <returns>void</returns>
        public void CreateFileNameAckMessage(string filename, ref byte[] message, out int length)
        {
            char[] buffer = new char[filename.Length];

            // Payload is the name, one byte per char, and the 4 header bytes plus ETX give the +5.
            // For "a.txt" the length is 10 and ETX lands at index 9. The buffer must hold
            // filename.Length + 5 bytes, and a null filename throws.
            length = filename.Length + 5;
            buffer = filename.ToCharArray();

            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_FILENAMEREQUEST; //fileNameRQ
            int i = 0;
            for (i = 0; i < filename.Length; i++)
            {
                // The cast keeps only the low 8 bits of each char, so characters above U+00FF are
                // not sent intact.
                message[4 + i] = (byte)buffer[i];
            }
            // After the loop i equals filename.Length, so ETX follows the last name byte.
            message[4 + i] = Protocol.ETX;
        }
        /// <summary>
        /// Handles filenamerequest ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleFileNameAckMessage(Byte[] data, int size)
        {
            // Unlike the copy and process replies, a non-OK status here becomes -6 rather than the
            // status byte.
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_FILENAMEREPLY)
            {
                ret = -5;
                return ret; // check on filename
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;  // read block ack == FALSE
                return ret;
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;  // check ETX
                return ret;
            }
            return ret;
        }
        #endregion

        #region sourcefilename_transfer
        /// <summary>
        /// Creates sourcefilename message including header and trailer.
        /// </summary>
        /// <param name="filename">string containing the filename.</param>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length </param>
        /// <returns>void</returns>
        public void CreateSourceFileMessage(string filename, ref byte[] message, out int length)
        {
            char[] buffer = new char[filename.Length];

            // Same layout as CreateFileNameAckMessage: 4 header bytes, the name, then ETX.
            length = filename.Length + 5;
            buffer = filename.ToCharArray();

            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_SOURCEFILENAMEREQUEST; //fileNameRQ
            int i = 0;
            for (i = 0; i < filename.Length; i++)
            {
                message[4 + i] = (byte)buffer[i];
            }
            message[4 + i] = Protocol.ETX;
        }
        /// <summary>
        /// Handles sourcefilename ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleSourceFileAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_SOURCEFILENAMEREPLY)
            {
                ret = -5;
                return ret;
            	// check on filename
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
            	// read block ack == FALSE
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;  // check ETX
            }
            return ret;
        }
        #endregion

        #region stop_process
        /// <summary>
        /// Creates  process stop message including header and trailer.
        /// </summary>
        /// <param name="filename">string containing the filename</param>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length </param>
        /// <returns>void</returns>
        public void CreateProcessStopMessage(string filename, ref byte[] message, out int length)
        {
            char[] buffer = new char[filename.Length];

            // This stop message carries a name as payload, unlike the fixed six-byte request
            // messages.
            length = filename.Length + 5;
            buffer = filename.ToCharArray();

            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_PROCESSSTOP;
            int i = 0;
            for (i = 0; i < filename.Length; i++)
            {
                message[4 + i] = (byte)buffer[i];
            }
            message[4 + i] = Protocol.ETX;
        }
        /// <summary>
        /// Handles fileprocessstopreply ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleProcessStopAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }
            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != Protocol.OK)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_PROCESSSTOPREPLY)
            {
                ret = -5;
                return ret;
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;  // read block ack == FALSE
                return ret;
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;  // check ETX
                return ret;
            }
            return ret;
        }

        #endregion

        #region destinationfilename_transfer
        /// <summary>
        /// Creates destinationfilename message including header and trailer.
        /// </summary>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length </param>
        /// <returns>void</returns>
        public void CreateTargetFileMessage(string filename, ref byte[] message, out int length)
        {
            char[] buffer = new char[filename.Length];
            
            // Same layout as CreateFileNameAckMessage. The buffer must hold filename.Length + 5
            // bytes.
            length = filename.Length + 5;
            buffer = filename.ToCharArray();

            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_DESTFILENAMEREQUEST; //fileNameRQ
            int i = 0;
            for (i = 0; i < filename.Length; i++)
            {
                message[4 + i] = (byte)buffer[i];
            }
            message[4 + i] = Protocol.ETX;
        }
        /// <summary>
        /// Handles destinationfilename ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleTargetFileAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_DESTFILENAMEREPLY)
            {
                ret = -5;
                return ret;
            	// check on filename
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
            	// read block ack == FALSE
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;  // check ETX
            }
            return ret;
        }
        #endregion

        #region file_filesize
        /// <summary>
        /// Creates filesize message including header and trailer.
        /// </summary>
        /// <param name="filename">name of file whose size has to be sent in message</param>
        /// <param name="message">pointer to buffer where message is to stored</param>
        /// <param name="length">message length </param>
        /// <param name="filesize">filelength </param>
        /// <returns>void</returns>
        public void CreateFileSizeMessage(string filename, ref byte[] message, out int length, out long filesize)
        {
            // f.Length throws FileNotFoundException for a missing file, after the header bytes
            // below are already written.
            FileInfo f = new FileInfo(filename);
            // 13 = 4 header bytes, 8 size bytes and ETX.
            length = 13;
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_FILESIZE;
            // eight bytes size of file
            filesize = f.Length;
            int i = 0;

            // The size goes least significant byte first, the reverse of the length header. 1000
            // (0x3E8) becomes E8 03 00 00 00 00 00 00.
            for (i = 0; i < 8; i++)
            {
                message[4 + i] = (byte)(filesize & 0xff);
                filesize = filesize / 256;
            }
            // The loop divided filesize down to 0, so it is reloaded for the out parameter.
            filesize = f.Length;
            // i is 8 here, so ETX sits at index 12.
            message[4 + i] = Protocol.ETX;
        }
        /// <summary>
        /// Creates file upload request message including header and trailer.
        /// </summary>
        /// <param name="message">pointer to buffer where message is to stored</param>
        /// <param name="length">message length </param>
        /// <returns>void</returns>
        public void CreateFileUploadMessage(ref byte[] message, out int length)
        {
            length = 6;
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_FILEUPLOADREQUEST;
            message[4] = Protocol.OK;
            message[5] = Protocol.ETX;
        }
        /// <summary>
        /// Handles fileuploadack ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret: FALSE if data==stop</returns>
        public int HandleFileUploadAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_FILEUPLOADREPLY)
            {
                ret = -5;
                return ret;
                // check on FILEUPLOADREPLY message
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
                // read block ack == FALSE
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
                // check ETX
            }
            return ret;
        }
        #endregion

        #region filecopy
        /// <summary>
        /// Creates  file copy request message including header and trailer.
        /// </summary>
        /// <param name="message">pointer to buffer where message is to stored</param>
        /// <param name="length">message length </param>
        /// <returns>void</returns>
        public void CreateFileCopyMessage(ref byte[] message, out int length)
        {
            length = 6;
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_COPYUPLOADREQUEST;
            message[4] = Protocol.OK;
            message[5] = Protocol.ETX;
        }
        /// <summary>
        /// Handles filecopyack ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret: FALSE if data==stop</returns>
        public int HandleFileCopyAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_COPYUPLOADREPLY)
            {
                ret = -5;
                return ret;
                // check on COPYUPLOADREPLY message
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
                // read block ack == FALSE
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
                // check ETX
            }
            return ret;
        }
        #endregion

        #region file_filesize_client_check
        /// <summary>
        /// Handles filesizeack ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret: FALSE if data==stop</returns>
        public int HandleFileSizeAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_FILESIZEREPLY)
            {
                ret = -5;
                return ret;
                // check on filesize message
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
                // read block ack == FALSE
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
                // check ETX
            }
            return ret;
        }
        #endregion

        #region file_download
        /// <summary>
        /// Create file download request message including header and trailer.
        /// </summary>
        /// <param name="message">pointer to buffer where message is to stored</param>
        /// <param name="length">message length </param>
        /// <returns>void</returns>
        public void CreateDownloadFileMessage(ref byte[] message, out int length)
        {
            length = 6;
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_FILEDOWNLOADREQUEST;
            message[4] = Protocol.OK;
            message[5] = Protocol.ETX;
        }
        /// <summary>
        /// Handles filedownloadack ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret: FALSE if data==stop</returns>
        public int HandleDownloadFileAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_FILEDOWNLOADREPLY)
            {
                ret = -5;
                return ret;
                // check on FILEDOWNLOADREPLY message
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
                // read block ack == FALSE
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
                // check ETX
            }
            return ret;
        }
        /// <summary>
        /// Create download filename request message including name of file to download
        /// </summary>
        /// <param name="filename">string containing the filename</param>
        /// <param name="message">pointer to buffer where message is to stored</param>
        /// <param name="length">message length </param>
        /// <returns>void</returns>
        public void CreateDownloadFileNameMessage(string filename, ref byte[] message, out int length)
        {
            char[] buffer = new char[filename.Length];

            // Same layout as the other name messages: 4 header bytes, the name, then ETX.
            length = filename.Length + 5;
            buffer = filename.ToCharArray();

            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_DOWNLOADFILENAMEREQUEST;
            int i = 0;
            for (i = 0; i < filename.Length; i++)
            {
                message[4 + i] = (byte)buffer[i];
            }
            message[4 + i] = Protocol.ETX;
        }
        /// <summary>
        /// Handles downloadfilenamereply message from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret: FALSE if data==stop</returns>
        public int HandleDownloadFileNameReplyMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_DOWNLOADFILENAMEREPLY)
            {
                ret = -5;
                return ret;
                // check on DOWNLOADFILENAMEREPLY message
            }
            // The status is compared with the literal 1 here, not with Protocol.OK.
            if (data[4] != 1)
            {
                ret = -6;
                return ret;
                // read block ack == FALSE
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
                // check ETX
            }
            return ret;
        }
        /// <summary>
        /// Creates download filesize request message.
        /// </summary>
        /// <param name="message">pointer to buffer where message is to stored</param>
        /// <param name="length">message length </param>
        /// <returns>ret</returns>
        public int CreateDownloadFileSizeRequestMessage(ref byte[] message, out int length)
        {
            int ret = 0;

            length = 6;
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_DOWNLOADFILESIZEREQUEST;
            message[4] = Protocol.OK;
            message[5] = Protocol.ETX;
            // Always returns 0.
            return ret;
        }
        /// <summary>
        /// Handles downloadfilesizereply message from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <param name="filelength">length of file to download</param>
        /// <returns>ret</returns>
        public int HandleDownloadFileSizeReplyMessage(Byte[] data, int size, out int filelength)
        {
            int ret = 0;

            // Set up front so the out parameter is assigned on every early return.
            filelength = 0;
            // 10 = 4 header bytes, 4 size bytes, status and ETX.
            if (size != 10)
            {
                ret = -1;
                return ret;
            }
            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != 0)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 10)
            {
                ret = -4;
                return ret;
            }

            if (data[3] != Protocol.TYPE_DOWNLOADFILESIZEREPLY)
            {
                ret = -5;
                return ret;
                // check on DOWNLOADFILESIZEREPLY message
            }
            // four bytes size of file
            filelength = 0;
            // Four bytes, most significant first, which is the opposite order to
            // CreateFileSizeMessage. 00 00 04 00 gives 1024. A first byte of 0x80 or more yields a
            // negative int.
            filelength += (int)data[4];
            filelength <<= 8;
            filelength += (int)data[5];
            filelength <<= 8;
            filelength += (int)data[6];
            filelength <<= 8;
            filelength += (int)data[7];
            
            // The size is parsed before the status and ETX checks, so filelength is filled even
            // when a nonzero code is returned.
            if (data[8] != Protocol.OK)
            {
                ret = -6;
                return ret;
                // read block ack == FALSE
            }
            if (data[9] != Protocol.ETX)
            {
                ret = -7;
                return ret;
                // check ETX
            }

            return ret;
        }

        /// <summary>
        /// Creates download start transfer message.
        /// </summary>
        /// <param name="message">pointer to buffer where message is to stored</param>
        /// <param name="length">length message</param>
        /// <returns>void</returns>
        public void CreateDownloadStartTransferMessage(ref byte[] message, out int length)
        {
            length = 6;
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_DOWNLOADSTARTTRANSFER;
            message[4] = Protocol.OK;
            message[5] = Protocol.ETX;
        }
        #endregion file_download

        #region command
        /// <summary>
        /// Creates RunCmdRequest message including header and trailer.
        /// </summary>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length </param>
        /// <returns>void</returns>
        public void CreateRunCmdRequestMessage(ref byte[] message, out int length)
        {
            length = 6;
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_RUNCMDREQUEST;
            message[4] = Protocol.OK;
            message[5] = Protocol.ETX;
        }
        /// <summary>
        /// Handles RunCmdRequest ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleRunCmdRequestAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }
            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != Protocol.OK)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_RUNCMDREPLY)
            {
                ret = -5;
                return ret;
            }
            if (data[4] != Protocol.OK)
            {
                return data[4];
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Creates runcmd message including header and trailer.
        /// </summary>
        /// <param name="procesname">string containing the process name</param>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length </param>
        /// <returns>void</returns>
        public void CreateRunCmdMessage(string procesname, ref byte[] message, out int length)
        {
            char[] buffer = new char[procesname.Length];
            
            // Same layout as the name messages, with the process name as payload.
            length = procesname.Length + 5;
            buffer = procesname.ToCharArray();

            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = Protocol.TYPE_RUNCMD;
            int i = 0;
            for (i = 0; i < procesname.Length; i++)
            {
                message[4 + i] = (byte)procesname[i];
            }
            message[4 + i] = Protocol.ETX;
        }
        /// <summary>
        /// Handles runcmd ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleRunCmdAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != Protocol.OK)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            // The reply type is checked against the literal 83 rather than a Protocol constant.
            if (data[3] != 83)
            {
                ret = -5;
                return ret;
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
            }
            // data[4] equals Protocol.OK at this point, so success returns that value rather than
            // 0. Compare the result with Protocol.OK.
            return data[4];
        }
        /// <summary>
        /// Creates TIMEDATEREQUEST message including header and trailer.
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="message">ref to buffer where message is to stored</param>
        /// <param name="length">length </param>
        /// <returns>void</returns>
        public void CreateSetTimeDateMessage(DateTime datetime, ref byte[] message, out int length)
        {
            // 13 = 4 header bytes, two 4-byte fields and ETX.
            length = 13;
            // Time is packed as the decimal number HHMMSS and the date as DDMMYY with a two-digit
            // year. Hour 14, minute 5, second 9 give 140509. Day 3, month 3, year 2024 give 30324.
            // Fields are used as the DateTime holds them, with no time zone conversion. Years
            // before 2000 make the year term negative.
            int datetemp = datetime.Hour;
            datetemp *= 100;
            datetemp += datetime.Minute;
            datetemp *= 100;
            datetemp += datetime.Second;

            int datetemp2 = datetime.Day;
            datetemp2 *= 100;
            datetemp2 += datetime.Month;
            datetemp2 *= 100;
            datetemp2 += (datetime.Year - 2000);

            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            //data 
            message[3] = Protocol.TYPE_TIMEDATEREQUEST;
            // Both values go out big-endian, so 140509 (0x000224DD) becomes 00 02 24 DD.
            message[4] = (byte)((datetemp >> 24) & 0xff);
            message[5] = (byte)((datetemp >> 16) & 0xff);
            message[6] = (byte)((datetemp >> 8) & 0xff);
            message[7] = (byte)(datetemp & 0xff);
            message[8] = (byte)((datetemp2 >> 24) & 0xff);
            message[9] = (byte)((datetemp2 >> 16) & 0xff);
            message[10] = (byte)((datetemp2 >> 8) & 0xff);
            message[11] = (byte)(datetemp2 & 0xff);
            // end data
            message[12] = Protocol.ETX;
        }
        /// <summary>
        /// Handles time ack from client.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        /// <returns>ret</returns>
        public int HandleTimeAckMessage(Byte[] data, int size)
        {
            int ret = 0;

            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != Protocol.OK)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != Protocol.TYPE_TIMEDATEREPLY)
            {
                ret = -5;
                return ret;
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
            }
            // As in HandleRunCmdAckMessage, success returns Protocol.OK rather than 0.
            return data[4];
        }
        #endregion

        #region RSA keyupload - SERVER SIDE ONLY

        /// <summary>
        /// This function createa a message that requests the upload of a RSA key on the client side
        /// </summary>
        /// <param name="keysize">size in bytes of the RSA-key</param>
        /// <param name="message">buffer to where message data is stored</param>
        /// <param name="length">message length</param>
        public void CreateKeySizeUploadMessage(int keysize, ref byte[] message, out int length)
        {
            length = 7;
            // A fresh 7-byte array replaces the caller's buffer, which is why message is passed by
            // ref.
            message = new byte[7];
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = TYPE_KEYSIZEUPLOADREQUEST;
            //+5 to include the keysize itself
            message[4] = (byte)((keysize + 5) >> 8 & 0xff);
            message[5] = (byte)((keysize + 5) & 0xff);
            message[6] = Protocol.ETX;
        }
        /// <summary>
        /// This function handles the reply from the client that will determine if the client is ready to receive the key.
        /// </summary>
        /// <param name="data">buffer to where message data is stored</param>
        /// <param name="size">message length</param>
        public int HandleKeySizeUploadReply(Byte[] data, int size)
        {
            int ret = 0;

            // check STX & ETX
            if (size != 6)
            {
                ret = -1;
                return ret;
            }

            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[1] != Protocol.OK)
            {
                ret = -3;
                return ret;
            }
            if (data[2] != 6)
            {
                ret = -4;
                return ret;
            }
            if (data[3] != TYPE_KEYSIZEUPLOADREPLY)
            {
                ret = -5;
                return ret;
            }
            if (data[4] != Protocol.OK)
            {
                ret = -6;
                return ret;
            }
            if (data[5] != Protocol.ETX)
            {
                ret = -7;
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// This function createa a message that is necessary to upload the PEM formatted RSA key to the client.
        /// </summary>
        public void CreateKeyUploadMessage(byte[] keyArray, ref byte[] message, out int length)
        {
            // The array is allocated to exactly key bytes plus 4 header bytes and ETX. Only the
            // low 16 bits of the length fit the header.
            length = keyArray.Length + 5;
            message = new byte[length];
            message[0] = Protocol.STX;
            message[1] = (byte)((length >> 8) & 0xff);
            message[2] = (byte)(length & 0xff);
            message[3] = TYPE_KEYUPLOADREQUEST;

            for (int i = 0; i < keyArray.Length; i++)
            {
                message[4 + i] = keyArray[i];
            }

            message[4 + keyArray.Length] = Protocol.ETX;
        }

        /// <summary>
        /// Variable-length reply: size must be at least 6, the length bytes are not checked, and
        /// ETX is expected at data[size - 1]. Returns 0, or -1, -2, -5 or -7 as in the other
        /// handlers.
        /// </summary>
        public int HandleKeyReplyMessage(ref string reply,ref int replyCode, Byte[] data, int size)
        {
            int ret = 0;

            if (size < 6)
            {
                ret = -1;
                return ret;
            }

            // check STX & ETX
            if (data[0] != Protocol.STX)
            {
                ret = -2;
                return ret;
            }
            if (data[3] != TYPE_KEYUPLOADREPLY)
            {
                ret = -5;
                return ret;
            }
            if (data[size - 1] != Protocol.ETX)
            {
                ret = -7;
                return ret;
            }

            // replyCode and reply are set only after all framing checks pass. On failure they keep
            // the caller's values.
            replyCode = data[4];

            // copy the reply starting from position 5 until end-6
            Byte[] bread = new Byte[(size - 6)];

            // The text is bytes 5 through size - 2, that is size - 6 bytes. For size 10 that is
            // indexes 5 to 8, and size 6 gives an empty reply.
            for (int i = 0; i < (size - 6); i++)
            {
                bread[i] = data[5 + i];
                reply += data[5 + i];
            }

            // This assignment replaces whatever reply held. ASCII decoding turns any byte above
            // 0x7F into '?'.
            reply = System.Text.Encoding.ASCII.GetString(bread);

            return ret;
        }



        #endregion


    }//Class bracket
}
