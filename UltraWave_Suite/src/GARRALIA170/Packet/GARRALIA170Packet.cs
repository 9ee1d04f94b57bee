/*
 * Builds firmware-related command packets for the device and parses the text reply to its system
 * query. GARRALIA170SystemReply decodes a reply of at least 340 bytes as ASCII and requires it to
 * contain OK. It then finds each labelled field with LastIndexOf and cuts a fixed-width slice at a
 * fixed offset from that label. Any missing label or failed slice throws, so a reply that
 * constructs successfully has p_ack true. The unlock and upload packets only set p_command; their
 * reply classes add nothing to GARRALIA170LogicValueReply.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace UltraWave_Suite.GARRALIA170.Packet
{
    //UPLOAD 3 <size of the new firmware> <crc of the new firmware>
    //GARRALIA170 S/N: 000780 (OK), PCB: 000617, ISSUE:  4
    //BOOT Version          Ver. 1.6.1
    //UPDATE Version        Ver. 2.1.9
    //MAIN Version          Ver. 3.2.1
    //DEVICE Type             GARRALIA35
    //Build                    14 / 11 / 10 - 13 : 18 : 34
    //Compilation Time/Date 20 / 07 / 12 - 11 : 20 : 32
    //OK

    public class GARRALIA170SystemReply
    {
        private Int32 m_PCBSerialNumber;
        private Int32 m_GARRALIA170SerialNumber;
        private Int32 m_Issue;
        private string m_BootVersion;
        private string m_UpdateVersion;
        private string m_MainVersion;
        private string m_DeviceType;
        private string m_Build;
        private string m_CompilationTS;
        private bool m_ack;
        /// <summary>
        /// Minimum reply length in bytes; shorter data is logged as an error and rejected.
        /// </summary>
        private const int SIZE = 340;

        public GARRALIA170SystemReply(byte[] data)
        {
            p_ack = false;

            if (data.Length < SIZE)
            {
                Log.Instance.LogMsg(String.Format("Data length {0} bad size to be a packet.", data.Length), Log.Level.Error);
                throw (new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length)));
            }

            string str = "";
            ASCIIEncoding enc = new ASCIIEncoding();

            // Bytes outside ASCII decode to a replacement character, and leading and trailing CR,
            // LF and spaces are trimmed before any search.
            str = enc.GetString(data);
            str = str.Trim(new Char[] { '\r', '\n', ' ' });
            if (str.Contains("OK") == false)
                throw new Exception("HexValue reply does not contain OK chars.");
            // LastIndexOf finds the last occurrence, and idx > 0 rejects a missing label as well
            // as one at position 0. The serial is then read from nine characters starting nine
            // past the label's start.
            int idx = str.LastIndexOf("GARRALIA170");
            if (idx > 0)
            {
                try
                {
                    m_GARRALIA170SerialNumber = Convert.ToInt32(str.Substring(idx + 9, 9));
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain GARRALIA170 Serial number chars.");
            }

            idx = str.LastIndexOf("PCB: ");
            if (idx > 0)
            {
                try
                {
                    // Nine characters after the five-character label are converted. Any failure is
                    // rethrown as a generic exception that does not keep the original one.
                    m_PCBSerialNumber = Convert.ToInt32(str.Substring(idx + 5, 9));
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain PCB Serial number chars.");
            }

            idx = str.LastIndexOf("ISSUE:");
            if (idx > 0)
            {
                try
                {
                    // Two characters after the label, trimmed, so only a one- or two-digit issue
                    // number fits.
                    m_Issue = Convert.ToInt32(str.Substring(idx + 6, 2).Trim());
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Issue number chars.");
            }

            idx = str.LastIndexOf("BOOT Version");
            if (idx > 0)
            {
                try
                {
                    // The boot, update and main versions each take five characters starting 22
                    // past the start of their label.
                    m_BootVersion = str.Substring(idx + 22, 5).Trim();
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Boot Version chars.");
            }

            idx = str.LastIndexOf("UPDATE Version");
            if (idx > 0)
            {
                try
                {
                    m_UpdateVersion = str.Substring(idx + 22, 5).Trim();
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Update Version chars.");
            }

            idx = str.LastIndexOf("MAIN Version");
            if (idx > 0)
            {
                try
                {
                    // Unlike the boot and update versions, this one also trims 0xFF characters.
                    m_MainVersion = str.Substring(idx + 22, 5).Trim(new char[] { '\r', '\n', ' ', (char)0xff });
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Main Version chars.");
            }

            idx = str.LastIndexOf("DEVICE Type");
            if (idx > 0)
            {
                try
                {
                    // The device type is the rest of the DEVICE Type line after its label.
                    int start = idx + "DEVICE Type".Length;
                    // With no following line break, the type runs to the end of the reply.
                    int end = str.IndexOfAny(new char[] { '\r', '\n' }, start);
                    if (end < 0)
                        end = str.Length;
                    m_DeviceType = str.Substring(start, end - start).Trim(new char[] { '\r', '\n', ' ', (char)0xff });
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain device type chars.");
            }

            idx = str.LastIndexOf("Build");
            if (idx > 0)
            {
                try
                {
                    // Only two characters are kept for the build, starting 22 past the label.
                    m_Build = str.Substring(idx + 22, 2).Trim(new char[] { '\r', '\n', ' ', (char)0xff });
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain build number chars.");
            }


            idx = str.LastIndexOf("Compilation Time/Date");
            if (idx > 0)
            {
                try
                {
                    // Takes 24 characters and trims only the end, so a leading space is kept;
                    // fewer than 24 remaining characters make Substring throw.
                    m_CompilationTS = str.Substring(idx + 22, 24).TrimEnd(new char[] { '\r', '\n', ' ', (char)0xff });
                }
                catch
                {
                    throw new Exception("String cannot be parsed to integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain Compilation date/time chars.");
            }

            // Reached only after every field has been parsed.
            p_ack = true;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        public Int32 p_PCBSerialNumber
        {
            get { return m_PCBSerialNumber; }
            set { m_PCBSerialNumber = value; }
        }

        public Int32 p_GARRALIA170SerialNumber
        {
            get { return m_GARRALIA170SerialNumber; }
            set { m_GARRALIA170SerialNumber = value; }
        }

        public Int32 p_Issue
        {
            get { return m_Issue; }
            set { m_Issue = value; }
        }

        public string p_BootVersion
        {
            get { return m_BootVersion; }
            set { m_BootVersion = value; }
        }

        public string p_UpdateVersion
        {
            get { return m_UpdateVersion; }
            set { m_UpdateVersion = value; }
        }

        public string p_MainVersion
        {
            get { return m_MainVersion; }
            set { m_MainVersion = value; }
        }

        public string p_DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        public string p_Build
        {
            get { return m_Build; }
            set { m_Build = value; }
        }

        public string p_CompilationTS
        {
            get { return m_CompilationTS; }
            set { m_CompilationTS = value; }
        }
    }

    public class GARRALIA170UnlockPacket : BasePacket
    {

        public GARRALIA170UnlockPacket()
        {
            // The whole command is the single word UNLOCK, with no arguments.
            p_command = "UNLOCK";
        }

        public override String ToString()
        {
            String res = "";
            return res + String.Format("GARRALIA170UnlockPacket: {0}", p_command);
        }
    }

    // The GARRALIA170UnlockReply class holds the data packet being replied to the UNLOCK command
    public class GARRALIA170UnlockReply : GARRALIA170LogicValueReply
    {
        /// <summary>
        /// All parsing is done by the base reply constructor.
        /// </summary>
        public GARRALIA170UnlockReply(byte[] data)
            : base(data)
        {

        }
    }

    public class GARRALIA170UploadPacket : BasePacket
    {
        private int m_length;
        private int m_crc;

        public GARRALIA170UploadPacket(byte[] buffer)
        {
            m_length = buffer.Length;
            // Length and CRC-16 cover the whole buffer and are formatted in hex, so a 4096-byte
            // image gives a length field of 0x1000.
            m_crc = Crc16.Crc16CITT(buffer, buffer.Length);
            p_command = String.Format("UPLOAD 3 0x{0:X} 0x{1:X}", m_length, m_crc);
        }

        public override String ToString()
        {
            String res = "";
            return res + String.Format("GARRALIA170UploadPacket: {0}", p_command);
        }

        public int p_length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        public int p_crc
        {
            get { return m_crc; }
            set { m_crc = value; }
        }

    }

    // The GARRALIA170UploadReply class holds the data packet being replied to the UPLOAD 3 <length> <crc> command
    public class GARRALIA170UploadReply : GARRALIA170LogicValueReply
    {
        /// <summary>
        /// Like the unlock reply, this relies wholly on the base constructor to parse the data.
        /// </summary>
        public GARRALIA170UploadReply(byte[] data) : base(data)
        {

        }
    }
}
