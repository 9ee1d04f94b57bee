/*
 * Decodes and encodes a 12-byte frame that names a route point. After a leading byte, 11 bytes
 * pack a 7-bit route number, a 10-bit memory number and up to twelve 6-bit characters. The stream
 * constructor reads the 11 bytes after a leading byte its caller has already read, and decodes the
 * fields at once. The field constructor only stores values; Write packs them into FirstByte and
 * Rest just before writing. Write keeps the top three bits of FirstByte, so a subclass such as
 * PointFrame can set its own leading bits after the base constructor runs.
 */
using System;
using System.IO;

namespace UltraWave_Suite.GARRALIA170.DLFrames
{
    class RouteFrame
    {
        /// <summary>
        /// Write keeps the top three bits (bit 0x20 is the dirty flag); the low five hold the top
        /// five bits of the route number.
        /// </summary>
        protected byte FirstByte;
        protected String FName;
        protected byte FRouteN;
        protected UInt16 FMemN;
        private Boolean dirtyFlag;

        /// <summary>
        /// Holds the low two route bits, the memory number and the packed name; Write shows the bit
        /// layout.
        /// </summary>
        protected byte[] Rest = new byte[11];

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="afirstByte">a first byte</param>
        /// <param name="aFile">File stream</param>
        public RouteFrame(Byte afirstByte, FileStream aFile)
        {
            this.FirstByte = afirstByte;
            aFile.Read(this.Rest, 0, this.Rest.Length);

            this.FName = Name();
            this.FRouteN = RouteNumber();
            this.FMemN = MemoryNumber();
            this.dirtyFlag = DirtyFlag();
        }

        // properties
        public byte p_firstByte
        {
            get { return this.FirstByte; }
            set { this.FirstByte = value; }
        }

        public string p_fName
        {
            get { return this.FName; }
            set { this.FName = value; }
        }

        public byte p_fRouteN
        {
            get { return this.FRouteN; }
            set { this.FRouteN = value; }
        }

        public UInt16 p_fMemN
        {
            get { return this.FMemN; }
            set { this.FMemN = value; }
        }

