/*
 * Holds one indicator cell of a readings matrix: an optional numeric value, its unit, and the
 * trigger field that says which measurement it is. The trigger field drives both outputs:
 * IndicatorValueFormatted uses it to pick how many decimals to show, and ToString uses it to pick
 * a localized label from the IndicatorMatrixStrings resources in the culture held by
 * BLShared.CurrentUICulture.
 */
#region header 

#endregion

#region using

using System;
using UltraWave_Suite.Base_Classes;
using System.Data;
using static UltraWave_Suite.Alarm.AlarmBusinessLogic;

#endregion Using

namespace UltraWave_Suite.ReadingsMatrix.Model
{
    public class IndicatorMatrix
    {
        #region Attributes

        /// <summary>
        /// Each instance creates its own ResourceManager over the same resource base name that the
        /// generated IndicatorMatrixStrings class uses, so ToString reads the same keys.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.ReadingsMatrix.Model.IndicatorMatrixStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Stays null until a caller assigns it; while null, ToString returns an empty label and
        /// IndicatorValueFormatted falls through to the one-decimal format.
        /// </summary>
        private FieldsOnTrigger? indicatorTriggerField;
        /// <summary>
        /// Null means no reading, which IndicatorValueFormatted shows as an empty string rather
        /// than zero.
        /// </summary>
        private double? indicatorValue;
        private string indicatorUnit = string.Empty;

        #endregion

        #region Constructors

        public IndicatorMatrix()
        {
        }

        #endregion

        #region Methods

        #endregion

        #region Properties

        public double? IndicatorValue
        {
            get { return this.indicatorValue; }
            set { this.indicatorValue = value; }
        }
        
        /// <summary>
        /// Read-only text form of IndicatorValue, built on each read from the current value and
        /// trigger field, so it needs no update when either one changes.
        /// </summary>
        public string IndicatorValueFormatted
        {
            get
            {
                if (!indicatorValue.HasValue)
                    return String.Empty;

                // RMS acceleration and RMS speed keep up to two decimals: 3.456 gives "3.46" and
                // 2.0 gives "2", since '#' drops trailing zeros.
                if (this.indicatorTriggerField == FieldsOnTrigger.RMSAcceleration || this.indicatorTriggerField == FieldsOnTrigger.RMSSpeed)
                    return this.indicatorValue.Value.ToString("0.##");
                
                // Every other field, including an unset one, keeps at most one decimal, so 3.456
                // becomes "3.5"; the decimal separator follows the thread's current culture
                // because no format provider is passed.
                return this.indicatorValue.Value.ToString("0.#");
            }
        }

        public string IndicatorUnit
        {
            get { return this.indicatorUnit; }
            set { this.indicatorUnit = value; }
        }

        public FieldsOnTrigger? IndicatorTriggerField
        {
            get { return this.indicatorTriggerField; }
            set { this.indicatorTriggerField = value; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the localized name of the trigger field rather than the value, so lists bound to
        /// this object show the label; the lookup uses BLShared.CurrentUICulture, not the thread
        /// culture.
        /// </summary>
        public override string ToString()
        {
            if (this.indicatorTriggerField.HasValue)
            {
                switch (this.indicatorTriggerField.Value)
                {
                    case FieldsOnTrigger.USRMS:
                        return _ResManager.GetString("USRMS_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.USMaxRMS:
                        return _ResManager.GetString("USMaxRMS_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.USPeak:
                        return _ResManager.GetString("USPeak_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.USCrestFactor:
                        return _ResManager.GetString("USCF_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.GreaseQty:
                        return _ResManager.GetString("GreaseQty_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.RMSAcceleration:
                        return _ResManager.GetString("AccRMS_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.PeakAcceleration:
                        return _ResManager.GetString("AccPeak_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.CrestFactorAcceleration:
                        return _ResManager.GetString("AccCF_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.RMSSpeed:
                        return _ResManager.GetString("VelRMS_txt", BLShared.CurrentUICulture); 
                    case FieldsOnTrigger.RelativeHumidity:
                        return _ResManager.GetString("RelativeHumidity_txt", BLShared.CurrentUICulture);
                    case FieldsOnTrigger.Dry:
                        return _ResManager.GetString("DryTemp_txt", BLShared.CurrentUICulture);
                    case FieldsOnTrigger.Temperature:
                        return _ResManager.GetString("Temp_txt", BLShared.CurrentUICulture);
                    case FieldsOnTrigger.RPM:
                        return _ResManager.GetString("RPM_txt", BLShared.CurrentUICulture);
                    case FieldsOnTrigger.MFL:
                        return _ResManager.GetString("MFL_txt", BLShared.CurrentUICulture);
                    default:
                        break;
                }
            }

            // Reached when no trigger field is set or its value has no case above, so the label is
            // empty.
            return string.Empty;
        }

        #endregion
    }
}
