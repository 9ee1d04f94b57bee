/*
 * Builds the text commands sent to a GARRALIA170 device and parses the text replies it sends back.
 * Each command class sets its command text in the constructor, and BasePacket.ToByte sends it as
 * ASCII with a trailing line feed; the end-of-transfer command stands alone and sends its byte
 * without one. Each reply class takes the raw received bytes, checks a minimum length and an
 * acknowledgement marker, parses any value, and sets p_ack true only once all checks pass. Most
 * replies throw on malformed input, while the logic reply reports a "BAD" answer as p_ack false.
 */
using System;
using System.Text;

namespace UltraWave_Suite.GARRALIA170.Packet
{
    /// <summary>
    /// Base for the line-based commands: subclasses only set p_command, and ToByte does the
    /// framing.
    /// </summary>
    public class BasePacket
    {
        private string m_command;

        public BasePacket()
        {
        }

        /// <summary>
        /// The command text plus '\n' is ASCII-encoded, so "SERNUM" gives 7 bytes. A null command,
        /// which GARRALIA170SourcePacket can leave, or the empty one of GARRALIA170ReturnPacket,
        /// sends just the line feed. ASCIIEncoding turns characters outside ASCII into '?'.
        /// </summary>
        public virtual byte[] ToByte()
        {
            ASCIIEncoding encoding = new ASCIIEncoding();

            string strCommand = m_command + '\n';

            return encoding.GetBytes(strCommand);
        }

        public String p_command
        {
            get { return m_command; }
            set { m_command = value; }
        }
    }

    public class GARRALIA170ADCReadPacket : BasePacket
    {
        /// <summary>
        /// Sends "ADREAD" followed by the channel in decimal, e.g. channel 3 gives "ADREAD 3"; the
        /// channel is not range-checked.
        /// </summary>
        public GARRALIA170ADCReadPacket(int channel)
        {
            p_command = String.Format("ADREAD {0}", channel);
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170ADCReadPacket: {0}", p_command);
        }
    }

    /// <summary>
    /// Parsed as a decimal reply; the reading ends up in p_value.
    /// </summary>
    public class GARRALIA170ADCReadReply : GARRALIA170DecimalValueReply
    {
        public GARRALIA170ADCReadReply(byte[] data)
            :
            base(data)
        {
        }
    }

