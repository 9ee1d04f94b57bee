/*
 * Builds and runs the SQL for the grease table, tbl_mast_grease, through the DataAccess base
 * helpers and its _Database object. GreaseBusinessLogic calls it to create or upgrade the schema,
 * to insert, update, delete and reference-check rows, and to read them back as Grease objects.
 * Reads and the two parameterised inserts open the connection themselves; the transaction insert
 * relies on the caller's open connection. During a restore, GetNextGreaseOrderNumber is called
 * first, and its result is stored on the object before SaveGrease(grease, Trans) inserts it.
 */
namespace UltraWave_Suite.Grease
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using UltraWave_Suite.Base_Classes;
    using UltraWave_Suite.Database;

    /// <summary>
    /// Commands and parameters come from the inherited _Database, so placeholder names and the
    /// last-insert-id clause follow whatever database it wraps. The create script itself is written
    /// for PostgreSQL.
    /// </summary>
    public class GreaseDataAccess : DataAccess
    {
        /// <summary>
        /// Shared per-instance buffer, written only by SaveGrease(grease, preserveId) just before
        /// that method executes it.
        /// </summary>
        private string _sSQL = string.Empty;

        #region Create Database Functions

        /// <summary>
        /// Create the grease tables.
        /// </summary>
        /// <returns></returns>
        private string CreateGrease()
        {
            // The table is dropped before the sequence because the table's grease_id default
            // depends on the sequence, and PostgreSQL refuses to drop a sequence that is still
            // referenced. IF EXISTS lets the script run on an empty schema.
            string retSQL = @"DROP TABLE IF EXISTS tbl_mast_grease;
						           DROP SEQUENCE IF EXISTS seq_grease;";

            // Starts at 1 and steps by 1, so ids handed out by the column default are 1, 2, 3 and
            // so on.
            string seq_grease = @"CREATE SEQUENCE seq_grease
							  INCREMENT 1
							  MINVALUE 1
							  MAXVALUE 9223372036854775807
							  START 1
							  CACHE 1;
							  ALTER TABLE seq_grease OWNER TO postgres;";

            // Inserts that leave out grease_id get the next sequence value, which is how the two
            // parameterised SaveGrease overloads obtain ids. grease_type is required and at most
            // 12 characters; grease_order may be null.
            string mast_grease = @"CREATE TABLE tbl_mast_grease
									(grease_id integer NOT NULL DEFAULT nextval('seq_grease'::regclass),
									  grease_type varchar(12) NOT NULL,
									  grease_order integer,
									  CONSTRAINT pk_grease PRIMARY KEY (grease_id)
									)WITH (OIDS=FALSE);
									ALTER TABLE tbl_mast_grease OWNER TO postgres;";

            // The order is drop, sequence, table, because the table default names the sequence, so
            // the sequence must exist first.
            retSQL = retSQL + seq_grease + mast_grease;

            return retSQL;
        }

        /// <summary>
        ///  Creates the Database Object: Table, Fields, Indexes
        /// </summary>
        /// <returns></returns>
        public bool CreateDatabaseObjects()
        {
            // The whole drop-and-create script runs as one batch, so any existing grease rows are
            // discarded. A failure propagates to GreaseBusinessLogic.InitializeGrease, which wraps
            // it.
            try
            {
                // Create Database Tables
                string retSQL = CreateGrease();

                // Update the Database with SQL
                ExecuteSQL(retSQL);

                return true;
            }
            catch (Exception eErr)
            {
                throw eErr;
            }
        }

        /// <summary>
        /// Add tbl_mast_grease to the database (to support LubeCheckerPro 2016 May 24)
        /// </summary>
        /// <returns>a string containing the SQL command</returns>
        private string Add_LubeCheckerPro_Management_2016May24()
        {
            // Declared outside the try so the finally block can close it if the query or Read
            // throws.
            IDataReader idrExist = null;

            try
            {
                string retSQL = string.Empty;

                // Does the tbl_mast_grease table exist?
                bool bExist = false;
                // Looks the table up by name in the session schema. Any returned row means the
                // table is already present.
                idrExist = base.ExecuteReader("SELECT table_name FROM information_schema.tables where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_grease';");
                if (idrExist.Read())
                {
                    bExist = true;
                }
                idrExist.Close();

                // Returns the full create script only when the table is missing. Otherwise it
                // returns an empty string, which VersionUpdate reads as nothing to do.
                if (!bExist)
                    retSQL += this.CreateGrease();

                return retSQL;
            }
            catch (Exception eErr)
            {
                throw eErr;
            }
            finally
            {
                if (idrExist != null)
                    idrExist.Close();
            }
        }


        /// <summary>
        /// make appropriate modifications to existing database to add only the added feature(s)
        /// </summary>
        /// <param name="CurrentVersion"></param>
        /// <returns></returns>
        public bool VersionUpdate(UltraWave_Suite.Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            // Returns true only when upgrade SQL was produced and executed, and false when the
            // version does not match or the table already exists.
            try
            {
                bool bIsVersionUpdated = false;
                string UpgradeSQL = string.Empty;

                // Only this one version enum value produces SQL; every other value leaves
                // UpgradeSQL empty.
                if (CurrentVersion == UltraWave_Suite.Base_Classes.BLShared.UASVersions.Add_LubeCheckerPro_Management_2016May24)
                {
                    UpgradeSQL = this.Add_LubeCheckerPro_Management_2016May24();
                }

                if (UpgradeSQL != string.Empty)
                {
                    // Executed through the base helper used elsewhere in this class for statements
                    // that return no value.
                    this.AttachAndExecuteSQL(UpgradeSQL);
                    bIsVersionUpdated = true;
                }

                return bIsVersionUpdated;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #endregion Create Database Functions

        #region Add/Update Functions

        /// <summary>
        /// Save a Grease to the Database
        /// </summary>
        /// <param name="grease">Grease object to save</param>
        /// <returns>Database ID</returns>
        public int? SaveGrease(Grease grease)
        {
            int? rtnID = null;
            IDataReader idrNew = null;
            // The command text appends the provider's last-insert-id clause after the insert, so
            // the new id comes back as the first column of the reader in the same round trip.
            IDbCommand InsCommand = _Database.GetCommand();

            // build command text - this one returns a value so can't use AttachAndExecuteSQL
            InsCommand.CommandText = "Insert into tbl_mast_grease (grease_type, grease_order) values (" +
                _Database.FormatParameterName("grease_type") + "," + _Database.FormatParameterName("grease_order") +
                ");" + _Database.LastInsertID("");

            // attach connection
            InsCommand.Connection = _Database.GetConnection();

            // open connection for all commands
            _Database.OpenConnection();

            try
            {
                // Setup first parameter
                IDataParameter Parameter1 = _Database.GetParameter();
                // The name is built with the same FormatParameterName call as the placeholder in
                // the command text, so the two match.
                Parameter1.ParameterName = _Database.FormatParameterName("grease_type");
                Parameter1.Value = grease.GreaseType;

                // Setup second parameter
                IDataParameter Parameter2 = _Database.GetParameter();
                Parameter2.ParameterName = _Database.FormatParameterName("grease_order");
                // A null GreaseOrder is passed through unchanged.
                Parameter2.Value = grease.GreaseOrder;

                // Attach parameter to command
                InsCommand.Parameters.Add(Parameter1);
                InsCommand.Parameters.Add(Parameter2);

                //Execute SQL
                idrNew = InsCommand.ExecuteReader();

                // When no row comes back, rtnID stays null and the object's GreaseID is left
                // untouched.
                if (idrNew.Read())
                {
                    rtnID = Convert.ToInt32(idrNew[0].ToString());
                }
                idrNew.Close();

                // The new id is written back onto the passed object as well as being returned.
                if (rtnID != null)
                    grease.GreaseID = rtnID;

                return rtnID;
            }
            catch (Exception ex)
            {
                // The provider error is kept as the inner exception under a generic message.
                throw new Exception("Error Occured while trying to Save Grease into the Database", ex);
            }
            finally
            {
                if (idrNew != null) idrNew.Close();
                // This overload opened the connection above, so it also closes it, whether the
                // insert succeeded or failed.
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// The transaction variant neither opens nor closes the connection: the caller must already
        /// have opened it and begun Trans. RestoreGreases passes its transaction here for each
        /// grease it adds, so these inserts commit or roll back together with the rest of that
        /// restore.
        /// </summary>
        public int? SaveGrease(Grease grease, IDbTransaction Trans)
        {
            int? rtnID = null;

            IDataReader idrNew = null;
            IDbCommand InsCommand = _Database.GetCommand();

            // build command text - this one returns a value so can't use AttachAndExecuteSQL
            InsCommand.CommandText = "Insert into tbl_mast_grease (grease_type, grease_order) values (" +
                                        _Database.FormatParameterName("grease_type") + "," +
                                        _Database.FormatParameterName("grease_order") +
                                     ");" + _Database.LastInsertID("");

            // attach connection and transaction
            InsCommand.Connection = _Database.GetConnection();
            // Binding Trans puts the insert inside the caller's transaction, so a rollback also
            // removes the new row.
            InsCommand.Transaction = Trans;

            try
            {
                // Setup first parameter
                IDataParameter Parameter1 = _Database.GetParameter();
                Parameter1.ParameterName = _Database.FormatParameterName("grease_type");
                Parameter1.Value = grease.GreaseType;

                // Setup second parameter
                IDataParameter Parameter2 = _Database.GetParameter();
                Parameter2.ParameterName = _Database.FormatParameterName("grease_order");
                Parameter2.Value = grease.GreaseOrder;

                // Attach parameter to command
                InsCommand.Parameters.Add(Parameter1);
                InsCommand.Parameters.Add(Parameter2);

                //Execute SQL
                idrNew = InsCommand.ExecuteReader();

                if (idrNew.Read())
                {
                    // Same id handling as the non-transaction overload: no row leaves rtnID null.
                    rtnID = Convert.ToInt32(idrNew[0].ToString());
                }
                idrNew.Close();

                if (rtnID != null)
                    grease.GreaseID = rtnID;

                return rtnID;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Save Grease into the Database", ex);
            }
            finally
            {
                if (idrNew != null) idrNew.Close();
                // no database connections are being opened here.
            }
        }

        /// <summary>
        /// Save a Grease to the Database
        /// </summary>
        /// <param name="grease">Grease to save</param>
        /// <param name="preserveId">flag to preserve this objects ID in the database.</param>
        /// <returns>true if saved</returns>
        public bool SaveGrease(Grease grease, bool preserveId)
        {
            // With preserveId the explicit GreaseID is written and the nextval default is
            // bypassed; otherwise the sequence supplies the id.
            if (preserveId)
            {
                // Values are formatted straight into the SQL text. Single quotes in the type are
                // doubled to keep the literal intact, so O'Ring becomes 'O''Ring'. GreaseType must
                // not be null, because Replace is called on it.
                _sSQL = string.Format(@"Insert into tbl_mast_grease (grease_id, grease_type, grease_order)
                                    values ({0},'{1}', {2});", grease.GreaseID, grease.GreaseType.Replace("'", "''"), grease.GreaseOrder);
            }
            else
            {
                _sSQL = string.Format(@"Insert into tbl_mast_grease (grease_type, grease_order)
                                    values ('{0}', {1});", grease.GreaseType.Replace("'", "''"), grease.GreaseOrder);
            }

            try
            {
                // Returns true whenever ExecuteSQL does not throw, and never returns false.
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Check whether the given grease ID is referenced in tbl_mast_categorydetail.
        /// If it is, it cannot be deleted.
        /// </summary>
        /// <param name="greaseID">grease ID to check</param>
        /// <returns>true if the grease is referenced in other tables</returns>
        public bool IsGreaseReferenced(int greaseID)
        {
            // The inner join to tbl_mast_categorydetail means a row appears only when that table
            // holds the id. The left join to tbl_tran_measur_ultrabasic cannot produce a row by
            // itself. For example, a grease id 5 that is used only in the measurement table yields
            // no row, so the result is false.
            bool IsReferenced = false;

            StringBuilder sqlSB = new StringBuilder();
            IDataReader rdr = null;

            // "find *all* components that use the grease, and all data points that use that grease"
            sqlSB.Append(
                @"select A.grease_id
                         from tbl_mast_grease A
                         INNER JOIN tbl_mast_categorydetail B ON A.grease_id = B.grease_id
                         LEFT OUTER JOIN tbl_tran_measur_ultrabasic C  ON A.grease_id = C.mes_grease_id
                         where A.grease_id = " + greaseID.ToString() + "; ");

            try
            {
                IDbCommand Command = _Database.GetCommand();
                Command.CommandText = sqlSB.ToString();
                Command.Connection = _Database.GetConnection();

                _Database.OpenConnection();
                rdr = Command.ExecuteReader();
                // Any single row is enough to report the grease as referenced; the number of
                // matches is not counted.
                if (rdr.Read())
                {
                    IsReferenced = true;
                }

                rdr.Close();

                return IsReferenced;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Delete the Grease from the Database", ex);
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }
        }


        /// <summary>
        /// Update the Grease to the Database
        /// </summary>
        /// <param name="greaseId">Grease id to update</param>
        /// <param name="greaseType">New grease type</param>
        /// <param name="greaseOrder">New grease order</param>
        /// <returns>true if updated</returns>
        public bool UpdateGrease(int greaseId, string greaseType, int greaseOrder)
        {
            // Returns true once the statement runs without an exception. The affected row count is
            // not checked, so an id with no matching row still yields true.
            bool boolResults = false;

            StringBuilder sqlSB = new StringBuilder();
            IDataReader rdr = null;

            // The type's quotes are doubled as in SaveGrease; the two integers are inserted as
            // plain digits.
            sqlSB.Append("update tbl_mast_grease set grease_type = '" + greaseType.Replace("'", "''")
                            + "', grease_order = " + greaseOrder.ToString() + " where grease_id = " + greaseId.ToString() + ";");

            try
            {
                IDbCommand Command = _Database.GetCommand();
                Command.CommandText = sqlSB.ToString();
                Command.Connection = _Database.GetConnection();

                _Database.OpenConnection();
                // The statement returns no rows; the reader is only the means of running it.
                rdr = Command.ExecuteReader();

                rdr.Close();
                boolResults = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to update the Grease from the Database", ex);
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }

            return boolResults;
        }

        /// <summary>
        /// Delete the Grease from the Database
        /// </summary>
        /// <param name="greaseID">Grease to delete</param>
        /// <returns>true if deleted</returns>
        public bool DeleteGrease(int greaseID)
        {
            // The id is an int, so only digits reach the SQL text. True means only that the call
            // did not throw.
            string retSQL = @"Delete from tbl_mast_grease where grease_id=" + greaseID.ToString() + ";";

            try
            {
                AttachAndExecuteSQL(retSQL);
                return true;
            }
            catch (Exception ex)
            {
                // this is a catch all.  if the record fails to delete, it's probably related to database
                // constraints
                throw new Exception("Error Occured while trying to Delete the Grease from the Database", ex);
            }
        }

        #endregion Add/Update Functions

        #region Retrieve Functions

        /// <summary>
        /// Get Greases from the Database
        /// </summary>
        /// <returns>List of Grease</returns>
        public List<Grease> GetGreaseList()
        {
            // Rows come back ordered by grease_order. When this list becomes the cache through
            // RefreshGreaseListCache, FindGrease therefore returns the first match in that order.
            List<Grease> list = new List<Grease>();
            StringBuilder sqlSB = new StringBuilder();
            IDataReader rdr = null;

            sqlSB.Append("select grease_id, grease_type, grease_order from tbl_mast_grease order by grease_order;");
            try
            {
                IDbCommand Command = _Database.GetCommand();
                Command.CommandText = sqlSB.ToString();
                Command.Connection = _Database.GetConnection();
                _Database.OpenConnection();

                rdr = Command.ExecuteReader();
                while (rdr.Read())
                {
                    Grease grease = new Grease();
                    // Each column is read as text and then converted, so the integer columns are
                    // parsed from their string form.
                    grease.GreaseID = Convert.ToInt32(rdr["grease_id"].ToString());
                    // An empty grease_type leaves the Grease default of string.Empty in place.
                    if (rdr["grease_type"].ToString() != string.Empty) grease.GreaseType = rdr["grease_type"].ToString();
                    grease.GreaseOrder = Convert.ToInt32(rdr["grease_order"].ToString());
                    list.Add(grease);
                }
                rdr.Close();
                return list;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to get Grease list from the Database", ex);
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }
        }

        /// <summary>
        /// Get one Grease from the Database
        /// </summary>
        /// <param name="greaseID">Database ID</param>
        /// <returns>Grease object</returns>
        public Grease GetGrease(int greaseID)
        {
            Grease grease = null;
            StringBuilder sqlSB = new StringBuilder();
            IDataReader rdr = null;

            // Returns null when no row has this id.
            sqlSB.Append("Select grease_id, grease_type, grease_order from tbl_mast_grease where grease_id = "
                                            + greaseID.ToString() + ";");

            try
            {
                IDbCommand Command = _Database.GetCommand();

                Command.CommandText = sqlSB.ToString();
                Command.Connection = _Database.GetConnection();

                _Database.OpenConnection();
                rdr = Command.ExecuteReader();

                if (rdr.Read())
                {
                    grease = new Grease();
                    grease.GreaseID = Convert.ToInt32(rdr["grease_id"].ToString());
                    if (rdr["grease_type"].ToString() != string.Empty) grease.GreaseType = rdr["grease_type"].ToString();
                    grease.GreaseOrder = Convert.ToInt32(rdr["grease_order"].ToString());
                }
                rdr.Close();

                return grease;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Read a Perticular grease from the Database", ex);
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }
        }


        /// <summary>
        /// Get a grease type with a LIKE expression from the Database
        /// </summary>
        /// <param name="greaseType">grease type to search for</param>
        /// <returns>Grease object</returns>
        public Grease GetGrease(string greaseType)
        {
            Grease grease = null;
            StringBuilder sqlSB = new StringBuilder();
            IDataReader rdr = null;

            // Matching uses LIKE, so % and _ in greaseType act as wildcards. Without them it is an
            // exact, case-sensitive match under PostgreSQL rules.
            sqlSB.Append("Select grease_id, grease_type, grease_order from tbl_mast_grease where grease_type like "
                        + _Database.FormatParameterName("grease_type") + ";");

            try
            {
                IDbCommand Command = _Database.GetCommand();

                Command.CommandText = sqlSB.ToString();
                Command.Connection = _Database.GetConnection();

                IDataParameter Parameter1 = _Database.GetParameter();
                Parameter1.ParameterName = _Database.FormatParameterName("grease_type");
                // A null search value becomes an empty string, which matches only rows whose type
                // is empty.
                Parameter1.Value = greaseType ?? string.Empty;
                Command.Parameters.Add(Parameter1);

                _Database.OpenConnection();
                rdr = Command.ExecuteReader();

                // Only the first matching row is read. If several types match a wildcard pattern,
                // which one is returned depends on the database's row order.
                if (rdr.Read())
                {
                    grease = new Grease();
                    grease.GreaseID = Convert.ToInt32(rdr["grease_id"].ToString());
                    if (rdr["grease_type"].ToString() != string.Empty) grease.GreaseType = rdr["grease_type"].ToString();
                    grease.GreaseOrder = Convert.ToInt32(rdr["grease_order"].ToString());
                }
                rdr.Close();

                return grease;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Read a Perticular grease from the Database", ex);
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }
        }

        /// <summary>
        /// Queries the database to determine the next value for a grease order.
        /// </summary>
        /// <returns>the next available grease order</returns>
        public int GetNextGreaseOrderNumber()
        {
            StringBuilder sqlSB = new StringBuilder();
            IDataReader rdr = null;
            int retVal = 0;

            // Returns the highest grease_order plus 1, or 0 when the table has no ordered rows.
            // Existing orders 0, 1 and 4 give 5; an empty table gives 0. The value is not
            // reserved, so two calls before an insert return the same number.
            sqlSB.Append("select case when max(grease_order) is null then 0 else max(grease_order)+1 end as next_order from tbl_mast_grease;");
            try
            {
                IDbCommand Command = _Database.GetCommand();
                Command.CommandText = sqlSB.ToString();
                Command.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                rdr = Command.ExecuteReader();
                if (rdr.Read())
                {
                    retVal = Convert.ToInt32(rdr["next_order"].ToString());
                }
                rdr.Close();

                // The computed value is logged at verbose level before being returned.
                Log.Instance.LogMsg("retrieve next Grease order number ; next order no = " + retVal.ToString(), Log.Level.Verbose);
                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }

        }

        #endregion Retrieve Functions

    }
}
