/*
 * Holds one GARRALIA170 log record: nullable record, survey and serial-number IDs, a survey name
 * that starts empty, and the items logged under it. The item list is created with the object, so
 * LogItems is non-null until a caller assigns null. The getter returns the live list, so adding
 * items through it changes this record.
 */
using System.Collections.Generic;

namespace UltraWave_Suite.SurveyList.GARRALIA170Log
{
    /// <summary>
    /// One GARRALIA170 log record with its survey, collector serial number and the items logged under
    /// it.
    /// </summary>
    public class GARRALIA170Logrec
    {
        private int? _LogrecID = null;
        private int? _SurveyID = null;
        private string _SurveyName = string.Empty;
        private int? _SerialNumber = null;
        /// <summary>
        /// Replacing the list through the setter does not update any item's LogRecordID.
        /// </summary>
        private System.Collections.Generic.List<GARRALIA170LogItem> _LogItems = new System.Collections.Generic.List<GARRALIA170LogItem>();

        public int? LogRecordID
        {
            get { return this._LogrecID; }
            set { this._LogrecID = value; }
        }

        public int? SurveyID
        {
            get { return this._SurveyID; }
            set { this._SurveyID = value; }
        }

        public string SurveyName
        {
            get { return this._SurveyName; }
            set { this._SurveyName = value; }
        }

        public int? SerialNumber
        {
            get { return this._SerialNumber; }
            set { this._SerialNumber = value; }
        }

        public System.Collections.Generic.List<GARRALIA170LogItem> LogItems
        {
            get { return this._LogItems; }
            set { this._LogItems = value; }
        }
    }
}
