using System;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.SurveyList
{
    public abstract partial class SurverListDataAccess
    {
        /// <summary>
        /// Puts the table and column names of this list type into Sql: #lists, #id, #name, #parent
        /// and #order for the lists; #items, #item, #node, #iorder and #iname for their points.
        /// A GARRALIA270 point has no name column and takes the node's name.
        /// </summary>
        private string Named(string Sql)
        {
            bool Is170 = this is SurveyList170DataAccess;
            return Sql.Replace("#lists", Is170 ? "tbl_mast_survey_garralia170" : "tbl_mast_lists")
                      .Replace("#items", Is170 ? "tbl_mast_survey_garralia170_nodes" : "tbl_mast_listnodes")
                      .Replace("#iname", Is170 ? "i.point_name" : "n.node_name")
                      .Replace("#iorder", Is170 ? "point_order" : "ln_order")
                      .Replace("#item", Is170 ? "point_id" : "ln_id")
                      .Replace("#node", "node_id")
                      .Replace("#id", Is170 ? "survey_id" : "lst_id")
                      .Replace("#name", Is170 ? "survey_name" : "lst_name")
                      .Replace("#parent", Is170 ? "tree_id" : "df_id")
                      .Replace("#order", Is170 ? "survey_order" : "lst_order");
        }

        /// <summary>
        /// The lists of one database in list order; all lists when RootID is null.
        /// </summary>
        public List<SurveyList> GetSurveyLists(int? RootID)
        {
            return RootID.HasValue ? GetLists("#parent={0} order by #order, #id;", RootID) : GetLists("true order by #parent, #order, #id;");
        }

        public List<SurveyList> GetSurveyLists(string[] ListIDs)
        {
            if (ListIDs.Length == 0)
                return new List<SurveyList>();
            object[] IDs = new object[ListIDs.Length];
            string[] Places = new string[ListIDs.Length];
            for (int i = 0; i < IDs.Length; i++)
            {
                IDs[i] = Convert.ToInt32(ListIDs[i]);
                Places[i] = "{" + i + "}";
            }
            return GetLists("#id in (" + string.Join(",", Places) + ") order by #order, #id;", IDs);
        }

        public SurveyList GetSurveyList(int ListID)
        {
            List<SurveyList> Found = GetLists("#id={0};", ListID);
            return Found.Count > 0 ? Found[0] : null;
        }

        private List<SurveyList> GetLists(string Where, params object[] Values)
        {
            List<SurveyList> Lists = new List<SurveyList>();
            IDataReader Rdr = ExecuteParamReader(Named("select #id, #name, #parent, #order from #lists where " + Where), Values);
            try
            {
                while (Rdr.Read())
                {
                    SurveyList List = new SurveyList();
                    List.SurverListID = DbInt(Rdr[0]);
                    List.SurverListName = Rdr[1].ToString();
                    List.RootID = DbInt(Rdr[2]);
                    List.ListOrder = DbInt(Rdr[3]);
                    Lists.Add(List);
                }
            }
            finally
            {
                Rdr.Close();
            }
            return Lists;
        }

        /// <summary>
        /// The points of one list in point order.
        /// </summary>
        public List<SurveyListItem> GetSurveyListItems(int ListID)
        {
            List<SurveyListItem> Items = new List<SurveyListItem>();
            IDataReader Rdr = ExecuteParamReader(Named("select i.#item, i.#id, i.#node, i.#iorder, #iname from #items i " +
                "left join tbl_mast_nodes n on n.node_id=i.#node where i.#id={0} order by i.#iorder, i.#item;"), ListID);
            try
            {
                while (Rdr.Read())
                {
                    SurveyListItem Item = new SurveyListItem();
                    Item.SurveyListItemID = DbInt(Rdr[0]);
                    Item.SureveyListID = DbInt(Rdr[1]);
                    Item.TreeNodeID = DbInt(Rdr[2]);
                    Item.ListItemOrder = DbInt(Rdr[3]);
                    Item.TreeNodeName = Rdr[4].ToString();
                    Items.Add(Item);
                }
            }
            finally
            {
                Rdr.Close();
            }
            return Items;
        }

        /// <summary>
        /// Adds a list at the end of the database's lists and returns its id.
        /// </summary>
        public int? SaveSurveyList(string ListName, int RootID)
        {
            return InsertParamSQL(Named("insert into #lists (#name, #parent, #order) values ({0},{1}," +
                "(select coalesce(max(#order),0)+1 from #lists where #parent={1}));"), ListName, RootID);
        }

        public bool UpdateSurveyList(int ListID, string ListName, int ListOrder)
        {
            return ExecuteParamSQL(Named("update #lists set #name={1}, #order={2} where #id={0};"), ListID, ListName, ListOrder) > 0;
        }

        /// <summary>
        /// Adds a point at the end of the list; a node already in the list is not added twice.
        /// The name is kept only by GARRALIA170 lists, cut to the 50 characters of the column.
        /// </summary>
        public bool SaveSurveyListItem(int ListID, int NodeID, string ItemName)
        {
            bool Is170 = this is SurveyList170DataAccess;
            string Name = (ItemName ?? string.Empty).Length > 50 ? ItemName.Substring(0, 50) : (ItemName ?? string.Empty);
            ExecuteParamSQL(Named("insert into #items (#id, #node, #iorder" + (Is170 ? ", point_name" : "") + ") select {0},{1}," +
                "(select coalesce(max(#iorder),0)+1 from #items where #id={0})" + (Is170 ? ",{2}" : "") +
                " where not exists (select 1 from #items where #id={0} and #node={1});"), Is170 ? new object[] { ListID, NodeID, Name } : new object[] { ListID, NodeID });
            return true;
        }
    }
}
