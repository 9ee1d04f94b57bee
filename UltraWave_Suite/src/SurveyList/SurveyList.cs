/*
 * Holds one survey list in memory: its id, name, root, order and the items it contains. It has no
 * behaviour beyond formatting itself as text.
 */
using System.Collections.Generic;

namespace UltraWave_Suite.SurveyList
{
    public class SurveyList
    {
        #region Public Variables
        private int? _SurveyListID;
        public int? SurverListID
        {
            get { return _SurveyListID; }
            set { _SurveyListID = value; }
        }

        private string _SurverListName = string.Empty;
        public string SurverListName
        {
            get { return _SurverListName; }
            set { _SurverListName = value; }
        }

        private int? _RootID;
        public int? RootID
        {
            get { return _RootID; }
            set { _RootID = value; }
        }

        private int? _ListOrder;
        public int? ListOrder
        {
            get { return _ListOrder; }
            set { _ListOrder = value; }
        }

        /// <summary>
        /// Starts as an empty list, so callers can add items at once, though the setter can still
        /// replace it with null.
        /// </summary>
        private List<SurveyListItem> _SurveyListItems = new List<SurveyListItem>();
        public List<SurveyListItem> SurveyListItems
        {
            get { return _SurveyListItems; }
            set { _SurveyListItems = value; }
        }
        #endregion //End Public Variables

        /// <summary>
        /// A null id prints as nothing, for example "survey id =  survey name = North".
        /// </summary>
        public override string ToString()
        {
            return "survey id = " + SurverListID.ToString() + " survey name = " + SurverListName;
        }
    }
}
