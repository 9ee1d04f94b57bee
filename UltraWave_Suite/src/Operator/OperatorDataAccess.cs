/*
 * Builds and runs the SQL for operators on a PostgreSQL database: creating the operator table and
 * the operator-to-node link table, inserting operators with their node links, reading operators
 * back by id, by name or as lists, and checking whether a name is taken. Statements are assembled
 * as strings in the shared _sSQL field, with single quotes in names doubled, and run either
 * through the base class helpers or through commands bound to a connection and transaction.
 * Reading methods fill Operator objects column by column, close the reader, and only then call
 * GetAttachedDatabases, which issues its own query and hands the node ids to NodeBusinessLogic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using UltraWave_Suite.Database;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.Operator
{
	public partial class OperatorDataAccess : DataAccess
	{
		#region private/member data
		/// <summary>
		/// Every method overwrites this before running it, so its contents only make sense within
		/// one call, and a nested call such as GetAttachedDatabases replaces it.
		/// </summary>
		private string _sSQL = string.Empty;
		/// <summary>
		/// Static, so one cached default operator is shared by all instances of this class once
		/// GetDefaultOperator finds it.
		/// </summary>
		private static Operator _DefaultOperator;
		#endregion
		#region public functions
		#region Create Functions
		/// <summary>
		/// Creates the sql string required to create the opertor table
		/// and inturn validates it based on the Database type.
		/// </summary>
		private string CreateOperator()
		{
			string sSQL;
			string stmntOperator;
			string stmntDefaultOperator;
			// The existing table and sequence are dropped first, so running this discards any
			// operator rows already stored.
			sSQL = "DROP TABLE IF EXISTS tbl_mast_operators;" +
				"DROP SEQUENCE IF EXISTS seq_operators;";
			// op_id defaults to the next value of seq_operators, so inserts that leave op_id out
			// get 1, 2, 3 and so on; op_name is unique, so a duplicate name is rejected by the
			// database even when the name checks below are skipped.
			stmntOperator = "CREATE SEQUENCE seq_operators " +
				"INCREMENT 1 " +
				"MINVALUE 1 " +
				"MAXVALUE " + Int64.MaxValue.ToString() + " " +
				"START 1 " +
				"CACHE 1; " +
				"ALTER TABLE seq_operators OWNER TO postgres;" +
				"CREATE TABLE tbl_mast_operators(" +
				"op_id integer NOT NULL DEFAULT nextval('seq_operators'::regclass)," +
				"op_name character varying(50) NOT NULL," +
				"op_active smallint NOT NULL, " + 
				"uid uuid, " +
				"active boolean DEFAULT true, " +
				"CONSTRAINT pk_operators PRIMARY KEY (op_id)," +
				"CONSTRAINT uq_operatorname UNIQUE (op_name))" +
				"WITH (OIDS=FALSE);" +
				"ALTER TABLE tbl_mast_operators OWNER TO postgres;";
			// Seeds the default operator as active; as the first insert after the fresh sequence
			// it takes id 1.
			stmntDefaultOperator = string.Format("insert into tbl_mast_operators (op_name,op_active) values ('{0}', 1);", BLShared.DefaultOperatorName);
			return sSQL + stmntOperator + stmntDefaultOperator;
		
		}

		private string CreateOperatorDatabase()
		{
			string sSQL;
			string stmntOperatordb;

            sSQL = "DROP TABLE IF EXISTS tbl_mast_operatordatabases;" +
                   "DROP SEQUENCE IF EXISTS seq_operatordatabase;";
            // Each row links one operator to one node; the pair must be unique, and deleting
            // either the operator or the node deletes its link rows through the cascading foreign
            // keys. The node table must already exist for the foreign key to be created.
            stmntOperatordb = 
                "CREATE SEQUENCE seq_operatordatabase " +
				  "INCREMENT 1 " +
				  "MINVALUE 1 " +
				  "MAXVALUE " + Int64.MaxValue.ToString() + " " +
				  "START 8 " +
				  "CACHE 1;" +
				"ALTER TABLE seq_operatordatabase OWNER TO postgres;" +
				"CREATE TABLE tbl_mast_operatordatabases (" +
				  "opdb_id integer NOT NULL DEFAULT nextval('seq_operatordatabase'::regclass)," +
				  "op_id integer NOT NULL," +
				  "node_id integer NOT NULL, " +
                  "uid uuid, " +
                  "active boolean DEFAULT true, " + 
				  "CONSTRAINT pk_operatordb PRIMARY KEY (opdb_id)," +
				  "CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
				  "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
				  "      ON UPDATE NO ACTION ON DELETE CASCADE," +
				  "CONSTRAINT fk_operators FOREIGN KEY (op_id) " +
				  "      REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE " +
				  "      ON UPDATE NO ACTION ON DELETE CASCADE," +
				  "CONSTRAINT uq_operatordb UNIQUE (op_id, node_id))" +
				"WITH (OIDS=FALSE);"+
				"ALTER TABLE tbl_mast_operatordatabases OWNER TO postgres;";
          return sSQL + stmntOperatordb;
		}
		
		/// <summary>
		/// Creates all the objects that are required for the Operator Data Access.
		/// This function is called when a new database is created.
		/// </summary>
		public bool CreateDatabaseObjects()
		{
			try
			{
				// Operators come first because the link table's foreign key references
				// tbl_mast_operators; both scripts run as one batch.
				_sSQL = CreateOperator() + CreateOperatorDatabase();
				ExecuteSQL(_sSQL);
				return true;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion

		#region Save Functions
		/// <summary>
		/// Replaces all links of the operator: the batch deletes its existing rows and then inserts
		/// one row per database, e.g. databases 4 and 9 give one delete and two inserts. An empty
		/// list leaves just the delete, clearing every link. Listing the same node twice breaks
		/// uq_operatordb and the command throws. The command runs on the caller's transaction and
		/// does not commit.
		/// </summary>
		private bool SaveAttachedDatabases(int OperatorID, List<DatabaseNode> Databases, IDbTransaction Trans)
		{
			IDbCommand pgCmd;

			_sSQL = string.Format("delete from tbl_mast_operatordatabases where op_id={0};", OperatorID);
			for (int iFor = 0; iFor < Databases.Count; iFor++)
			{
				_sSQL += string.Format("insert into tbl_mast_operatordatabases (op_id,node_id) values ({0},{1});", OperatorID.ToString(), Databases[iFor].NodeID);
			}
			pgCmd = _Database.GetCommand();
			pgCmd.CommandText = _sSQL;
			pgCmd.Connection = _Database.GetConnection();
			pgCmd.Transaction = Trans;
			try
			{
				pgCmd.ExecuteNonQuery();
				return true;
			}
			catch (Exception e)
			{
				throw e;
			}

		}

		/// <summary>
		/// Same replacement as above, but afterwards exactly one link is left, to DatabaseID.
		/// </summary>
		private bool SaveAttachedDatabases(int OperatorID, int DatabaseID, IDbTransaction Trans)
		{
			IDbCommand pgCmd;

			_sSQL = string.Format("delete from tbl_mast_operatordatabases where op_id={0};", OperatorID);
			_sSQL += string.Format("insert into tbl_mast_operatordatabases (op_id,node_id) values ({0},{1});", OperatorID.ToString(), DatabaseID);
			pgCmd = _Database.GetCommand();
			pgCmd.CommandText = _sSQL;
			pgCmd.Connection = _Database.GetConnection();
            pgCmd.Transaction = Trans;
			try
			{
				pgCmd.ExecuteNonQuery();
				return true;
			}
			catch (Exception e)
			{
				throw e;
			}

		}

		/// <summary>
		/// Runs in its own connection and transaction: the insert and the statement from
		/// LastInsertID go as one batch, the first column of the first returned row is taken as the
		/// new id, and the links are saved on the same transaction before commit. If no id comes
		/// back the insert is rolled back and null is returned; on any exception it is rolled back
		/// and the exception rethrown. The transaction is disposed and the connection closed in
		/// every case.
		/// </summary>
		public Nullable<int> SaveNewOperator(Operator CurrentOperator)
		{
			IDataReader dtrOperatorID = null;
			IDbTransaction pgTrans = null;
			Nullable<int> NewOperatorID=null;
			// Quotes in the name are doubled so a name like it's becomes 'it''s' in the SQL, and
			// the active flag is written as 1 or 0.
			_sSQL = string.Format("Insert into tbl_mast_operators (op_name,op_active) values ('{0}',{1});",
					CurrentOperator.OperatorName.Replace("'", "''"),
					Convert.ToInt32(CurrentOperator.OperatorActive));
            _sSQL += _Database.LastInsertID("");
			IDbCommand pgCmd = _Database.GetCommand();
            // CommandText captures the string now, before SaveAttachedDatabases below overwrites
            // _sSQL.
            pgCmd.CommandText = _sSQL;
			pgCmd.Connection = _Database.GetConnection();
            _Database.OpenConnection();
			pgTrans = _Database.GetTransaction();
			pgCmd.Transaction = pgTrans;
			try
			{
                dtrOperatorID = pgCmd.ExecuteReader();
                if (dtrOperatorID.Read())
                {
                    NewOperatorID = Convert.ToInt32(dtrOperatorID[0].ToString());
                }
                // The reader is closed before the link batch runs on the same connection.
                dtrOperatorID.Close();
                if (NewOperatorID != null)
                {
					SaveAttachedDatabases(Convert.ToInt32(NewOperatorID), CurrentOperator.AttachedDatabases, pgTrans);
                    pgTrans.Commit();
                }
                else
                    pgTrans.Rollback();
				return NewOperatorID;
			}
			catch (Exception theException)
			{
				pgTrans.Rollback();
				throw theException;
			}
			finally
			{
				if (dtrOperatorID != null)
				{ dtrOperatorID.Close(); }
				if (pgTrans != null)
				{ pgTrans.Dispose(); }
				_Database.CloseConnection();
			}

		}

        /// <summary>
        /// Inserts like SaveNewOperator, but inside the caller's transaction, which it neither
        /// commits nor rolls back; the caller owns it. When an id comes back, the operator is
        /// linked to DatabaseID alone and its AttachedDatabases list is ignored. A missing id gives
        /// null and no link.
        /// </summary>
        public Nullable<int> SaveOperator(int DatabaseID, Operator CurrentOperator, IDbTransaction Trans)
		{
			IDataReader dtrOperatorID = null;
			Nullable<int> NewOperatorID=null;
			_sSQL = string.Format("Insert into tbl_mast_operators (op_name,op_active) values ('{0}',{1});",
					CurrentOperator.OperatorName.Replace("'", "''"),
					Convert.ToInt32(CurrentOperator.OperatorActive));
            _sSQL += _Database.LastInsertID("");
			IDbCommand pgCmd = _Database.GetCommand();
			pgCmd.CommandText = _sSQL;
			pgCmd.Connection = _Database.GetConnection();
			pgCmd.Transaction = Trans;
			try
			{
				dtrOperatorID = pgCmd.ExecuteReader();
				if (dtrOperatorID.Read())
				{
					NewOperatorID = Convert.ToInt32(dtrOperatorID[0].ToString());
				}
				dtrOperatorID.Close();
				if (NewOperatorID != null)
				{
					SaveAttachedDatabases(Convert.ToInt32(NewOperatorID), DatabaseID,Trans);
				}
                Log.Instance.LogMsg("operator saved to DB " + _Database.DbType.ToString() + " new id= " + NewOperatorID.ToString() + " info " + CurrentOperator.ToString(), Log.Level.Verbose);
                return NewOperatorID;
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				if (dtrOperatorID != null)
				{ dtrOperatorID.Close(); }
			}

		}

		/// <summary>
		/// Inserts the operator row alone, with no links and no returned id. With PreserveID the
		/// stored op_id is written explicitly instead of coming from seq_operators.
		/// </summary>
		public bool SaveOperatorOnly(Operator CurrentOperator,bool PreserveID)
		{
			if (PreserveID)
			{
				_sSQL = string.Format("Insert into tbl_mast_operators (op_id, op_name, op_active) values ({0},'{1}',{2});",
					CurrentOperator.OperatorID,
					CurrentOperator.OperatorName.Replace("'", "''"),
                    Convert.ToInt32(CurrentOperator.OperatorActive));
			}
			else
			{
				_sSQL = string.Format("Insert into tbl_mast_operators (op_name, op_active) values ('{0}',{1});",
					CurrentOperator.OperatorName.Replace("'", "''"),
                    Convert.ToInt32(CurrentOperator.OperatorActive));
			}
			try
			{
				ExecuteSQL(_sSQL);
				return true;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion

		#region Retrieve Functions
		/// <summary>
		/// Matches the name exactly after doubling quotes; returns null when no row is found,
		/// otherwise the operator with its attached databases loaded. op_active is read as an
		/// integer, so any nonzero value gives true.
		/// </summary>
		public Operator GetOperator(string OperatorName)
		{
			IDataReader dtrOperator = null;
			Operator NewOperator = null;
			_sSQL = string.Format("select op_id, op_name, op_active from tbl_mast_operators where op_name='{0}';", OperatorName.Replace("'", "''"));
			try
			{
				dtrOperator = ExecuteReader(_sSQL, true);
				if (dtrOperator.Read())
				{
					NewOperator = new Operator();
                    NewOperator.OperatorID = Convert.ToInt32(dtrOperator["op_id"].ToString());
					NewOperator.OperatorName = dtrOperator["op_name"].ToString();
                    NewOperator.OperatorActive = Convert.ToBoolean(Convert.ToInt32(dtrOperator["op_active"].ToString()));
				}
				// Closed before GetAttachedDatabases, which runs its own reader and replaces
				// _sSQL.
				dtrOperator.Close();
				if (NewOperator != null)
				{
                    NewOperator.AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(NewOperator.OperatorID));
				}

                if (NewOperator != null)
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType.ToString() + " Info - " + NewOperator.ToString(), Log.Level.Verbose);
                }
                else
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType.ToString() + " Info - no operator for operatorname " + OperatorName, Log.Level.Verbose);
                }
				return NewOperator;

			}
			catch (Exception e)	
			{
				throw e;
			}
			finally
			{
				if (dtrOperator != null)
				{ dtrOperator.Close(); }
			}
		}
		/// <summary>
		/// Same as the name lookup but by id; null when the id does not exist.
		/// </summary>
		public Operator GetOperator(int OperatorID)
		{
			IDataReader dtrOperator = null;
			Operator OP = null;
			_sSQL = string.Format("select op_id, op_name, op_active from tbl_mast_operators where op_id={0};", OperatorID);
			try
			{
				dtrOperator = ExecuteReader(_sSQL, true);
				if (dtrOperator.Read())
				{
					OP = new Operator();
					OP.OperatorID = Convert.ToInt32(dtrOperator["op_id"].ToString());
					OP.OperatorName = dtrOperator["op_name"].ToString();
					OP.OperatorActive = Convert.ToBoolean(Convert.ToInt32(dtrOperator["op_active"].ToString()));
				}
				dtrOperator.Close();
				if (OP != null)
				{
					OP.AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(OP.OperatorID));
				}

                if (OP != null)
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType.ToString() + " Info - " + OP.ToString(), Log.Level.Verbose);
                }
                else
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType.ToString() + " Info - no operator for id-" + OperatorID.ToString(), Log.Level.Verbose);
                }
				return OP;
				
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dtrOperator != null)
				{ dtrOperator.Close(); }
			}
		}

        /// <summary>
        /// The first lookup that finds the default operator caches it in the static field, and
        /// later calls return that same object without querying; if it is not found, null is stored
        /// and the query runs again next time. Its AttachedDatabases are not loaded, and callers
        /// all receive the one cached object, so changing its properties changes what every later
        /// call returns.
        /// </summary>
        public Operator GetDefaultOperator()
        {
            IDataReader dtrOperator = null;
            
            try
            {
                if (_DefaultOperator == null)
                {
                    Operator OP = null;
                    _sSQL = "select op_id, op_name, op_active from tbl_mast_operators where op_name='" + BLShared.DefaultOperatorName + "';";
                    dtrOperator = ExecuteReader(_sSQL, true);
                    if (dtrOperator.Read())
                    {
                        OP = new Operator();
                        OP.OperatorID = Convert.ToInt32(dtrOperator["op_id"].ToString());
                        OP.OperatorName = dtrOperator["op_name"].ToString();
                        OP.OperatorActive = Convert.ToBoolean(Convert.ToInt32(dtrOperator["op_active"].ToString()));
                    }
                    dtrOperator.Close();
                    if (OP != null)
                    {
                        Log.Instance.LogMsg("default operator read from DB - " + _Database.DbType.ToString() + " Info - " + OP.ToString(), Log.Level.Verbose);
                    }
                    else
                    {
                        Log.Instance.LogMsg("default operator read from DB - " + _Database.DbType.ToString() + " Info - default operator not found !", Log.Level.Verbose);
                    }
                    _DefaultOperator = OP;
                }
                return _DefaultOperator;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dtrOperator != null)
                { dtrOperator.Close(); }
            }
        }
		/// <summary>
		/// Like GetOperator(int), but attached databases are only loaded when WithDatabases is
		/// true; otherwise AttachedDatabases stays the empty list set by the Operator field
		/// initializer.
		/// </summary>
		public Operator GetOperator(int OperatorID, bool WithDatabases)
		{
			IDataReader dtrOperator = null;
			Operator OP = null;
			_sSQL = string.Format("select op_id, op_name, op_active from tbl_mast_operators where op_id={0};", OperatorID);
			try
			{
				dtrOperator = ExecuteReader(_sSQL, true);
				if (dtrOperator.Read())
				{
					OP = new Operator();
                    OP.OperatorID = Convert.ToInt32(dtrOperator["op_id"].ToString());
					OP.OperatorName = dtrOperator["op_name"].ToString();
                    OP.OperatorActive = Convert.ToBoolean(Convert.ToInt32(dtrOperator["op_active"].ToString()));
				}
				dtrOperator.Close();
				// & evaluates both operands, which makes no difference here since neither has side
				// effects.
				if ((OP != null) & WithDatabases)
				{
                    OP.AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(OP.OperatorID));
				}
                if (OP != null)
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType.ToString() + " Info - " + OP.ToString(), Log.Level.Verbose);
                }
                else
                {
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType.ToString() + " Info - no operator exists for id - " + OperatorID.ToString(), Log.Level.Verbose);
                }

				return OP;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dtrOperator != null)
				{ dtrOperator.Close(); }
			}
		}
		/// <summary>
		/// Returns every operator, possibly an empty list, each with its attached databases; these
		/// are fetched with one extra query per operator after the reader is closed.
		/// </summary>
		public List<Operator> GetOperators()
		{
			IDataReader dtrOperator = null;
			List<Operator> Operators = new List<Operator>();
			_sSQL = "select op_id, op_name, op_active from tbl_mast_operators;";
			try
			{
				dtrOperator = ExecuteReader(_sSQL);
				while (dtrOperator.Read())
				{
					Operator OP = new Operator();
                    OP.OperatorID = Convert.ToInt32(dtrOperator["op_id"].ToString());
					OP.OperatorName = dtrOperator["op_name"].ToString();
                    OP.OperatorActive = Convert.ToBoolean(Convert.ToInt32(dtrOperator["op_active"].ToString()));
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType.ToString() + " Info - " + OP.ToString(), Log.Level.Verbose);
					Operators.Add(OP);
				}
				dtrOperator.Close();
				for (int iFor = 0; iFor < Operators.Count; iFor++)
				{
                    Operators[iFor].AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(Operators[iFor].OperatorID));
				}
				return Operators;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dtrOperator != null)
				{ dtrOperator.Close(); }
			}
		}
		/// <summary>
		/// op_active is not selected; every returned operator gets OperatorActive = MakeActive
		/// whatever is stored, and databases are loaded only when WithDatabases is true.
		/// </summary>
		public List<Operator> GetOperators(bool WithDatabases, bool MakeActive)
		{
			IDataReader dtrOperator = null;
			List<Operator> Operators = new List<Operator>();
            _sSQL = "select op_id, op_name from tbl_mast_operators;";
			try
			{
				dtrOperator = ExecuteReader(_sSQL);
				while (dtrOperator.Read())
				{
					Operator OP = new Operator();
                    OP.OperatorID = Convert.ToInt32(dtrOperator["op_id"].ToString());
					OP.OperatorName = dtrOperator["op_name"].ToString();
					OP.OperatorActive = MakeActive;
                    Log.Instance.LogMsg("operator read from DB - " + _Database.DbType.ToString() + " Info - " + OP.ToString(), Log.Level.Verbose);
                    Operators.Add(OP);
				}
				dtrOperator.Close();
				if (WithDatabases)
				{
                    for (int iFor = 0; iFor < Operators.Count; iFor++)
                    {
                        Operators[iFor].AttachedDatabases = GetAttachedDatabases(Convert.ToInt32(Operators[iFor].OperatorID));
                    }
				}
				return Operators;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dtrOperator != null)
				{ dtrOperator.Close(); }
			}
		}
		/// <summary>
		/// Returns the operators linked to the node DatabaseID through the link table, without
		/// their attached databases. The active filter keeps only rows where op_active equals 1,
		/// while reading treats any nonzero value as active.
		/// </summary>
		public List<Operator> GetAttachedOperators(int DatabaseID, bool OnlyActiveOperators)
		{
			IDataReader dtrOperator = null;
			List<Operator> Operators = new List<Operator>();
			if (OnlyActiveOperators)
			{
				_sSQL = string.Format("select a.op_id, a.op_name, a.op_active from tbl_mast_operators a,tbl_mast_operatordatabases b where a.op_id=b.op_id and a.op_active=1 and b.node_id={0};", DatabaseID);
			}
			else
			{
				_sSQL = string.Format("select a.op_id, a.op_name, a.op_active from tbl_mast_operators a,tbl_mast_operatordatabases b where a.op_id=b.op_id and b.node_id={0};", DatabaseID);
			}
			try
			{
				dtrOperator = ExecuteReader(_sSQL);
				while (dtrOperator.Read())
				{
					Operator OP = new Operator();
					OP.OperatorID = Convert.ToInt32(dtrOperator["op_id"].ToString());
					OP.OperatorName = dtrOperator["op_name"].ToString();
					OP.OperatorActive = Convert.ToBoolean(Convert.ToInt32(dtrOperator["op_active"].ToString()));
					Operators.Add(OP);
				}
				dtrOperator.Close();
				return Operators;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dtrOperator != null)
				{ dtrOperator.Close(); }
			}
		}
        #endregion

        #region Data Check Functions
        /// <summary>
        /// True when some row already has this name. For an existing operator (IsNewOperator false)
        /// its own id is excluded, so saving it under its current name is not a clash.
        /// </summary>
        public bool OperatorExsits(Operator CurrentOperator, bool IsNewOperator)
		{
			IDataReader dtrNodeType = null;
			if (IsNewOperator)
			{
				_sSQL = string.Format("select op_id from tbl_mast_operators where op_name='{0}';", CurrentOperator.OperatorName.Replace("'","''"));
			}
			else
			{
				_sSQL = string.Format("select op_id from tbl_mast_operators where op_name='{0}' and op_id<>{1};", CurrentOperator.OperatorName.Replace("'","''"),CurrentOperator.OperatorID);
			}
			try
			{
				dtrNodeType = ExecuteReader(_sSQL);
				if (dtrNodeType.Read())
				{
						return true;
					}
				return false;
				}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dtrNodeType != null)
				{ dtrNodeType.Close(); }
						
			}

		}
		/// <summary>
		/// Checks the name alone, with no id excluded, and logs the result.
		/// </summary>
		public bool OperatorExsits(string OperatorName)
		{
			bool bReturn = false;
			IDataReader dtrOperator = null;
			_sSQL = string.Format("select op_id from tbl_mast_operators where op_name='{0}';", OperatorName.Replace("'", "''"));
			try
			{
				dtrOperator = ExecuteReader(_sSQL, true);
				if (dtrOperator.Read())
				{
						bReturn = true;
				}
                Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " operator name = " + OperatorName + " exists = " + bReturn.ToString(), Log.Level.Verbose);
                return bReturn;
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				if (dtrOperator != null)
				{ 
					dtrOperator.Close(); 
									
				}
			}
		}

        /// <summary>
        /// Collects the node ids linked to the operator as strings and resolves them in one call to
        /// NodeBusinessLogic.RetrieveDatabases; with no links it returns an empty list without
        /// making that call. The reader is closed before that call.
        /// </summary>
        public List<DatabaseNode> GetAttachedDatabases(int OperatorID)
        {
            NodeBusinessLogic NodeBL = new NodeBusinessLogic();
            IDataReader dtrOperatorDatabase=null;
            List<string> NodeID = new List<string>();
            List<DatabaseNode> NodeDatabases = new List<DatabaseNode>();
            _sSQL = string.Format("select node_id from tbl_mast_operatordatabases where op_id={0};", OperatorID);
            try
            {
                dtrOperatorDatabase = ExecuteReader(_sSQL, true);
                while (dtrOperatorDatabase.Read())
                {
                    NodeID.Add(dtrOperatorDatabase["node_id"].ToString());
                }
                dtrOperatorDatabase.Close();
                if (NodeID.Count > 0)
                {
                    NodeDatabases = NodeBL.RetrieveDatabases(NodeID.ToArray());
                }
                return NodeDatabases;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dtrOperatorDatabase != null)
                { dtrOperatorDatabase.Close(); }
            }
        }
        #endregion
        #endregion
    }
}
