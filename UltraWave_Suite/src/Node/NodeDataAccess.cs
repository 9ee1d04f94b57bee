/*
 * Builds PostgreSQL scripts for the node tables and the tables that hang off them: node images,
 * category details and alarm links. CreateDatabaseObjects joins four drop-and-create scripts and
 * runs them through a single base.ExecuteSQL call. The other private helpers only return SQL text
 * and leave running it to their caller. Most of them first query information_schema in
 * DAShared.SessionSchema through base.ExecuteReader and emit an ALTER only when a column or
 * constraint is missing, or present in the case of drops and renames. Others return fixed UPDATE
 * statements. Because the checks read the live schema, what a helper returns depends on which
 * earlier scripts have already been executed.
 */
namespace UltraWave_Suite.Node
{
    // Namespaces
    using System;
    using System.Data;
    using System.Management;
    using Npgsql;
    using Database;
    using System.Transactions;
    using UltraWave_Suite.SystemImage;
    using System.Linq;

    /// <summary>
    /// Data Access class for Node
    /// </summary>
    public partial class NodeDataAccess : DataAccess
    {
        #region Private fields
        private NodeInsertUpdateCounter _NodeCounterDelegate;
        private int _CntNode;
        private ImageBusinessLogic _ImageManager = new ImageBusinessLogic();
        /// <summary>
        /// Starts empty and is put in front of the UPDATE returned by the greasegun_id update
        /// helper.
        /// </summary>
        private string _sSQL = string.Empty;
        #endregion

        #region Private methods

        /// <summary>
        /// Each instance starts with its own node counter at 0 and with its counter delegate bound
        /// to IncreaseCounter. _CntNode is an instance field, so separate instances do not share a
        /// count.
        /// </summary>
        public NodeDataAccess()
            : base()
        {
            this._CntNode = 0;
            this._NodeCounterDelegate = new NodeInsertUpdateCounter(IncreaseCounter);
        }

        /// <summary>
        /// Returns a script that removes the whole node tree and recreates tbl_mast_nodes with its
        /// own sequence. The script is not executed here; CreateDatabaseObjects runs it as the
        /// first part of its batch.
        /// </summary>
        string CreateNodeMaster()
        {
            // The three tables with foreign keys to tbl_mast_nodes are dropped first, because
            // PostgreSQL refuses to drop a referenced table without CASCADE. seq_nodeid is dropped
            // after the table because the node_id default depends on it. IF EXISTS makes each drop
            // a no-op on an empty schema.
            string sSQLDrop = "DROP TABLE IF EXISTS tbl_mast_alarminnode;" + "DROP TABLE IF EXISTS tbl_mast_categorydetail;" + "DROP TABLE IF EXISTS tbl_mast_nodeimages;" + "DROP TABLE IF EXISTS tbl_mast_nodes;" + "DROP SEQUENCE IF EXISTS seq_nodeid;";
            // node_id comes from seq_nodeid, so inserts that omit it get 1, 2, 3 and so on.
            // node_name, node_key and node_order must be supplied. node_parentid may be NULL, and
            // new rows are active unless active is given explicitly.
            string sSQLCreate = "CREATE SEQUENCE seq_nodeid " +
                                "INCREMENT 1 " +
                                "MINVALUE 1 " +
                                "MAXVALUE 9223372036854775807 " +
                                "START 1 " +
                                "CACHE 1; " +
                                "ALTER TABLE seq_nodeid OWNER TO postgres; " +
                                "CREATE TABLE tbl_mast_nodes ( " +
                                "  node_id integer NOT NULL DEFAULT nextval('seq_nodeid'::regclass), " +
                                "  node_name character varying(50) NOT NULL, " +
                                "  node_name_170 character varying(12), " +
                                "  node_parentid integer, " +
                                "  node_key smallint NOT NULL, " +
                                "  node_order integer NOT NULL, " +
                                "uid uuid, " +
                                "active boolean DEFAULT true, " +
                                "  CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id)) " +
                                    " WITH (OIDS=FALSE); " +
                            "ALTER TABLE tbl_mast_nodes OWNER TO postgres;";

            string sSQL = sSQLDrop + sSQLCreate;

            return sSQL;
        }

