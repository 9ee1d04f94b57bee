/*
 * Generates PostgreSQL scripts for the GARRALIA170 upload tables and the per-survey log table, and
 * runs them against the session database. Each Create method returns its drop statements followed
 * by its create statements, so running one rebuilds its tables empty. CreateDatabaseObjects runs
 * the upload-table script directly. VersionUpdate asks the dated upgrade method for SQL, which
 * reads information_schema to decide what to drop or create, and runs that SQL only when it is not
 * empty.
 */
using System;
using System.Text;
using System.Data;

namespace UltraWave_Suite.SurveyList.GARRALIA170Log
{
    /// <summary>
    /// Tables that record GARRALIA170 surveys uploaded from each instrument serial, and the items in
    /// each upload.
    /// </summary>
    public partial class GARRALIA170LogDataAccess : Database.DataAccess
    {
        /// <summary>
        /// Holds the last script CreateDatabaseObjects built.
        /// </summary>
        private string _sSQL = string.Empty;

        /// <summary>
        /// Returns one script with both drops first, then the sequence, then the table whose
        /// logrec_id defaults to that sequence. With START 1 and INCREMENT 1, the first row gets 1
        /// and the next gets 2.
        /// </summary>
        private string CreateLogRec()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DROP TABLE IF EXISTS tbl_mast_uploadsdt170_logrec; ");
            sb.Append("DROP SEQUENCE IF EXISTS seq_garralia170logrec;");
            string sDelete = sb.ToString();

            // The drop text is already captured, so the same builder is emptied and reused for the
            // create statements.
            sb.Clear();
            sb.Append("CREATE SEQUENCE seq_garralia170logrec ");
            sb.Append(" INCREMENT 1 ");
            sb.Append(" MINVALUE 1 ");
            sb.Append(" MAXVALUE 9223372036854775807 ");
            sb.Append(" START 1 ");
            sb.Append(" CACHE 1;");
            // PostgreSQL's ALTER TABLE accepts a sequence, so this hands the sequence to the
            // postgres role, as is done for the table below.
            sb.Append(" ALTER TABLE seq_garralia170logrec OWNER TO postgres;");
            sb.Append("CREATE TABLE tbl_mast_uploadsdt170_logrec ( ");
            sb.Append(" logrec_id integer NOT NULL DEFAULT nextval('seq_garralia170logrec'::regclass), ");
            sb.Append(" survey_id integer NOT NULL, ");
            sb.Append(" lastmod_date timestamp without time zone, ");
            sb.Append(" lastupl_date timestamp without time zone, ");
            sb.Append(" inst_serial integer, ");
            sb.Append("uid uuid, ");
            sb.Append("active boolean DEFAULT true, ");
            sb.Append(" CONSTRAINT pk_garralia170logrec PRIMARY KEY (logrec_id), ");
            sb.Append(" CONSTRAINT fk_survey170 FOREIGN KEY (survey_id) ");
            // The log records refer to tbl_mast_survey_garralia170, so that table must exist first.
            // Deleting a survey deletes its log records.
            sb.Append("     REFERENCES tbl_mast_survey_garralia170 (survey_id) MATCH SIMPLE ");
            sb.Append("     ON UPDATE NO ACTION ON DELETE CASCADE) ");
            sb.Append("WITH (OIDS=FALSE);");
            sb.Append("ALTER TABLE tbl_mast_uploadsdt170_logrec OWNER TO postgres;");
            return sDelete + sb.ToString();
        }
        /// <summary>
        /// Drops the table before the sequence, because the table's logrec_id default depends on
        /// the sequence.
        /// </summary>
        private string DropLogRec()
        {
            return "DROP TABLE IF EXISTS tbl_mast_uploadsdt170_logrec; DROP SEQUENCE IF EXISTS seq_garralia170logrec;";
        }
        private string CreateUploadSurvey()
        {
            // All table drops come before the sequence drops, because each column default depends
            // on its sequence. The items table goes before the upload table that it refers to.
            StringBuilder sb = new StringBuilder();
            sb.Append("DROP TABLE IF EXISTS tbl_mast_upload_survey170items; ");
            sb.Append("DROP TABLE IF EXISTS tbl_mast_upload_survey170; ");
            sb.Append("DROP SEQUENCE IF EXISTS seq_upload170survey; ");
            sb.Append("DROP SEQUENCE IF EXISTS seq_upload170item;");
            string sDelete = sb.ToString();

            sb.Clear();
            sb.Append("CREATE SEQUENCE seq_upload170survey ");
            sb.Append(" INCREMENT 1 ");
            sb.Append(" MINVALUE 1 ");
            sb.Append(" MAXVALUE 9223372036854775807 ");
            sb.Append(" START 1 ");
            sb.Append(" CACHE 1;");
            sb.Append("ALTER TABLE seq_upload170survey OWNER TO postgres;");
            sb.Append("CREATE SEQUENCE seq_upload170item ");
            sb.Append(" INCREMENT 1 ");
            sb.Append(" MINVALUE 1 ");
            sb.Append(" MAXVALUE 9223372036854775807 ");
            sb.Append(" START 1 ");
            sb.Append(" CACHE 1;");
            sb.Append("ALTER TABLE seq_upload170item OWNER TO postgres;");
            //Parent
            sb.Append("CREATE TABLE tbl_mast_upload_survey170( ");
            // upload_id comes from seq_upload170survey and is the key each item row refers to.
            sb.Append("  upload_id integer NOT NULL DEFAULT nextval('seq_upload170survey'::regclass), ");
            sb.Append("  survey_id integer NOT NULL, ");
            sb.Append("  survey_name character varying(50) NOT NULL,");
            sb.Append(" inst_serial integer NOT NULL, ");
            sb.Append("uid uuid, ");
            sb.Append("active boolean DEFAULT true, ");
            sb.Append(" CONSTRAINT pk_upload170survey PRIMARY KEY (upload_id), ");
            // An upload is identified by survey name plus instrument serial: ("North", 12) and
            // ("North", 13) may both exist, but a second ("North", 12) is rejected.
            sb.Append("  CONSTRAINT uq_upload170surveyname UNIQUE (survey_name, inst_serial))");
            sb.Append("WITH (OIDS=FALSE);");
            sb.Append("ALTER TABLE tbl_mast_upload_survey170 OWNER TO postgres;");
            //Child Items

            sb.Append("CREATE TABLE tbl_mast_upload_survey170items (  ");
            // The items table is created after the upload table because its foreign key needs that
            // table; deleting an upload deletes its items through ON DELETE CASCADE.
            sb.Append("upload_item_id integer NOT NULL DEFAULT nextval('seq_upload170item'::regclass), ");
            sb.Append(" upload_id integer NOT NULL, ");
            sb.Append(" item_id integer NOT NULL, ");
            sb.Append(" item_uploadname character varying(50) NOT NULL, ");
            sb.Append(" node_id integer NOT NULL, ");
            sb.Append(" CONSTRAINT pk_uploaditem170 PRIMARY KEY (upload_item_id), ");
            sb.Append(" CONSTRAINT fk_upload170 FOREIGN KEY (upload_id) ");
            sb.Append("     REFERENCES tbl_mast_upload_survey170 (upload_id) MATCH SIMPLE ");
            sb.Append("     ON UPDATE NO ACTION ON DELETE CASCADE) ");
            sb.Append("WITH (OIDS=FALSE);");
            sb.Append("ALTER TABLE tbl_mast_upload_survey170items OWNER TO postgres;");
            return sDelete + sb.ToString();
        }

