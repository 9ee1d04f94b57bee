/*
 * Plain data holders for survey lists: a header with an ID and a name that owns a list of detail
 * rows, each row holding eight string fields exposed through matching get/set properties, with no
 * logic or validation beyond storing values.
 */
using System.Collections.Generic;
using UltraWave_Suite.Base_Classes;
using CrystalDecisions.Windows.Forms;
using UltraWave_Suite.Listings;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Win.UltraWinTree;


namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// One detail row of a survey list; every field starts as an empty string, never null.
    /// </summary>
    public class SurveyDet
    {
        /// <summary>
        /// Nothing ties this ID to the owning SurveyHead.ListID; keeping the two equal is left to
        /// whoever builds the rows.
        /// </summary>
        private string _ListID = string.Empty;
        private string _NodeName = string.Empty;
        private string _Node170Name = string.Empty;
        private string _NoteIntervel = string.Empty;
        private string _IntervalCat = string.Empty;
        private string _SensorName = string.Empty;
        private string _SoftID = string.Empty;
        private string _Unit = string.Empty;

        #region Properties
        /// <summary>
        /// Each setter stores the value as given without checks, so the empty-string start holds
        /// only until a caller assigns null.
        /// </summary>
        public string ListID
        {
            get { return _ListID; }
            set { _ListID = value; }
        }
        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }
        public string Node170Name
        {
            get { return _Node170Name; }
            set { _Node170Name = value; }
        }
        public string NoteIntervel
        {
            get { return _NoteIntervel; }
            set { _NoteIntervel = value; }
        }
        public string IntervalCat
        {
            get { return _IntervalCat; }
            set { _IntervalCat = value; }
        }
        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }
        public string SoftID
        {
            get { return _SoftID; }
            set { _SoftID = value; }
        }
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
        #endregion
    }
    /// <summary>
    /// Survey list header with its detail rows.
    /// </summary>
    public class SurveyHead
    {
        /// <summary>
        /// Both header strings start empty, but the detail list field below has no initializer.
        /// </summary>
        private string _ListID = string.Empty;
        private string _ListName = string.Empty;
        private List<SurveyDet> _SurveyDetail;

        #region Properties
        public string ListID
        {
            get { return _ListID; }
            set { _ListID = value; }
        }
        public string ListName
        {
            get { return _ListName; }
            set { _ListName = value; }
        }
        /// <summary>
        /// Null until assigned, since no list is created by default; callers must set it before
        /// enumerating.
        /// </summary>
        public List<SurveyDet> SurveyDetails
        {
            // Returns the stored list reference itself, so rows added through this getter change
            // this header's details directly.
            get { return _SurveyDetail; }
            set { _SurveyDetail = value; }
        }
        #endregion
    }
}
