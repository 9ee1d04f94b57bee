namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// One measurement point that was not measured in time: its path, the last measure date and
    /// the delay, both already formatted as text.
    /// </summary>
    public class MesMissed
    {
        int _NodeID;

        public int NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        string _PointPath = string.Empty;

        public string PointPath
        {
            get { return _PointPath; }
            set { _PointPath = value; }
        }

        string _NodeName = string.Empty;

        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        string _SensorName = string.Empty;

        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        string _LastMeasureDate = string.Empty;

        public string LastMeasureDate
        {
            get { return _LastMeasureDate; }
            set { _LastMeasureDate = value; }
        }

        string _Delay = string.Empty;

        public string Delay
        {
            get { return _Delay; }
            set { _Delay = value; }
        }
    }
}
