/*
 * Builds the PostgreSQL tables for GARRALIA170 survey lists and their nodes, and runs the script
 * in one call. Each list row hangs off a node in tbl_mast_nodes and each list node row hangs off a
 * list, with deletes cascading down that chain. The generated script drops before it creates, so
 * CreateDatabaseObjects rebuilds both tables empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Npgsql;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.SurveyList
{
    /// <summary>
    /// Creates the GARRALIA170 survey-list tables. This type has no schema upgrade steps.
    /// </summary>
    public class SurveyList170DataAccess : SurverListDataAccess
    {
        /// <summary>
        /// Keeps the last script CreateDatabaseObjects ran.
        /// </summary>
        private string _SQL = string.Empty;

        // GARRALIA170 Survey List
        private string CreateList()
        {
            // The nodes table is dropped first because its foreign key depends on the list table,
            // and the sequence goes last because survey_id's default depends on it.
            StringBuilder sb = new StringBuilder();
            sb.Append("DROP TABLE IF EXISTS tbl_mast_survey_garralia170_nodes;");
            sb.Append("DROP TABLE IF EXISTS tbl_mast_survey_garralia170;");
            sb.Append("DROP SEQUENCE IF EXISTS seq_garralia170lists;");
            string sDelete = sb.ToString();

            sb.Clear();
            sb.Append("CREATE SEQUENCE seq_garralia170lists ");
            sb.Append(" INCREMENT 1 ");
            sb.Append(" MINVALUE 1 ");
            sb.Append(" MAXVALUE 9223372036854775807 ");
            sb.Append(" START 1 ");
            sb.Append(" CACHE 1; ");
            sb.Append("ALTER TABLE seq_garralia170lists OWNER TO postgres;");
            sb.Append("CREATE TABLE tbl_mast_survey_garralia170 ( ");
            // survey_id is taken from seq_garralia170lists, so the first list gets 1.
            sb.Append(" survey_id integer NOT NULL DEFAULT nextval('seq_garralia170lists'::regclass), ");
            sb.Append(" survey_name character varying(50) NOT NULL, ");
            sb.Append(" tree_id integer NOT NULL, ");
            sb.Append("survey_order integer NOT NULL, ");
            sb.Append("uid uuid, ");
            sb.Append("active boolean DEFAULT true, ");
            sb.Append(" CONSTRAINT pk_garralia170lists PRIMARY KEY (survey_id), ");
            // Deleting a row in tbl_mast_nodes deletes every list whose tree_id points at it, and
            // through fk_garralia170list it also deletes their nodes.
            sb.Append(" CONSTRAINT fk_treenodeid FOREIGN KEY (tree_id) ");
            sb.Append("     REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE ");
            sb.Append("     ON UPDATE NO ACTION ON DELETE CASCADE) ");
            sb.Append("WITH (OIDS=FALSE);");
            sb.Append("ALTER TABLE tbl_mast_survey_garralia170 OWNER TO postgres;");

            return sDelete + sb.ToString();
        }

        // SurveyList Nodes
        private string CreateListNode()
        {
            // Drops the nodes table again although CreateList has already dropped it in the
            // combined script; IF EXISTS makes the repeat do nothing.
            StringBuilder sb = new StringBuilder();
            sb.Append("DROP TABLE IF EXISTS tbl_mast_survey_garralia170_nodes;");
            sb.Append("DROP SEQUENCE IF EXISTS seq_garralia170listnodes;");
            string sDelete = sb.ToString();

            sb.Clear();
            sb.Append("CREATE SEQUENCE seq_garralia170listnodes ");
            sb.Append(" INCREMENT 1 ");
            sb.Append(" MINVALUE 1 ");
            sb.Append(" MAXVALUE 9223372036854775807 ");
            sb.Append(" START 1 ");
            sb.Append(" CACHE 1; ");
            sb.Append("ALTER TABLE seq_garralia170listnodes OWNER TO postgres;");
            sb.Append("CREATE TABLE tbl_mast_survey_garralia170_nodes ( ");
            // point_id numbering is separate from survey_id, because each has its own sequence
            // starting at 1.
            sb.Append(" point_id integer NOT NULL DEFAULT nextval('seq_garralia170listnodes'::regclass), ");
            sb.Append(" survey_id integer NOT NULL, ");
            sb.Append(" point_name character varying(50) NOT NULL, ");
            sb.Append(" node_id integer NOT NULL,");
            sb.Append("point_order integer NOT NULL, ");
            sb.Append("uid uuid, ");
            sb.Append("active boolean DEFAULT true, ");
            sb.Append(" CONSTRAINT pk_garralia170listnodes PRIMARY KEY (point_id), ");
            // A node must belong to an existing list, and deleting the list deletes its nodes.
            sb.Append(" CONSTRAINT fk_garralia170list FOREIGN KEY (survey_id) ");
            sb.Append("     REFERENCES tbl_mast_survey_garralia170 (survey_id) MATCH SIMPLE ");
            sb.Append("     ON UPDATE NO ACTION ON DELETE CASCADE) ");
            sb.Append("WITH (OIDS=FALSE);");
            sb.Append("ALTER TABLE tbl_mast_survey_garralia170_nodes OWNER TO postgres;");

            return sDelete + sb.ToString();
        }
        #region Public Functions

        public override bool CreateDatabaseObjects()
        {
            try
            {
                // CreateList must come first in the script, since the nodes table refers to the
                // list table that CreateList creates.
                _SQL = CreateList() + CreateListNode();
                // The result is true only when the script ran without throwing; any error is
                // rethrown to the caller.
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Always returns false, because no upgrades are defined for the GARRALIA170 list tables.
        /// </summary>
        public override bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            return false;
        }
        #endregion //End Public Functions
    }
}
