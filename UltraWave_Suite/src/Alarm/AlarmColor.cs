using System.Drawing;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Represents the Color of an alram level
    /// </summary>
    public class AlarmColor
    {
        private int? _ColorID = null;
        /// <summary>
        /// Gets/Sets the ColorID of an alarm level, by which the level will be represented on the application
        /// </summary>
        public int? ColorID
        {
            get { return _ColorID; }
            set { _ColorID = value; }
        }


        private string _ColorName = string.Empty;
        /// <summary>
        /// Gets/Sets the name of the alarm (recognized system color)
        /// </summary>
        public string ColorName
        {
            get { return _ColorName; }
            set { _ColorName = value; }
        }


        /// <summary>
        /// Gets/Sets the System Imag representation of an alarm level
        /// </summary>
        private SysImage _ColorIcon;
        public SysImage ColorIcon
        {
            get { return _ColorIcon; }
            set { _ColorIcon = value; }
        }


        /// <summary>
        /// Gets an alarm level (recognized system color.)
        /// </summary>
        public Color LevelColor
        {
            // Unknown names do not throw. Color.FromName returns a color with all-zero components
            // for them.
            get { return Color.FromName(_ColorName); }
        }
    }
}
