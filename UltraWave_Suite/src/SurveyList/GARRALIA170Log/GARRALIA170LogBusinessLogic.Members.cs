/*
 * Passes each call straight to _DataAccess, which keeps the survey lists uploaded to each device
 * and maps the device's readings back to nodes.
 */
using System.Collections.Generic;

namespace UltraWave_Suite.SurveyList.GARRALIA170Log
{
    public partial class GARRALIA170LogBusinessLogic
    {
        public bool SaveLogRecords(List<SurveyList> Lists, int InstrumentSerial)
        {
            return _DataAccess.SaveLogRecords(Lists, InstrumentSerial);
        }

        /// <summary>
        /// Null when the device has no uploaded point with that route and point name.
        /// </summary>
        public int? RetrieveUploadNodeID(int InstrumentSerial, string RouteName, string PointName)
        {
            return _DataAccess.GetUploadNodeID(InstrumentSerial, RouteName, PointName);
        }

        public List<SurveyList> RetrieveUploadedSurveys(int InstrumentSerial)
        {
            return _DataAccess.GetUploadedSurveys(InstrumentSerial);
        }

        /// <summary>
        /// True when lists have been uploaded to this device, so its readings can be placed.
        /// </summary>
        public bool IsLogRecordExistsWithDevice(int InstrumentSerial)
        {
            return _DataAccess.IsLogRecordExistsWithDevice(InstrumentSerial);
        }
    }
}