        /// <summary>
        /// Drops only tbl_mast_nodeimages and its sequence before recreating them. The CREATE needs
        /// tbl_mast_nodes and tbl_mast_sysimages to exist already, because both are targets of the
        /// new foreign keys.
        /// </summary>
        string CreateNodeIcons()
        {
            string sSQLDrop = "DROP TABLE IF EXISTS tbl_mast_nodeimages;" + "DROP SEQUENCE IF EXISTS seq_nodeimages;";
            // Each row links one node to one system image. Deleting a node removes its links
            // through ON DELETE CASCADE. A system image that is still linked cannot be deleted,
            // because fk_sysimages uses NO ACTION.
            string sSQLCreate = "CREATE SEQUENCE seq_nodeimages " +
                                " INCREMENT 1 " +
                                " MINVALUE 1 " +
                                " MAXVALUE 9223372036854775807 " +
                                " START 1 " +
                                " CACHE 1; " +
                                "ALTER TABLE seq_nodeimages OWNER TO postgres; " +
                                "CREATE TABLE tbl_mast_nodeimages ( " +
                                "  ni_id integer NOT NULL DEFAULT nextval('seq_nodeimages'::regclass), " +
                                "  node_id integer NOT NULL, " +
                                "  img_id integer NOT NULL, " +
                                "uid uuid, " +
                                "active boolean DEFAULT true, " +
                                "  CONSTRAINT pk_nodeimages PRIMARY KEY (ni_id), " +
                                "  CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                "      ON UPDATE NO ACTION ON DELETE CASCADE, " +
                                "  CONSTRAINT fk_sysimages FOREIGN KEY (img_id) " +
                                "      REFERENCES tbl_mast_sysimages (img_id) MATCH SIMPLE " +
                                "      ON UPDATE NO ACTION ON DELETE NO ACTION) " +
                                "WITH (OIDS=FALSE); " +
                                "ALTER TABLE tbl_mast_nodeimages OWNER TO postgres; ";

           string sSQL = sSQLDrop + sSQLCreate;

            return sSQL;
        }

        /// <summary>
        /// Recreates the per-node detail table. Its CREATE needs tbl_mast_nodes, tbl_mast_sensors,
        /// tbl_mast_grease and tbl_mast_greasegun to exist when the script runs, because all four
        /// are foreign key targets.
        /// </summary>
        string CreateCategoryDetail()
        {
            string sSQLDrop = "DROP TABLE IF EXISTS tbl_mast_categorydetail;" + "DROP SEQUENCE IF EXISTS seq_catdetails;";
            // uq_mastnode allows at most one detail row per node. Deleting the node or its sensor
            // deletes the row, and a soft_id changed in tbl_mast_sensors is copied into it by ON
            // UPDATE CASCADE. Grease and grease-gun rows that are still referenced cannot be
            // deleted because of RESTRICT. delay_activated defaults to false, and the other
            // settings stay NULL unless supplied.
            string sSQLCreate = "CREATE SEQUENCE seq_catdetails " +
                                 " INCREMENT 1 " +
                                 " MINVALUE 1 " +
                                 " MAXVALUE 9223372036854775807 " +
                                 " START 1 " +
                                 " CACHE 1; " +
                                 "ALTER TABLE seq_catdetails OWNER TO postgres; " +
                                 "CREATE TABLE tbl_mast_categorydetail ( " +
                                 " det_id integer NOT NULL DEFAULT nextval('seq_catdetails'::regclass), " +
                                 " node_id integer NOT NULL, " +
                                 " cat_intervel smallint, " +
                                 " intervel_type smallint, " +
                                 " soft_id character varying(6) NOT NULL, " +
                                 " uid uuid, " +
                                 " active boolean DEFAULT true, " +
                                 " emissivity double precision, " +
                                 " filter integer, " +
                                 " mixer integer, " +
                                 " recordtime integer, " +
                                 " samplerate integer, " +
                                 " filter_mk2 integer, " +
                                 " mixer_mk2 integer, " +
                                 " sensivity integer, " +
                                 " volume integer, " +
                                 " grease_id integer, " +
                                 " max_grease_qty integer, " +
                                 " max_grease_shot integer, " +
                                 " delay_activated boolean DEFAULT false, " +
                                 " grease_qty_before_start integer, " +
                                 " nb_shot_before_start integer, " +
                                 " greasegun_id integer, " +
                                 " CONSTRAINT pk_categorydetails PRIMARY KEY (det_id), " +
                                 " CONSTRAINT fk_mastnodes FOREIGN KEY (node_id) " +
                                 "     REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                 "     ON UPDATE NO ACTION ON DELETE CASCADE," +
                                "CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                 "     ON UPDATE CASCADE ON DELETE CASCADE, " +
                                 " CONSTRAINT fk_grease FOREIGN KEY (grease_id) REFERENCES tbl_mast_grease (grease_id) MATCH SIMPLE " +
                                 "     ON UPDATE CASCADE ON DELETE RESTRICT, " +
                                 " CONSTRAINT fk_greasegun FOREIGN KEY (greasegun_id) REFERENCES tbl_mast_greasegun (greasegun_id) MATCH SIMPLE " +
                                 "     ON UPDATE CASCADE ON DELETE RESTRICT, " +
                                 " CONSTRAINT uq_mastnode UNIQUE (node_id)) " +
                                 "WITH (OIDS=FALSE); " +
                                 "ALTER TABLE tbl_mast_categorydetail OWNER TO postgres; ";

            string sSQL = sSQLDrop + sSQLCreate;

            return sSQL;
        }

