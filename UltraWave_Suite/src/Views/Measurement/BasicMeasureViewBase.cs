/*
 * Sits between MeasureViewBase and the measurement views. It adds a private alarm icon that starts
 * null and a level name that starts empty.
 */
using System.Resources;
using System.Drawing;
 using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Alarm;



namespace UltraWave_Suite.Views.Measurement
{
    public class BasicMeasureViewBase : MeasureViewBase
    {
        private Image _AlarmIcon;

        public BasicMeasureViewBase()
        {
        }

		private string _AlarmLevelName = string.Empty;

    }
}
