/*
 * Reads and writes three kinds of graph annotation in PostgreSQL: cursor positions keyed by node,
 * measurement and cursor type; peak comments tied to a wave file and an FFT function number; and
 * frequency bands with a colour for each measurement. CreateDatabaseObjects drops and rebuilds the
 * three tables with their sequences. VersionUpdate picks a schema step by version, lets that step
 * inspect information_schema, and runs the SQL it returns only when the SQL is non-empty. The
 * save, update and delete methods format values into one statement and pass it to the base class's
 * ExecuteSQL or AttachAndExecuteSQL. Readers map each row into a business object through the
 * column's text form, and some of them hold MainForm's mutex around the read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using UltraWave_Suite.Base_Classes;
using Npgsql;

namespace UltraWave_Suite.DomainGraphs
{
    /// <summary>
    /// Data access for graph cursors, peak comments and frequency bands. Every statement is built
    /// as one SQL string, and every failure is rethrown as GARRALIAException.
    /// </summary>
    public class DomainGraphDataAccess : UltraWave_Suite.Database.DataAccess
    {

        /// <summary>
        /// Holds the statement currently being built. Each method that uses it assigns it afresh
        /// before appending, so nothing in it is meant to carry over from one call to the next.
        /// </summary>
        private string _sSQL = string.Empty;

        ~DomainGraphDataAccess()
        {
        }

        #region Object Creation Section

        /// <summary>
        /// Returns, without running it, the SQL that drops and recreates the cursor table and its
        /// sequence. The unique key on (node_id, mes_id, cur_type) allows one stored cursor per
        /// type for each node and measurement, and SaveGraphCursor relies on this by deleting
        /// before it inserts. The foreign key means tbl_mast_nodes must already exist, and deleting
        /// a node removes its cursors.
        /// </summary>
        private string CreateCursorCordinate()
        {
            // The table is dropped before its sequence because the pos_id default references the
            // sequence, and PostgreSQL refuses to drop a sequence that a column default still
            // depends on unless CASCADE is given.
            string sDrop = "DROP TABLE IF EXISTS tbl_mast_cursorpossitions;DROP SEQUENCE IF EXISTS seq_cursorpossitions;";


            // pos_id takes its value from this sequence whenever an insert omits the column, as
            // every insert in this class does.
            string sSQL = "CREATE SEQUENCE seq_cursorpossitions " +
                          "INCREMENT 1 " +
                          "MINVALUE 1 " +
                          "MAXVALUE 9223372036854775807 " +
                          "START 1 " +
                          "CACHE 1;" +
                          "CREATE TABLE tbl_mast_cursorpossitions (" +
                          "  pos_id integer NOT NULL DEFAULT nextval('seq_cursorpossitions'::regclass)," +
                          "  node_id integer NOT NULL," +
                          "  mes_id integer NOT NULL," +
                          "  cur_type integer NOT NULL," +
                          "  xpos_val double precision NOT NULL," +
                          "  cur_comment character varying(50), uid uuid, active boolean DEFAULT true," +
                          "  CONSTRAINT pk_cursorpos PRIMARY KEY (pos_id)," +
                          "  CONSTRAINT fk_cursornode FOREIGN KEY (node_id)" +
                          "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE" +
                          "      ON UPDATE NO ACTION ON DELETE CASCADE," +
                          "  CONSTRAINT uq_cursorpos UNIQUE (node_id, mes_id, cur_type))" +                          
                          "WITH (OIDS=FALSE);" +
                          "ALTER TABLE tbl_mast_cursorpossitions OWNER TO postgres;";

            return sDrop + sSQL;
        }

        /// <summary>
        /// Returns the drop-and-create SQL for peak comments. Each row points at a wave file, and
        /// the cascade removes a file's comments when the file row is deleted, so
        /// tbl_trans_wavefiles must exist before this runs. special_fft_function defaults to 0 for
        /// inserts that leave it out.
        /// </summary>
        private string CreateWaveComments()
        {
            string sDrop = "DROP TABLE IF EXISTS tbl_trans_wavepeakcomments;DROP SEQUENCE IF EXISTS seq_wavecomments;";

            string sSQL = "CREATE SEQUENCE seq_wavecomments " +
                          " INCREMENT 1 " +
                          " MINVALUE 1 " +
                          " MAXVALUE 9223372036854775807 " +
                          " START 1 " +
                          " CACHE 1;" +
                          "ALTER TABLE seq_wavecomments OWNER TO postgres;" +
                          "CREATE TABLE tbl_trans_wavepeakcomments (" +
                          "  pc_id integer NOT NULL DEFAULT nextval('seq_wavecomments'::regclass)," +
                          "  wave_id integer NOT NULL," +
                          "  peak_x double precision NOT NULL," +
                          "  peak_y double precision NOT NULL," +
                          "  comm_x double precision NOT NULL," +
                          "  comm_y double precision NOT NULL," +
                          "comm_text character varying(250), uid uuid, active boolean DEFAULT true, special_fft_function integer DEFAULT 0, " +
                          "  CONSTRAINT pk_wavecomments PRIMARY KEY (pc_id)," +
                          "  CONSTRAINT fk_wavefile FOREIGN KEY (wave_id)" +
                          "      REFERENCES tbl_trans_wavefiles (wave_id) MATCH SIMPLE" +
                          "      ON UPDATE NO ACTION ON DELETE CASCADE)" +
                          "WITH (OIDS=FALSE); " +
                          "ALTER TABLE tbl_trans_wavepeakcomments OWNER TO postgres;";
            
            return sDrop + sSQL;
        }

        /// <summary>
        /// Returns the drop-and-create SQL for frequency bands. Unlike the other two tables, this
        /// one declares no foreign key on mes_id, so the database neither checks nor cascades that
        /// column.
        /// </summary>
        private string CreateFrequencyBands()
        {
            string sDrop = "DROP TABLE IF EXISTS tbl_trans_freqbands;DROP SEQUENCE IF EXISTS seq_frqbands;";

            // With START 2, the first generated band_id is 2, not 1.
            string sSQL = "CREATE SEQUENCE seq_frqbands " +
                          "INCREMENT 1 " +
                          "MINVALUE 1 " +
                          "MAXVALUE 9223372036854775807 " +
                          "START 2 " +
                          "CACHE 1;" +
                          "ALTER TABLE seq_frqbands OWNER TO postgres;" +
                          "CREATE TABLE tbl_trans_freqbands (" +
                          "  band_id integer NOT NULL DEFAULT nextval('seq_frqbands'::regclass)," +
                          "  mes_id integer NOT NULL," +
                          "  band_name character varying(50) NOT NULL," +
                          "  low_level double precision NOT NULL," +
                          "  high_level double precision NOT NULL," +
                          "  color_r integer NOT NULL," +
                          "  color_g integer NOT NULL," +
                          "  color_b integer NOT NULL," +
                          "  color_alpha integer NOT NULL, uid uuid, active boolean DEFAULT true, " +
                          "  CONSTRAINT pk_frqbands PRIMARY KEY (band_id))" +
                          "WITH (OIDS=FALSE); " +
                          "ALTER TABLE tbl_trans_freqbands OWNER TO postgres;";
 
            return sDrop + sSQL;
        }

        #endregion

        #region Version Update Section

        #region Version 42

        /// <summary>
        /// Builds the SQL for the schema step that changes the comment point columns. It only reads
        /// the database; VersionUpdate executes what is returned. Each DROP COLUMN is added only
        /// when information_schema shows that column in the session schema, so the step does not
        /// fail on a table that already lacks it. The four type changes are always appended, so the
        /// returned string is never empty.
        /// </summary>
        private string Point_Comment_Change_2009July14()
        {
           // I am changing the data type of PeakX,PeakY,CommentX and CommentY to Double.
            IDataReader oIDR = null;
            // The shared field is cleared first because the width check below appends with +=.
            // Without this, when comm_height is absent, text left from an earlier call would be
            // prefixed to the result.
            _sSQL = string.Empty;

            try
            {
                // The query is limited to DAShared.SessionSchema so that a table of the same name
                // in another schema does not make the column look present. Any returned row means
                // the column exists.
                oIDR = ExecuteReader("Select * from information_schema.columns where table_name='tbl_trans_wavepeakcomments' and table_schema='" + UltraWave_Suite.Database.DAShared.SessionSchema + "' and column_name='comm_height';");

                if(oIDR.Read())
                {
                    _sSQL = "ALTER TABLE tbl_trans_wavepeakcomments DROP COLUMN comm_height;";
                }
                // The first reader is closed before the variable is reused for the second query,
                // because the finally block only sees the last reader assigned.
                oIDR.Close();

                oIDR = ExecuteReader("Select * from information_schema.columns where table_name='tbl_trans_wavepeakcomments' and table_schema='" + UltraWave_Suite.Database.DAShared.SessionSchema + "' and column_name='comm_width';");

                if (oIDR.Read())
                {
                    _sSQL += "ALTER TABLE tbl_trans_wavepeakcomments DROP COLUMN comm_width;";
                }
                oIDR.Close();

                _sSQL += "ALTER TABLE tbl_trans_wavepeakcomments ALTER peak_x TYPE double precision;" +
                         "ALTER TABLE tbl_trans_wavepeakcomments ALTER peak_y TYPE double precision;" +
                         "ALTER TABLE tbl_trans_wavepeakcomments ALTER comm_x TYPE double precision;" +
                         "ALTER TABLE tbl_trans_wavepeakcomments ALTER comm_y TYPE double precision;";
                
                return _sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "Point_Comment_Change_2009July14()");
            }
            finally
            {
                // Closing again here covers the path where an exception is thrown before one of
                // the explicit Close calls is reached.
                if (oIDR != null) oIDR.Close();
            }
        }

        #endregion


        /// <summary>
        /// Returns the SQL that adds special_fft_function to the peak comment table, or an empty
        /// string when information_schema already lists that column in the session schema. The
        /// empty result makes VersionUpdate skip execution and return false, so this step can be
        /// offered again without adding the column twice.
        /// </summary>
        private string Add_SpecialFFTFunction_Column_To_FFTComments_2014May06()
        {
            IDataReader oIDR = null;

            try
            {
                string sSQL = string.Empty;

                bool bModificationExists = false;

                // Only whether a row comes back matters; the selected column_name is never read.
                oIDR = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_trans_wavepeakcomments' and table_schema='" + UltraWave_Suite.Database.DAShared.SessionSchema + "' and column_name='special_fft_function';");

                if (oIDR.Read())
                {
                    bModificationExists = true;
                }

                oIDR.Close();

                if (!bModificationExists)
                {
                    // DEFAULT 0 places existing comments under function 0, matching the default
                    // CreateWaveComments gives a newly built table.
                    sSQL += "ALTER TABLE tbl_trans_wavepeakcomments ADD COLUMN special_fft_function integer DEFAULT 0;";
                }

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "Add_SpecialFFTFunction_Column_To_FFTComments_2014May06()");
            }
            finally
            {
                if (oIDR != null) oIDR.Close();
            }
        }

        #endregion


        #region Create DB Objects

        /// <summary>
        /// Drops and recreates all three tables in a single ExecuteSQL call, so any existing
        /// cursors, peak comments and bands are lost. In each builder's text, a table's drop comes
        /// directly before its create. The node and wave file tables named in the foreign keys must
        /// already exist. The method returns true on success and never returns false; a failure
        /// comes out as an exception.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                _sSQL = CreateCursorCordinate() +
                        CreateWaveComments() +
                        CreateFrequencyBands();

                ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "CreateDatabaseObjects()");
            }
        }

        /// <summary>
        /// Maps the given version to at most one schema step and runs it. The result is true only
        /// when a step produced SQL that was then executed. For example, the special_fft_function
        /// step on a table that already has the column returns an empty string, so this method
        /// returns false. Any version without a case here also gives false.
        /// </summary>
        public bool VersionUpdate(UltraWave_Suite.Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool bValue = false;

                string sSQL = string.Empty;

                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Point_Comment_Change_2009July14:
                        sSQL = Point_Comment_Change_2009July14();
                        break;
                    case BLShared.UASVersions.Add_SpecialFFTFunction_Column_To_FFTComments_2014May06:
                        sSQL = Add_SpecialFFTFunction_Column_To_FFTComments_2014May06();
                        break;
                    default:
                        break;
                }

                // An empty string means there is nothing to change, so no command is sent.
                if (sSQL!=string.Empty)
                {
                    AttachAndExecuteSQL(sSQL);

                    bValue = true;
                }

                return bValue;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        #endregion

        #region Graph Cursor Section

        /// <summary>
        /// Stores a cursor as a replace. The delete and the insert go out as one command string:
        /// any row with the same node, measurement and type is removed first, which keeps the
        /// unique key on those three columns from rejecting a second save. The new row gets a fresh
        /// pos_id from the sequence, so an ID read earlier no longer matches after a save. isAttach
        /// only chooses between AttachAndExecuteSQL and ExecuteSQL.
        /// </summary>
        public bool SaveGraphCursor(GraphCursor CurrentCursor, bool isAttach)
        {
            try
            {
                // The first three placeholders and the next three receive the same node,
                // measurement and type values: once for the delete filter and once for the
                // inserted row.
                _sSQL = "Delete from tbl_mast_cursorpossitions where node_id={0} and mes_id={1} and cur_type={2};" + 
                    "insert into tbl_mast_cursorpossitions " + 
                    "(node_id, mes_id, cur_type, xpos_val, cur_comment) values" +
                    "({3},{4},{5},{6},'{7}');";

                // cur_type receives the enum's GetHashCode value, and GetCursors casts the stored
                // integer straight back to CursorTypes, so both directions depend on this being
                // the enum's numeric value. Quotes in the comment are doubled so the text stays
                // inside its literal. A null CursorComment throws here and surfaces as
                // GARRALIAException.
                _sSQL = string.Format(_sSQL, new object[] { CurrentCursor.NodeID, 
                                                            CurrentCursor.MeasurementID,
                                                            CurrentCursor.CursorType.GetHashCode(),
                                                            CurrentCursor.NodeID,
                                                            CurrentCursor.MeasurementID,
                                                            CurrentCursor.CursorType.GetHashCode(),
                                                            CurrentCursor.CursorTimeValue.Value.ToString(BLShared.NumberFormatInfo_P),
                                                            CurrentCursor.CursorComment.Replace("'","''")});

                if (isAttach)
                {
                    AttachAndExecuteSQL(_sSQL);
                }else
                {
                    ExecuteSQL(_sSQL);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "SaveGraphCursor(GraphCursor CurrentCursor)");
            }   
        }

        /// <summary>
        /// Moves an existing cursor by its pos_id, as read back by GetCursors or GetCursor.
        /// TimeValue is written with BLShared.NumberFormatInfo_P rather than the current culture.
        /// </summary>
        public bool UpdateGraphCursor(int CurosrID,double TimeValue)
        {
            try
            {
                _sSQL = string.Format("update tbl_mast_cursorpossitions set xpos_val={0} where pos_id={1};",
                    TimeValue.ToString(BLShared.NumberFormatInfo_P),
                    CurosrID);

                ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "UpdateGraphCursor(int CurosrID,double TimeValue)");
            }
        }

        /// <summary>
        /// Deletes a single cursor by primary key. The overload below deletes by node, measurement
        /// and type instead; those are the columns of the unique key, so either overload removes at
        /// most one row.
        /// </summary>
        public bool DeleteGraphCursor(int CursorID)
        {
            try
            {
                _sSQL = string.Format("delete from tbl_mast_cursorpossitions where pos_id={0};",
                    CursorID);

                ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "DeleteGraphCursor(int CursorID)");
            }  
        }

        public bool DeleteGraphCursor(GraphCursor CurrentCursor)
        {
            try
            {
                // cur_type must be written with GetHashCode here, as in SaveGraphCursor, or the
                // filter would not match the stored integer.
                _sSQL = "Delete from tbl_mast_cursorpossitions where node_id={0} and mes_id={1} and cur_type={2};";

                _sSQL = string.Format(_sSQL, new object[] { CurrentCursor.NodeID,
                                                            CurrentCursor.MeasurementID,
                                                            CurrentCursor.CursorType.GetHashCode()});

                ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "DeleteGraphCursor(GraphCursor CurrentCursor)");
            }  
        }

        /// <summary>
        /// Returns every cursor stored for a node, across all measurements and types. The read
        /// happens only after MainForm.WaitMutex returns true; when it returns false, the list
        /// comes back empty and no exception is raised. A node with no cursors also gives an empty
        /// list.
        /// </summary>
        public List<GraphCursor> GetCursors(int NodeID)
        {
            IDataReader oIDR = null;
            List<GraphCursor> CursorList=new List<GraphCursor>();
            try
            {
                _sSQL = "select pos_id, node_id, mes_id, cur_type, xpos_val, cur_comment from tbl_mast_cursorpossitions where node_id={0};";
                _sSQL = string.Format(_sSQL, NodeID);

                if(MainForm.WaitMutex())
                {
                    oIDR = ExecuteReader(_sSQL);
                    while (oIDR.Read())
                    {
                        // The stored integer is cast back to CursorTypes, the reverse of the
                        // GetHashCode value written by SaveGraphCursor. Each column goes through
                        // ToString before conversion, so a null cur_comment comes back as an empty
                        // string rather than null.
                        GraphCursor CurrentCursor = new GraphCursor((DomainGraphBusinessLogic.CursorTypes)Convert.ToInt32(oIDR["cur_type"].ToString()));
                        CurrentCursor.CursorPositionID = Convert.ToInt32(oIDR["pos_id"].ToString());
                        // NodeID is taken from the argument, not from the row; the WHERE clause
                        // makes the two equal.
                        CurrentCursor.NodeID = NodeID;
                        CurrentCursor.MeasurementID = Convert.ToInt32(oIDR["mes_id"].ToString());
                        CurrentCursor.CursorTimeValue = Convert.ToDouble(oIDR["xpos_val"].ToString());
                        CurrentCursor.CursorComment = oIDR["cur_comment"].ToString();

                        CursorList.Add(CurrentCursor);
                    }
                    oIDR.Close();
                }
              
                return CursorList;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "GetCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)");
            } 
            finally
            {
                if(oIDR!=null)oIDR.Close();
                // ReleaseMutex sits in finally, so it is also called when a conversion throws
                // partway through the rows.
                MainForm.ReleaseMutex();
            }
        }

        /// <summary>
        /// Looks up the single cursor for a node, measurement and type; the unique key means at
        /// most one row can match. Returns null when no row matches or when MainForm.WaitMutex
        /// returns false. Type, node and measurement are copied into the result from the arguments,
        /// not read from the row.
        /// </summary>
        public GraphCursor GetCursor(DomainGraphBusinessLogic.CursorTypes CursorType, int NodeID, int MeasurementID)
        {
            IDataReader oIDR=null;
            GraphCursor ReturningCursor = null;
            _sSQL="select pos_id, node_id, mes_id, cur_type, xpos_val, cur_comment from tbl_mast_cursorpossitions where node_id={0} and mes_id={1} and cur_type={2};";

            _sSQL=string.Format(_sSQL,NodeID, MeasurementID,CursorType.GetHashCode());
            try
            {

                if (MainForm.WaitMutex())
                {
                    oIDR = ExecuteReader(_sSQL);

                    if (oIDR.Read())
                    {
                        ReturningCursor = new GraphCursor(CursorType);
                        ReturningCursor.CursorPositionID = Convert.ToInt32(oIDR["pos_id"].ToString());
                        ReturningCursor.NodeID = NodeID;
                        ReturningCursor.MeasurementID = MeasurementID;
                        ReturningCursor.CursorTimeValue = Convert.ToDouble(oIDR["xpos_val"].ToString());
                        ReturningCursor.CursorComment = oIDR["cur_comment"].ToString();

                    }
                }
               
                return ReturningCursor;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "GetCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)");
            }   
            finally
            {
                // This reader is disposed rather than closed. Unlike in GetCursors, there is no
                // explicit Close inside the try, so this is the only place the reader is released.
                if(oIDR!=null) oIDR.Dispose();

                MainForm.ReleaseMutex();
            }
        }

        #endregion

        #region Peak Comments

        /// <summary>
        /// Inserts a new peak comment without deleting anything first, and the table has no unique
        /// key, so saving the same comment twice stores two rows. Passing NumberFormatInfo_P to
        /// string.Format formats every double coordinate with it at once, instead of calling
        /// ToString on each value as the cursor and band methods do. A null CommentText throws
        /// before any SQL runs and comes out as GARRALIAException.
        /// </summary>
        public bool SavePeakComment(PeakComment CurrentComment)
        {
            try
            {
                _sSQL = "insert into tbl_trans_wavepeakcomments (wave_id, peak_x, peak_y, comm_x, comm_y, comm_text, special_fft_function) values " +
                        "({0},{1},{2},{3},{4},'{5}',{6});";

                _sSQL = string.Format(BLShared.NumberFormatInfo_P, _sSQL, new object[] { CurrentComment.WaveID, 
                                                            CurrentComment.PeakXCordinate,
                                                            CurrentComment.PeakYCordinate,
                                                            CurrentComment.CommentXCordinate,
                                                            CurrentComment.CommentYCordinate,
                                                            CurrentComment.CommentText.Replace("'","''"),
                                                            CurrentComment.SpecialFFTFunction});


                AttachAndExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "SavePeakComment(PeakComment CurrentComment)");
            }
        }

        /// <summary>
        /// Deletes only the comments for the given wave file and FFT function number, leaving other
        /// functions' comments on the same file. Apart from the cascade when a wave file row is
        /// deleted, this is the only way comments are removed in this class.
        /// </summary>
        public bool DeletePeakComments(int WaveFileID, int SpecialFFTFunction)
        {
            try
            {
                _sSQL = string.Format("delete from tbl_trans_wavepeakcomments where wave_id={0} and special_fft_function={1};",WaveFileID,SpecialFFTFunction);

                ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "DeletePeakComments(int WaveFileID, int SpecialFFTFunction)");
            }
        }

        /// <summary>
        /// Returns all comments for a wave file regardless of special_fft_function; the overload
        /// below filters on that column. Unlike that overload, this read does not take MainForm's
        /// mutex. A file with no comments gives an empty list.
        /// </summary>
        public List<PeakComment> GetPeakComments(int WaveFileID)
        {
            IDataReader oIDR = null;
            _sSQL = "select pc_id, wave_id, peak_x, peak_y, comm_x, comm_y, comm_text, special_fft_function from tbl_trans_wavepeakcomments where wave_id = {0};";
            _sSQL = string.Format(_sSQL, WaveFileID);
            List<PeakComment> CommentList = new List<PeakComment>();
            try
            {
                oIDR = ExecuteReader(_sSQL);

                while (oIDR.Read())
                {
                    PeakComment NewComment = new PeakComment();

                    // Each value is converted from its text form. A null in a numeric column
                    // becomes an empty string, which makes Convert throw, and the catch turns that
                    // into GARRALIAException. Of the columns read here, only comm_text and
                    // special_fft_function are nullable in the table definition.
                    NewComment.PeakCommentID = Convert.ToInt32(oIDR["pc_id"].ToString());
                    NewComment.WaveID = Convert.ToInt32(oIDR["wave_id"].ToString());
                    NewComment.PeakXCordinate = Convert.ToDouble(oIDR["peak_x"].ToString());
                    NewComment.PeakYCordinate = Convert.ToDouble(oIDR["peak_y"].ToString());
                    NewComment.CommentXCordinate = Convert.ToDouble(oIDR["comm_x"].ToString());
                    NewComment.CommentYCordinate = Convert.ToDouble(oIDR["comm_y"].ToString());
                    NewComment.CommentText = oIDR["comm_text"].ToString();                    
                    NewComment.SpecialFFTFunction = Convert.ToInt32(oIDR["special_fft_function"].ToString());

                    CommentList.Add(NewComment);

                }
                oIDR.Close();

                return CommentList;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "GetPeakComments(int WaveFileID)");
            }
            finally
            {
                if (oIDR != null) oIDR.Close();
            }
        }

        /// <summary>
        /// Uses the same row mapping as the overload above but keeps only one FFT function number.
        /// The read runs only when MainForm.WaitMutex returns true; otherwise the empty list is
        /// returned. The reader is closed only in finally.
        /// </summary>
        public List<PeakComment> GetPeakComments(int WaveFileID, int SpecialFFTFunction)
        {
            IDataReader oIDR = null;
            List<PeakComment> CommentList = new List<PeakComment>();
            _sSQL = "select pc_id, wave_id, peak_x, peak_y, comm_x, comm_y, comm_text, special_fft_function from tbl_trans_wavepeakcomments where wave_id = {0} and special_fft_function={1};";
            _sSQL = string.Format(_sSQL, WaveFileID,SpecialFFTFunction);

            try
            {               
                if (MainForm.WaitMutex())
                {
                    oIDR = ExecuteReader(_sSQL);

                    while (oIDR.Read())
                    {
                        PeakComment NewComment = new PeakComment();

                        NewComment.PeakCommentID = Convert.ToInt32(oIDR["pc_id"].ToString());
                        NewComment.WaveID = Convert.ToInt32(oIDR["wave_id"].ToString());
                        NewComment.PeakXCordinate = Convert.ToDouble(oIDR["peak_x"].ToString());
                        NewComment.PeakYCordinate = Convert.ToDouble(oIDR["peak_y"].ToString());
                        NewComment.CommentXCordinate = Convert.ToDouble(oIDR["comm_x"].ToString());
                        NewComment.CommentYCordinate = Convert.ToDouble(oIDR["comm_y"].ToString());
                        NewComment.CommentText = oIDR["comm_text"].ToString();
                        NewComment.SpecialFFTFunction = Convert.ToInt32(oIDR["special_fft_function"].ToString());

                        CommentList.Add(NewComment);

                    }                    
                }
                return CommentList;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "GetPeakComments(int WaveFileID, int SpecialFFTFunction)");
            }
            finally
            {
                if(oIDR != null)oIDR.Close();

                MainForm.ReleaseMutex();
            }
        }

        #endregion

        #region Frequency Bands Section

        /// <summary>
        /// Inserts a new band and leaves band_id to seq_frqbands; the object's BandID is not set
        /// from it. A null BandName is stored as an empty string, because string.Format writes null
        /// arguments as empty text, and that satisfies NOT NULL. Only R, G and B are taken from
        /// BandColor: the colour's own alpha is not stored, and ColorAlphaValue fills color_alpha
        /// instead. A null lower or upper limit throws on .Value.
        /// </summary>
        public bool SaveFrequencyBand(FrequencyBand CurrentBand)
        {
            try
            {
                // color_R and the other mixed-case names are unquoted, so PostgreSQL folds them to
                // the lower-case columns created in CreateFrequencyBands.
                _sSQL = "insert into tbl_trans_freqbands (mes_id, band_name, low_level, high_level, color_R, color_G, color_B, color_alpha) " +
                        " values ({0},'{1}',{2},{3},{4},{5},{6},{7});";

                _sSQL = string.Format(_sSQL, new object[] { CurrentBand.MeasurementID, 
                                                            CurrentBand.BandName == null ? null : CurrentBand.BandName.Replace("'","''"),
                                                            CurrentBand.LowerFrequencyLimit.Value.ToString(BLShared.NumberFormatInfo_P),
                                                            CurrentBand.UpperFrequencyLimit.Value.ToString(BLShared.NumberFormatInfo_P),
                                                            CurrentBand.BandColor.R,CurrentBand.BandColor.G,CurrentBand.BandColor.B,
                                                            CurrentBand.ColorAlphaValue});

                ExecuteSQL(_sSQL);

                return true;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "SaveFrequencyBand(FrequencyBand CurrentBand)");
            }
        }

        /// <summary>
        /// Rewrites every editable field of the band with the given BandID, using the same
        /// null-name and colour rules as SaveFrequencyBand; mes_id is left unchanged. BandID should
        /// come from a band read back with GetFrequencyBands or GetFrequencyBand, since
        /// SaveFrequencyBand does not set it on the object.
        /// </summary>
        public bool UpdateFrequencyBand(FrequencyBand CurrentBand)
        {
            try
            {
                _sSQL = "update tbl_trans_freqbands set band_name='{0}', low_level={1}, high_level={2}, color_R={3}, color_G={4}, color_B={5}, color_alpha={6} " +
                        "where band_id={7}";

                _sSQL = string.Format(_sSQL, new object[] { CurrentBand.BandName == null ? null : CurrentBand.BandName.Replace("'","''"),
                                                            CurrentBand.LowerFrequencyLimit.Value.ToString(BLShared.NumberFormatInfo_P),
                                                            CurrentBand.UpperFrequencyLimit.Value.ToString(BLShared.NumberFormatInfo_P),
                                                            CurrentBand.BandColor.R,CurrentBand.BandColor.G,CurrentBand.BandColor.B,
                                                            CurrentBand.ColorAlphaValue,CurrentBand.BandID});               

                ExecuteSQL(_sSQL);

                return true;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "UpdateFrequencyBand(FrequencyBand CurrentBand)");
            }
        }

        /// <summary>
        /// Returns the bands of one measurement in whatever order the database yields, since no
        /// ORDER BY is given. Color.FromArgb with three arguments produces an opaque colour, so the
        /// stored alpha is returned separately in ColorAlphaValue. FromArgb throws if a stored
        /// component lies outside 0 to 255.
        /// </summary>
        public List<FrequencyBand> GetFrequencyBands(int MeasurementID)
        {
            IDataReader oIDR = null;
            _sSQL = "select band_id, mes_id, band_name, low_level, high_level, color_R, color_G, color_B, color_alpha from tbl_trans_freqbands where mes_id={0};";

            _sSQL = string.Format(_sSQL, MeasurementID);

            try
            {                
                List<FrequencyBand> BandList = new List<FrequencyBand>();

                oIDR = ExecuteReader(_sSQL);

                while (oIDR.Read())
                {
                    FrequencyBand NewBand = new FrequencyBand();
                    NewBand.BandID = Convert.ToInt32(oIDR["band_id"].ToString());
                    NewBand.MeasurementID = Convert.ToInt32(oIDR["mes_id"].ToString());
                    NewBand.BandName = oIDR["band_name"].ToString();
                    NewBand.LowerFrequencyLimit = Convert.ToDouble(oIDR["low_level"].ToString());
                    NewBand.UpperFrequencyLimit = Convert.ToDouble(oIDR["high_level"].ToString());
                    NewBand.BandColor = Color.FromArgb(Convert.ToInt32(oIDR["color_R"].ToString()), Convert.ToInt32(oIDR["color_G"].ToString()), Convert.ToInt32(oIDR["color_B"].ToString()));
                    NewBand.ColorAlphaValue = Convert.ToInt32(oIDR["color_alpha"].ToString());

                    BandList.Add(NewBand);

                }
                oIDR.Close();              

                return BandList;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "GetFrequencyBands(int MeasurementID)");
            }
            finally
            {
                if (oIDR != null) oIDR.Close();
            }
        }

        /// <summary>
        /// Uses the same row mapping as GetFrequencyBands for a single band_id, and returns null
        /// when no band has that ID.
        /// </summary>
        public FrequencyBand GetFrequencyBand(int BandID)
        {
            IDataReader oIDR = null;

            _sSQL = "select band_id, mes_id, band_name, low_level, high_level, color_R, color_G, color_B, color_alpha from tbl_trans_freqbands where band_id={0};";


            _sSQL = string.Format(_sSQL, BandID);

            try
            {
                FrequencyBand NewBand = null;

                oIDR = ExecuteReader(_sSQL);

                if (oIDR.Read())
                {
                    NewBand = new FrequencyBand();
                    NewBand.BandID = Convert.ToInt32(oIDR["band_id"].ToString());
                    NewBand.MeasurementID = Convert.ToInt32(oIDR["mes_id"].ToString());
                    NewBand.BandName = oIDR["band_name"].ToString();
                    NewBand.LowerFrequencyLimit = Convert.ToDouble(oIDR["low_level"].ToString());
                    NewBand.UpperFrequencyLimit = Convert.ToDouble(oIDR["high_level"].ToString());
                    NewBand.BandColor = Color.FromArgb(Convert.ToInt32(oIDR["color_R"].ToString()), Convert.ToInt32(oIDR["color_G"].ToString()), Convert.ToInt32(oIDR["color_B"].ToString()));
                    NewBand.ColorAlphaValue = Convert.ToInt32(oIDR["color_alpha"].ToString());
                }
                oIDR.Close();

                return NewBand;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "GetFrequencyBand(int BandID)");
            }
            finally
            {
                if (oIDR != null) oIDR.Close();
            }
        }

        /// <summary>
        /// Builds a default name from the number of bands the measurement already has, plus one.
        /// With two bands stored, the query returns 3 and the result is "Band 3". The number comes
        /// from a row count, not from existing names, so it does not check whether that name is
        /// already in use.
        /// </summary>
        public string GetDefaultBandName(int MeasurementID)
        {
            IDataReader oIDR = null;
            string sName = "Band ";
            try
            {
                _sSQL = string.Format("Select count(mes_id)+1 as cnt from tbl_trans_freqbands where mes_id={0}", MeasurementID);

                oIDR = ExecuteReader(_sSQL);

                // count() always yields exactly one row, even for a measurement with no bands,
                // which gives "Band 1". The bare "Band " would be returned only if no row were
                // read.
                if (oIDR.Read())
                {
                    sName += oIDR["cnt"].ToString();
                }
                oIDR.Close();


                return sName;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "GetDefaultBandName(int MeasurementID)");
            }
            finally
            {
                if (oIDR != null) oIDR.Close();
            }
        }

        /// <summary>
        /// Deletes one band by primary key. Nothing else in this schema references band_id, so no
        /// other rows are affected.
        /// </summary>
        public bool DeleteFrequencyBand(int BandID)
        {
            try
            {

                _sSQL = string.Format("delete from tbl_trans_freqbands where band_id={0};",BandID);

                ExecuteSQL(_sSQL);

                return true;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphDataAccess", "DeleteFrequencyBand(int BandID)");
            }
        }

      
        #endregion
      
    }
}