        /// <summary>
        /// Recreates the table that attaches alarm headers to nodes. tbl_mast_alarmheader must
        /// exist when the script runs, because fk_alarm references it.
        /// </summary>
        string CreateAlarmInNodes()
        {
            string sSQLDrop = "DROP TABLE IF EXISTS tbl_mast_alarminnode;" + "DROP SEQUENCE IF EXISTS seq_alarminnodes;";
            // uq_alarminnodes allows any given alarm-and-node pair only once, so inserting the
            // same pair a second time fails. Deleting either the alarm header or the node deletes
            // the link through ON DELETE CASCADE.
            string sSQLCreate = "CREATE SEQUENCE seq_alarminnodes " +
                                 " INCREMENT 1 " +
                                 " MINVALUE 1 " +
                                 " MAXVALUE 9223372036854775807 " +
                                 " START 1 " +
                                 " CACHE 1; " +
                                "ALTER TABLE seq_alarminnodes OWNER TO postgres; " +
                                "CREATE TABLE tbl_mast_alarminnode ( " +
                                "  an_id integer NOT NULL DEFAULT nextval('seq_alarminnodes'::regclass), " +
                                "  ah_id integer NOT NULL, " +
                                "  node_id integer NOT NULL, " +
                                "  CONSTRAINT pk_alarminnodes PRIMARY KEY (an_id), " +
                                "uid uuid, " +
                                "active boolean DEFAULT true, " +
                                "  CONSTRAINT fk_alarm FOREIGN KEY (ah_id) " +
                                "      REFERENCES tbl_mast_alarmheader (ah_id) MATCH SIMPLE " +
                                "      ON UPDATE NO ACTION ON DELETE CASCADE, " +
                                "  CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                "      ON UPDATE NO ACTION ON DELETE CASCADE, " +
                                "  CONSTRAINT uq_alarminnodes UNIQUE (ah_id, node_id)) " +
                                "WITH (OIDS=FALSE); " +
                                "ALTER TABLE tbl_mast_alarminnode OWNER TO postgres;";

           string sSQL = sSQLDrop + sSQLCreate;

            return sSQL;
        }

