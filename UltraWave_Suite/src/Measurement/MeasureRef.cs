/*
 * Holds four settable values linking a reference id to a measure node, a measure and a soft id.
 */
using System;
using UltraWave_Suite;

namespace UltraWave_Suite.Measurement
{
    using UltraWave_Suite.Database; 

    public class MeasureRef
    {
        public Int32 RefId { get; set; }
        public Int32 MeasureNodeId { get; set; }
        public Int32 MeasureId { get; set; }
        public String SoftId { get; set; }
    }
}
