/*
 * Holds one dynamic point-of-measure result as a plain property bag: a Guid tag, a hard id, two
 * nullable ids and a set of nullable recording settings. Every property is a bare get/set over its
 * backing field, with no checks or conversion.
 */
using System;


namespace UltraWave_Suite.Node
{
    public class PointOfMeasureDynamicResult
    {
        /// <summary>
        /// The tag starts as Guid.Empty and the hard id as an empty string. Every int? field starts
        /// null, so a setting that was never assigned reads as null rather than zero.
        /// </summary>
        Guid _pointOfMeasureDynamicTagId = Guid.Empty;
        string _hardid = string.Empty;
        int? _pointOfMeasureDynamicId;
        int? _pointOfMeasureId;
        int? _sampleRate;
        int? _sensivity;
        int? _volume;
        int? _recordTime;
        int? _mixer;
        int? _filter;
        public Guid PointOfMeasureDynamicTagId
        {
            set { _pointOfMeasureDynamicTagId = value; }
            get { return _pointOfMeasureDynamicTagId; }
        }
        public int? PointOfMeasureDynamicId
        {
            set { _pointOfMeasureDynamicId = value; }
            get { return _pointOfMeasureDynamicId; }
        }
        public int? PointOfMeasureId
        {
            set { _pointOfMeasureId = value; }
            get { return _pointOfMeasureId; }
        }

        public int? Samplerate
        {
            set { _sampleRate = value; }
            get { return _sampleRate; }
        }
        public int? Sensivity
        {
            set { _sensivity = value; }
            get { return _sensivity; }
        }
        public int? Volume
        {
            set { _volume = value; }
            get { return _volume; }
        }
        public int? RecordTime
        {
            set { _recordTime = value; }
            get { return _recordTime; }
        }
        public int? Mixer
        {
            set { _mixer = value; }
            get { return _mixer; }
        }
        public int? Filter
        {
            set { _filter = value; }
            get { return _filter; }
        }
        public string HardId
        {
            set { _hardid = value; }
            get { return _hardid; }
        }
    }
}
