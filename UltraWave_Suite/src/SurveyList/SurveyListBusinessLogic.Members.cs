using System;
using System.Collections.Generic;
using System.Linq;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.SurveyList
{
    public partial class SurveyListBusinessLogic
    {
        /// <summary>
        /// The lists of the current database.
        /// </summary>
        public List<SurveyList> RetrieveSurveyLists()
        {
            return _DataAccess.GetSurveyLists(CurrentRootID);
        }

        public List<SurveyList> RetrieveSurveyLists(string[] ListIDs)
        {
            return _DataAccess.GetSurveyLists(ListIDs);
        }

        public SurveyList RetrieveSurveyList(int ListID)
        {
            return _DataAccess.GetSurveyList(ListID);
        }

        public List<SurveyListItem> RetrieveSurveyListItems(int ListID)
        {
            return _DataAccess.GetSurveyListItems(ListID);
        }

        /// <summary>
        /// The lists of the current database, each with its points.
        /// </summary>
        public List<SurveyList> RetriveEntireSurveyList()
        {
            List<SurveyList> Lists = RetrieveSurveyLists();
            foreach (SurveyList List in Lists)
                List.SurveyListItems = RetrieveSurveyListItems(Convert.ToInt32(List.SurverListID));
            return Lists;
        }

        /// <summary>
        /// Adds a list to the current database and reads it back; null for an empty name.
        /// </summary>
        public SurveyList SaveAndRetriveSurveyList(string ListName)
        {
            if (string.IsNullOrEmpty(ListName))
                return null;
            int? ListID = _DataAccess.SaveSurveyList(ListName, Convert.ToInt32(CurrentRootID));
            return ListID.HasValue ? RetrieveSurveyList(ListID.Value) : null;
        }

        public bool UpdateSurveyList(int ListID, string ListName, int ListOrder)
        {
            return !string.IsNullOrEmpty(ListName) && _DataAccess.UpdateSurveyList(ListID, ListName, ListOrder);
        }

        public bool SaveSurveyListItem(int ListID, int NodeID, string ItemName)
        {
            return _DataAccess.SaveSurveyListItem(ListID, NodeID, ItemName);
        }

        public bool SaveSurveyListItemsForSurvey270(int ListID, string[] NodeIDs)
        {
            foreach (string NodeID in NodeIDs)
                _DataAccess.SaveSurveyListItem(ListID, Convert.ToInt32(NodeID), null);
            return true;
        }

        /// <summary>
        /// GARRALIA170 points carry the node's 170 name, or its name when that is empty.
        /// </summary>
        public bool SaveSurveyListItemsForSurvey170(int ListID, string[] NodeIDs)
        {
            NodeBusinessLogic NodeManager = new NodeBusinessLogic();
            foreach (string NodeID in NodeIDs)
            {
                NodeBase Node = NodeManager.RetrieveNode(Convert.ToInt32(NodeID));
                _DataAccess.SaveSurveyListItem(ListID, Convert.ToInt32(NodeID), string.IsNullOrEmpty(Node.NodeName170) ? Node.NodeName : Node.NodeName170);
            }
            return true;
        }

        /// <summary>
        /// Makes the list names fit the GARRALIA170 display by the rule of the 170 node names:
        /// upper case letters, digits and spaces only.
        /// </summary>
        public void ValidateSurveyName(List<SurveyList> Lists)
        {
            foreach (SurveyList List in Lists)
            {
                TreeNode Name = new TreeNode();
                Name.NodeName = List.SurverListName;
                Name.NodeName170 = List.SurverListName;
                NodeBusinessLogic.ValidateTreeNodeName(Name);
                List.SurverListName = Name.NodeName170;
            }
        }

        /// <summary>
        /// Points whose name occurs more than once in the same list; the device finds a point by
        /// list name and point name, so such points could not be told apart.
        /// </summary>
        public List<SurveyListItem> CheckDupplicateItems(List<SurveyList> Lists)
        {
            List<SurveyListItem> Duplicates = new List<SurveyListItem>();
            foreach (SurveyList List in Lists)
                Duplicates.AddRange(List.SurveyListItems.GroupBy(Item => Item.TreeNodeName).Where(Group => Group.Count() > 1).SelectMany(Group => Group));
            return Duplicates;
        }
    }
}
