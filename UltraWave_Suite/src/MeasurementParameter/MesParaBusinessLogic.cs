/*
 * Sits between callers and MesParaDataAccess. Its enums fix the integers stored in
 * tbl_mast_measurepara, and its methods pass setup, schema upgrade, save and load through to a
 * data-access instance, refreshing measurement views after a save.
 */
using System;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Measurement;


namespace UltraWave_Suite.MeasurementParameter
{
    public class MesParaBusinessLogic
    {
        public enum MeasurementLimits { All=0, Most_Recent = 1, Date_Range = 2, From_Event = 3 };
        /// <summary>
        /// ParameterTypes values are each row's para_key and the other three enums supply
        /// para_option, so renumbering any of them would misread rows already stored.
        /// </summary>
        public enum ParameterTypes { MeasureLimit = 0, StaticUSColumnLimit = 1, SensorLimit = 2, DynamicUSColumnLimit = 3,
            StaticVibrationColumnLimit = 4, StaticHumidityColumnLimit = 5, DynamicVibrationColumnLimit = 6,
            RPMColumnLimit=7, MFLColumnLimit=8, TemperatureColumnLimit=9, StaticLubeColumnLimit=10};
        public enum ColumnLimits { All = 0, Selected = 1 };
        public enum SensorLimits { All = 0, Selected = 1 };

        MesParaDataAccess _DataAccess = new MesParaDataAccess();

        /// <summary>
        /// Returns true or throws. CreateDatabaseObjects must run first because it drops and
        /// recreates the table that InsertDefaultParameters fills, so calling this discards any
        /// saved settings.
        /// </summary>
        public bool InitializeMeasurePara()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                _DataAccess.InsertDefaultParameters();

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Creates its own data-access instance so it needs no MesParaBusinessLogic object; it
        /// returns false when the given version has no step for this table.
        /// </summary>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                MesParaDataAccess _DAShared = new MesParaDataAccess();

                return _DAShared.VersionUpdate(CurrentVersion);
               
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        public bool SaveMeasurementParameter(MeasurementParameter CurrentParameter)
        {
            bool Updated = false;

            // SaveMeasureParameter returns true or throws, so views are refreshed after every
            // completed save and never after a failed one.
            if (_DataAccess.SaveMeasureParameter(CurrentParameter))
            {
                MeasurementBusinessLogic.RefershMeasurementViews();
                Updated = true;
            }

            return Updated;
        }
        public MeasurementParameter RetrieveMeasurementParameter()
        {
            
                return _DataAccess.GetMeasureParameter();
          
        }
    }
}