        #endregion
        #region Public
        /// <summary>
        /// Method to create database objects.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            // Returns true whenever the batch runs without throwing. Any exception from building
            // or running the SQL is rethrown to the caller.
            try
            {
                // The scripts are joined in dependency order: tbl_mast_nodes first, then the three
                // tables whose foreign keys point at it. Putting a dependent script before
                // CreateNodeMaster would make its CREATE fail on a missing referenced table.
                string sSQL = this.CreateNodeMaster() + this.CreateNodeIcons() + this.CreateCategoryDetail() + this.CreateAlarmInNodes();

                base.ExecuteSQL(sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Updates

        string Include_Root_Parent_2009Apr10()
        {
            try
            {
                // Only root-level nodes (node_key 0) that still have no parent receive the ID
                // returned by GetRootParentID. For example, an ID of 3 gives "update
                // tbl_mast_nodes set node_parentid=3 where node_key=0 and node_parentid is null;".
                // Running the statement again changes nothing, because those rows no longer have a
                // NULL parent.
                int rootParentID = GetRootParentID();
                return string.Format("update tbl_mast_nodes set node_parentid={0} where node_key=0 and node_parentid is null;", rootParentID);
            }
            catch (Exception ex)
            {
                // Any failure, including one from GetRootParentID, is passed on as
                // GARRALIAException carrying only the message and this location.
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Include_Root_Parent_2009Apr10()");
            }
        }

        /// <summary>
        /// Returns the ALTER statements still needed for five tbl_mast_categorydetail columns:
        /// sensivity, volume, grease_id, max_grease_qty and max_grease_shot. Each column is checked
        /// in the session schema with its own query. The result is an empty string when all of them
        /// already exist.
        /// </summary>
        string Add_LubeCheckerPro_Management_2016May24()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                // A check counts as a hit when the query returns at least one row; with no rows,
                // Read() is false and exists stays false. The reader is closed before the next
                // query reuses the same variable.
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='sensivity';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN sensivity integer;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='volume';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN volume integer DEFAULT NULL;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='grease_id';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN grease_id integer;";

                    exists = false;
                    // fk_grease is looked for only when grease_id itself is missing. Its ADD
                    // CONSTRAINT follows the ADD COLUMN in the returned text, so the column exists
                    // when the constraint is created. A schema that already has grease_id but
                    // lacks fk_grease gets nothing here; that case is handled by the separate
                    // fk_grease helper further down.
                    reader = base.ExecuteReader("SELECT constraint_name FROM information_schema.table_constraints where table_name='tbl_mast_categorydetail' and constraint_schema='" + DAShared.SessionSchema + "' and constraint_name='fk_grease';");
                    if (reader.Read())
                    {
                        exists = true;
                    }
                    reader.Close();

                    if (!exists)
                    {
                        sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD CONSTRAINT fk_grease FOREIGN KEY (grease_id) REFERENCES tbl_mast_grease (grease_id) MATCH SIMPLE " +
                        "     ON UPDATE CASCADE ON DELETE RESTRICT;";
                    }
                }
                // exists is reset before every check, so a hit on one column does not carry over
                // and suppress the ALTER for the next one.
                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='max_grease_qty';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN max_grease_qty integer;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='max_grease_shot';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN max_grease_shot integer;";
                }
                exists = false;

                // For example, if only volume and max_grease_shot are missing, the result is
                // exactly their two ADD COLUMN statements, in that order.
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Add_LubeCheckerPro_Management_2016May24()");
            }
            finally
            {
                // Covers an exception thrown while a reader was still open, so the reader is
                // closed on every exit path.
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Adds stop_at_max_grease when it is missing. The DEFAULT 0 fills the new column with 0
        /// for rows that already exist, instead of leaving it NULL.
        /// </summary>
        private string Add_Column_stop_at_max_grease_2017Feb14()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='stop_at_max_grease';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN stop_at_max_grease integer DEFAULT 0;";
                }

                exists = false;

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Add_Column_stop_at_max_grease_2017Feb14()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Checks only for the constraint, not for the column. When the returned SQL runs,
        /// grease_id and tbl_mast_grease must already exist, or the ALTER fails.
        /// </summary>
        private string Add_fk_grease_constraint_2018Jan15()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;


