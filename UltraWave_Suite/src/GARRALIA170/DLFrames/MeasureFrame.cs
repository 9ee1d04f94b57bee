/*
 * Decodes and encodes a 12-byte measurement record: one leading byte, then an 11-byte Rest buffer.
 * The buffer holds the memory number, route number, sensor type, contact or MFL bits, a raw
 * reading and a big-endian seconds count. The stream constructor receives a leading byte its
 * caller has already read, reads the remaining 11 bytes, then caches each decoded field by calling
 * the extractor methods, which read FirstByte and Rest directly. The field constructor goes the
 * other way: it packs its arguments into FirstByte and Rest, then derives the dirty flag, MFL type
 * and scaled measure from those bytes. Write emits the two buffers unchanged, so they, not the
 * cached fields, define what is saved.
 */
using System;
using System.Linq;
using System.IO;
using UltraWave_Suite.GARRALIA170.DLFrames;
namespace UltraWave_Suite.GARRALIA170.DLFrames
{
    /// <summary>
    /// Frame containing a measurement
    /// </summary>
    class MeasureFrame
    {
        /// <summary>
        /// Leading byte of the frame: bit 0x20 is the dirty flag, and the low five bits hold the
        /// top five bits of the 10-bit memory number.
        /// </summary>
        protected byte FirstByte;
        private Boolean dirtyFlag;
        private UInt16 memoryNumber;
        private byte routeNumber;
        private byte sensorType;
        private byte contactType;
        private UInt64 rawMeasure;
        private byte rawMeasureInfo;
        private SByte MFLType;
        private Single measure;
        private DateTime dateMeas;



