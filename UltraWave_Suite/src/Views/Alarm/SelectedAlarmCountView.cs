/*
 * Carries icons and counts for warning, alert and danger, with no logic of its own.
 */
using UltraWave_Suite.Base_Classes;
using System.Resources;
using System.Drawing;

namespace UltraWave_Suite.Views.Alarm
{
    public class SelectedAlarmCountView
    {
        /// <summary>
        /// Icons stay null until assigned, and counts start at zero.
        /// </summary>
        private Image _WarningIcon;
        public Image WarningIcon
        {
            get { return _WarningIcon; }
            set { _WarningIcon = value; }
        }

        private int _WarningCount;
        public int WarningCount
        {
            get { return _WarningCount; }
            set { _WarningCount = value; }
        }

        private Image _AlertIcon;
        public Image AlertIcon
        {
            get { return _AlertIcon; }
            set { _AlertIcon = value; }
        }

        private int _AlertCount;
        public int AlertCount
        {
            get { return _AlertCount; }
            set { _AlertCount = value; }
        }

        private Image _DangerIcon;
        public Image DangerIcon
        {
            get { return _DangerIcon; }
            set { _DangerIcon = value; }
        }

        private int _DangerCount;
        public int DangerCount
        {
            get { return _DangerCount; }
            set { _DangerCount = value; }
        }
    }

}