        public Boolean p_dirtyFlag
        {
            get { return this.dirtyFlag; }
            set { this.dirtyFlag = value; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="MemN">Memory number</param>
        /// <param name="RouteN">Route number</param>
        /// <param name="aName">Point name</param>
        public RouteFrame(UInt16 MemN, Byte RouteN, String aName)
        {
            for (int i = 0; i < this.Rest.Length; i++)
            {
                this.Rest[i] = 0x00;
            }
            // Rest starts zeroed. Write clears the field bits in FirstByte and Rest before ORing
            // the new values in.
            this.FirstByte = 0x20;
            this.FMemN = MemN;
            this.FRouteN = RouteN;
            this.FName = aName;
        }

        /// <summary>
        /// Write to stream
        /// </summary>
        /// <param name="aFile">File stream</param>
        public void Write(FileStream aFile)
        {
            // Route 10 puts 2 in the low bits of FirstByte and 0x80 in Rest[0]. Memory number 100
            // adds 6 to the low six bits of Rest[0] and puts 0x40 in Rest[1]. RouteNumber() and
            // MemoryNumber() read back 10 and 100.
            FirstByte = (byte)((FirstByte & 0xE0) | ((FRouteN >> 2) & 0x1F));

            Rest[0] = (byte)((FRouteN << 6) & 0xC0);
            Rest[0] = (byte)(Rest[0] | (FMemN >> 4) & 0x3F);
            Rest[1] = (byte)((FMemN & 0x0F) << 4);
            int length = FName.Length;
            // Clears the name bytes; Rest[10] keeps only its low nibble, which the name never
            // uses.
            for (int i = 2; i < 10; i++)
            {
                Rest[i] = 0x00;
            }
            Rest[10] = (byte)(Rest[10] & 0x0F);
            // Each character is stored as its code minus 32 in six bits, packed back to back from
            // the low nibble of Rest[1] to the high nibble of Rest[10]. This covers codes 32
            // (space) to 95; 'A' (65) becomes 33. Only the first twelve characters are written,
            // and missing ones stay zero.
            if (length > 0)
            {
                Rest[1] = (byte)(Rest[1] | (byte)((Convert.ToInt32(FName[0]) - 32) >> 2));
                Rest[2] = (byte)(Rest[2] | (byte)((Convert.ToInt32(FName[0]) - 32) << 6));
            }
            if (length > 1)
            {
                Rest[2] = (byte)(Rest[2] | (byte)((Convert.ToInt32(FName[1]) - 32)));
            }
            if (length > 2)
            {
                Rest[3] = (byte)(Rest[3] | (byte)((Convert.ToInt32(FName[2]) - 32) << 2));
            }
            if (length > 3)
            {
                Rest[3] = (byte)(Rest[3] | (byte)((Convert.ToInt32(FName[3]) - 32) >> 4));
                Rest[4] = (byte)(Rest[4] | (byte)((Convert.ToInt32(FName[3]) - 32) << 4));
            }
            if (length > 4)
            {
                Rest[4] = (byte)(Rest[4] | (byte)((Convert.ToInt32(FName[4]) - 32) >> 2));
                Rest[5] = (byte)(Rest[5] | (byte)((Convert.ToInt32(FName[4]) - 32) << 6));
            }
            if (length > 5)
            {
                Rest[5] = (byte)(Rest[5] | (byte)((Convert.ToInt32(FName[5]) - 32)));
            }
            if (length > 6)
            {
                Rest[6] = (byte)(Rest[6] | (byte)((Convert.ToInt32(FName[6]) - 32) << 2));
            }
            if (length > 7)
            {
                Rest[6] = (byte)(Rest[6] | (byte)((Convert.ToInt32(FName[7]) - 32) >> 4));
                Rest[7] = (byte)(Rest[7] | (byte)((Convert.ToInt32(FName[7]) - 32) << 4));
            }
            if (length > 8)
            {
                Rest[7] = (byte)(Rest[7] | (byte)((Convert.ToInt32(FName[8]) - 32) >> 2));
                Rest[8] = (byte)(Rest[8] | (byte)((Convert.ToInt32(FName[8]) - 32) << 6));
            }
            if (length > 9)
            {
                Rest[8] = (byte)(Rest[8] | (byte)((Convert.ToInt32(FName[9]) - 32)));
            }
            if (length > 10)
            {
                Rest[9] = (byte)((Convert.ToInt32(FName[10]) - 32) << 2);
            }
            if (length > 11)
            {
                Rest[9] = (byte)(Rest[9] | (byte)((Convert.ToInt32(FName[11]) - 32) >> 4));
                Rest[10] = (byte)(Rest[10] | (byte)((Convert.ToInt32(FName[11]) - 32) << 4));
            }
            aFile.WriteByte(FirstByte);
            aFile.Write(Rest, 0, Rest.Length);
        }

        /// <summary>
        /// Extract dirty flag
        /// </summary>
        /// <returns>Dirty flag</returns>
        private Boolean DirtyFlag()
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
        /// <returns>memory number</returns>
        private UInt16 MemoryNumber()
        {
            LH2 l1;
            l1.H = Rest[0];
            l1.L = Rest[1];
            // Bits 4 to 13 of Rest[0..1]: the low six bits of Rest[0] and the high nibble of
            // Rest[1]. The route bits at the top of Rest[0] fall outside the 0x03FF mask.
            UInt16 MemoryNumber = (UInt16)((UInt16)((UInt16)(l1.H << 8) | (UInt16)l1.L) >> 4 & 0x03FF);

            return MemoryNumber;
        }

        /// <summary>
        /// Extract route number
        /// </summary>
        /// <returns>route number</returns>
        private byte RouteNumber()
        {
            LH2 l1;
            l1.H = FirstByte;
            l1.L = Rest[0];
            // Bits 6 to 12 of the leading byte joined with Rest[0]: the low five bits of the
            // leading byte and the top two of Rest[0].
            byte RouteNumber = (byte)(((UInt16)((UInt16)(l1.H << 8) | (UInt16)l1.L) >> 6) & 0x7F);
            return RouteNumber;
        }

        /// <summary>
        /// Extract name
        /// </summary>
        /// <returns>name</returns>
        private String Name()
        {
            char[] name = new char[12];
            UInt64 l;
            LH4 l1;
            LH2 l2;

            // Reverses Write by taking each six-bit group through overlapping windows of Rest and
            // adding 32, from the last character back to the first.
            l2.H = Rest[9];
            l2.L = Rest[10];
            UInt16 ul1 = (UInt16)((UInt16)(l2.H << 8) | (UInt16)l2.L);
            name[11] = (char)(((ul1 & 0x03F0) >> 4) + 32);
            name[10] = (char)(((ul1 & 0xFC00) >> 10) + 32);
            l1.HW.H = Rest[5];
            l1.HW.L = Rest[6];
            l1.LW.H = Rest[7];
            l1.LW.L = Rest[8];
            l = (UInt64)(l1.HW.H << 24 | l1.HW.L << 16 | l1.LW.H << 8 | l1.LW.L);
            name[9] = (char)((l & 0x3F) + 32);
            name[8] = (char)(((l & 0xFC0) >> 6) + 32);
            name[7] = (char)(((l & 0x3F000) >> 12) + 32);
            name[6] = (char)(((l & 0xFC0000) >> 18) + 32);
            l1.HW.H = Rest[2];
            l1.HW.L = Rest[3];
            l1.LW.H = Rest[4];
            l1.LW.L = Rest[5];
            l = (UInt64)(l1.HW.H << 24 | l1.HW.L << 16 | l1.LW.H << 8 | l1.LW.L);
            name[5] = (char)((l & 0x3F) + 32);
            name[4] = (char)(((l & 0xFC0) >> 6) + 32);
            name[3] = (char)(((l & 0x3F000) >> 12) + 32);
            name[2] = (char)(((l & 0xFC0000) >> 18) + 32);
            l2.H = Rest[1];
            l2.L = Rest[2];
            ul1 = (UInt16)((UInt16)(l2.H << 8) | (UInt16)l2.L);
            name[1] = (char)((ul1 & 0x03F) + 32);
            name[0] = (char)(((ul1 & 0x0FC0) >> 6) + 32);
            string FName = new string(name);
            // Zero slots decode to spaces, so Trim restores a short name; leading or trailing
            // spaces in the written name are lost as well.
            return FName.Trim();
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Tab-separated route, memory number and name.
            return string.Format("{0}\t{1}\t{2}", FRouteN, FMemN, FName);
        }
    }
}
