/*
 * Holds one static point-of-measure result as a plain property bag, with bare get/set properties
 * that do no checks.
 */
using System;


namespace UltraWave_Suite.Node
{
    public class PointOfMeasureStaticResult
    {
        /// <summary>
        /// Defaults are Guid.Empty for the tag, an empty string for the hard id, and null for both
        /// ids.
        /// </summary>
        Guid _pointOfMeasureStaticTagId = Guid.Empty;
        string _hardid = string.Empty;
        int? _pointOfMeasureStaticId;
        int? _pointOfMeasureId;

        public Guid PointOfMeasureStaticTagId
        {
            set { _pointOfMeasureStaticTagId = value; }
            get { return _pointOfMeasureStaticTagId; }
        }
        public int? PointOfMeasureStaticId
        {
            set { _pointOfMeasureStaticId = value; }
            get { return _pointOfMeasureStaticId; }
        }
        public int? PointOfMeasureId
        {
            set { _pointOfMeasureId = value; }
            get { return _pointOfMeasureId; }
        }
        public string HardId
        {
            set { _hardid = value; }
            get { return _hardid; }
        }
    }
}
