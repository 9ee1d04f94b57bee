/*
 * Gives the alarm module two entry points that hand work to AlarmDataAccess. InitializeAlarm
 * rebuilds the alarm tables through this instance's own data-access object. The static
 * VersionUpdate runs one schema upgrade step through a fresh data-access object. Both rethrow any
 * failure as GARRALIAException, carrying only the original message. The two enums hold the numeric
 * codes that the upgrade SQL writes into the database.
 */
using System;
using System.Resources;

namespace UltraWave_Suite.Alarm
{
    public partial class AlarmBusinessLogic
    {
        /// <summary>
        /// Preferencing
        /// 0/USRMS;
        /// 1/USMaxRMS;
        /// 2/USCrestFactor;
        /// 3/Value;
        /// 4/USPeak;
        /// 5/Dry;
        /// 6/RelativeHumidity;
        /// 7/RMSAcceleration;
        /// 8/PeakAcceleration;
        /// 9/CrestFactorAcceleration;
        /// 10/RMSSpeed;
        /// 11/Temperature;
        /// 12/RPM;
        /// 13/MFL;
        /// 14/GreaseQty
        /// </summary>
        public enum FieldsOnTrigger
        {
            /// <summary>
            /// Declaration order is the stored code. The upgrade queries write each member's
            /// ordinal into trigger_on: for example, Value is 3 and RPM is 12. Inserting or
            /// reordering members changes what those rows mean.
            /// </summary>
            USRMS,USMaxRMS,USCrestFactor,Value,USPeak,Dry,RelativeHumidity,RMSAcceleration,PeakAcceleration,
            CrestFactorAcceleration,RMSSpeed,Temperature,RPM,MFL,GreaseQty
        }

        /// <summary>
        /// Values start at 2 and match the al_id keys of tbl_mast_alarmlevels, where the upgrade
        /// query names 3 Alert and 4 Warning.
        /// </summary>
        public enum AlarmLevels
        {
            Normal = 2,
            Alert = 3,
            Warning = 4,
            Danger = 5
        }

        #region Initialization and version update methods 2009-07-15

        /// <summary>
        /// Recreates the alarm tables and drops any stored alarms. Returns true or throws
        /// GARRALIAException, never false.
        /// </summary>
        public bool InitializeAlarm()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message,"AlarmBusinessLogic","InitializeAlarm()");
            }
        }

        //Methods corresponding to UAS upgrade
        public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // A static method cannot reach _DataAccess, so each call builds its own instance.
                AlarmDataAccess DA = new AlarmDataAccess();
                return DA.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "public static bool VersionUpdate(" +
                    "Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #endregion



        #region Resources
        private ResourceManager _ResManager = 
            new ResourceManager("UltraWave_Suite.Alarm.AlarmStrings", 
            System.Reflection.Assembly.GetExecutingAssembly());
        #endregion

        private AlarmDataAccess _DataAccess = new AlarmDataAccess();

    }

}
