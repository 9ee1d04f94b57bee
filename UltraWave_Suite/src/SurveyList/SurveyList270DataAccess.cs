/*
 * Builds the GARRALIA270 list and list-node tables and applies one upgrade that adds two integer
 * parameter columns. CreateDatabaseObjects runs a drop-then-create script for both tables, so
 * existing rows are discarded. VersionUpdate runs the upgrade only for its matching version. The
 * upgrade reads information_schema first and adds only the columns that are missing, so on a
 * freshly created table, which already has both, it produces no SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Npgsql;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.SurveyList
{
    /// <summary>
    /// Creates the GARRALIA270 list and list-node tables, and holds the one column upgrade for those
    /// tables.
    /// </summary>
    public class SurveyList270DataAccess : SurverListDataAccess
    {
        /// <summary>
        /// Keeps the last script CreateDatabaseObjects ran.
        /// </summary>
        private string _SQL = string.Empty;

        // Survey List
        private string CreateList()
        {
            // tbl_mast_listnodes is dropped first because it refers to tbl_mast_lists, and
            // seq_lists goes last because lst_id's default depends on it.
            StringBuilder sb = new StringBuilder();
            sb.Append("DROP TABLE IF EXISTS tbl_mast_listnodes;");
            sb.Append("DROP TABLE IF EXISTS tbl_mast_lists;");
            sb.Append("DROP SEQUENCE IF EXISTS seq_lists;");
            string sDelete = sb.ToString();

            sb.Clear();
            sb.Append("CREATE SEQUENCE seq_lists ");
            sb.Append(" INCREMENT 1 ");
            sb.Append(" MINVALUE 1 ");
            sb.Append(" MAXVALUE 9223372036854775807 ");
            sb.Append(" START 1 ");
            sb.Append(" CACHE 1; ");
            sb.Append("ALTER TABLE seq_lists OWNER TO postgres;");
            sb.Append("CREATE TABLE tbl_mast_lists ( ");
            sb.Append("lst_id integer NOT NULL DEFAULT nextval('seq_lists'::regclass), ");
            sb.Append("lst_name character varying(50) NOT NULL, ");
            sb.Append("df_id integer NOT NULL,");
            sb.Append("lst_order integer NOT NULL, ");
            sb.Append("uid uuid, ");
            sb.Append("active boolean DEFAULT true, ");
            // para_one and para_two are created here as well, matching what the upgrade adds to
            // older tables.
            sb.Append("para_one integer, ");
            sb.Append("para_two integer, ");
            sb.Append("CONSTRAINT pk_lists PRIMARY KEY (lst_id), ");
            // Deleting the tbl_mast_nodes row that a list points to through df_id deletes the list
            // and, through fk_lists, its list nodes.
            sb.Append(" CONSTRAINT fk_listdatabaseid FOREIGN KEY (df_id) ");
            sb.Append("     REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE ");
            sb.Append("     ON UPDATE NO ACTION ON DELETE CASCADE) ");
            sb.Append("WITH (OIDS=FALSE);");
            sb.Append("ALTER TABLE tbl_mast_lists OWNER TO postgres;");

            return sDelete + sb.ToString();
        }

        // SurveyList Nodes
        private string CreateListNode()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DROP TABLE IF EXISTS tbl_mast_listnodes;");
            sb.Append("DROP SEQUENCE IF EXISTS seq_listnodes;");
            string sDelete = sb.ToString();

            sb.Clear();
            sb.Append("CREATE SEQUENCE seq_listnodes ");
            sb.Append(" INCREMENT 1 ");
            sb.Append(" MINVALUE 1 ");
            sb.Append(" MAXVALUE 9223372036854775807 ");
            sb.Append(" START 1 ");
            sb.Append(" CACHE 1; ");
            sb.Append("ALTER TABLE seq_listnodes OWNER TO postgres;");
            sb.Append("CREATE TABLE tbl_mast_listnodes ( ");
            sb.Append("ln_id integer NOT NULL DEFAULT nextval('seq_listnodes'::regclass), ");
            sb.Append(" lst_id integer NOT NULL, ");
            sb.Append(" node_id integer NOT NULL,");
            sb.Append("ln_order integer NOT NULL, ");
            sb.Append("uid uuid, ");
            sb.Append("active boolean DEFAULT true, ");
            sb.Append(" CONSTRAINT pk_listnodes PRIMARY KEY (ln_id),  ");
            // Each list node has two parents, and deleting either its list or its tree node
            // removes the row.
            sb.Append(" CONSTRAINT fk_lists FOREIGN KEY (lst_id) ");
            sb.Append("     REFERENCES tbl_mast_lists (lst_id) MATCH SIMPLE ");
            sb.Append("     ON UPDATE NO ACTION ON DELETE CASCADE, ");
            sb.Append(" CONSTRAINT fk_nodes FOREIGN KEY (node_id) ");
            sb.Append("     REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE ");
            sb.Append("     ON UPDATE NO ACTION ON DELETE CASCADE) ");
            sb.Append("WITH (OIDS=FALSE);");
            sb.Append("ALTER TABLE tbl_mast_listnodes OWNER TO postgres;");

            return sDelete + sb.ToString();
        }

        #region Public Functions

        public override bool CreateDatabaseObjects()
        {
            try
            {
                // Lists go first because the node table's foreign key needs tbl_mast_lists to
                // exist.
                _SQL = CreateList() + CreateListNode();
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion //End Public Functions

        #region Database Update 2010March23
        /// <summary>
        /// Returns ALTER statements, without running them, only for the columns missing from
        /// tbl_mast_lists in the session schema. For example, with para_one present and para_two
        /// missing it returns just "ALTER TABLE tbl_mast_lists ADD COLUMN para_two integer;", and
        /// with both present it returns an empty string.
        /// </summary>
        private string Add_270Survey_Parameter_Columns_2009Nov04()
        {
            IDataReader oData = null;
            try
            {
                string sSQL = string.Empty;
                bool bExists = false;

                #region Check for Paramater One Column
                // Doubling single quotes keeps the schema name inside the literal, and a null
                // schema is searched as an empty string.
                oData = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_lists' and table_schema='" + (Database.DAShared.SessionSchema ?? string.Empty).Replace("'", "''") + "' and column_name='para_one';");
                if (oData.Read())
                {
                    bExists = true;
                }
                // Closed before oData is reused for the second query; the finally block covers the
                // path where an exception skips this line.
                oData.Close();
                if (!bExists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_lists ADD COLUMN para_one integer;";
                }
                #endregion

                #region Check for Paramater Two Column
                // This reset is needed because a true value left over from the first check would
                // suppress adding para_two.
                bExists = false;
                oData = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_lists' and table_schema='" + (Database.DAShared.SessionSchema ?? string.Empty).Replace("'", "''") + "' and column_name='para_two';");
                if (oData.Read())
                {
                    bExists = true;
                }
                oData.Close();
                if (!bExists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_lists ADD COLUMN para_two integer;";
                }
                #endregion
                return sSQL;
            }
            catch (Exception ex)
            {
                // Errors here arrive wrapped in a GARRALIAException that carries this class and
                // method name.
                throw new GARRALIAException(ex.Message, "SurveyList270DataAccess", "Add_270Survey_Parameter_Columns_2009Nov04()");
            }
            finally
            {
                if (oData != null)
                {
                    oData.Close();
                }
            }
        }
        #endregion
        public override bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool bSQLExecuted = false;
                string sSQL = string.Empty;

                // Every other version leaves sSQL empty, so nothing runs and false is returned.
                if (CurrentVersion == Base_Classes.BLShared.UASVersions.Add_270Survey_Parameter_Columns_2009Nov04)
                {
                    sSQL = Add_270Survey_Parameter_Columns_2009Nov04();
                }

                if (sSQL != string.Empty)
                {
                    AttachAndExecuteSQL(sSQL);
                    bSQLExecuted = true;
                }
                return bSQLExecuted;
            }
            catch (Exception ex)
            {
                // Errors from running the SQL reach the caller as the original exception, not
                // wrapped.
                throw ex;
            }
        }
    }
}