                bool exists = false;
                reader = base.ExecuteReader("SELECT constraint_name FROM information_schema.table_constraints where table_name='tbl_mast_categorydetail' and constraint_schema='" + DAShared.SessionSchema + "' and constraint_name='fk_grease';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD CONSTRAINT fk_grease FOREIGN KEY (grease_id) REFERENCES tbl_mast_grease (grease_id) MATCH SIMPLE " +
                                    "     ON UPDATE CASCADE ON DELETE RESTRICT;";
                }
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Add_fk_grease_constraint_2018Jan15()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Uses the opposite test to the add helper: DROP COLUMN is emitted only when
        /// stop_at_max_grease is present. On a schema without that column, the method returns an
        /// empty string.
        /// </summary>
        private string Remove_Column_stop_at_max_grease_2018Jan15()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='stop_at_max_grease';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();
                if (exists == true)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail DROP COLUMN stop_at_max_grease;";
                }

                exists = false;

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Remove_Column_stop_at_max_grease_2018Jan15()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// delay_activated is added with DEFAULT false, so rows that already exist read false
        /// rather than NULL.
        /// </summary>
        private string Add_Column_delay_activated_2018Jan15()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='delay_activated';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN delay_activated boolean DEFAULT false;";
                }

                exists = false;

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Add_Column_delay_activated_2018Jan15()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Adds a nullable integer column when it is missing; rows that already exist get NULL
        /// there.
        /// </summary>
        private string Add_Column_grease_qty_before_start_2018Jan15()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='grease_qty_before_start';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN grease_qty_before_start integer;";
                }

                exists = false;

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Add_Column_grease_qty_before_start_2018Jan15()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Same pattern as the column helper above, for nb_shot_before_start; rows that already
        /// exist get NULL.
        /// </summary>
        private string Add_Column_nb_shot_before_start_2018Jan15()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='nb_shot_before_start';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN nb_shot_before_start integer;";
                }

                exists = false;

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Add_Column_nb_shot_before_start_2018Jan15()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Follows the grease_id pattern. fk_greasegun is checked and added only when greasegun_id
        /// itself is missing, and it is placed after the ADD COLUMN in the returned text.
        /// tbl_mast_greasegun must exist when the script runs.
        /// </summary>
        private string Add_Column_greasegun_id_2018Jan15()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='greasegun_id';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN greasegun_id integer;";

                    exists = false;
                    reader = base.ExecuteReader("SELECT constraint_name FROM information_schema.table_constraints where table_name='tbl_mast_categorydetail' and constraint_schema='" + DAShared.SessionSchema + "' and constraint_name='fk_greasegun';");
                    if (reader.Read())
                    {
                        exists = true;
                    }
                    reader.Close();

                    if (!exists)
                    {
                        sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD CONSTRAINT fk_greasegun FOREIGN KEY (greasegun_id) REFERENCES tbl_mast_greasegun (greasegun_id) MATCH SIMPLE " +
                                        "     ON UPDATE CASCADE ON DELETE RESTRICT;";
                    }

                }
                exists = false;

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Add_Column_greasegun_id_2018Jan15()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Needs greasegun_id to exist, so the SQL from the column helper must have run first. Once
        /// fk_greasegun is in place, tbl_mast_greasegun also needs a row with greasegun_id 1, or
        /// this UPDATE fails.
        /// </summary>
        private string Update_CategoryDetails_Set_greasegun_id_2018Jan15()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                // Sets greasegun_id to 1 only on rows that have that soft_id and already have a
                // grease_id. Rows with a NULL grease_id or any other soft_id keep their value.
                return _sSQL + "update tbl_mast_categorydetail set greasegun_id = 1 where soft_id = '0x0222' and grease_id is not null;";
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Update_CategoryDetails_Set_greasegun_id_2018Jan15()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns two fixed UPDATE statements that change only the capitalisation of two node
        /// names with node_key 2.
        /// </summary>
        private string Rename_LubeSense1_Node_Name()
        {
            string sSQL = string.Empty;

            // The LIKE patterns contain no % or _, so they act as case-sensitive exact matches.
            // Rows that have already been renamed no longer match, so running the statements again
            // changes nothing.
            sSQL =  sSQL + "update tbl_mast_nodes set node_name='LUBEsense1(ST-Ht)' where node_key=2 and node_name like 'LubeSense1(ST-Ht)';";

            sSQL = sSQL + "update tbl_mast_nodes set node_name='LUBEsense1(DY-Ht)' where node_key=2 and node_name like 'LubeSense1(DY-Ht)';";

            return sSQL;
        }

        /// <summary>
        /// Moves the filter and mixer settings to mk1 and mk2 columns. It renames the old columns
        /// if they still have their old names, adds the mk2 columns if they are missing, and then
        /// appends UPDATEs that fill the mk2 values.
        /// </summary>
        private string Update_CategoryDetails_Columns_2014December12()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='filter';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                // The rename test is the opposite of the add test: RENAME is emitted only while
                // filter still exists. After the script has run, the check misses, so a second
                // call emits no rename.
                if (exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail RENAME COLUMN filter to filter_mk1;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='mixer';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail RENAME COLUMN mixer to mixer_mk1;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='filter_mk2';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN filter_mk2 integer;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='mixer_mk2';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN mixer_mk2 integer;";
                }

                exists = false;
                // The UPDATEs are appended unconditionally, after the ADD COLUMN statements, so
                // filter_mk2 and mixer_mk2 exist when they run. Every run rewrites these values
                // for matching rows. Each filter_mk2 value applies only to the soft_ids listed
                // with it; rows with other soft_ids keep what they had.
                sSQL = sSQL + "update tbl_mast_categorydetail set filter_mk2 = 219 where soft_id in ('0x020A', '0x030A', '0x0208', '0x0308', '0x0211', '0x0311', '0x0411');";

                sSQL = sSQL + "update tbl_mast_categorydetail set filter_mk2 = 218 where soft_id in ('0x0203', '0x0303', '0x0202', '0x0302', '0x0204', '0x0304', '0x0205', '0x0305', '0x0201', '0x0301', '0x020C', '0x030C', '0x020E', '0x030E', '0x020F', '0x030F', '0x0210', '0x0310', '0x020D', '0x030D');";

                sSQL = sSQL + "update tbl_mast_categorydetail set filter_mk2 = 214 where soft_id = '0x0C01' or soft_id = '0x0E01';";

                sSQL = sSQL + "update tbl_mast_categorydetail set filter_mk2 = 215 where soft_id = '0x0C02' or soft_id = '0x0E02';";

                // mixer_mk2 is derived from mixer_mk1, which must exist by now through the rename
                // above or an earlier run. For example, mixer_mk1 = 1 gives mixer_mk2 = 0 and
                // mixer_mk1 = 2 gives 2; any other value leaves mixer_mk2 unchanged. Rows with the
                // two excluded soft_ids are skipped by both statements.
                sSQL = sSQL + "update tbl_mast_categorydetail set mixer_mk2 = 0 where mixer_mk1 = 1 and (soft_id <> '0x020B' and soft_id <> '0x030B');";

                sSQL = sSQL + "update tbl_mast_categorydetail set mixer_mk2 = 2 where mixer_mk1 = 2 and (soft_id <> '0x020B' and soft_id <> '0x030B');";


                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Update_CategoryDetails_Columns_2014December12()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns one fixed script that drops and recreates node_id indexes on the measurement,
        /// alarm-link, event, node and category-detail tables.
        /// </summary>
        private string Add_Indexes_2016January11()
        {
            string sSQL = string.Empty;

            // Each index is dropped with IF EXISTS before it is created, so the script can run
            // repeatedly and rebuilds the indexes each time. Indexes without USING also get
            // PostgreSQL's default btree method. Every listed table must exist, and the unique
            // index fails to build if any node_id appears twice in tbl_mast_categorydetail.
            sSQL = @"DROP INDEX IF EXISTS ix_measuraccelerobasic_nodeid;
                     DROP INDEX IF EXISTS ix_measuracceleroextended_nodeid;
                     DROP INDEX IF EXISTS ix_measuracousticbasic_nodeid;
                     DROP INDEX IF EXISTS ix_measuracousticextended_nodeid;
                     DROP INDEX IF EXISTS ix_measurhumiditybasic_nodeid;
                     DROP INDEX IF EXISTS ix_measurmassflowbasic_nodeid;
                     DROP INDEX IF EXISTS ix_measurrpmbasic_nodeid;
                     DROP INDEX IF EXISTS ix_measurtempbasic_nodeid;
                     DROP INDEX IF EXISTS ix_measurultrabasic_nodeid;
                     DROP INDEX IF EXISTS ix_measurultraextended_nodeid;
                     DROP INDEX IF EXISTS ix_alarminnode_node;
                     DROP INDEX IF EXISTS ix_events_node;
                     DROP INDEX IF EXISTS ix_nodes_name;
                     DROP INDEX IF EXISTS ix_nodes_parent;
                     DROP INDEX IF EXISTS ix_categorydetail_node;
                     CREATE INDEX ix_measuraccelerobasic_nodeid
                            ON tbl_tran_measur_accelerobasic(node_id);
                     CREATE INDEX ix_measuracceleroextended_nodeid
                            ON tbl_tran_measur_acceleroextended(node_id);
                     CREATE INDEX ix_measuracousticbasic_nodeid
                            ON tbl_tran_measur_acousticbasic(node_id);
                     CREATE INDEX ix_measuracousticextended_nodeid
                            ON tbl_tran_measur_acousticextended(node_id);
                     CREATE INDEX ix_measurhumiditybasic_nodeid
                            ON tbl_tran_measur_humiditybasic(node_id);
                     CREATE INDEX ix_measurmassflowbasic_nodeid
                            ON tbl_tran_measur_massflowbasic(node_id);
                     CREATE INDEX ix_measurrpmbasic_nodeid
                            ON tbl_tran_measur_rpmbasic(node_id);
                     CREATE INDEX ix_measurtempbasic_nodeid
                            ON tbl_tran_measur_tempbasic(node_id);
                     CREATE INDEX ix_measurultrabasic_nodeid
                            ON tbl_tran_measur_ultrabasic(node_id);
                     CREATE INDEX ix_measurultraextended_nodeid
                            ON tbl_tran_measur_ultraextended(node_id);
                     CREATE INDEX ix_alarminnode_node
                            ON tbl_mast_alarminnode
                            USING btree
                            (node_id);
                     CREATE INDEX ix_events_node
                            ON tbl_mast_events
                            USING btree
                            (node_id);
                     CREATE INDEX ix_nodes_name
                            ON tbl_mast_nodes(node_name);
                     CREATE INDEX ix_nodes_parent
                            ON tbl_mast_nodes
                            USING btree
                            (node_parentid);
                     CREATE UNIQUE INDEX ix_categorydetail_node
                            ON tbl_mast_categorydetail
                            USING btree
                            (node_id);";

            return sSQL;
        }

        /// <summary>
        /// Writes to the column named mixer, so the statement works only while that column has not
        /// yet been renamed to mixer_mk1 by the mk1/mk2 helper. It is appended without any schema
        /// check.
        /// </summary>
        private string Update_ParaDish1_Default_Mixer_2014December12()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                sSQL = sSQL + "update tbl_mast_categorydetail set mixer = 2 where soft_id = '0x020B' or soft_id = '0x030B';";

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Update_ParaDish1_Default_Mixer_2014December12()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Uses the key-0 node with the lowest node_id as the reference and copies its parent to
        /// every key-0 node. For example, rows (node_id 1, parent 5) and (node_id 7, parent 9)
        /// produce "update tbl_mast_nodes set node_parentid = 5 where node_key = 0;", after which
        /// node 7 also has parent 5. With no key-0 node, the result is an empty string.
        /// </summary>
        private string Update_root_parent_id_2013February15()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                int? root_node_parentid = null;
                reader = base.ExecuteReader("select node_parentid, node_id from tbl_mast_nodes where node_key = 0 order by node_id asc limit 1;");
                if (reader.Read())
                {
                    // A NULL node_parentid turns into an empty string here, which Convert.ToInt32
                    // rejects with a FormatException; the caller gets that as GARRALIAException.
                    root_node_parentid = Convert.ToInt32(reader["node_parentid"].ToString());
                }
                reader.Close();

                if (root_node_parentid != null)
                {
                    sSQL = string.Format("update tbl_mast_nodes set node_parentid = {0} where node_key = 0;", root_node_parentid);
                }

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Update_root_parent_id_2013February15()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// The value read is used only as a gate: when a key-0 node exists, the returned statement
        /// multiplies the parent of every key-0 node by 10, so parent 5 becomes 50. Each execution
        /// multiplies again (50 becomes 500), so the statement must be executed only once. In SQL
        /// arithmetic, a NULL parent on any other key-0 row stays NULL.
        /// </summary>
        private string Update_root_parent_id_2018March02()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                int? root_node_parentid = null;
                reader = base.ExecuteReader("select node_parentid, node_id from tbl_mast_nodes where node_key = 0 order by node_id asc limit 1;");
                if (reader.Read())
                {
                    root_node_parentid = Convert.ToInt32(reader["node_parentid"].ToString());
                }
                reader.Close();

                if (root_node_parentid != null)
                {
                    sSQL = "update tbl_mast_nodes set node_parentid = node_parentid * 10 where node_key = 0;";
                }

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Update_root_parent_id_2018March02()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Adds emissivity, filter, mixer, recordtime and samplerate to tbl_mast_categorydetail
        /// when they are missing. Each column is checked separately, and exists is reset between
        /// checks.
        /// </summary>
        private string Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                bool exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='emissivity';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN emissivity double precision;";
                }

                exists = false;
                // Placed right after the emissivity ADD COLUMN, so the column exists when this
                // UPDATE runs. The UPDATE is appended on every call, so rows with these two
                // soft_ids are set to 1 again each time.
                sSQL = sSQL + "update tbl_mast_categorydetail set emissivity = 1 where soft_id = '0x0902' or soft_id = '0x0903';";

                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='filter';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN filter integer;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='mixer';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN mixer integer;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='recordtime';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN recordtime integer;";
                }

                exists = false;
                reader = base.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='samplerate';");
                if (reader.Read())
                {
                    exists = true;
                }
                reader.Close();

                if (!exists)
                {
                    sSQL = sSQL + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN samplerate integer;";
                }

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns fixed UPDATEs that address the columns named filter and mixer, so the columns
        /// must still have those names when the statements run.
        /// </summary>
        string UpdateCategoryDetail_2012November16()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                sSQL = sSQL + "update tbl_mast_categorydetail set emissivity = 1 where soft_id = '0x0902' or soft_id = '0x0903';";

                // Remaps filter 190 to 170 and 200 to 180. Neither target value is also a source
                // value, so the two statements cannot chain, and their order does not matter. A
                // second run changes no filters unless new 190 or 200 values have been written
                // since.
                sSQL = sSQL + "update tbl_mast_categorydetail set filter = 170 where filter = 190;";

                sSQL = sSQL + "update tbl_mast_categorydetail set filter = 180 where filter = 200;";

                // Sets mixer to 2 only for the two listed soft_ids, and only where a mixer value
                // is already present; NULL mixers stay NULL.
                sSQL = sSQL + "update tbl_mast_categorydetail set mixer = 2 where (soft_id = '0x0219' or soft_id = '0x0229') and mixer is not null;";

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "UpdateCategoryDetail_2012November16()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Sets mixer_mk2 and filter_mk2 together for the two listed soft_ids. Both mk2 columns
        /// must exist when the statement runs.
        /// </summary>
        private string Modify_Paradish1_Mixer_Filter_2016March21()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                sSQL = sSQL + "update tbl_mast_categorydetail set mixer_mk2 = 2, filter_mk2 = 222 where soft_id = '0x020B' or soft_id = '0x030B';";

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Modify_Paradish1_Mixer_Filter_2016March21()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Only rows with recordtime exactly 0 change to 1; NULL and every other value are left as
        /// they are.
        /// </summary>
        private string Update_CategoryDetails_Recordtime_2016November04()
        {
            IDataReader reader = null;
            try
            {
                string sSQL = string.Empty;

                sSQL = sSQL + "update tbl_mast_categorydetail set recordtime = 1 where recordtime = 0;";

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Update_CategoryDetails_Recordtime_2016November04()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        #endregion
    }
}
