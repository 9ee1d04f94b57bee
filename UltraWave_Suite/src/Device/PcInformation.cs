using System;
using GARRALIA.SharedClasses;
using Enums = GARRALIA.SharedClasses.Enums;

namespace UltraWave_Suite.Device
{
    /// <summary>
    /// This class holds the information in the PCInformation table
    /// in the database
    /// </summary>
    public class PcInformation
    {
        //** PCInfoID - Primary key
        //** SoftwareID 
        //** MajorVersion - for checking software and database versions
        //** MinorVersion - for checking software and database versions
        //** SQLiteVersion
        //** Spare
        //** Serial Number - To be populated by script on import to a PC. Used to pair GARRALIA270 with DB.
        //** TimeZone - to be populated by script on import to a PC.
        //** UploadDate - Datetimestamp for when uploaded to database

        #region Properties

        private int? _PcInfoID;
        public int? PcInfoID
        {
            get { return _PcInfoID; }
            set { _PcInfoID = value; }
        }

        private Enums.SoftwareId _SoftwareID;
        public Enums.SoftwareId SoftwareID
        {
            get { return _SoftwareID; }
            set { _SoftwareID = value; }
        }

        private int? _MajorVersion;
        public int? MajorVersion
        {
            get { return _MajorVersion; }
            set { _MajorVersion = value; }
        }

        private int? _MinorVersion;
        public int? MinorVersion
        {
            get { return _MinorVersion; }
            set { _MinorVersion = value; }
        }

        private int? _SQLiteVersion;
        public int? SQLiteVersion
        {
            get { return _SQLiteVersion; }
            set { _SQLiteVersion = value; }
        }

        private int? _Spare;
        public int? Spare
        {
            get { return _Spare; }
            set { _Spare = value; }
        }

        private int? _SerialNumber;
        public int? SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        private int? _TimeZone;
        public int? TimeZone
        {
            get { return _TimeZone; }
            set { _TimeZone = value; }
        }

        private DateTime _UploadDate = DateTime.MinValue;
        public DateTime UploadDate
        {
            get { return _UploadDate; }
            set { _UploadDate = value; }
        }
        #endregion
    }
}
