/*
 * Holds one entry of a survey list: its own id, the id of the list it belongs to, the tree node it
 * stands for together with that node's name, and its place in the list's order.
 */
namespace UltraWave_Suite.SurveyList
{
    public class SurveyListItem
    {
        #region Public Variables

        private int? _SurverListItemID;
        public int? SurveyListItemID
        {
            get { return _SurverListItemID; }
            set { _SurverListItemID = value; }
        }

        private int? _SureveyListID;
        public int? SureveyListID
        {
            get { return _SureveyListID; }
            set { _SureveyListID = value; }
        }

        private int? _TreeNodeID;
        public int? TreeNodeID
        {
            get { return _TreeNodeID; }
            set { _TreeNodeID = value; }
        }

        /// <summary>
        /// Starts as an empty string, so an unset name reads as "" rather than null.
        /// </summary>
        private string _TreeNodeName = string.Empty;
        public string TreeNodeName
        {
            get { return _TreeNodeName; }
            set { _TreeNodeName = value; }
        }

        private int? _ListItemOrder;
        public int? ListItemOrder
        {
            get { return _ListItemOrder; }
            set { _ListItemOrder = value; }
        }
        #endregion //End Public Variables
    }
}
