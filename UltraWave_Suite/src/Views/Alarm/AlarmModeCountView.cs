/*
 * Public fields with no behaviour: counts start at zero and _Alarm starts null. Callers increment
 * the counts per absolute, safe and relative level.
 */
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Views.Alarm
{
	public class AlarmModeCountView
	{
        public UltraWave_Suite.Alarm.Alarm _Alarm;
        public int _AbosluteDangerCnt;
        public int _AbosluteWarningCnt;
        public int _AbosluteAlertCnt;
        public int _SafeDangerCnt;

        public int _RelateUpDangerCnt;
        public int _RelateUpWarningCnt;
        public int _RelateDownDangerCnt;
        public int _RelateDownWarningCnt;

	}

}