    public class GARRALIA170AmplificationPacket : BasePacket
    {
        /// <summary>
        /// Only the eight levels 10, 20, … 80 (written here in hex) are accepted, and the command
        /// carries them in decimal: 0x14 gives "AMP 20". Any other level throws before a command is
        /// set.
        /// </summary>
        public GARRALIA170AmplificationPacket(int amp)
        {
            switch (amp)
            {
                case 0x0A:
                case 0x14:
                case 0x1E:
                case 0x28:
                case 0x32:
                case 0x3C:
                case 0x46:
                case 0x50:
                    p_command = String.Format("AMP {0}", amp);
                    break;
                default:
                    throw new Exception(String.Format("Unhandled amplification level {0}", amp));
            }
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170AmplificationPacket: {0}", p_command);
        }
    }
    /// <summary>
    /// An acknowledge-only reply; the parsing rules are those of GARRALIA170LogicValueReply.
    /// </summary>
    public class GARRALIA170AmplificationReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170AmplificationReply(byte[] data)
            :
            base(data)
        {
        }
    }

    /// <summary>
    /// Needs at least 7 bytes and "OK" anywhere in the text, and takes the first space-separated
    /// token as a base-10 integer.
    /// </summary>
    public class GARRALIA170DecimalValueReply
    {
        const int SIZE = 7;
        int m_value;
        bool m_ack;

        public GARRALIA170DecimalValueReply(byte[] data)
        {
            p_ack = false;

            // The length check runs first, so a short reply throws without being decoded.
            if (data.Length < SIZE) throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));

            string strReply = "";
            strReply = new ASCIIEncoding().GetString(data);

            string[] result = strReply.Split(' ');

            if (!strReply.Contains("OK")) throw new Exception("Decimal reply does not contain OK chars.");

            try
            {
                if (result.Length > 0)
                {
                    // The first token must be digits only: for "1234 OK\r\n" it is "1234", giving
                    // 1234. A token such as "12ab" throws and is rethrown below with the parser's
                    // message appended.
                    m_value = Convert.ToInt32(result[0], 10);
                }
                else
                {
                    throw new Exception("Decimal strings cannot be parsed for integer value.");
                }
            }
            catch (Exception e)
            {
                throw new Exception("Decimal reply cannot be parsed for integer value: " + e.Message);
            }
            // p_ack is set true only after parsing succeeds; failures throw instead of leaving it
            // false.
            p_ack = true;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        public int p_value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }

    public class GARRALIA170DownloadPacket : BasePacket
    {
        public GARRALIA170DownloadPacket()
        {
            p_command = String.Format("DOWNLOAD");
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170DownloadPacket: {0}", p_command);
        }
    }

    /// <summary>
    /// Reads a hex length and a hex CRC from fixed character positions, not from the split tokens.
    /// </summary>
    public class GARRALIA170DownloadReply
    {
        const int SIZE = 0xE;
        int m_length;
        int m_crc;
        bool m_ack;

        public GARRALIA170DownloadReply(byte[] data)
        {
            p_ack = false;

            // At least 14 bytes are needed.
            if (data.Length < SIZE) throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));

            string strReply = "";
            strReply = new ASCIIEncoding().GetString(data);

            string[] result = strReply.Split(' ');

            if (!strReply.Contains("OK")) throw new Exception("HexValue reply does not contain OK chars.");

            try
            {
                // Character 0 is skipped. Characters 1–7 hold the length and 8–12 the CRC, each in
                // hex. For " 00001F4 0A3C OK\r\n" the length is 0x1F4 = 500 and the CRC is 0xA3C =
                // 2620.
                m_length = Convert.ToInt32(strReply.Substring(1, 7).Trim(), 16);
                m_crc = Convert.ToInt32(strReply.Substring(8, 5).Trim(' ', '\r', '\n'), 16);
            }
            catch
            {
                // Any failure of Substring or parsing ends up as this single message.
                throw new Exception("HexValue strings cannot be parsed for integer value.");
            }

            p_ack = true;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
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

    /// <summary>
    /// Not a BasePacket, so no line feed is appended to its command.
    /// </summary>
    public class GARRALIA170EndOfTransferPacket
    {
        string m_command;

        public GARRALIA170EndOfTransferPacket()
        {
            // The command is the single control character 0x04, so ToByte gives exactly one byte.
            m_command = "\x04";
        }

        public String p_command
        {
            get { return m_command; }
            set { m_command = value; }
        }

        public virtual byte[] ToByte()
        {
            ASCIIEncoding encoding = new ASCIIEncoding();

            string strCommand = m_command;

            return encoding.GetBytes(strCommand);
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170EndOfTransferPacket: {0}", p_command);
        }
    }

    /// <summary>
    /// Passes when the byte 0x06 appears anywhere in the data; one byte is enough.
    /// </summary>
    public class GARRALIA170EndOfTransferReply
    {
        const int SIZE = 1;
        bool m_ack;

        public GARRALIA170EndOfTransferReply(byte[] data)
        {
            p_ack = false;

            if (data.Length < SIZE) throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));

            string strReply = new ASCIIEncoding().GetString(data);

            if (!strReply.Contains("\x06"))
            {
                throw new Exception("HexValue reply does not contain '06' chars.");
            }

            p_ack = true;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
    }

    public class GARRALIA170ErasePacket : BasePacket
    {
        public GARRALIA170ErasePacket()
        {
            // The command text is fixed; the constructor takes no argument.
            p_command = String.Format("ERASE 82645371");
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170ErasePacket: {0}", p_command);
        }
    }

    public class GARRALIA170EraseReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170EraseReply(byte[] data)
            :
            base(data)
        {
        }
    }

    public class GARRALIA170GetClockRegPacket : BasePacket
    {
        /// <summary>
        /// Register addresses 0, 1, 2, 4, 5 and 6 are accepted; 3 and anything outside 0–6 throw.
        /// </summary>
        public GARRALIA170GetClockRegPacket(int clockRegAddr)
        {
            if (clockRegAddr < 0 || clockRegAddr == 3 || clockRegAddr > 6) throw new Exception(String.Format("Address {0} is bad to be used with ClockReg command.", clockRegAddr));

            p_command = String.Format("CLOCKREG {0}", clockRegAddr);
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170GetClockRegPacket: {0}", p_command);
        }
    }

    public class GARRALIA170GetClockRegReply
    {
        const int SIZE = 9;
        byte m_value;
        bool m_ack;

        public GARRALIA170GetClockRegReply(byte[] data)
        {
            p_ack = false;

            // 9 bytes minimum, counted before trimming.
            if (data.Length < SIZE) throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));

            string strReply = "";

            strReply = new ASCIIEncoding().GetString(data);

            // CR, LF and spaces are trimmed first, so the first token is the value and not leading
            // whitespace.
            strReply = strReply.Trim('\r', '\n', ' ');
            string[] result = strReply.Split(' ');

            if (!strReply.Contains("OK")) throw new Exception("HexValue reply does not contain OK chars.");

            if (strReply.Contains("0x"))
            {
                if (result.Length != 0)
                {
                    // Convert.ToInt32 with base 16 accepts a "0x" prefix, so "0x2A OK" gives 42.
                    // The cast to byte keeps only the low 8 bits, so "0x1FF" gives 255.
                    int chegar = Convert.ToInt32(result[0], 16);

                    m_value = (byte)chegar;
                }
                else
                {
                    throw new Exception("HexValue strings cannot be parsed for integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain 0x chars.");
            }

            p_ack = true;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        public byte p_value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }

    /// <summary>
    /// Parses like GARRALIA170GetClockRegReply, but with 7 bytes minimum and no trimming. A reply
    /// starting with a space therefore has an empty first token, and the parse throws.
    /// </summary>
    public class GARRALIA170HexValueReply
    {
        const int SIZE = 7;
        byte m_value;
        bool m_ack;

        public GARRALIA170HexValueReply(byte[] data)
        {
            p_ack = false;

            if (data.Length < SIZE) throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));

            string strReply = "";

            strReply = new ASCIIEncoding().GetString(data);

            string[] result = strReply.Split(' ');

            if (!strReply.Contains("OK")) throw new Exception("HexValue reply does not contain OK chars.");

            if (strReply.Contains("0x"))
            {
                if (result.Length != 0)
                {
                    int chegar = Convert.ToInt32(result[0], 16);

                    m_value = (byte)chegar;
                }
                else
                {
                    throw new Exception("HexValue strings cannot be parsed for integer value.");
                }
            }
            else
            {
                throw new Exception("HexValue reply does not contain 0x chars.");
            }

            p_ack = true;
        }

        public bool p_ack { get { return m_ack; } set { m_ack = value; } }

        public byte p_value { get { return m_value; } set { m_value = value; } }
    }

    public class GARRALIA170I2CBus : BasePacket
    {
        /// <summary>
        /// Selects the I2C bus by number in decimal: bus 2 gives "I2CSEL 2".
        /// </summary>
        public GARRALIA170I2CBus(int bus)
        {
            p_command = String.Format("I2CSEL {0}", bus);
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170EepromBus: {0}", p_command);
        }
    }

    public class GARRALIA170I2CRead : BasePacket
    {
        public GARRALIA170I2CRead(int page, int address)
        {
            // Page and address are written as at least two uppercase hex digits: page 1 and
            // address 16 give "I2CREG 0x01 0x10". Values above 255 give more digits.
            p_command = String.Format("I2CREG 0x{0:X2} 0x{1:X2}", page, address);
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170ReadEepromAddress: {0}", p_command);
        }
    }

    /// <summary>
    /// Parsed as a hex reply; the byte read ends up in p_value.
    /// </summary>
    public class GARRALIA170I2CReply : GARRALIA170HexValueReply
    {
        public GARRALIA170I2CReply(byte[] data)
            :
            base(data)
        {
        }
    }

    public class GARRALIA170LockPacket : BasePacket
    {
        public GARRALIA170LockPacket()
        {
            p_command = String.Format("LOCK");
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170LockPacket: {0}", p_command);
        }
    }

    public class GARRALIA170LockReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170LockReply(byte[] data)
            :
            base(data)
        {
        }
    }

    /// <summary>
    /// Text containing "OK" gives p_ack true. Text containing "BAD" but not "OK" gives p_ack false
    /// without an exception, and anything else throws. At least three bytes are needed, e.g.
    /// "OK\n".
    /// </summary>
    public class GARRALIA170LogicValueReply
    {
        const int SIZE = 3;
        bool m_ack;

        public GARRALIA170LogicValueReply(byte[] data)
        {
            p_ack = false;

            if (data.Length < SIZE) throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));

            string strReply = "";

            strReply = new ASCIIEncoding().GetString(data);

            // "OK" is tested before "BAD", so a reply holding both counts as acknowledged.
            if (!strReply.Contains("OK"))
            {
                if (!strReply.Contains("BAD")) throw new Exception("Logic reply does not contain OK/BAD chars.");

                p_ack = false;
                return;
            }

            p_ack = true;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
    }

    public class GARRALIA170MixerPacket : BasePacket
    {
        public GARRALIA170MixerPacket(int bandNr)
        {
            // The band number goes out in decimal without range checking, e.g. 4 gives "MIXER 4".
            p_command = String.Format("MIXER {0}", bandNr);
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170MixerPacket: {0}", p_command);
        }
    }

    public class GARRALIA170MixerReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170MixerReply(byte[] data)
            :
            base(data)
        {
        }
    }

    public class GARRALIA170PotPacket : BasePacket
    {
        public GARRALIA170PotPacket(int pot, int value)
        {
            // The pot number is joined directly to the keyword, and the value is written as at
            // least two uppercase hex digits: pot 2 with value 200 gives "POT2 0xC8".
            p_command = String.Format("POT{0} 0x{1:X2}", pot, value);
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170PotPacket: {0}", p_command);
        }
    }

    public class GARRALIA170PotReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170PotReply(byte[] data)
            :
            base(data)
        {
        }
    }

    public class GARRALIA170ReturnPacket : BasePacket
    {
        public GARRALIA170ReturnPacket()
        {
            // The command is empty, so ToByte sends only the line feed.
            p_command = String.Format("");
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170ReturnPacket: {0}", p_command);
        }
    }

    public class GARRALIA170ReturnReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170ReturnReply(byte[] data)
            :
            base(data)
        {
        }
    }

    public class GARRALIA170SernumPacket : BasePacket
    {
        public GARRALIA170SernumPacket()
        {
            p_command = String.Format("SERNUM");
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170SernumPacket: {0}", p_command);
        }
    }

    public class GARRALIA170SernumReply
    {
        const int SIZE = 15;
        int m_serialNumber;
        bool m_ack;

        /// <summary>
        /// Needs at least 15 bytes and "OK" present, and takes the serial number from the first
        /// nine characters after trimming.
        /// </summary>
        public GARRALIA170SernumReply(byte[] data)
        {
            p_ack = false;

            if (data.Length < SIZE) throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));

            string strReply = "";

            strReply = new ASCIIEncoding().GetString(data);
            strReply = strReply.Trim('\r', '\n', ' ');

            if (!strReply.Contains("OK")) throw new Exception("HexValue reply does not contain OK chars.");

            try
            {
                // Exactly nine characters are parsed in decimal, and Convert.ToInt32 allows spaces
                // around them: "012345678 OK" gives 12345678. Non-digits there, or a trimmed reply
                // shorter than nine characters, throw and are replaced by the message below.
                m_serialNumber = Convert.ToInt32(strReply.Substring(0, 9));
            }
            catch
            {
                throw new Exception("String cannot be parsed for integer value.");
            }

            p_ack = true;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        public int p_serialNumber
        {
            get { return m_serialNumber; }
            set { m_serialNumber = value; }
        }
    }

    public class GARRALIA170SetClockRegPacket : BasePacket
    {
        public GARRALIA170SetClockRegPacket(int clockRegAddr, int value)
        {
            // Uses the same address rule as GARRALIA170GetClockRegPacket.
            if (clockRegAddr < 0 || clockRegAddr == 3 || clockRegAddr > 6) throw new Exception(String.Format("Address {0} is bad to be used with ClockReg command.", clockRegAddr));

            // The value is converted to BCD and the result written in decimal: 59 becomes 0x59, so
            // address 2 gives "CLOCKREG 2 89".
            p_command = String.Format("CLOCKREG {0} {1}", clockRegAddr, Bin2Bcd(value));
        }

        /// <summary>
        /// Tens go in the high nibble and units in the low one; for non-negative input the loop
        /// leaves bin % 10. So 59 gives (5 &lt;&lt; 4) | 9 = 0x59. From 100 up the tens no longer
        /// fit a nibble, e.g. 123 gives (12 &lt;&lt; 4) | 3 = 195.
        /// </summary>
        private int Bin2Bcd(int bin)
        {
            int result = (bin / 10) << 4;

            while (bin >= 10) bin -= 10;

            result |= bin;

            return result;
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170SetClockRegPacket: {0}", p_command);
        }
    }

    public class GARRALIA170SetClockRegReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170SetClockRegReply(byte[] data)
            :
            base(data)
        {
        }
    }

    public class GARRALIA170SourcePacket : BasePacket
    {
        public GARRALIA170SourcePacket(SourceType type)
        {
            // External maps to "SOURCE 0" and Internal to "SOURCE 1", while Unknown throws. Any
            // other value leaves p_command null, so ToByte would send only the line feed.
            switch (type)
            {
                case SourceType.External:
                    p_command = String.Format("SOURCE 0");
                    break;
                case SourceType.Internal:
                    p_command = String.Format("SOURCE 1");
                    break;
                case SourceType.Unknown:
                    throw new Exception("Source type may not be used in command.");
                default:
                    break;
            }
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170SourcePacket: {0}", p_command);
        }
    }

    public class GARRALIA170SourceReply : GARRALIA170LogicValueReply
    {
        public GARRALIA170SourceReply(byte[] data)
            :
            base(data)
        {
        }
    }

    public class GARRALIA170SystemPacket : BasePacket
    {
        /// <summary>
        /// Fixed "SYSTEM" command with no argument.
        /// </summary>
        public GARRALIA170SystemPacket()
        {
            p_command = String.Format("SYSTEM");
        }

        public override String ToString()
        {
            return "" + String.Format("GARRALIA170SystemPacket: {0}", p_command);
        }
    }
}
