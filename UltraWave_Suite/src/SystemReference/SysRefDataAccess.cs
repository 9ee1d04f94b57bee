/*
 * Builds PostgreSQL statements as strings and runs them through the inherited ExecuteSQL and
 * ExecuteReader to manage schemas and three master tables: FFT point sizes, window types and alarm
 * colors. Each statement is assembled in the shared _sSQL field, and caller text goes through
 * EscapeLiteral or EscapeIdentifier before it is spliced in. Setup runs in order:
 * CreateDatabaseSchema drops and recreates the session schema, CreateDatabaseObjects drops and
 * recreates the tables, the Save methods fill them, and the Get methods read rows back into
 * FFTPoint and WindowType objects. ReNameSchema first calls CleanForSchemaMove, which may drop the
 * target schema, and only then renames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using UltraWave_Suite.Database;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.SystemReference
{
   /// <summary>
   /// Relies on the base DataAccess for ExecuteSQL, which runs a batch of semicolon-separated
   /// statements, and ExecuteReader, which returns an IDataReader that the caller must close.
   /// </summary>
   public class SysRefDataAccess : DataAccess
   {
      /// <summary>
      /// Holds the most recently built SQL text; every method that runs SQL overwrites it first, so
      /// its value is only meaningful during a single call.
      /// </summary>
      private string _sSQL = string.Empty;

      /// <summary>
      /// Makes text safe to place inside a single-quoted SQL literal by doubling each quote, so
      /// it's becomes it''s; null yields an empty string rather than throwing.
      /// </summary>
      private static string EscapeLiteral(string value)
      {
         return value == null ? string.Empty : value.Replace("'", "''");
      }

      /// <summary>
      /// Makes text safe to place inside a double-quoted identifier by doubling each double quote,
      /// so a"b becomes a""b; quoting also keeps the schema name's case exactly as given.
      /// </summary>
      private static string EscapeIdentifier(string value)
      {
         return value == null ? string.Empty : value.Replace("\"", "\"\"");
      }

      #region CreateObjects-DatabaseTable

      #region CreateFFTPointstable

         /// <summary>
         /// Returns a drop-then-create script so it can be rerun, but rerunning discards any rows
         /// already saved; uid is left nullable and active defaults to true because the Save
         /// methods never supply them.
         /// </summary>
         private string CreateFFTPoints()
         {
            string returnstring = "DROP TABLE IF EXISTS tbl_mast_fftpoints;";
            string Createstring = "CREATE TABLE tbl_mast_fftpoints " +
                        "(fft_id integer NOT NULL, " +
                        "fft_points integer NOT NULL, " +
                        "fft_lines integer NOT NULL, " +
                        "uid uuid, " +
                        "active boolean DEFAULT true, " +
                        "CONSTRAINT pk_fftpoints PRIMARY KEY (fft_id)) " +
                        "WITH (OIDS=FALSE);" +
                        "ALTER TABLE tbl_mast_fftpoints OWNER TO postgres;";

            return returnstring + Createstring;
         }
      #endregion CreateFFTPointstable

      #region CreateWindowtypetable
         /// <summary>
         /// Same drop-then-create pattern; the unique constraint on win_code makes SaveWindowTypes
         /// fail if two entries share a code.
         /// </summary>
         private string CreateWindowType()
         {
            string returnstring = "DROP TABLE IF EXISTS tbl_mast_funwindows;";
            string Createstring = "CREATE TABLE tbl_mast_funwindows " +
                                 "(win_id integer NOT NULL, " +
                                 "win_code character varying(20) NOT NULL, " +
                                 "win_name character varying(50) NOT NULL, " +
                                 "uid uuid, " +
                                 "active boolean DEFAULT true, " +
                                 "CONSTRAINT pk_funwindows PRIMARY KEY (win_id), " +
                                 "CONSTRAINT uq_funwindows UNIQUE (win_code))" +
                                 "WITH (OIDS=FALSE);" +
                                 "ALTER TABLE tbl_mast_funwindows OWNER TO postgres;";

            return returnstring + Createstring;
         }
      #endregion

      #region CreateAlarmcolortable
         /// <summary>
         /// Same drop-then-create pattern; the unique constraint on al_color makes SaveAlarmColors
         /// fail on a repeated color string.
         /// </summary>
         private string CreateAlarmColors()
         {
            string returnstring = "DROP TABLE IF EXISTS tbl_mast_alarmcolors;";
            string Createstring = "CREATE TABLE tbl_mast_alarmcolors " +
                                  "(al_id integer NOT NULL," +
                                  "al_color character varying(10) NOT NULL," +
                                  "CONSTRAINT pk_alarmcolors PRIMARY KEY (al_id), " +
                                  "uid uuid, " +
                                  "active boolean DEFAULT true, " +
                                  "CONSTRAINT uq_colorname UNIQUE (al_color))" +
                                  "WITH (OIDS=FALSE);" +
                                  "ALTER TABLE tbl_mast_alarmcolors OWNER TO postgres;";

            return returnstring + Createstring;  
         }
      #endregion

      #endregion

      #region GetFunctionDefination
      /// <summary>
      /// Creates Database objects for Core
      /// </summary>
      /// <returns></returns>
      public bool CreateDatabaseObjects()
      {
         // The three scripts are concatenated into one batch, so the tables are dropped and
         // recreated in the order FFT points, window types, alarm colors; the Save methods below
         // need these tables to exist first.
         try
         {
            _sSQL = CreateFFTPoints() + CreateWindowType() + CreateAlarmColors();
            ExecuteSQL(_sSQL);
            return true;
         }
         catch(Exception exp)
         {
            throw exp;
         }
      }
      #endregion GetFunctionDefination

      #region GetTableContent

      #region CreateDatabaseSchema
      /// <summary>
      /// Creates Database Schema and Database Objects for schema
      /// </summary>
      /// <returns>true/throws exception</returns>
      public bool CreateDatabaseSchema()
      {
         // Drops and recreates the current session schema, then passes the same name to
         // SetSessionSchema so later work targets it; CleanDatabaseSchema returns true or throws,
         // so the branch runs whenever no exception occurs.
         try
         {
            if (CleanDatabaseSchema(DAShared.SessionSchema, true))          
            {
               SysConfigDataAccess skdataaccess = new SysConfigDataAccess();
               skdataaccess.SetSessionSchema(DAShared.SessionSchema);               
            }
            return true;
         }
         catch(Exception exp)
         {
            throw exp;
         }
      }

      #endregion CreateDatabaseSchema

      #region CleanDatabaseSchema
      public bool CleanDatabaseSchema(string SchemaName, bool CreateNew)
      {
         // CASCADE removes every table and object inside the schema as well, so any data in it is
         // lost.
         _sSQL = "DROP SCHEMA IF EXISTS \"" + EscapeIdentifier(SchemaName) + "\" CASCADE;"; // CASCADE drops the schema together with all the objects it contains
         // With CreateNew false the batch is only the drop, which is how CleanForSchemaMove
         // removes a schema without replacing it.
         if (CreateNew)   
         {
            _sSQL += "CREATE SCHEMA \"" + EscapeIdentifier(SchemaName) + "\" AUTHORIZATION postgres;" +
                     "GRANT ALL ON SCHEMA \"" + EscapeIdentifier(SchemaName) + "\" TO postgres;";

            // Only the exact name public gets the extra grant to every role and its standard
            // comment; for example, site1 with CreateNew true produces just the drop, create and
            // grant statements.
            if (SchemaName == "public")
            {
               _sSQL += "GRANT ALL ON SCHEMA public TO public;" +
                      "COMMENT ON SCHEMA public IS 'standard public schema';";
            }
         }

         try
         {
            ExecuteSQL(_sSQL);
            return true;
         }
         catch (Exception exp)
         {
            throw exp;
         }

      }
      #endregion CleanDatabaseSchema

      public bool IsSchemaNameExists(string schemaname)
      {
         IDataReader rd = null;
         try
         {
            bool bRet = false;
            // An empty name returns false without querying; otherwise the result is true when
            // information_schema.schemata has a row with exactly that name.
            if (schemaname != string.Empty)
            {
               _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(schemaname) + "';";
               rd = ExecuteReader(_sSQL);
               if (rd.Read())
               {
                  bRet = true;
               }
               rd.Close();
            }
            return bRet;
         }
         catch (Exception e)
         {
            throw e;
         }
         finally
         {
            if (rd != null) rd.Close();
         }
      }

      /// <summary>
      /// Changes the Old Schema Name to New Schema Name
      /// </summary>
      /// <param name="OldName"></param>
      /// <param name="NewName"></param>
      /// <returns></returns>
      public bool EditSchema(string OldName, string NewName)
      {
         IDataReader rd = null;
         try
         {
            bool bRet = false;
            bool NewSchemaNameExist = false;

            // Returns false when either name is empty or when NewName is already taken; unlike
            // ReNameSchema it does not check that OldName exists, so a missing OldName surfaces as
            // an exception from ALTER SCHEMA.
            if (OldName != string.Empty && NewName != string.Empty)
            {
               //To Check wtheher the NewName is available in the system
               _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(NewName) + "';";
               rd = ExecuteReader(_sSQL);
               if (rd.Read())
               {
                  NewSchemaNameExist = true;
                  Log.Instance.LogMsg("Error with rename schema. NewName - " + NewName + " already exists with database.", Log.Level.Error);
               }
               // The reader is closed before ExecuteSQL runs so the rename is not issued while the
               // query result is still open.
               rd.Close();

               if (!NewSchemaNameExist)
               {
                  _sSQL = "ALTER SCHEMA \"" + EscapeIdentifier(OldName) + "\" RENAME TO \"" + EscapeIdentifier(NewName) + "\";";
                  ExecuteSQL(_sSQL);
                  bRet = true;
               }
            }
            return bRet;
         }
         catch (Exception e)
         {
            // Logs both names with the error text before rethrowing, so the caller still sees the
            // failure.
            Log.Instance.LogMsg("Error occured while trying to rename the schema name." +
                                    "Old Name - " + OldName + ", New Name - " + NewName + "\n" + e.Message, Log.Level.Error);
            throw e;
         }
         finally
         {
            if (rd != null) rd.Close();
         }
      }

      /// <summary>
      /// Checks whether the New Name is available in the data server and 
      /// then renames the Old Schema to New Schema Name
      /// </summary>
      /// <param name="OldName"></param>
      /// <param name="NewName"></param>
      /// <returns></returns>
      public bool ReNameSchema(string OldName, string NewName)
      {
         IDataReader rd = null;
         try
         {
            bool bRet = false;
            bool NewSchemaNameExist = false;
            bool OldSchemaNameExist = false;

            // Returns false when either name is empty, after logging; nothing is executed in that
            // case.
            if (OldName != string.Empty && NewName != string.Empty)
            {
               //If the new schema name is available then do cleanup - if its empty then remove the schema
               CleanForSchemaMove(OldName, NewName);

               //Now check whether the new schema name is available or not.
               _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(NewName) + "';";
               rd = ExecuteReader(_sSQL);
               if (rd.Read())
               {
                  NewSchemaNameExist = true;
                  Log.Instance.LogMsg("Error with rename schema. NewName - " + NewName + " already exists with database.", Log.Level.Error);
               }
               else 
               {
                  NewSchemaNameExist = false;
               }
               rd.Close();

               //Check whether the old schema name exists
               _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(OldName) + "';";
               rd = ExecuteReader(_sSQL);
               if (rd.Read())
               {
                  OldSchemaNameExist = true;
               }
               else
               {
                  OldSchemaNameExist = false;
                  Log.Instance.LogMsg("Error with rename schema. OldName - " + OldName + " not exists with database.", Log.Level.Error);
               }
               rd.Close();

               // Renames only when OldName exists and NewName does not, e.g. old A and new B where
               // B was dropped by the cleanup; any other combination returns false without
               // changing anything.
               if (OldSchemaNameExist && !NewSchemaNameExist)
               {
                  // Setting the comment replaces any comment the schema carried before, such as
                  // the one CleanDatabaseSchema gives public.
                  _sSQL = "ALTER SCHEMA \"" + EscapeIdentifier(OldName) + "\" RENAME TO \"" + EscapeIdentifier(NewName) + "\"; COMMENT ON SCHEMA \"" + EscapeIdentifier(NewName) + "\" IS '';";
                  ExecuteSQL(_sSQL);
                  bRet = true;
               }
               else
               {
                  bRet = false;
               }
            }
            else
            {
               Log.Instance.LogMsg("One or both the given schema names are empty. " +
                                    "Old Name - " + OldName + ", New Name - " + NewName, Log.Level.Error);
            }
            return bRet;
         }
         catch (Exception e)
         {
            Log.Instance.LogMsg("Error occured while trying to rename the schema name." +
                                    "Old Name - " + OldName + ", New Name - " + NewName + "\n" + e.Message, Log.Level.Error);
            throw e;
         }
         finally
         {
            if (rd != null) rd.Close();
         }
      }

      /// <summary>
      /// Cleans the New Schema if it is not used. Else leaves it as it is
      /// </summary>
      /// <param name="OldName"></param>
      /// <param name="NewName"></param>
      private void CleanForSchemaMove(string OldName, string NewName)
      {
         IDataReader rd = null;
         try
         {
            // Decides whether NewName may be dropped before a rename: the result is kept only when
            // the new schema holds configuration objects, otherwise it is dropped (a drop that
            // does nothing if the schema is absent).
            bool NewSchemaNameExist = false;
            bool OldSchemaNameExist = false;
            bool bNewSchemaDBObjectExists = false;
            bool bOldSchemaDBObjectExists = false;
            bool bOldSchemaHasData = false;
            bool bClearNewSchema = true;
            

            SysConfigDataAccess sysDataAccObj = new SysConfigDataAccess();
            string sCurrentSchemaName = DAShared.SessionSchema;

            //Check if the New Schema exists
            _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(NewName) + "';";
            rd = ExecuteReader(_sSQL);
            if (rd.Read())
            {
               NewSchemaNameExist = true;
            }
            rd.Close();

            // Switches the session schema to NewName so IsConfigurationObjectExists and
            // GetDatabases inspect that schema, then restores the name captured in
            // sCurrentSchemaName.
            if (NewSchemaNameExist)
            {
               sysDataAccObj.SetSessionSchema(NewName);
               if (sysDataAccObj.IsConfigurationObjectExists(NewName))
               {
                  bNewSchemaDBObjectExists = true;

                  Log.Instance.LogMsg("Schema " + NewName + " is a valid schema with database objects.", Log.Level.Verbose);

                  NodeDataAccess NodeDataAccObj = new NodeDataAccess();
                  List<DatabaseNode> arrLstNodeDatabases = NodeDataAccObj.GetDatabases(false);
                  if (arrLstNodeDatabases.Count > 0)
                  {
                     Log.Instance.LogMsg("Schema " + NewName + " has data.", Log.Level.Verbose);

                     // This flag records that NewName itself has node databases, despite its name;
                     // when it is set the new schema is always kept.
                     bOldSchemaDBObjectExists = true;
                  }
               }
               sysDataAccObj.SetSessionSchema(sCurrentSchemaName);
            }

            // Reached only when NewName has configuration objects but no node databases; OldName
            // is then inspected the same way, with the session schema switched and restored.
            if (!bOldSchemaDBObjectExists & bNewSchemaDBObjectExists)
            {
               //Check if the Old Schema name exists
               _sSQL = "Select schema_name from information_schema.schemata where schema_name='" + EscapeLiteral(OldName) + "';";
               rd = ExecuteReader(_sSQL);
               if (rd.Read())
               {
                  OldSchemaNameExist = true;
               }
               rd.Close();

               if (OldSchemaNameExist)
               {
                  sysDataAccObj.SetSessionSchema(OldName);
                  if (sysDataAccObj.IsConfigurationObjectExists(OldName))
                  {
                     Log.Instance.LogMsg("Schema " + NewName + " is a valid schema with database objects.", Log.Level.Verbose);
                     NodeDataAccess NodeDataAccObj = new NodeDataAccess();
                     List<DatabaseNode> arrLstNodeDatabases = NodeDataAccObj.GetDatabases(false);
                     if (arrLstNodeDatabases.Count > 0)
                     {
                        Log.Instance.LogMsg("Schema " + NewName + " has data.", Log.Level.Verbose);

                        bOldSchemaHasData = true;
                     }
                  }
                  sysDataAccObj.SetSessionSchema(sCurrentSchemaName);
               }
            }

            // Worked cases: if NewName has node databases, it is kept; if it has objects but no
            // databases and OldName has no databases, it is kept; if it has objects but no
            // databases while OldName has databases, it is dropped; if it lacks configuration
            // objects, it is dropped.
            if (bOldSchemaDBObjectExists)
            {
               bClearNewSchema = false;
            }
            else if (bNewSchemaDBObjectExists && !bOldSchemaHasData)
            {
               bClearNewSchema = false;
            }

            if (bClearNewSchema)
            {
               Log.Instance.LogMsg("Schema " + NewName + " dropped.", Log.Level.Verbose);
               // Passing false drops NewName with all its contents and creates nothing in its
               // place.
               CleanDatabaseSchema(NewName, false);
            }
         }
         catch (Exception e)
         {
            Log.Instance.LogMsg("Error occured while trying to clean schema for move. " +
                                   "New Name - " + NewName + "\n" + e.Message, Log.Level.Error);
            throw e;
         }
         finally
         {
            if (rd != null) rd.Close();
         }         
      }

      #region SaveAlarmColors
      /// <summary>
      /// Save the alarm colors to the database
      /// </summary>
      /// <param name="AlarmColors">List of alarm colors</param>
      /// <returns>true/throws exception</returns>
      public bool SaveAlarmColors(List<string> AlarmColors)
      {
         // Each color's id is its list position, so ["red", "amber"] inserts ids 0 and 1; all
         // inserts go in one batch, and a repeated color or an existing id makes ExecuteSQL throw.
         _sSQL = string.Empty;
         for (int i = 0; i < AlarmColors.Count; i++)
         {
            _sSQL += string.Format("insert into tbl_mast_alarmcolors (al_id, al_color) values ({0},'{1}');", i, EscapeLiteral(AlarmColors[i]));
         }

         try
         {
            ExecuteSQL(_sSQL);
            return true;
         }
         catch (Exception exp)
         {
            throw exp;
         }
      }
      #endregion SaveAlarmColors

      #region SaveFFTPoints
      /// <summary>
      /// Save FFTPoints
      /// </summary>
      /// <param name="FFTPoints">List of FFT Points</param>
      /// <returns>true/throws exception</returns>
      public bool SaveFFTPoints(List<FFTPoint> FFTPoints)
      {
         _sSQL = string.Empty;
         for (int i = 0; i < FFTPoints.Count; i++)
         {
            // Ids come from each item's PointID rather than from its position, so duplicate
            // PointID values violate the fft_id primary key.
            _sSQL += string.Format("insert into tbl_mast_fftpoints (fft_id, fft_points, fft_lines) values ({0},{1},{2});", FFTPoints[i].PointID, FFTPoints[i].PointNumber, FFTPoints[i].PointLines);
         }
         try
         {
            ExecuteSQL(_sSQL);
            return true;
         }
         catch (Exception exp)
         {
            throw exp;
         }
      }
      #endregion SaveFFTPoints

      #region SaveWindowTypes
      /// <summary>
      /// Save the window types to the database
      /// </summary>
      /// <param name="WindowTypes">List of window types</param>
      /// <returns>true/throws exception</returns>
      public bool SaveWindowTypes(List<WindowType> WindowTypes)
      {
         _sSQL = string.Empty;
         for (int i = 0; i < WindowTypes.Count; i++)
         {
            // Both code and name are escaped as literals; the id comes from WindowTypeID as given.
            _sSQL += string.Format("insert into tbl_mast_funwindows (win_id, win_code, win_name) values ({0},'{1}','{2}');", WindowTypes[i].WindowTypeID, EscapeLiteral(WindowTypes[i].WindowTypeCode), EscapeLiteral(WindowTypes[i].WindowTypeName));
         }
         try
         {
            ExecuteSQL(_sSQL);
            return true;
         }
         catch (Exception exp)
         {
            throw exp;
         }
      }
      #endregion SaveWindowTypes

      #region GetWindowTypes
      /// <summary>
      /// Get the performance window types from the master
      /// </summary>
      /// <returns>List of window types</returns>
      public List<WindowType> GetWindowTypes()
      {
         IDataReader rdr = null;
         List<WindowType> WindowTypes = new List<WindowType>();

         // No WHERE or ORDER BY, so rows come back in no guaranteed order and include those with
         // active set to false.
         _sSQL = "select win_id, win_code, win_name from tbl_mast_funwindows;";
         try
         {
            rdr = ExecuteReader(_sSQL);
            while (rdr.Read())
            {
               WindowType tempwindowtype = new WindowType();

               // Values are converted through their string form; a row with a value that is not an
               // integer would make Convert.ToInt32 throw, and the exception is rethrown.
               tempwindowtype.WindowTypeID = Convert.ToInt32(rdr["win_id"].ToString());
               tempwindowtype.WindowTypeCode = rdr["win_code"].ToString();
               tempwindowtype.WindowTypeName = rdr["win_name"].ToString();

               WindowTypes.Add(tempwindowtype);
            }
            rdr.Close();
            return WindowTypes;
         }
         catch (Exception exp)
         {
            throw exp;
         }
         finally
         {
            if (rdr != null) rdr.Close();
         }
      }
      #endregion GetWindowTypes

      #region GetFFTPoints
      /// <summary>
      /// Gets the list of FFT Points
      /// </summary>
      /// <returns>A list of FFTPoint</returns>
      public List<FFTPoint> GetFFTPoints()
      {
         IDataReader rdr = null;
         List<FFTPoint> FFTPoints = new List<FFTPoint>();

         // Reads every row regardless of the active column, converting each column through its
         // string form into an FFTPoint.
         _sSQL = "select fft_id, fft_points, fft_lines from tbl_mast_fftpoints;";
         try
         {
            rdr = ExecuteReader(_sSQL);
            while (rdr.Read())
            {
               FFTPoint tempFFTPoint = new FFTPoint();

               tempFFTPoint.PointID = Convert.ToInt32(rdr["fft_id"].ToString());
               tempFFTPoint.PointNumber = Convert.ToInt32(rdr["fft_points"].ToString());
               tempFFTPoint.PointLines = Convert.ToInt32(rdr["fft_lines"].ToString());

               FFTPoints.Add(tempFFTPoint);
            }
            rdr.Close();
            return FFTPoints;
         }
         catch (Exception exp)
         {
            throw exp;
         }
         finally
         {
            if (rdr != null) rdr.Close();
         }
      }
      #endregion GetFFTPoints

      #region GetFFTPoint
      /// <summary>
      /// Gets the FFTPoint object based on the FFT points
      /// </summary>
      /// <param name="FFTPoints">FFT Points based on which the FFTPoint object has to be returned</param>
      /// <returns>Returns the FFTPoint object otherwise null</returns>
      public FFTPoint GetFFTPoint(int FFTPoints)
      {
         IDataReader rdr = null;
         FFTPoint returnFFTPoint = null;

         // The lookup is by the fft_points value, not by fft_id: for example, 1024 returns the row
         // whose fft_points is 1024.
         _sSQL = string.Format("select fft_id, fft_points, fft_lines from tbl_mast_fftpoints where fft_points={0};", FFTPoints);
         try
         {
            rdr = ExecuteReader(_sSQL);
            // Only the first matching row is used; when none match, the method returns null
            // instead of throwing.
            if (rdr.Read())
            {
               returnFFTPoint = new FFTPoint();
               returnFFTPoint.PointID = Convert.ToInt32(rdr["fft_id"].ToString());
               returnFFTPoint.PointNumber = Convert.ToInt32(rdr["fft_points"].ToString());
               returnFFTPoint.PointLines = Convert.ToInt32(rdr["fft_lines"].ToString());
            }
            rdr.Close();
            return returnFFTPoint;
         }
         catch (Exception exp)
         {
            throw exp;
         }
         finally
         {
            if (rdr != null) rdr.Close();
         }
      }
      #endregion GetFFTPoint

      #endregion GetTableContent
   }

   #region WindowType

   /// <summary>
   /// Plain holder for one row of tbl_mast_funwindows, filled by GetWindowTypes and consumed by
   /// SaveWindowTypes.
   /// </summary>
   public class WindowType 
   {
      /// <summary>
      /// Nullable and null until set, so a WindowType built without an id has no value to insert.
      /// </summary>
      private int? _WindowTypeID = null;

      /// <summary>
      ///support property WindowTypeID as int
      /// </summary>
      public int? WindowTypeID
      {
         get { return this._WindowTypeID; }
         set { this._WindowTypeID = value; }
      }

      /// <summary>
      /// Starts as an empty string rather than null, so EscapeLiteral and SaveWindowTypes receive
      /// text even if it is never assigned.
      /// </summary>
      private string _WindowTypeCode = string.Empty;

      /// <summary>
      ///support property WindowTypeCode as string
      /// </summary>
      public string WindowTypeCode
      {
         get { return this._WindowTypeCode; }
         set { this._WindowTypeCode = value; }
      }

      /// <summary>
      /// Defaults to an empty string for the same reason as WindowTypeCode.
      /// </summary>
      private string _WindowTypeName = string.Empty;

      /// <summary>
      ///support property WindowTypeName as string
      /// </summary>
      public string WindowTypeName
      {
         get { return this._WindowTypeName; }
         set { this._WindowTypeName = value; }
      }

   }

   #endregion WindowType
}
