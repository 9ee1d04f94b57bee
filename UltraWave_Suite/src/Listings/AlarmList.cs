/*
 * Holds one alarm definition as a mutable data object: its header id, name, sensor, unit and
 * comparison setting, its relative-mode reference settings, four lists of alarm levels and the
 * nodes it is attached to. Every property is a plain get/set pair over a backing field. The
 * strings and lists start as empty values rather than null, except HeaderID and the logo bytes.
 * The only behaviour is SetLogo, which loads an image file from disk into LogoPicture.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UltraWave_Suite.Listings
{
    public class AlarmList
    {
        /// <summary>
        /// Unlike the other string fields this one has no initializer, so it is null until it is
        /// assigned.
        /// </summary>
        string _HeaderID;

        public string HeaderID
        {
            get { return _HeaderID; }
            set { _HeaderID = value; }
        }

        string _AlarmName = string.Empty;

        public string AlarmName
        {
            get { return _AlarmName; }
            set { _AlarmName = value; }
        }

        string _CompareWith = string.Empty;

        public string CompareWith
        {
            get { return _CompareWith; }
            set { _CompareWith = value; }
        }


        string _SensorName = string.Empty;

        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        /// <summary>
        /// The four level lists are independent of each other; each setter swaps in a whole new
        /// list, so code still holding the old list reference won't see items added to the new one.
        /// </summary>
        List<AlarmLevels> _Levels = new List<AlarmLevels>();

        public List<AlarmLevels> Levels
        {
            get { return _Levels; }
            set { _Levels = value; }
        }

        List<AlarmLevels> _AbsoluteLevels = new List<AlarmLevels>();

        public List<AlarmLevels> AbsoluteLevels
        {
            get { return _AbsoluteLevels; }
            set { _AbsoluteLevels = value; }
        }

        List<AlarmLevels> _SafeLevels = new List<AlarmLevels>();

        public List<AlarmLevels> SafeLevels
        {
            get { return _SafeLevels; }
            set { _SafeLevels = value; }
        }

        List<AlarmLevels> _RelativeLevels = new List<AlarmLevels>();

        public List<AlarmLevels> RelativeLevels
        {
            get { return _RelativeLevels; }
            set { _RelativeLevels = value; }
        }

        /// <summary>
        /// Starts empty; each entry ties a node to an alarm header through its NodeID and HeaderID.
        /// </summary>
        List<AttachedNodes> _AttachedNodes = new List<AttachedNodes>();
        public List<AttachedNodes> AttachedNodes
        {
            get { return _AttachedNodes; }
            set { _AttachedNodes = value; }
        }

        string _Unit = string.Empty;

        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <summary>
        /// RelativeMode, ReferenceValue, the reference node path and the reference date are all
        /// kept as raw strings; nothing in this class parses or checks them.
        /// </summary>
        string _RelativeMode = string.Empty;

        public string RelativeMode
        {
            get { return _RelativeMode; }
            set { _RelativeMode = value; }
        }

        string _ReferenceValue = string.Empty;
        public string ReferenceValue
        {
            get { return _ReferenceValue; }
            set { _ReferenceValue = value; }
        }

        string _RefNodePath = string.Empty;

        public string ReferenceNodePath
        {
            get { return _RefNodePath; }
            set { _RefNodePath = value; }
        }

        string _RefMesureDate = string.Empty;

        public string ReferenceMesureDate
        {
            get { return _RefMesureDate; }
            set { _RefMesureDate = value; }
        }


        /// <summary>
        /// Null until SetLogo runs or LogoPicture is assigned.
        /// </summary>
        byte[] _logo;

        public byte[] LogoPicture
        {
            get { return _logo; }
            set { _logo = value; }
        }


        /// <summary>
        /// Reads the whole file at a fixed path into _logo. It throws if the file is missing or
        /// cannot be opened, and Convert.ToInt32 throws OverflowException for a file over
        /// int.MaxValue bytes.
        /// </summary>
        public void SetLogo()
        {
            FileStream fs = new FileStream(@"c:\logo.jpeg", FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            _logo = new byte[fs.Length + 1];
            // _logo ends up as the array returned by ReadBytes, whose length is the count of bytes
            // actually read, at most fs.Length.
            _logo = br.ReadBytes(Convert.ToInt32(fs.Length));
            br.Close();
            fs.Close();
        }

    }
}