        #region Database Update 2009June10
        /// <summary>
        /// Moving the log garralia170 to new design 2009June10
        /// </summary>
        /// <returns></returns>
        private string Create_GARRALIA170_SurveyUpload_2009June10()
        {
            IDataReader oData = null;
            // bTableExist starts true and is set false when the items table is found, so it means
            // the upload tables still have to be created. bTableExist2 means the old log table is
            // present.
            bool bTableExist = true;
            bool bTableExist2 = false;
            try
            {
                string sSQL = string.Empty;

                // Each single quote in the schema name is doubled so the name stays inside the SQL
                // literal, and a null schema becomes an empty string.
                oData = ExecuteReader("Select table_name from information_schema.tables where table_name='tbl_mast_uploadsdt170_logrec' and table_schema='" + (Database.DAShared.SessionSchema ?? string.Empty).Replace("'", "''") + "';");
                if (oData.Read())
                {
                    bTableExist2 = true;
                }
                // Each reader is closed before the next query reuses oData; the finally block
                // closes it again if an exception left it open.
                oData.Close();
                if (bTableExist2)
                {
                    sSQL = DropLogRec();
                }

                oData = ExecuteReader("Select table_name from information_schema.tables where table_name='tbl_mast_upload_survey170items' and table_schema='" + (Database.DAShared.SessionSchema ?? string.Empty).Replace("'", "''") + "';");
                if (oData.Read())
                {
                    bTableExist = false;
                }
                oData.Close();
                if (bTableExist)
                {
                    // Worked cases: if the old log table is present and the items table is
                    // missing, the result is the drop script followed by the create script. If
                    // neither table is present, it is only the create script. If the items table
                    // is present, it is just the drop script or an empty string.
                    sSQL += CreateUploadSurvey();
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                // Errors reach the caller as a GARRALIAException that carries the message plus
                // this class and method name.
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "Create_GARRALIA170_SurveyUpload_2009June10()");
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

        /// <summary>
        /// Only the Create_GARRALIA170_SurveyUpload_2009June10 step runs SQL. Every other version
        /// returns false.
        /// </summary>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool bSQLExecuted = false;
                string sSQL = string.Empty;

                if (CurrentVersion == Base_Classes.BLShared.UASVersions.Create_GARRALIA170_SurveyUpload_2009June10)
                {
                    sSQL = Create_GARRALIA170_SurveyUpload_2009June10();
                }

                // Even for the matching version nothing runs, and false is returned, when the
                // check finds no old log table and the items table already exists.
                if (sSQL != string.Empty)
                {
                    AttachAndExecuteSQL(sSQL);
                    bSQLExecuted = true;
                }
                return bSQLExecuted;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        public bool CreateDatabaseObjects()
        {
            try
            {
                // Only the upload tables are built here, and the drops inside the script discard
                // any rows already in them.
                _sSQL = CreateUploadSurvey();
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