        /// <summary>
        /// Bytes 1 to 11 of the frame. The top five bits of Rest[0] carry the low memory-number
        /// bits, Rest[1] the route and Rest[2] the sensor type. Rest[3..6] carry the reading with
        /// its info nibble or contact bits, and Rest[7..10] the seconds count.
        /// </summary>
        protected Byte[] Rest = new byte[11];


        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="afirstByte">a first byte</param>
        /// <param name="aFile">File stream</param>
        public MeasureFrame(Byte afirstByte, FileStream aFile)
        {
            this.FirstByte = afirstByte;
            // Every extractor below reads FirstByte and Rest, so this read must come before them.
            aFile.Read(this.Rest, 0, this.Rest.Length);

            this.dirtyFlag = this.DirtyFlag();
            this.memoryNumber = this.MemoryNumber();
            this.routeNumber = this.RouteNumber();
            this.sensorType = this.SensorType();
            this.rawMeasure = this.RawMeasure();
            this.rawMeasureInfo = this.RawMeasureInfo();
            this.contactType = this.ContactType();
            this.MFLType = this.GetMFLType();
            this.measure = this.Measure();
            this.dateMeas = this.Date();
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="RouteN">Route number</param>
        /// <param name="MemoryNumber">Memory number</param>
        /// <param name="MeasNumber"></param>
        /// <param name="RawMeasure"></param>
        /// <param name="RawMeasureInfo"></param>
        /// <param name="DateMeas"></param>
        /// <param name="SensorType"></param>
        /// <param name="ContactType"></param>
        /// <param name="Address"></param>
        public MeasureFrame(byte RouteN,
                            UInt16 MemoryNumber,
                            byte aMeasNumber,
                            UInt64 RawMeasure,
                            byte RawMeasureInfo,
                            DateTime DateMeas,
                            byte SensorType,
                            byte ContactType,
                            Int64 Address)
        {
            UInt32 nbSec;
            LH4 l1measure;

            routeNumber = RouteN;
            memoryNumber = MemoryNumber;
            rawMeasure = RawMeasure;
            rawMeasureInfo = RawMeasureInfo;
            dateMeas = DateMeas;
            sensorType = SensorType;
            contactType = ContactType;

            // Splits the low 32 bits of RawMeasure into four bytes, highest first; the non-0x15
            // branch below uses only the lower two.
            l1measure.HW.H = (byte)(RawMeasure >> 24);
            l1measure.HW.L = (byte)(RawMeasure >> 16);
            l1measure.LW.H = (byte)(RawMeasure >> 8);
            l1measure.LW.L = (byte)(RawMeasure);

            // nb seconds since January 1st 1970 00:00
            // Attention !: my source says it must be "from 1st january 1970"
            // but it doesn't work that way. It must be from the day the
            // equipment is initialized.
            // i'm doing a little hack to make up for it.

            TimeSpan t;
            DateTime d1970 = new DateTime(1970, 1, 1);

            for (int i = 0; i < Rest.Length; i++)
            {
                Rest[i] = 0;
            }


            // 0xA0 sets the dirty bit 0x20 along with bit 0x80. The low five bits take
            // MemoryNumber >> 5, and Rest[0] takes the low five bits shifted up by three. For
            // MemoryNumber 100 this gives FirstByte 0xA3 and Rest[0] 0x20, which MemoryNumber()
            // reads back as 100.
            this.FirstByte = 0xA0;
            this.FirstByte |= (byte)((MemoryNumber >> 5) & 0x1F);

            this.Rest[0] = (byte)((MemoryNumber & 0x1F) << 3);
            this.Rest[1] = (byte)(RouteN & 0x7F);
            this.Rest[2] = SensorType;
            // Sensors other than 0x15 keep a 16-bit reading in Rest[5..6]. ContactType is shifted
            // into the top five bits of Rest[5] and ORed with the high reading byte, and
            // Rest[3..4] stay zero.
            if (SensorType != 0x15)
            {
                this.Rest[3] = 0x00;
                this.Rest[4] = 0x00;
                this.Rest[5] = (byte)(ContactType << 3);
                this.Rest[5] |= l1measure.LW.H;
                this.Rest[6] = l1measure.LW.L;

            }
            else   // Sensor = P5 (0x15)
            {
                // For 0x15 the info nibble fills the top of Rest[3] and the reading takes the low
                // 28 bits across Rest[3..6], where RawMeasureInfo() and Measure() read them back.
                this.Rest[3] = (byte)(RawMeasureInfo << 4);
                this.Rest[3] |= (byte)(l1measure.HW.H & 0x0F);
                this.Rest[4] = l1measure.HW.L;
                this.Rest[5] = l1measure.LW.H;
                this.Rest[6] = l1measure.LW.L;
            }
            d1970 = new DateTime(1970, 1, 1);
            t = DateMeas - d1970;
            nbSec = 0;
            try
            {
                // Whole seconds since midnight 1 January 1970, rounded; any exception from this
                // conversion leaves nbSec at zero. A date of 1970-01-02 01:01:01 gives 90061.
                nbSec = (UInt32)Math.Round(t.TotalDays * 3600.0 * 24.0);
            }
            catch
            {
                nbSec = 0;
            }
            // Stored big-endian in Rest[7..10], the layout NbSecs() reads.
            this.Rest[7] = (byte)(nbSec >> 24);
            this.Rest[8] = (byte)(nbSec >> 16);
            this.Rest[9] = (byte)(nbSec >> 8);
            this.Rest[10] = (byte)(nbSec);
            // These three are derived from the bytes just packed, not from the arguments.
            this.dirtyFlag = this.DirtyFlag();
            this.MFLType = this.GetMFLType();
            this.measure = this.Measure();
        }


        // proeprties
        public byte p_firstByte
        {
            get { return this.FirstByte; }
            set { FirstByte = value; }
        }

        public Boolean p_dirtyFlag
        {
            get { return this.dirtyFlag; }
            set { dirtyFlag = value; }
        }

        public UInt16 p_memoryNumber
        {
            get { return this.memoryNumber; }
            set { memoryNumber = value; }
        }

        public byte p_routeNumber
        {
            get { return this.routeNumber; }
            set { routeNumber = value; }
        }

        public byte p_sensorType
        {
            get { return this.sensorType; }
            set { sensorType = value; }
        }

        public byte p_contactType
        {
            get { return this.contactType; }
            set { contactType = value; }
        }

        public UInt64 p_rawMeasure
        {
            get { return this.rawMeasure; }
            set { rawMeasure = value; }
        }

        public byte p_rawMeasureInfo
        {
            get { return this.rawMeasureInfo; }
            set { rawMeasureInfo = value; }
        }

        public SByte p_MFLType
        {
            get { return this.MFLType; }
            set { MFLType = value; }
        }

        public Single p_measure
        {
            get { return this.measure; }
            set { measure = value; }
        }

        public DateTime p_dateMeas
        {
            get { return this.dateMeas; }
            set { dateMeas = value; }
        }

        /// <summary>
        /// Write to a stream
        /// </summary>
        /// <param name="aFile">Stream parameter</param>
        public void Write(FileStream aFile)
        {
            // Writes the 12-byte frame exactly as held. Values changed through the property
            // setters, apart from p_firstByte, are not re-encoded into these bytes.
            aFile.WriteByte(this.FirstByte);
            aFile.Write(Rest, 0, Rest.Length);
        }

        /// <summary>
        /// Extract dirty flag
        /// </summary>
        /// <returns>dirty flag</returns>
        public Boolean DirtyFlag()
        {
            Boolean DirtyFlag = false;
            if ((FirstByte & 0x20) == 0x20)
            {
                DirtyFlag = true;
            }
            return DirtyFlag;
        }

        /// <summary>
        /// Extract memory number
        /// </summary>
        /// <returns>Memory number</returns>
        public UInt16 MemoryNumber()
        {
            LH2 l1;

            l1.H = FirstByte;
            l1.L = Rest[0];
            // Joins the leading byte and Rest[0] into 16 bits and keeps bits 3 to 12, giving a
            // range of 0 to 1023.
            UInt16 MemoryNumber = (UInt16)((UInt16)((UInt16)(l1.H << 8) | (UInt16)l1.L) >> 3 & 0x03FF);

            return MemoryNumber;
        }

        /// <summary>
        /// Extract route number
        /// </summary>
        /// <returns>route number</returns>
        public byte RouteNumber()
        {
            // Only the low seven bits of Rest[1] count, so route numbers run from 0 to 127.
            byte RouteNumber = (byte)(Rest[1] & 0x7F);
            return RouteNumber;
        }

        /// <summary>
        /// Extract sensor type
        /// </summary>
        /// <returns>Sensor type</returns>
        public byte SensorType()
        {
            byte SensorType = Rest[2];
            return SensorType;
        }

        /// <summary>
        /// Etrat contact type
        /// </summary>
        /// <returns>Contact type</returns>
        public byte ContactType()
        {
            // Top five bits of Rest[5]; for sensors other than 0x15 they share that byte with the
            // reading.
            byte ContactType = (byte)((Rest[5] & 0xF8) >> 3);
            return ContactType;
        }

        /// <summary>
        /// Extract raw measure
        /// </summary>
        /// <returns>raw measure</returns>
        public UInt64 RawMeasure()
        {

            UInt64 measure;

            // Sensor 0x15 carries 32 bits across Rest[3..6], including the info nibble in Rest[3].
            // Other sensors carry 16 bits in Rest[5..6], including the contact bits in Rest[5].
            if (Rest[2] == 0x15)
            {
                measure = (UInt64)(Rest[3] << 24 | Rest[4] << 16 | Rest[5] << 8 | Rest[6]);
            }
            else
            {
                measure = (UInt64)(Rest[5] << 8 | Rest[6]);
            }

            return measure;
        }

        /// <summary>
        /// Extract raw measure info
        /// </summary>
        /// <returns>Raw measure info</returns>
        public byte RawMeasureInfo()
        {
            // High nibble of Rest[3], from 0 to 15; Measure() uses it to pick the scale for sensor
            // 0x15.
            byte RawMeasureInfo = (byte)((Rest[3] & 0xF0) >> 4);
            return RawMeasureInfo;
        }

        /// <summary>
        /// Extract MFL type
        /// </summary>
        /// <returns>MFL type</returns>
        public SByte GetMFLType()
        {
            // if Sensor = P5 = 0x15
            // no type of MFL
            //
            // if Sensor = 0x13 || sensor = 0x17
            // no type of MFL
            //
            // else
            // sign and 6th bit are unsignificant
            byte si = SensorType();
            // Sensors 0x15, 0x13 and 0x17 return 0x80 read as an SByte, that is -128. Every other
            // sensor returns the top three bits of Rest[5], from 0 to 7.
            if ((si == 0x15) ||
                (si == 0x13) ||
                (si == 0x17))
                return unchecked((SByte)0x80);
            else
            {
                return (SByte)((Rest[5] & 0xE0) >> 5);
            }
        }


        /// <summary>
        /// Extraction of measure
        /// </summary>
        /// <returns>Measure</returns>
        public Single Measure()
        {
            LH2 l1;
            LH4 l2;
            Single f1;

            l1.H = 0;
            l1.L = 0;
            l2.HW.H = 0;
            l2.HW.L = 0;
            l2.LW.H = 0;
            l2.LW.L = 0;

            // The first switch chooses which bits form the 16-bit value in l1 (and, for 0x15, the
            // 28-bit value in l2). The second switch then scales and signs that value by sensor
            // type.
            Byte li1 = SensorType();
            switch (li1)
            {
                case 0x15:
                    // measure parser
                    l2.HW.H = (Byte)(Rest[3] & 0x0F);
                    l2.HW.L = Rest[4];
                    l2.LW.H = Rest[5];
                    l2.LW.L = Rest[6];
                    l1.H = l2.LW.H;
                    l1.L = l2.LW.L;
                    break;
                case 0x13:
                case 0x17: // temperature
                    l1.H = (Byte)(Rest[5] & 0x1F);
                    l1.L = Rest[6];
                    break;
                default:
                    // When the top three bits of Rest[5] are clear, its low five bits join the
                    // value; otherwise only the low three do.
                    if ((Rest[5] & 0xE0) == 0x00)
                    {
                        l1.H = (Byte)(Rest[5] & 0x1F);
                        l1.L = Rest[6];
                    }
                    else
                    {
                        l1.H = (Byte)(Rest[5] & 0x07);
                        l1.L = Rest[6];
                    }
                    break;
            }

            // Unscaled value, which the second switch replaces or scales for every sensor type.
            f1 = (Single)(l1.H << 8 | l1.L);


            switch (li1)
            {
                case 0x11:
                    // Sensor 0x11 with the top three bits clear uses an 11-bit value from the low
                    // three bits of Rest[5] plus Rest[6]. Bit 0x10 divides it by ten and bit 0x08
                    // negates it. Rest[5] 0x18 and Rest[6] 0x64 give 100, then 10, then -10. If
                    // any top bit is set, the value from the first switch is kept unscaled.
                    if ((Rest[5] & 0xE0) == 0x00)
                    {
                        f1 = (Single)((Rest[5] & 0x07) << 8 | Rest[6]);
                        if ((Rest[5] & 0x10) == 0x10)
                        {
                            f1 = (Single)(f1 / 10.0);
                        }
                        if ((Rest[5] & 0x08) == 0x08)
                        {
                            f1 = (Single)(f1 * -1.0);
                        }
                    }
                    break;
                case 0x14:
                    // Tenths: Rest[5..6] 0x01F4 (500) gives 50.0.
                    f1 = (Single)(f1 / 10.0);
                    break;
                case 0x15:
                    // Info 8 keeps the 28-bit value whole, 9 to 11 divide it by ten, and any other
                    // nibble divides it by 1000, so 12345 with info 0 gives 12.345.
                    li1 = RawMeasureInfo();
                    switch (li1)
                    {
                        case 0x08:
                            f1 = l2.HW.H << 24 | l2.HW.L << 16 | l2.LW.H<<8 | l2.LW.L;
                            break;
                        case 0x09:
                        case 0x0A:
                        case 0x0B:
                            f1 = (l2.HW.H<<24 | l2.HW.L<<16 | l2.LW.H<<8 | l2.LW.L) / 10f;
                            break;
                        default:
                            f1 = (l2.HW.H << 24 | l2.HW.L << 16 | l2.LW.H << 8 | l2.LW.L) / 1000f;
                            break;

                    }
                    break;
                case 0x13:
                case 0x17:
                    // Tenths from the 13 value bits, negated when bit 0x40 of Rest[5] is set;
                    // 0x00FA (250) gives 25.0.
                    f1 = (Single)(((Single)((l1.H << 8) | l1.L)) / 10.0);
                    if ((Rest[5] & 0x40) == 0x40)
                    {
                        f1 = (Single)(f1 * -1.0);
                    }
                    break;
                case 0x18:
                    // Hundredths, with mask 0x17 on the high byte and bit 0x08 of Rest[5] as the
                    // sign. Rest[5] 0x01 and Rest[6] 0x2C give 300, then 3.0.
                    f1 = (Single)(((Single)(((l1.H & 0x17) << 8) | l1.L)) / 100.0);
                    if ((Rest[5] & 0x08) == 0x08)
                    {
                        f1 = (Single)(f1 * -1.0);
                    }
                    break;
                default:
                    // Other sensors use tenths offset by -50, so a raw 1000 gives 100 - 50 = 50.0.
                    f1 = (Single)((Single)(((Single)((l1.H << 8) | l1.L)) / 10.0) - 50.0);
                    break;
            }


            return f1;
        }



        /// <summary>
        /// Extraction of seconds
        /// </summary>
        /// <returns>Number of seconds</returns>
        public uint NbSecs()
        {
            LH4 l1;
            l1.HW.H = Rest[7];
            l1.HW.L = Rest[8];
            l1.LW.H = Rest[9];
            l1.LW.L = Rest[10];
            // Big-endian 32-bit count from Rest[7..10].
            UInt32 nbSecs = (UInt32)(l1.HW.H << 24 | l1.HW.L << 16 | l1.LW.H << 8 | l1.LW.L);
            return nbSecs;
        }

        /// <summary>
        /// Extratcion of days
        /// </summary>
        /// <returns>NB days</returns>
        public UInt32 NbDays()
        {
            // Whole days; the remaining seconds are dropped here and recovered in Date().
            return NbSecs() / 3600 / 24;
        }

        /// <summary>
        /// Extraction of the date
        /// </summary>
        /// <returns>Date</returns>
        public DateTime Date()
        {
            UInt32 nbSecs = NbSecs();
            UInt32 nbDays = NbDays();
            // Splits the count into days, hours, minutes and seconds, each added to midnight 1
            // January 1970. 90061 gives one day plus 01:01:01, that is 1970-01-02 01:01:01.
            UInt32 secs = nbSecs % 86400;
            Int32 hours = (Int32)(secs / 3600);
            Int32 rminutes = (Int32)(secs % 3600);
            Int32 minutes = rminutes / 60;
            Int32 seconds = rminutes % 60;

            DateTime d = new DateTime(1970, 1, 1);
            d = d.AddDays(nbDays);
            d = d.AddHours(hours);
            d = d.AddMinutes(minutes);
            d = d.AddSeconds(seconds);

            return d;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Tab-separated line of the cached fields in a fixed column order; measure and date
            // are formatted with the current culture.
            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}", routeNumber, memoryNumber, measure, dateMeas, rawMeasure, rawMeasureInfo, sensorType, contactType, MFLType);
        }
    }
}
