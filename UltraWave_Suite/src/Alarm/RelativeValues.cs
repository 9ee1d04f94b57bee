/*
 * Nullable node id, value to check and alarm id together.
 */
using System;

namespace UltraWave_Suite.Alarm
{
    public struct RelativeValues
    {
        public Nullable<int> nodeId;
        public Nullable<double> valueToCheck;
        public Nullable<int> alarmId;
    }
}
