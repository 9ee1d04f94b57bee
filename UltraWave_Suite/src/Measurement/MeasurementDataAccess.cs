/*
 * Builds and runs the PostgreSQL scripts for the measurement tables, and produces upgrade SQL for
 * databases that already hold data. CreateDatabaseObjects joins the drop-and-create script from
 * each private Create method into the _sSQL field and sends it as one batch through ExecuteSQL,
 * inherited from DataAccess. The upgrade methods query information_schema in the session schema
 * through ExecuteReader, closing each reader before the next query. They return only the ALTER,
 * CREATE or UPDATE text still needed, and their caller runs it. The table-adding upgrade reuses
 * three Create methods, so new installs and upgraded databases get identical table definitions.
 */
using System;
using System.Data;
using Npgsql;
using System.Data.SqlClient;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// this helper class for route data opertions.
    /// </summary>
    public partial class MeasurementDataAccess : UltraWave_Suite.Database.DataAccess
    {
        /// <summary>
        /// Holds the full creation script that CreateDatabaseObjects builds. Each call starts the
        /// field over with a plain assignment, so text from an earlier call never carries into the
        /// next batch.
        /// </summary>
        private string _sSQL;       // All route related SQL statements is going to set here

        ~MeasurementDataAccess()
        {
        }

        #region Public Properties

        /// <summary>
        /// Because the property is static, its backing field waveFileCacheIsActive must be static
        /// too. A value set here therefore applies to every MeasurementDataAccess instance in the
        /// process, not just one object.
        /// </summary>
        public static bool IsWaveCacheActive
        {
            set { waveFileCacheIsActive = value; }
            get { return waveFileCacheIsActive; }
        }
        #endregion

        /// <summary>
        /// Drops and recreates all twelve measurement tables and their sequences, so every stored
        /// reading, wave file and reference row in them is lost. It returns true once ExecuteSQL
        /// completes without throwing; a failure reaches the caller as an exception and never as
        /// false. The master tables named in the foreign keys must already exist, or the matching
        /// CREATE TABLE statement fails. These are nodes, operators, sensors, grease, grease gun
        /// and category detail.
        /// </summary>
        public bool CreateDatabaseObjects()
        {

            try
            {
                // Each fragment is self-contained: it drops and creates its own sequence and
                // table. None of these tables references another table in this batch, so fragments
                // can be reordered, as long as each one keeps its DROP statements ahead of its
                // CREATE statements.
                _sSQL = this.CreateUtraBasic();
                _sSQL += this.CreateUtraExtended();
                _sSQL += this.CreateAccousticBasic();
                _sSQL += this.CreateAccousticExtended();
                _sSQL += this.CreateTempreture();
                _sSQL += this.CreateRPM();
                _sSQL += this.CreateMassFlowBasic();
                _sSQL += this.CreateWaveFile();
                _sSQL += this.CreateMeasureReference();
                _sSQL += this.CreateHumidity();
                _sSQL += this.CreateAcceleroBasic();
                _sSQL += this.CreateAcceleroExtended();
                // All twelve fragments reach the server as one multi-statement string in a single
                // ExecuteSQL call.
                this.ExecuteSQL(_sSQL);
                return (true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #region Create tables

        /// <summary>
        /// Returns the script that rebuilds the ultrasound basic table, the widest table here.
        /// Besides the common measurement columns it holds recording time, sample rate and the
        /// lubrication columns (grease shots, alarm status, grease id, grease gun id). Grease id
        /// and grease gun id each have an extra foreign key.
        /// </summary>
        private string CreateUtraBasic()
        {
            // The table is dropped before its sequence because the mes_id default depends on the
            // sequence. PostgreSQL refuses to drop a sequence that a column default still uses
            // unless CASCADE is given. IF EXISTS lets the same script run on an empty database.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_ultrabasic;" +
                          "DROP SEQUENCE IF EXISTS seq_ultrasoundbasic;";

            // mes_id takes its value from nextval on seq_ultrasoundbasic, so inserts that leave it
            // out get 1, 2, 3 and so on. Rows inserted without mes_samplerate get 128000. Deleting
            // a node, operator or sensor also deletes its readings, and a changed sensor soft_id
            // is copied into mes_softid. The grease and grease gun keys use ON DELETE RESTRICT
            // instead, so a referenced grease or gun row cannot be deleted. Those two constraints
            // begin with a leading comma because the sensor constraint before them has no trailing
            // one; keep this when editing.
            sSql = sSql + "CREATE SEQUENCE seq_ultrasoundbasic " +
                             "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                             "ALTER TABLE seq_ultrasoundbasic OWNER TO postgres;" +
                             "CREATE TABLE tbl_tran_measur_ultrabasic ( " +
                                "mes_id integer NOT NULL DEFAULT nextval('seq_ultrasoundbasic'::regclass)," +
                                "node_id integer NOT NULL," +
                                "mes_flag smallint NOT NULL," +
                                "mes_softid character varying(6) NOT NULL," +
                                "mes_rms double precision," +
                                "mes_peak double precision," +
                                "mes_sensivity double precision," +
                                "mes_filter integer," +
                                "mes_resonant integer," +
                                "mes_mixer integer," +
                                "mes_datetime timestamp without time zone NOT NULL," +
                                "mes_senserial integer," +
                                "mes_instserial integer," +
                                "mes_senlcdate timestamp without time zone," +
                                "mes_inslcdate timestamp without time zone," +
                                "mes_op_id integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +
                                "mes_realpeak double precision, " +
                                "mes_recordtime integer, " + // Wave file recording time - Mar 2011 UltraWave Suite
                                "mes_samplerate integer DEFAULT 128000, " + // Record sample rate - Mar 2011 UltraWave Suite
                                "mes_nb_grease_shot float, " + // LubCheckar Pro - 
                                "mes_lube_alarm_status integer, " + // Yellow or Red notification - LubCheckar Pro
                                "mes_grease_id integer, " + // LubeChecker Pro - Grease used
                                "mes_greasegun_id integer, " + // Grease Gun ID
 
                               "CONSTRAINT pk_ultrasoundbasic PRIMARY KEY (mes_id)," +
                               "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                   "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE" +
                                   ", CONSTRAINT fk_grease FOREIGN KEY (mes_grease_id) " + // 2016 May 24 - Related With LubeCheckar Pro
                                   "REFERENCES tbl_mast_grease (grease_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE RESTRICT" +
                                   ", CONSTRAINT fk_greasegun FOREIGN KEY (mes_greasegun_id) " + // 2018 Jan 15 - Related With UltrawaveSuite
                                   "REFERENCES tbl_mast_greasegun (greasegun_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE RESTRICT  " +
 
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_tran_measur_ultrabasic OWNER TO postgres;";
            // The text is not run here; CreateDatabaseObjects appends it to its batch.
            return (sSql);
        }

        /// <summary>
        /// Returns the script for the ultrasound extended table. It repeats the ultrasound column
        /// set and adds mes_avgrpm, but has no sample rate or lubrication columns. It keeps only
        /// the node, operator and sensor foreign keys.
        /// </summary>
        private string CreateUtraExtended()
        {
            // Same order as the other fragments: the table goes first, then the sequence that its
            // mes_id default depends on.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_ultraextended;" +
                          "DROP SEQUENCE IF EXISTS seq_ultrasoundextended;";

            // Foreign key names such as fk_nodes repeat across tables without clashing, because
            // PostgreSQL scopes those names to their table. Primary key names like
            // pk_ultrasoundextended must stay unique, because each one also names an index in the
            // schema.
            sSql = sSql + "CREATE SEQUENCE seq_ultrasoundextended " +
                             "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                             "ALTER TABLE seq_ultrasoundextended OWNER TO postgres;" +
                             "CREATE TABLE tbl_tran_measur_ultraextended ( " +
                                "mes_id integer NOT NULL DEFAULT nextval('seq_ultrasoundextended'::regclass)," +
                                "node_id integer NOT NULL," +
                                "mes_flag smallint NOT NULL," +
                                "mes_softid character varying(6) NOT NULL," +
                                "mes_rms double precision," +
                                "mes_peak double precision," +
                                "mes_sensivity double precision," +
                                "mes_filter integer," +
                                "mes_resonant integer," +
                                "mes_mixer integer," +

                                "mes_datetime timestamp without time zone NOT NULL," +
                                "mes_senserial integer," +
                                "mes_instserial integer," +
                                "mes_senlcdate timestamp without time zone," +
                                "mes_inslcdate timestamp without time zone," +
                                "mes_avgrpm integer," +  // 19.01.2010
                                "mes_op_id integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +
                                "mes_realpeak double precision," +
                                "mes_recordtime integer, " + // Wave file recording time - Mar 2011 UltraWave Suite
 
                               "CONSTRAINT pk_ultrasoundextended PRIMARY KEY (mes_id)," +
                               "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                   "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE CASCADE" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_tran_measur_ultraextended OWNER TO postgres;";
            return (sSql);
        }

        /// <summary>
        /// Returns the script for the acoustic basic table. It holds only the shared columns (RMS,
        /// peak, sensitivity, timestamps, serials, operator) and has no filter, resonant or mixer
        /// columns.
        /// </summary>
        private string CreateAccousticBasic()
        {
            // The sequence name is spelled differently from the table name. The DROP, CREATE,
            // ALTER and nextval references must all use the sequence spelling.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_acousticbasic;" +
                          "DROP SEQUENCE IF EXISTS seq_accousticbasic;";
            // mes_id is numbered per table, so an acoustic reading and an ultrasound reading can
            // have the same mes_id value.
            sSql = sSql + "CREATE SEQUENCE seq_accousticbasic " +
                             "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                             "ALTER TABLE seq_accousticbasic OWNER TO postgres;" +
                             "CREATE TABLE tbl_tran_measur_acousticbasic ( " +
                                "mes_id integer NOT NULL DEFAULT nextval('seq_accousticbasic'::regclass)," +
                                "node_id integer NOT NULL," +
                                "mes_flag smallint NOT NULL," +
                                "mes_softid character varying(6) NOT NULL," +
                                "mes_rms double precision," +
                                "mes_peak double precision," +
                                "mes_sensivity double precision," +
                                "mes_datetime timestamp without time zone NOT NULL," +
                                "mes_senserial integer," +
                                "mes_instserial integer," +
                                "mes_senlcdate timestamp without time zone," +
                                "mes_inslcdate timestamp without time zone," +
                                "mes_op_id integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +
                               "CONSTRAINT pk_accousticbasic PRIMARY KEY (mes_id)," +
                               "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                   "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE CASCADE" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_tran_measur_acousticbasic OWNER TO postgres;";
            return (sSql);
        }

        /// <summary>
        /// Returns the script for the acoustic extended table: the acoustic basic columns plus
        /// mes_avgrpm, with the same three foreign keys.
        /// </summary>
        private string CreateAccousticExtended()
        {
            // Dropping the table first releases the dependency from its mes_id default, so the
            // DROP SEQUENCE that follows succeeds.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_acousticextended;" +
                          "DROP SEQUENCE IF EXISTS seq_accousticextended;";

            // Uses the same cascade rules as the other reading tables: node, operator and sensor
            // deletions remove these rows, and sensor soft_id changes flow into mes_softid.
            sSql = sSql + "CREATE SEQUENCE seq_accousticextended " +
                            "INCREMENT 1 MINVALUE 1 MAXVALUE 9223372036854775807 START 1  CACHE 1;" +
                            "ALTER TABLE seq_accousticextended OWNER TO postgres;" +

                            "CREATE TABLE tbl_tran_measur_acousticextended ( " +
                                "mes_id integer NOT NULL DEFAULT nextval('seq_accousticextended'::regclass)," +
                                "node_id integer NOT NULL," +
                                "mes_flag smallint NOT NULL," +
                                "mes_softid character varying(6) NOT NULL," +
                                "mes_rms double precision," +
                                "mes_peak double precision," +
                                "mes_sensivity double precision," +
                                "mes_datetime timestamp without time zone NOT NULL," +
                                "mes_senserial integer," +
                                "mes_instserial integer," +
                                "mes_senlcdate timestamp without time zone," +
                                "mes_inslcdate timestamp without time zone," +
                                "mes_avgrpm integer," +  // 19.01.2010
                                "mes_op_id integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +

                               "CONSTRAINT pk_accousticextended PRIMARY KEY (mes_id)," +
                               "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                   "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE CASCADE" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_tran_measur_acousticextended OWNER TO postgres;";
            return (sSql);
        }

        /// <summary>
        /// Returns the script for the temperature table. Its only value columns are mes_rms and
        /// mes_emissivity, and rows inserted without an emissivity get 1.
        /// </summary>
        private string CreateTempreture()
        {
            // Table before sequence, for the same default-dependency reason as every other
            // fragment.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_tempbasic;" +
                          "DROP SEQUENCE IF EXISTS seq_tempbasic;";
            // mes_emissivity is declared after active but before the constraints, so its trailing
            // comma is what separates the column list from the constraint list.
            sSql = sSql + "CREATE SEQUENCE seq_tempbasic " +
                             "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                             "ALTER TABLE seq_tempbasic OWNER TO postgres;" +

                             "CREATE TABLE tbl_tran_measur_tempbasic ( " +
                                "mes_id integer NOT NULL DEFAULT nextval('seq_tempbasic'::regclass)," +
                                "node_id integer NOT NULL," +
                                "mes_flag smallint NOT NULL," +
                                "mes_softid character varying(6) NOT NULL," +
                                "mes_rms double precision," +
                                "mes_datetime timestamp without time zone NOT NULL," +
                                "mes_senserial integer," +
                                "mes_instserial integer," +
                                "mes_senlcdate timestamp without time zone," +
                                "mes_inslcdate timestamp without time zone," +
                                "mes_op_id integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +
                               "mes_emissivity double precision DEFAULT 1," + // 2009 Oct 05 - To save emissivity value

                               "CONSTRAINT pk_tempbasic PRIMARY KEY (mes_id)," +
                               "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                   "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE CASCADE" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_tran_measur_tempbasic OWNER TO postgres;";
            return (sSql);
        }

        /// <summary>
        /// Returns the script for the RPM table. Its layout matches the mass flow table column for
        /// column; only the table, sequence and primary key names differ.
        /// </summary>
        private string CreateRPM()
        {
            // Dropping an existing table here discards its rows before the sequence is recreated
            // starting at 1.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_rpmbasic;" +
                          "DROP SEQUENCE IF EXISTS seq_rpmbasic;";
            // The sensor constraint is written on one line here, but it means the same as in the
            // other tables: ON UPDATE CASCADE and ON DELETE CASCADE.
            sSql = sSql + "CREATE SEQUENCE seq_rpmbasic " +
                             "INCREMENT 1 MINVALUE 1 MAXVALUE 9223372036854775807 START 1 CACHE 1;" +
                             "ALTER TABLE seq_rpmbasic OWNER TO postgres;" +
                             "CREATE TABLE tbl_tran_measur_rpmbasic ( " +
                                "mes_id integer NOT NULL DEFAULT nextval('seq_rpmbasic'::regclass)," +
                                "node_id integer NOT NULL," +
                                "mes_flag smallint NOT NULL," +
                                "mes_softid character varying(6) NOT NULL," +
                                "mes_rms double precision," +
                                "mes_datetime timestamp without time zone NOT NULL," +
                                "mes_senserial integer," +
                                "mes_instserial integer," +
                                "mes_senlcdate timestamp without time zone," +
                                "mes_inslcdate timestamp without time zone," +
                                "mes_op_id integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +
                               
                               "CONSTRAINT pk_rpmbasic PRIMARY KEY (mes_id)," +
                               "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                   "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_tran_measur_rpmbasic OWNER TO postgres;";

            return (sSql);
        }

        /// <summary>
        /// Returns the script for the mass flow table: the minimal reading layout, with mes_rms as
        /// its single value column plus the common identity, timestamp and serial columns.
        /// </summary>
        private string CreateMassFlowBasic()
        {
            // IF EXISTS on both drops keeps a first install from failing when neither object
            // exists yet.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_massflowbasic;" +
                          "DROP SEQUENCE IF EXISTS seq_massflowbasic;";
            sSql = sSql + "CREATE SEQUENCE seq_massflowbasic " +
                             "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                             "ALTER TABLE seq_massflowbasic OWNER TO postgres;" +

                             "CREATE TABLE tbl_tran_measur_massflowbasic ( " +
                                "mes_id integer NOT NULL DEFAULT nextval('seq_massflowbasic'::regclass)," +
                                "node_id integer NOT NULL," +
                                "mes_flag smallint NOT NULL," +
                                "mes_softid character varying(6) NOT NULL," +
                                "mes_rms double precision," +
                                "mes_datetime timestamp without time zone NOT NULL," +
                                "mes_senserial integer," +
                                "mes_instserial integer," +
                                "mes_senlcdate timestamp without time zone," +
                                "mes_inslcdate timestamp without time zone," +
                                "mes_op_id integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +

                               "CONSTRAINT pk_massflowbasic PRIMARY KEY (mes_id)," +
                               "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                   "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_tran_measur_massflowbasic OWNER TO postgres;";
            return (sSql);
        }

        /// <summary>
        /// Returns the script for the wave file table. wave_data stores raw bytes as bytea,
        /// alongside sample rate, sample count and bits per sample, and compressed defaults to 0.
        /// mes_id has no foreign key, so the database does not check it against any reading table.
        /// Only node_id is checked, and deleting a node deletes its waves.
        /// </summary>
        private string CreateWaveFile()
        {
            // The same drop order applies here: the table is dropped before the sequence its
            // wave_id default uses.
            string sSql = "DROP TABLE IF EXISTS tbl_trans_wavefiles;" +
                          "DROP SEQUENCE IF EXISTS seq_wavefiles;";

            // The node foreign key is named pk_nodes, so any later DROP CONSTRAINT for it must use
            // that name. The unique (mes_id, node_id) constraint allows one wave per measurement
            // id per node; a second insert for the same pair fails.
            sSql = sSql + "CREATE SEQUENCE seq_wavefiles " +
                             "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                             "ALTER TABLE seq_wavefiles OWNER TO postgres;" +

                             "CREATE TABLE tbl_trans_wavefiles ( " +
                                "wave_id integer NOT NULL DEFAULT nextval('seq_wavefiles'::regclass)," +
                                "mes_id integer NOT NULL," +
                                "node_id integer NOT NULL," +
                                "wave_data bytea NOT NULL," +
                                "wave_name character varying(100) NOT NULL," +
                                "sample_rate integer NOT NULL," +
                                "noof_samples integer NOT NULL," +
                                "bits_persample integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +
                                "compressed smallint NOT NULL DEFAULT 0," +
 
                               "CONSTRAINT pk_wavefiles PRIMARY KEY (wave_id)," +
                               "CONSTRAINT pk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
 
                                "CONSTRAINT uq_wavefiles UNIQUE (mes_id, node_id)" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_trans_wavefiles OWNER TO postgres;";
            return (sSql);
        }

        /// <summary>
        /// Returns the script for the measurement reference table. Here node_id references
        /// tbl_mast_categorydetail rather than tbl_mast_nodes, the sensor column is soft_id without
        /// the mes_ prefix, and there are no operator or timestamp columns.
        /// </summary>
        private string CreateMeasureReference()
        {
            // CreateDatabaseObjects also drops this table, so stored reference rows are cleared
            // along with the readings.
            string sSql = "DROP TABLE IF EXISTS tbl_mast_mesreference;" +
                          "DROP SEQUENCE IF EXISTS seq_mesreference;";
            // The unique (mes_id, node_id) constraint limits each node to one reference row per
            // measurement id. Its leading comma joins it to the sensor constraint before it.
            sSql = sSql + "CREATE SEQUENCE seq_mesreference " +
                             "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                             "ALTER TABLE seq_mesreference OWNER TO postgres;" +

                             "CREATE TABLE tbl_mast_mesreference ( " +
                                "ref_id integer NOT NULL DEFAULT nextval('seq_mesreference'::regclass)," +
                                "mes_id integer NOT NULL," +
                                "node_id integer NOT NULL," +
                                "soft_id character varying(6) NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +

                               "CONSTRAINT pk_mesreference PRIMARY KEY (ref_id)," +
                               "CONSTRAINT fk_category FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_categorydetail (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (soft_id) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE CASCADE" +
                                   ",CONSTRAINT uq_reference UNIQUE (mes_id, node_id)" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_mast_mesreference OWNER TO postgres;";
            return (sSql);
        }

        /// <summary>
        /// Returns the script for the humidity table. It has two value columns, mes_dry and
        /// mes_relativehumidity, in place of mes_rms, plus the common identity and serial columns.
        /// </summary>
        private string CreateHumidity()
        {
            // The table is dropped before seq_humidity, because mes_id takes its default from that
            // sequence.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_humiditybasic;" +
                          "DROP SEQUENCE IF EXISTS seq_humidity;";
            // Uses the same three cascading foreign keys as the other reading tables, so the node,
            // operator and sensor master tables must exist first.
            sSql = sSql + "CREATE SEQUENCE seq_humidity " +
                             "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                             "ALTER TABLE seq_humidity OWNER TO postgres;" +

                             "CREATE TABLE tbl_tran_measur_humiditybasic ( " +
                                "mes_id integer NOT NULL DEFAULT nextval('seq_humidity'::regclass)," +
                                "node_id integer NOT NULL," +
                                "mes_flag smallint NOT NULL," +
                                "mes_softid character varying(6) NOT NULL," +
                                "mes_dry double precision," +
                                "mes_relativehumidity double precision," +
                                "mes_datetime timestamp without time zone NOT NULL," +
                                "mes_senserial integer," +
                                "mes_instserial integer," +
                                "mes_senlcdate timestamp without time zone," +
                                "mes_inslcdate timestamp without time zone," +
                                "mes_op_id integer NOT NULL," +
                                "uid uuid," +
                                "active boolean DEFAULT true," +

                               "CONSTRAINT pk_humiditybasic PRIMARY KEY (mes_id)," +
                               "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                   "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                   "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                   "ON UPDATE NO ACTION ON DELETE CASCADE," +
                               "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                   "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE CASCADE" +
                               ")" + "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_tran_measur_humiditybasic OWNER TO postgres;";

            // The returned text is also used by the table-adding upgrade method, so any change
            // here changes both new installs and upgrades.
            return (sSql);

        }

        /// <summary>
        /// Returns the script for the accelerometer basic table. It has filter, resonant and mixer
        /// settings, mes_realpeak but no mes_peak, and speed, recording time and sample rate
        /// columns. Unlike the ultrasound basic table, mes_samplerate has no default, so rows
        /// inserted without one store null.
        /// </summary>
        private string CreateAcceleroBasic()
        {
            // Table before sequence, so the DROP SEQUENCE no longer has a dependent column
            // default.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_accelerobasic;" +
                          "DROP SEQUENCE IF EXISTS seq_accelerometerbasic;";

            // The sequence name is spelled out in full, unlike the table name, so both spellings
            // appear in the script.
            sSql = sSql + "CREATE SEQUENCE seq_accelerometerbasic " +
                                 "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                                 "ALTER TABLE seq_accelerometerbasic OWNER TO postgres;" +

                                 "CREATE TABLE tbl_tran_measur_accelerobasic( " +
                                    "mes_id integer NOT NULL DEFAULT nextval('seq_accelerometerbasic'::regclass)," +
                                    "node_id integer NOT NULL," +
                                    "mes_flag smallint NOT NULL," +
                                    "mes_softid character varying(6) NOT NULL," +
                                    "mes_rms double precision," +
                                    "mes_realpeak double precision," +
                                    "mes_sensivity double precision," +
                                    "mes_filter integer," +
                                    "mes_resonant integer," +
                                    "mes_mixer integer," +
                                    "mes_datetime timestamp without time zone NOT NULL," +
                                    "mes_senserial integer," +
                                    "mes_instserial integer," +
                                    "mes_senlcdate timestamp without time zone," +
                                    "mes_inslcdate timestamp without time zone," +
                                    "mes_op_id integer NOT NULL," +
                                    "uid uuid," +
                                    "active boolean DEFAULT true," +
                                   "mes_speed double precision, " +
                                   "mes_recordtime integer, " + // Wave file recording time - Mar 2011 UltraWave Suite
                                   "mes_samplerate integer, " + // Record sample rate - Mar 2011 UltraWave Suite

                                   "CONSTRAINT pk_accelerometerbasic PRIMARY KEY (mes_id)," +
                                   "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                       "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                       "ON UPDATE NO ACTION ON DELETE CASCADE," +
                                   "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                       "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                       "ON UPDATE NO ACTION ON DELETE CASCADE," +
                                   "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                       "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                       "ON UPDATE CASCADE ON DELETE CASCADE" +
                                   ")" + "WITH (OIDS=FALSE);" +
                                   "ALTER TABLE tbl_tran_measur_accelerobasic OWNER TO postgres;";
            // The upgrade path reuses this text too, so upgraded databases get the same column
            // list.
            return sSql;
        }

        /// <summary>
        /// Returns the script for the accelerometer extended table. It has the basic accelerometer
        /// settings plus mes_avgrpm, recording time and speed, but no sample rate column.
        /// </summary>
        private string CreateAcceleroExtended()
        {
            // IF EXISTS lets the script run on a database that has never had these objects.
            string sSql = "DROP TABLE IF EXISTS tbl_tran_measur_acceleroextended;" +
                          "DROP SEQUENCE IF EXISTS seq_accelerometerextended;";

            // The trailing comma after mes_speed is what separates the column list from the
            // constraint list; moving columns must keep exactly one comma before the first
            // CONSTRAINT.
            sSql = sSql + "CREATE SEQUENCE seq_accelerometerextended " +
                                 "INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                                 "ALTER TABLE seq_accelerometerextended OWNER TO postgres;" +

                                 "CREATE TABLE tbl_tran_measur_acceleroextended( " +
                                    "mes_id integer NOT NULL DEFAULT nextval('seq_accelerometerextended'::regclass)," +
                                    "node_id integer NOT NULL," +
                                    "mes_flag smallint NOT NULL," +
                                    "mes_softid character varying(6) NOT NULL," +
                                    "mes_rms double precision," +
                                    "mes_realpeak double precision," +
                                    "mes_sensivity double precision," +
                                    "mes_filter integer," +
                                    "mes_resonant integer," +
                                    "mes_mixer integer," +
                                    "mes_datetime timestamp without time zone NOT NULL," +
                                    "mes_senserial integer," +
                                    "mes_instserial integer," +
                                    "mes_senlcdate timestamp without time zone," +
                                    "mes_inslcdate timestamp without time zone," +
                                    "mes_avgrpm integer," +  // 19.01.2010
                                    "mes_op_id integer NOT NULL," +
                                    "uid uuid," +
                                    "active boolean DEFAULT true," +
                                    "mes_recordtime integer, " + // 2011 Mar - Wave file recording time - UltraWave Suite
                                    "mes_speed double precision, " + // 2011 Mar - Speed uitls
 
                                   "CONSTRAINT pk_accelerometerextended PRIMARY KEY (mes_id)," +
                                   "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                       "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                       "ON UPDATE NO ACTION ON DELETE CASCADE," +
                                   "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id) " +
                                       "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
                                       "ON UPDATE NO ACTION ON DELETE CASCADE," +
                                   "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) " +
                                       "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                       "ON UPDATE CASCADE ON DELETE CASCADE" +
                                   ")" + "WITH (OIDS=FALSE);" +
                                   "ALTER TABLE tbl_tran_measur_acceleroextended OWNER TO postgres;";

            // The table-adding upgrade method also uses this text, and adds it only when this
            // table is missing.
            return sSql;
        }

        #endregion

        #region Latest Table Modification Operation
        /// <summary>
        /// This method used to altering table structure for LubeChecker Pro. 
        /// New columns added to LubeChecker Pro readings such as Nb Shots, Grease Brand ID
        /// New Foriegn key added
        /// </summary>
        /// <returns></returns>
        private string Add_LubeCheckerPro_Management_2016May24() // Re-Edited, 26.01.2012
        {
            // The reader is declared outside try so that finally can close it when a query throws
            // partway through.
            IDataReader objReader = null;
            try
            {
                // Collects only the statements still missing, and returns an empty string when the
                // table has all three columns. Example: if mes_nb_grease_shot exists and the other
                // two columns and fk_grease are missing, the result is the mes_lube_alarm_status
                // ALTER, then the mes_grease_id ALTER, then the fk_grease constraint, in that
                // order.
                string sSql = string.Empty;
                bool bFlag = false;

                // The query looks the column up in information_schema.columns, limited to the
                // session schema, so a same-named table in another schema does not count. A
                // returned row means the column exists.
                objReader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + Database.DAShared.SessionSchema + "' and column_name='mes_nb_grease_shot';");
                if (objReader.Read())
                {
                    bFlag = true;
                }
                // The reader is closed before objReader is reassigned. Otherwise that earlier
                // reader would stay open, because finally only closes the last one assigned.
                objReader.Close();
                if (!bFlag)
                {
                    sSql = sSql + "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_nb_grease_shot float;";
                }

                // bFlag must be reset before each query; a true left over from the previous column
                // would wrongly skip this ALTER.
                bFlag = false;
                objReader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + Database.DAShared.SessionSchema + "' and column_name='mes_lube_alarm_status';");
                if (objReader.Read())
                {
                    bFlag = true;
                }
                objReader.Close();
                if (!bFlag)
                {
                    sSql = sSql + "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_lube_alarm_status integer;";
                }

                bFlag = false;
                objReader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + Database.DAShared.SessionSchema + "' and column_name='mes_grease_id';");
                if (objReader.Read())
                {
                    bFlag = true;
                }
                objReader.Close();
                // fk_grease is only considered when mes_grease_id is being added in this same
                // script. If the column already exists without the constraint, this method adds
                // nothing for it; the constraint-only method below covers that case.
                if (!bFlag)
                {
                    sSql = sSql + "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_grease_id integer;";

                    bFlag = false;
                    // The constraint query uses information_schema.table_constraints with the same
                    // session schema filter.
                    objReader = this.ExecuteReader("SELECT constraint_name FROM information_schema.table_constraints where table_name='tbl_tran_measur_ultrabasic' and constraint_schema='" + Database.DAShared.SessionSchema + "' and constraint_name='fk_grease';");
                    if (objReader.Read())
                    {
                        bFlag = true;
                    }
                    objReader.Close();
                    if (!bFlag)
                    {
                        // ADD CONSTRAINT comes after ADD COLUMN in the returned text, so the
                        // column exists when the constraint runs. ON DELETE RESTRICT matches the
                        // new-install definition in CreateUtraBasic.
                        sSql = sSql + "ALTER TABLE tbl_tran_measur_ultrabasic ADD CONSTRAINT fk_grease FOREIGN KEY (mes_grease_id) " +
                                   "REFERENCES tbl_mast_grease (grease_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE RESTRICT;";
                    }
                }
                bFlag = false;

                // The caller must run this text before any statement that uses the new columns.
                return (sSql);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as the project exception type, carrying the original
                // message plus the class and method names.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "Add_LubeCheckerPro_Management_2016May24()");
            }
            finally
            {
                // Runs on success and failure alike; on the success path the reader has already
                // been closed once.
                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Adds fk_grease only when mes_grease_id already exists and the constraint does not.
        /// Suppose both this method and the one above build their text before any of it runs. A
        /// missing column then gets column and key from the method above and nothing from here. An
        /// existing column without the key gets only the key, from here. Either way the constraint
        /// appears once.
        /// </summary>
        private string Add_fk_grease_constraint_2018April30() // This available version 2.1030.0.0
        {
            IDataReader objReader = null;
            try
            {
                string sSql = string.Empty;
                bool bFlag = false;

                bFlag = false;
                // The first query checks that mes_grease_id is present; a constraint on a missing
                // column would fail.
                objReader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + Database.DAShared.SessionSchema + "' and column_name='mes_grease_id';");
                if (objReader.Read())
                {
                    bFlag = true;
                }
                objReader.Close();
                // The test is the reverse of the method above: here the column must already be
                // there before the constraint is considered.
                if (bFlag)
                {
                    bFlag = false;
                    // A returned row means fk_grease already exists on this table in the session
                    // schema, so no text is added.
                    objReader = this.ExecuteReader("SELECT constraint_name FROM information_schema.table_constraints where table_name='tbl_tran_measur_ultrabasic' and constraint_schema='" + Database.DAShared.SessionSchema + "' and constraint_name='fk_grease';");
                    if (objReader.Read())
                    {
                        bFlag = true;
                    }
                    objReader.Close();
                    if (!bFlag)
                    {
                        // Uses the same definition as the new-install script, so upgraded and new
                        // databases share the same RESTRICT rule on grease deletion.
                        sSql = sSql + "ALTER TABLE tbl_tran_measur_ultrabasic ADD CONSTRAINT fk_grease FOREIGN KEY (mes_grease_id) " +
                                   "REFERENCES tbl_mast_grease (grease_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE RESTRICT;";
                    }
                }
                bFlag = false;

                // Empty string when the column is missing or the constraint already exists.
                return (sSql);
            }
            catch (Exception ex)
            {
                // Failures are rethrown with this method's name so the log shows which upgrade
                // step failed.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "Add_fk_grease_constraint_2018April30()");
            }
            finally
            {
                // Closes the last reader if a query threw before its own Close ran.
                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Adds mes_greasegun_id and its fk_greasegun key, with the same checks used for the grease
        /// column. The constraint is proposed only together with a newly added column, so an
        /// existing column without the key gets nothing here.
        /// </summary>
        private string Add_Column_mes_greasegun_id_2018Jan15() // This available version 2.1030.0.0
        {
            IDataReader objReader = null;
            try
            {
                string sSql = string.Empty;
                bool bFlag = false;
                
                bFlag = false;
                // The query is limited to the session schema, like every other information_schema
                // lookup in this class.
                objReader = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + Database.DAShared.SessionSchema + "' and column_name='mes_greasegun_id';");
                if (objReader.Read())
                {
                    bFlag = true;
                }
                objReader.Close();
                if (!bFlag)
                {
                    // The ALTER for the column comes first in the text, so the constraint
                    // statement appended after it can refer to the column.
                    sSql = sSql + "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_greasegun_id integer;";
                    
                    bFlag = false;
                    // When the returned script runs, tbl_mast_greasegun must already exist, or the
                    // constraint statement fails.
                    objReader = this.ExecuteReader("SELECT constraint_name FROM information_schema.table_constraints where table_name='tbl_tran_measur_ultrabasic' and constraint_schema='" + Database.DAShared.SessionSchema + "' and constraint_name='fk_greasegun';");
                    if (objReader.Read())
                    {
                        bFlag = true;
                    }
                    objReader.Close();
                    if (!bFlag)
                    {
                        // ON UPDATE CASCADE copies a renumbered greasegun_id into the readings,
                        // and ON DELETE RESTRICT blocks deleting a grease gun that is still in
                        // use. This matches CreateUtraBasic.
                        sSql = sSql + "ALTER TABLE tbl_tran_measur_ultrabasic ADD CONSTRAINT fk_greasegun FOREIGN KEY (mes_greasegun_id) " +
                                   "REFERENCES tbl_mast_greasegun (greasegun_id) MATCH SIMPLE " +
                                   "ON UPDATE CASCADE ON DELETE RESTRICT;";
                    }
                }
                bFlag = false;

                // Empty string when the column already exists.
                return (sSql);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with this method's name attached.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "Add_Column_mes_greasegun_id_2018Jan15()");
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Sets mes_greasegun_id to 1 for rows with the fixed soft id literal that already have a
        /// grease id; rows with a null grease id or another soft id are left alone. The text must
        /// run after mes_greasegun_id exists. Because of fk_greasegun, tbl_mast_greasegun must hold
        /// greasegun_id 1 whenever any row matches. Running it again resets matching rows to 1.
        /// </summary>
        private string Update_tbl_tran_measur_ultrabasic_Set_greasegun_id_2018Jan15() // This available version 2.1030.0.0
        {
            IDataReader objReader = null;
            try
            {
                string sSql = string.Empty;
 
                // No query is made: the same statement is returned on every call, whatever the
                // table already holds.
                sSql = sSql + "update tbl_tran_measur_ultrabasic set mes_greasegun_id = 1 where mes_softid = '0x0222' and mes_grease_id is not null;";
                
                return (sSql);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "Update_tbl_tran_measur_ultrabasic_Set_greasegun_id_2018Jan15()");
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }
        
        /// <summary>
        /// Add following tables in to the database.
        /// Humidity Basic,
        /// Accelarometer Basic,
        /// Accelarometer Extended.
        /// </summary>
        /// <returns></returns>
        private string Add_Humidity_Accelarometer_Tables_2010Mar12()
        {
            // The reader sits outside try so that finally can close it if a query throws.
            IDataReader objReader = null;
            try
            {
                // Example: if the humidity table exists and both accelerometer tables are missing,
                // the result is the accelerometer basic script followed by the accelerometer
                // extended script.
                string sSql = string.Empty;
                bool bFlag = false;

                // The table is looked up in information_schema.tables within the session schema.
                // Only a missing table gets its create script, and that script's leading DROP
                // TABLE IF EXISTS does nothing because the table is absent.
                objReader = this.ExecuteReader("SELECT table_name FROM information_schema.tables where table_schema='" + Database.DAShared.SessionSchema + "' and table_name='tbl_tran_measur_humiditybasic';");
                if (objReader.Read())
                {
                    bFlag = true;
                }
                objReader.Close();
                if (!bFlag)
                {
                    // The create script also drops and recreates seq_humidity, so an existing
                    // sequence with that name is replaced and starts again at 1.
                    sSql = sSql + CreateHumidity();
                }
                // bFlag is reset so that finding the humidity table does not also skip the
                // accelerometer checks.
                bFlag = false;

                objReader = this.ExecuteReader("SELECT table_name FROM information_schema.tables where table_schema='" + Database.DAShared.SessionSchema + "' and table_name='tbl_tran_measur_accelerobasic';");
                if (objReader.Read())
                {
                    bFlag = true;
                }
                objReader.Close();
                if (!bFlag)
                {
                    // CreateAcceleroBasic is reused, so upgraded databases get the same columns
                    // and constraints as new installs.
                    sSql = sSql + CreateAcceleroBasic();
                }
                bFlag = false;

                objReader = this.ExecuteReader("SELECT table_name FROM information_schema.tables where table_schema='" + Database.DAShared.SessionSchema + "' and table_name='tbl_tran_measur_acceleroextended';");
                if (objReader.Read())
                {
                    bFlag = true;
                }
                objReader.Close();
                if (!bFlag)
                {
                    // The extended table is checked separately; a database can have the basic
                    // accelerometer table without it.
                    sSql = sSql + CreateAcceleroExtended();
                }
                // Empty string when all three tables already exist.
                return (sSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the last reader if a query threw before its own Close ran.
                if (objReader != null)
                    objReader.Close();
            }
        }
        #endregion

    }
}
