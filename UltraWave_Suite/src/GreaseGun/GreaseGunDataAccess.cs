/*
 * Creates, upgrades and maintains the tbl_mast_greasegun table and its seq_greasegun sequence, and
 * inserts, updates, deletes and reads grease gun rows. The creation and upgrade methods only
 * assemble SQL text and pass it to the inherited executors ExecuteSQL and AttachAndExecuteSQL. The
 * record methods build IDbCommand objects on the shared _Database connection and map each row read
 * into a GreaseGun object. The three SaveGreaseGun overloads differ in whether they bind
 * parameters, join a caller's transaction or keep a given id. The one field, _sSQL, is overwritten
 * by the preserveId overload before each execution.
 */
using System;
using System.Text;
using System.Globalization;
using System.Data;
using System.Collections.Generic;

using UltraWave_Suite.Database;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.GreaseGun
{
    public class GreaseGunDataAccess : DataAccess
    {
        #region Private Members

        /// <summary>
        /// Holds the insert statement built by SaveGreaseGun(GreaseGun, bool); every call rebuilds
        /// it, so between calls it only reflects the last insert.
        /// </summary>
        private string _sSQL = string.Empty;

        #endregion

        #region DataBase Object Creation Method



        /// <summary>
        /// Returns a drop-then-create script without running it, so the caller decides when to
        /// execute it. Running it against an existing table drops that table and all of its rows.
        /// The sequence is created before the table because the greasegun_id default calls nextval
        /// on it.
        /// </summary>
        private string CreateGreaseGun()
        {
            // drop table and sequence if previously exists
            string dropSql = @"DROP TABLE IF EXISTS tbl_mast_greasegun;DROP SEQUENCE IF EXISTS seq_greasegun;";

            // greasegun_name is capped at five characters, for example 'G001'. greasegun_order and
            // amount_of_grease_half_stroke allow NULL, which the read methods below do not
            // tolerate.
            string creationSql = @"CREATE SEQUENCE seq_greasegun
                                  INCREMENT 1
                                  MINVALUE 1
                                  MAXVALUE 9223372036854775807
                                  START 1
                                  CACHE 1;
                                ALTER TABLE seq_greasegun OWNER TO postgres;

                                CREATE TABLE tbl_mast_greasegun
                                (
                                  greasegun_id integer NOT NULL DEFAULT nextval('seq_greasegun'::regclass),
                                  greasegun_name varchar(5) NOT NULL,
                                  greasegun_order integer,
                                  amount_of_grease_half_stroke float,
                                  CONSTRAINT pk_greasegun PRIMARY KEY (greasegun_id)
                                )
                                WITH (
                                  OIDS=FALSE
                                );
                                ALTER TABLE tbl_mast_greasegun OWNER TO postgres;";

            return dropSql + creationSql;
        }

        /// <summary>
        /// Sends the whole creation script in one ExecuteSQL call. On success it returns true; on
        /// failure the exception propagates, so false is never returned.
        /// </summary>
        public bool CreateDatabaseObjects()
        {

            try
            {
                string sql;

                sql = CreateGreaseGun();
                //execute the sql
                ExecuteSQL(sql);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Version update

        /// <summary>
        /// Builds an upgrade script without executing it. The creation script is added only when
        /// the table is missing from the session schema, and a seed row is added only when the
        /// sensor logic reports a half-stroke amount. If the table exists and no amount is
        /// reported, the result is an empty string, which VersionUpdate treats as nothing to do.
        /// </summary>
        private string Apply_LubeExpert_Changes_2018January15()
        {
            IDataReader dr = null;
            try
            {
                string sSQL = string.Empty;
                bool HasSchema = false;
                // See if the tbl_mast_greasegun table already exists (if they are upgrading a Lub Expert database rather than creating a new Ultrawave Suite database
                dr = ExecuteReader("SELECT table_name FROM information_schema.tables where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_greasegun';");

                if (dr.Read())
                {
                    HasSchema = true;
                }
                dr.Close();


                // When the table already exists, the creation script is left out because its DROP
                // would wipe the existing rows.
                if (!HasSchema)
                {
                    sSQL += CreateGreaseGun();
                }

                // Retrieve the amount_of_grease_half_stroke which would be in tbl_sensor if this is a LUB Expert to Ultrawave Suite upgrade
                double? amountOfGreaseHalfStroke = null;
                // A null result means there is no half-stroke amount to carry into the grease gun
                // table, so no seed row is written.
                amountOfGreaseHalfStroke = SensorBusinessLogic.AmountGreaseHalfStroke();

                if (null != amountOfGreaseHalfStroke)
                {
                    // InvariantCulture writes 2.5 as "2.5" rather than "2,5", which the SQL would
                    // read as two values. The seed row gets order 0, so
                    // GetNextGreaseGunOrderNumber returns 1 afterwards.
                    sSQL += "Insert into tbl_mast_greasegun (greasegun_name, greasegun_order, amount_of_grease_half_stroke) values ('G001', 0, " + amountOfGreaseHalfStroke.Value.ToString(CultureInfo.InvariantCulture) + ");";
                }
                    

                return sSQL;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }


        /// <summary>
        /// Only Apply_LubeExpert_Changes_2018January15 produces SQL; any other version returns
        /// false without touching the database. A non-empty script runs once through
        /// AttachAndExecuteSQL, and the method then returns true.
        /// </summary>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool blnVersionUpdated = false;
                string sSQL = string.Empty;

                if (CurrentVersion == Base_Classes.BLShared.UASVersions.Apply_LubeExpert_Changes_2018January15)
                {
                    sSQL = Apply_LubeExpert_Changes_2018January15();
                }

                if (sSQL != string.Empty)
                {
                    // Creation and seed insert travel as one string in build order, so the insert
                    // runs after the table exists.
                    AttachAndExecuteSQL(sSQL);
                    blnVersionUpdated = true;
                }
                return blnVersionUpdated;

            }
            catch (Exception ex)
            {
                // Only the message of the original exception is carried into the GARRALIAException.
                throw new GARRALIAException(ex.Message, "GreaseDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        #endregion

        #region GreaseGun Type

        /// <summary>
        /// Saves a GreaseGun type into the database
        /// </summary>
        /// <param name="greaseGun">The GreaseGun to be saved</param>
        /// <returns>The greasegun_id of the saved GreaseGun</returns>
        public int? SaveGreaseGun(GreaseGun greaseGun)
        {
            // The insert and the id lookup run as one command. The first column of the first
            // returned row becomes the new id and is also written onto greaseGun. The result stays
            // null if no row comes back. This overload opens the connection itself and closes it
            // in finally.
            int? greaseGunID = null;

            IDataReader dr = null;

            IDbCommand oCommand = _Database.GetCommand();

            // LastInsertID("seq_greasegun") is appended to the same command text, so the reader
            // returned by the insert also yields the generated id.
            string statement = "Insert into tbl_mast_greasegun (greasegun_name, greasegun_order, amount_of_grease_half_stroke) values ("
                + _Database.FormatParameterName("greasegun_name")+","
                + _Database.FormatParameterName("greasegun_order") + ","
                + _Database.FormatParameterName("amount_of_grease_half_stroke") + ");" + _Database.LastInsertID("seq_greasegun");

            oCommand.CommandText = statement;
            oCommand.Connection = _Database.GetConnection();

            _Database.OpenConnection();

            try
            {
                IDataParameter parameter1 = _Database.GetParameter();
                parameter1.ParameterName = _Database.FormatParameterName("greasegun_name");
                parameter1.Value = greaseGun.GreaseGunName;

                IDataParameter parameter2 = _Database.GetParameter();
                parameter2.ParameterName = _Database.FormatParameterName("greasegun_order");
                parameter2.Value = greaseGun.GreaseGunOrder;

                IDataParameter parameter3 = _Database.GetParameter();
                parameter3.ParameterName = _Database.FormatParameterName("amount_of_grease_half_stroke");
                parameter3.Value = greaseGun.AmountOfGreaseHalfStroke;
                
                oCommand.Parameters.Add(parameter1);
                oCommand.Parameters.Add(parameter2);
                oCommand.Parameters.Add(parameter3);
                
                dr = oCommand.ExecuteReader();

                if (dr.Read())
                {
                    // The id goes through a string before conversion; a non-numeric value raises
                    // FormatException, which the catch below wraps.
                    greaseGunID = Convert.ToInt32(dr[0].ToString());
                }

                dr.Close();

                if(greaseGunID.HasValue)
                    greaseGun.GreaseGunID = greaseGunID;

                return greaseGunID;


            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception.
                throw new Exception("Error Occured while trying to Save GreaseGun into the Database", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                // Closes the connection on both success and failure, unlike the transactional
                // overload, which leaves the connection to its caller.
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Saves a GreaseGun type into the database
        /// </summary>
        /// <param name="greaseGun">The GreaseGun to be saved</param>
        /// <param name="Trans">The IDBTransaction object</param>
        /// <returns>The greasegun_id of the saved GreaseGun</returns>
        public int? SaveGreaseGun(GreaseGun greaseGun, IDbTransaction Trans)
        {
            // Binds the same three parameters as the overload above, but never opens or closes the
            // connection. Connection lifetime, commit and rollback belong to whoever owns Trans.
            // LastInsertID is given an empty name here rather than the sequence name.
            int? greaseGunID = null;

            IDataReader dr = null;

            IDbCommand oCommand = _Database.GetCommand();

            string statement = "Insert into tbl_mast_greasegun (greasegun_name, greasegun_order, amount_of_grease_half_stroke) values ("
                + _Database.FormatParameterName("greasegun_name") + ","
                + _Database.FormatParameterName("greasegun_order") + ","
                + _Database.FormatParameterName("amount_of_grease_half_stroke") + ");" + _Database.LastInsertID("");

            oCommand.CommandText = statement;
            oCommand.Connection = _Database.GetConnection();
            // Attaching Trans makes this insert commit or roll back together with the caller's
            // other work.
            oCommand.Transaction = Trans;

            try
            {
                IDataParameter parameter1 = _Database.GetParameter();
                parameter1.ParameterName = _Database.FormatParameterName("greasegun_name");
                parameter1.Value = greaseGun.GreaseGunName;

                IDataParameter parameter2 = _Database.GetParameter();
                parameter2.ParameterName = _Database.FormatParameterName("greasegun_order");
                parameter2.Value = greaseGun.GreaseGunOrder;

                IDataParameter parameter3 = _Database.GetParameter();
                parameter3.ParameterName = _Database.FormatParameterName("amount_of_grease_half_stroke");
                parameter3.Value = greaseGun.AmountOfGreaseHalfStroke;

                oCommand.Parameters.Add(parameter1);
                oCommand.Parameters.Add(parameter2);
                oCommand.Parameters.Add(parameter3);


                dr = oCommand.ExecuteReader();

                if (dr.Read())
                {
                    greaseGunID = Convert.ToInt32(dr[0].ToString());
                }

                dr.Close();

                if (greaseGunID.HasValue)
                    greaseGun.GreaseGunID = greaseGunID;

                return greaseGunID;


            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Save GreaseGun into the Database", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        public bool SaveGreaseGun(GreaseGun greaseGun, bool preserveId)
        {
            // With preserveId the stored greasegun_id is written explicitly; otherwise the column
            // default draws from seq_greasegun. An explicit id does not advance the sequence.
            if (preserveId)
            {
                // Single quotes in the name are doubled, so O'Neil becomes O''Neil.
                // InvariantCulture keeps the decimal point in the amount regardless of locale.
                _sSQL = string.Format(CultureInfo.InvariantCulture, "Insert into tbl_mast_greasegun (greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke) values ({0},'{1}', {2}, {3});",
                    greaseGun.GreaseGunID, greaseGun.GreaseGunName.Replace("'", "''"), greaseGun.GreaseGunOrder, greaseGun.AmountOfGreaseHalfStroke);
           }
            else
            {
                _sSQL = string.Format(CultureInfo.InvariantCulture, "Insert into tbl_mast_greasegun (greasegun_name, greasegun_order, amount_of_grease_half_stroke) values ('{0}', {1}, {2});",
                greaseGun.GreaseGunName.Replace("'", "''"), greaseGun.GreaseGunOrder, greaseGun.AmountOfGreaseHalfStroke);
            }

            // Returns true after execution or rethrows, so false is never returned.
            try
            {
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public bool IsGreaseGunReferenced(int greaseGunID)
        {
            // The INNER JOIN returns a row only when tbl_mast_categorydetail holds at least one
            // row for the id. A grease gun that exists but is unreferenced therefore yields false,
            // and so does an id that does not exist.
            bool blnGreaseGunUsed = false;

            StringBuilder sb = new StringBuilder();

            IDataReader dr = null;

            sb.Append(@"select A.greasegun_id
                         from tbl_mast_greasegun A
                         INNER JOIN tbl_mast_categorydetail B ON A.greasegun_id = B.greasegun_id
                         where A.greasegun_id = " + greaseGunID + "; ");

            try
            {
                IDbCommand oCommand = _Database.GetCommand();

                oCommand.CommandText = sb.ToString();
                oCommand.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                dr = oCommand.ExecuteReader();

                if (dr.Read())
                {
                    blnGreaseGunUsed = true;
                }
                dr.Close();

                return blnGreaseGunUsed;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Delete the Grease from the Database", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// The update is built as literal SQL, with quotes doubled in the name and the amount
        /// written in invariant culture. done becomes true whenever no exception occurs, even if no
        /// row matched greaseGunId.
        /// </summary>
        public bool UpdateGreaseGun(int greaseGunId, string greaseGunName, int greaseGunOrder, double amountOfGreaseHalfStroke)
        {
            bool done = false;
            StringBuilder sb = new StringBuilder();

            IDataReader dr = null;

            sb.Append(@"update tbl_mast_greasegun set greasegun_name = '" + greaseGunName.Replace("'", "''") + "', " +
                "greasegun_order = " + greaseGunOrder + ", " +
                "amount_of_grease_half_stroke = " + amountOfGreaseHalfStroke.ToString(CultureInfo.InvariantCulture) + " where greasegun_id = " + greaseGunId + ";");

            try
            {
                IDbCommand oCommand = _Database.GetCommand();

                oCommand.CommandText = sb.ToString();
                oCommand.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                // The update runs through ExecuteReader; the reader is closed at once because an
                // update returns no rows.
                dr = oCommand.ExecuteReader();

                dr.Close();

                done = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to update the GreaseGun from the Database", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }

            return done;
        }

        /// <summary>
        /// Deletes through AttachAndExecuteSQL and returns true even when no row had that id.
        /// References are not checked here; IsGreaseGunReferenced reports whether category detail
        /// rows still point at the id.
        /// </summary>
        public bool DeleteGreaseGun(int greaseGunID)
        {
            string statement = "Delete from tbl_mast_greasegun where greasegun_id=" + greaseGunID + ";";

            try
            {
                AttachAndExecuteSQL(statement);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Delete the GreaseGun from the Database", ex);
            }
        }

        /// <summary>
        /// Returns rows sorted by greasegun_order. An empty table yields an empty list rather than
        /// null.
        /// </summary>
        public List<GreaseGun> GetGreaseGunList()
        {
            List<GreaseGun> greasegunList = new List<GreaseGun>();

            StringBuilder sb = new StringBuilder();

            IDataReader dr = null;

            sb.Append(@"select greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke from tbl_mast_greasegun order by greasegun_order;");

            try
            {
                IDbCommand oCommand = _Database.GetCommand();

                oCommand.CommandText = sb.ToString();
                oCommand.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                dr = oCommand.ExecuteReader();

                GreaseGun greaseGun;

                while (dr.Read())
                {
                    greaseGun = new GreaseGun();
                    greaseGun.GreaseGunID = Convert.ToInt32(dr["greasegun_id"].ToString());

                    // An empty name leaves GreaseGunName unassigned on the new object.
                    if (dr["greasegun_name"].ToString() != string.Empty)
                        greaseGun.GreaseGunName = dr["greasegun_name"].ToString();

                    // A NULL order or amount converts to "" through ToString, and Convert then
                    // throws FormatException, which the catch wraps.
                    greaseGun.GreaseGunOrder = Convert.ToInt32(dr["greasegun_order"].ToString());
                    greaseGun.AmountOfGreaseHalfStroke = Convert.ToDouble(dr["amount_of_grease_half_stroke"].ToString());

                    greasegunList.Add(greaseGun);
                }
                dr.Close();

                return greasegunList;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to get Grease gun list from the Database", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }
        /// <summary>
        /// Returns null when no row has the given id; otherwise it maps the row the same way as
        /// GetGreaseGunList.
        /// </summary>
        public GreaseGun GetGreaseGun(int greaseGunID)
        {
            GreaseGun greaseGun = null;

            StringBuilder sb = new StringBuilder();
            IDataReader dr = null;

            sb.Append("Select greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke from tbl_mast_greasegun where greasegun_id = " + greaseGunID + ";");

            try
            {
                IDbCommand oCommand = _Database.GetCommand();

                oCommand.CommandText = sb.ToString();
                oCommand.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                dr = oCommand.ExecuteReader();

                if (dr.Read())
                {
                    greaseGun = new GreaseGun();
                    greaseGun.GreaseGunID = Convert.ToInt32(dr["greasegun_id"].ToString());

                    if (dr["greasegun_name"].ToString() != string.Empty)
                        greaseGun.GreaseGunName = dr["greasegun_name"].ToString();

                    greaseGun.GreaseGunOrder = Convert.ToInt32(dr["greasegun_order"].ToString());
                    greaseGun.AmountOfGreaseHalfStroke = Convert.ToDouble(dr["amount_of_grease_half_stroke"].ToString());

                }
                dr.Close();

                return greaseGun;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Read a Perticular grease gun from the Database", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }


        /// <summary>
        /// The name is matched with LIKE through a bound parameter, so % and _ in greaseGunName act
        /// as wildcards. Only the first matching row is used, and a null name is searched as an
        /// empty string.
        /// </summary>
        public GreaseGun GetGreaseGun(string greaseGunName)
        {
            GreaseGun greaseGun = null;

            StringBuilder sb = new StringBuilder();
            IDataReader dr = null;

            sb.Append("Select greasegun_id, greasegun_name, greasegun_order, amount_of_grease_half_stroke from tbl_mast_greasegun where greasegun_name like " + _Database.FormatParameterName("greasegun_name") + ";");

            try
            {
                IDbCommand oCommand = _Database.GetCommand();

                oCommand.CommandText = sb.ToString();
                oCommand.Connection = _Database.GetConnection();

                IDataParameter parameter = _Database.GetParameter();
                parameter.ParameterName = _Database.FormatParameterName("greasegun_name");
                parameter.Value = greaseGunName ?? string.Empty;
                oCommand.Parameters.Add(parameter);

                _Database.OpenConnection();

                dr = oCommand.ExecuteReader();

                if (dr.Read())
                {
                    greaseGun = new GreaseGun();
                    greaseGun.GreaseGunID = Convert.ToInt32(dr["greasegun_id"].ToString());

                    if (dr["greasegun_name"].ToString() != string.Empty)
                        greaseGun.GreaseGunName = dr["greasegun_name"].ToString();

                    greaseGun.GreaseGunOrder = Convert.ToInt32(dr["greasegun_order"].ToString());
                    greaseGun.AmountOfGreaseHalfStroke = Convert.ToDouble(dr["amount_of_grease_half_stroke"].ToString());

                }
                dr.Close();

                return greaseGun;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Read a Perticular grease gun from the Database", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }

        }



        /// <summary>
        /// Returns the highest greasegun_order plus one, or 0 for an empty table. For example,
        /// existing orders 0 and 3 give 4; gaps are not reused.
        /// </summary>
        public int GetNextGreaseGunOrderNumber()
        {
            StringBuilder sb = new StringBuilder();

            IDataReader dr = null;
            int greaseGunOrder = 0; 

            sb.Append(@"select case when max(greasegun_order) is null then 0 else max(greasegun_order)+1 end as next_order from tbl_mast_greasegun;");

            try
            {
                IDbCommand oCommand = _Database.GetCommand();

                oCommand.CommandText = sb.ToString();
                oCommand.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                dr = oCommand.ExecuteReader();

                if (dr.Read())
                {
                    greaseGunOrder = Convert.ToInt32(dr["next_order"].ToString());
                }
                dr.Close();
                // The computed order is logged at Verbose level before it is returned.
                Log.Instance.LogMsg("retrieve next Grease gun order number ; next order no = " + greaseGunOrder.ToString(), Log.Level.Verbose);
                return greaseGunOrder;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }


        #endregion
    }
}
