/*
 * Keeps login accounts and each user's sensor soft ID lists in a PostgreSQL database. LoginUser is
 * a plain record of one account. LoginUserDataAccess builds SQL text, runs it through the
 * inherited ExecuteSQL, ExecuteReader and ExecuteNonQuery, and maps reader rows into LoginUser
 * objects. LoginUserManager is the public entry point and forwards each call to one static
 * data-access instance that all managers share. InitializeLoginUser drops and recreates the user
 * table and seeds one built-in account, which wipes any existing users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace UltraWave_Suite.Login
{
    /// <summary>
    /// An in-memory copy of one tbl_mast_usermaster row; the 0/1 number columns become bools here.
    /// </summary>
    public class LoginUser
    {
        #region Enum

        #endregion
        #region Fields
        /// <summary>
        /// This stays null until the row is read back from the database, and SaveLoginUser leaves
        /// it out because the table fills user_id from its sequence.
        /// </summary>
        private Nullable<Int32> _UserID;
     
        /// <summary>
        /// The strings start empty rather than null, so the Replace calls in SaveLoginUser work on
        /// a freshly made object.
        /// </summary>
        private string _UserDisplayName = string.Empty;
        private string _UserName = string.Empty;
        private string _Password = string.Empty;
        private bool _IsActive =false;
        private bool _IsAdmin = false;
        private bool _HasReadRights=false;
        private bool _HasWriteRights=false;


        #endregion

        #region Properties

        public Nullable<Int32> UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        public string UserDisplayName
        {
            get { return _UserDisplayName; }
            set { _UserDisplayName = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public bool IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        public bool IsAdmin
        {
            get { return _IsAdmin; }
            set { _IsAdmin = value; }
        }

        public bool HasReadRights
        {
            get { return _HasReadRights; }
            set { _HasReadRights = value; }
        }


        public bool HasWriteRights
        {
            get { return _HasWriteRights; }
            set { _HasWriteRights = value; }
        }



        #endregion
    }

    internal partial class LoginUserDataAccess : Database.DataAccess
    {
        /// <summary>
        /// Holds only the statement of the latest call, because each method overwrites it before
        /// executing, so its value means nothing between calls.
        /// </summary>
        private string _SQL = string.Empty;

        /// <summary>
        /// Returns one multi-statement script that runs in order. It drops the old objects, creates
        /// a sequence starting at 1, creates the table whose user_id defaults to the next sequence
        /// value, and then inserts the built-in account with all four flags set to 1.
        /// </summary>
        private string CreateUserMaster()
        {
            // The table is dropped first because its user_id default depends on the sequence, and
            // PostgreSQL will not drop a sequence that a column still uses.
            string DropScript = "DROP TABLE IF EXISTS " +
                                   "tbl_mast_usermaster;" +
                                   "DROP SEQUENCE IF EXISTS " +
                                   "seq_usermaster;";

            string CreateUserMasterScript = "CREATE SEQUENCE " +
                                                     "seq_usermaster " +
                                                     "INCREMENT 1 " +
                                                     "MINVALUE 1 " +
                                                     "MAXVALUE 9223372036854775807 " +
                                                     "START 1 " +
                                                     "CACHE 1; " +
                                                     "ALTER TABLE " +
                                                     "seq_usermaster " +
                                                     "OWNER TO postgres; " +
                                                     "CREATE TABLE tbl_mast_usermaster" +
                                                     "(" +
                                                     "user_id integer NOT NULL DEFAULT nextval('seq_usermaster'::regclass)," +
                                                     "user_name character varying(50) NOT NULL," +
                                                     "user_dispname character varying(100) NOT NULL," +
                                                     "user_password character varying(20) NOT NULL," +
                                                     "user_isactive smallint NOT NULL," +
                                                     "user_isadmin smallint NOT NULL," +
                                                     "user_isread integer NOT NULL," +
                                                     "user_iswrite integer NOT NULL," +
                                                     "uid uuid," +
                                                     "active boolean DEFAULT true," +
                                                     "CONSTRAINT pk_usermaster PRIMARY KEY (user_id)" +
                                                     ")" +
                                                     "WITH (OIDS=FALSE);" +
                                                     "ALTER TABLE tbl_mast_usermaster OWNER TO postgres;";

            // This insert runs after the CREATE statements, so the seeded row gets user_id 1 from
            // the new sequence.
            string StandardData = "insert into tbl_mast_usermaster (User_Name, User_DispName, User_Password, User_IsActive, User_IsAdmin, User_IsRead, User_IsWrite) values('garralia', 'garralia', 'garralia',1,1,1,1);";
            return DropScript + CreateUserMasterScript + StandardData;
        }


        /// <summary>
        /// Runs the whole script in one ExecuteSQL call and returns true on success; any failure is
        /// rethrown, so the method never returns false.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                _SQL = CreateUserMaster();
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an INSERT that leaves out user_id so the sequence supplies it. Single quotes in
        /// the text fields are doubled (ab'c becomes ab''c) so each value stays one SQL literal,
        /// and each bool becomes 0 or 1 through Convert.ToInt32. Any error during execution is
        /// caught and reported as false.
        /// </summary>
        public bool SaveLoginUser(LoginUser CurrentUser)
        {
            _SQL = "Insert into tbl_mast_usermaster (User_Name, User_DispName, User_Password, User_IsActive," + 
                  "User_IsAdmin, User_IsRead, User_IsWrite) values ('{0}','{1}','{2}',{3},{4},{5},{6});";

            _SQL = string.Format(_SQL, CurrentUser.UserName.Replace("'", "''"),CurrentUser.UserDisplayName.Replace("'", "''"),CurrentUser.Password.Replace("'", "''"), 
                                               Convert.ToInt32(CurrentUser.IsActive), Convert.ToInt32(CurrentUser.IsAdmin),Convert.ToInt32(CurrentUser.HasReadRights), Convert.ToInt32(CurrentUser.HasWriteRights));

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception)
            {
                 return false;
            }

        }

        /// <summary>
        /// Reads every row into a new list, or every row except the built-in account when
        /// WithSystemUser is false; an empty table gives an empty list. The finally block closes
        /// the reader whether the mapping succeeds or throws.
        /// </summary>
        public List<LoginUser> RetrieveAllLoginUsers(bool WithSystemUser)
        {
            List<LoginUser> allusr = new List<LoginUser>();
            IDataReader idr = null;

            if (WithSystemUser)
            {
                _SQL = "Select User_ID, User_Name, User_DispName, User_Password, User_IsActive," +
                        "User_IsAdmin, User_IsRead, User_IsWrite from tbl_mast_usermaster;";
            }
            else
            {
                _SQL = "Select User_ID, User_Name, User_DispName, User_Password, User_IsActive," +
                        "User_IsAdmin, User_IsRead, User_IsWrite from tbl_mast_usermaster where User_Name<>'{0}';";

                _SQL = string.Format(_SQL, "garralia");
            }
         

            try
            {
                idr = ExecuteReader(_SQL);

                while(idr.Read())
                {
                    LoginUser CurrentUser = new LoginUser();
                    CurrentUser.UserID =Convert.ToInt32((idr["User_ID"]).ToString()) ;
                    CurrentUser.UserDisplayName = idr["User_DispName"].ToString();
                    CurrentUser.UserName = idr["User_Name"].ToString();
                    CurrentUser.Password = idr["User_Password"].ToString();
                    // Each value passes through its string form: the 0/1 column parses to an int
                    // and then to a bool, so 1 gives true, 0 gives false, and any other nonzero
                    // value also gives true.
                    CurrentUser.IsActive = Convert.ToBoolean(Convert.ToInt32((idr["User_IsActive"].ToString())));
                    CurrentUser.IsAdmin = Convert.ToBoolean(Convert.ToInt32(idr["User_IsAdmin"].ToString()));
                    CurrentUser.HasReadRights = Convert.ToBoolean(Convert.ToInt32(idr["User_IsRead"].ToString()));
                    CurrentUser.HasWriteRights = Convert.ToBoolean(Convert.ToInt32(idr["User_IsWrite"].ToString()));

                    allusr.Add(CurrentUser);
                }
                return allusr;
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                if (idr != null)
                {
                    idr.Close();
                }
                
            }
            
        }


        /// <summary>
        /// Finds the row whose name and password both match exactly as stored, after doubling the
        /// quotes in both inputs. It returns null when no row matches and maps only the first row
        /// if several match.
        /// </summary>
        public LoginUser RetrieveLoginUser(string UserName, string Password)
         {
             IDataReader idr = null;
             LoginUser CurrentUser = null;

             _SQL = "Select User_ID, User_Name, User_DispName, User_Password, User_IsActive," +
                    "User_IsAdmin, User_IsRead, User_IsWrite from tbl_mast_usermaster where User_Name='{0}' and User_Password='{1}';";
             _SQL = string.Format(_SQL, UserName.Replace("'", "''"), Password.Replace("'", "''"));

             try
             {
                 idr = ExecuteReader(_SQL);

                 if (idr.Read())
                 {
                     CurrentUser = new LoginUser();
                     CurrentUser.UserID = Convert.ToInt32((idr["User_ID"]).ToString());
                     CurrentUser.UserDisplayName = idr["User_DispName"].ToString();
                     CurrentUser.UserName = idr["User_Name"].ToString();
                     CurrentUser.Password = idr["User_Password"].ToString();
                     CurrentUser.IsActive = Convert.ToBoolean(Convert.ToInt32((idr["User_IsActive"].ToString())));
                     CurrentUser.IsAdmin = Convert.ToBoolean(Convert.ToInt32(idr["User_IsAdmin"].ToString()));
                     CurrentUser.HasReadRights = Convert.ToBoolean(Convert.ToInt32(idr["User_IsRead"].ToString()));
                     CurrentUser.HasWriteRights = Convert.ToBoolean(Convert.ToInt32(idr["User_IsWrite"].ToString()));
                 }
                 return CurrentUser;

             }
             catch (Exception ex)
             {
                 throw ex;
             }

             finally
             {
                 if (idr != null)
                 {
                     idr.Close();
                 }
             }

         }


        /// <summary>
        /// Returns true when the sensors table has at least one row for the user; only the first
        /// row is read.
        /// </summary>
        public bool IsUserOwnedSoftIDsExists(int UserID)
        {
            IDataReader idr = null;
            bool blnIsUserSoftIDsExists = false;

            try
            {
                _SQL = string.Format("Select owned_id from tbl_mast_userowned_sensors where user_id={0};", UserID);
                idr = ExecuteReader(_SQL);

                if (idr.Read())
                {
                    blnIsUserSoftIDsExists = true;
                }
                idr.Close();

                return blnIsUserSoftIDsExists;

            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                if (idr != null)
                {
                    idr.Close();
                }
            }
        }


        /// <summary>
        /// Returns the user's basic or extended soft IDs by reading one comma-separated column from
        /// the first matching row and splitting it into a list. Both queries alias the column as
        /// owned_sensors, so one read serves both. No row, or an empty or NULL column (DBNull's
        /// ToString gives an empty string), yields an empty list. Entries are not trimmed, so "A,
        /// B" gives "A" and " B".
        /// </summary>
        public List<string> UserOwnedSoftIDs(int UserID, bool IsExtendedSensors)
        {
            IDataReader idr = null;
            List<string> lstSoftIDs = new List<string>();

            if (IsExtendedSensors)
            {
                _SQL = string.Format("select ext_sensors as owned_sensors from tbl_mast_userowned_sensors where user_id={0};", UserID);
            }
            else
            {
                _SQL = string.Format("select basic_sensors as owned_sensors from tbl_mast_userowned_sensors where user_id={0};", UserID);
            }
          
            try
            {
                string SoftIDs =string.Empty;

                idr = ExecuteReader(_SQL);

                if (idr.Read())
                {
                   SoftIDs = idr["owned_sensors"].ToString();
                }
                idr.Close();

                // Without this check, splitting an empty string would return one empty entry
                // instead of an empty list.
                if (SoftIDs != string.Empty)
                {
                    string[] strSoftIDs = SoftIDs.Split(new char[] { ',' });
                    for (int i = 0; i < strSoftIDs.Length; i++)
                    {
                        lstSoftIDs.Add(strSoftIDs[i]);
                    }
                }

                return lstSoftIDs;

            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                if (idr != null)
                {
                    idr.Close();
                }
            }

        }


        /// <summary>
        /// Inserts the user's sensor row when IsUserOwnedSoftIDsExists finds none and updates it
        /// otherwise. Each list is joined with commas, the same form UserOwnedSoftIDs splits, so an
        /// empty list is stored as an empty string that reads back as no IDs. Failures are
        /// rethrown, so the method either returns true or throws.
        /// </summary>
        public bool SaveUserOwnedSoftIDs(int UserID, List<string> BasicSoftIds, List<string> ExtSoftIds)
        {
            try
            {

                if (!IsUserOwnedSoftIDsExists(UserID))
                {
                    _SQL = string.Format("insert into tbl_mast_userowned_sensors (user_id,basic_sensors,ext_sensors) values ({0},'{1}','{2}');", UserID, string.Join(",", BasicSoftIds.ToArray()), string.Join(",", ExtSoftIds.ToArray()));
                }
                else
                {
                    _SQL = string.Format("update tbl_mast_userowned_sensors set basic_sensors='{0}',ext_sensors='{1}' where user_id={2};", string.Join(",", BasicSoftIds.ToArray()), string.Join(",", ExtSoftIds.ToArray()), UserID);
                }

                ExecuteNonQuery(_SQL, true);
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }


    /// <summary>
    /// Basic Management Functionality for Login users & their rights
    /// </summary>
    public partial class LoginUserManager
    {
        public enum UserRights { Read, Write, Admin }

        private static System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Login.LoginStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// One static data-access object serves every LoginUserManager instance and the static
        /// methods too, so all of them share its _SQL field.
        /// </summary>
        private static LoginUserDataAccess _DataAccess = new LoginUserDataAccess();

        /// <summary>
        /// Drops and recreates the user table through CreateDatabaseObjects, so every existing
        /// account is lost and only the built-in one remains; errors are rethrown.
        /// </summary>
        public bool InitializeLoginUser()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static bool AllowToProceed(LoginUser CurrentUser, UserRights RequiredRight)
        {
            return true;
        }

        /// <summary>
        /// Fetches the built-in account using the credentials that the create script seeds, and
        /// returns null if that row has since been changed or removed.
        /// </summary>
        public static LoginUser RetrieveSystemUser()
        {
            return _DataAccess.RetrieveLoginUser("garralia", "garralia");
        }

        /// <summary>
        /// WithSystemUser defaults to false, so callers get the list without the built-in account
        /// unless they ask for it.
        /// </summary>
        public List<LoginUser> RetrieveAllLoginUsers(bool WithSystemUser = false)
        {
            return _DataAccess.RetrieveAllLoginUsers(WithSystemUser);
        }

        public List<string> UserOwnedBasicSensorSoftIDs(int UserID)
        {
            return _DataAccess.UserOwnedSoftIDs(UserID, false);
        }

        public List<string> UserOwnedExtendedSensorSoftIDs(int UserID)
        {
            return _DataAccess.UserOwnedSoftIDs(UserID, true);
        }


        public bool SaveUserOwnedSoftIDs(int UserID, List<string> BasicSoftIds, List<string> ExtSoftIds)
        {
            return _DataAccess.SaveUserOwnedSoftIDs(UserID, BasicSoftIds, ExtSoftIds);
        }


        public bool IsUserOwnedSoftIDsExists(int UserID)
        {
            return _DataAccess.IsUserOwnedSoftIDsExists(UserID);
        }


        /// <summary>
        /// Replaces every occurrence of one soft ID with another in every user's basic and extended
        /// lists, the built-in account included. UserID.Value is filled for each user, because the
        /// list is read from table rows. A user's row is rewritten only when at least one entry
        /// changed; for example, basic [A, X] and extended [X] with X renamed to Y become [A, Y]
        /// and [Y] and are saved in one call.
        /// </summary>
        private void UpdateSoftIdOfUserOwnedSoftIds(string softIdToChange, string newSoftId)
        {
            List<LoginUser> AllLoginUsers = RetrieveAllLoginUsers(true);

            for (int i = 0; i < AllLoginUsers.Count; i++)
            {
                bool blnIsSaveRequired = false;

                //Basic Sensors
                List<string> lstBasicSoftIDs = UserOwnedBasicSensorSoftIDs(AllLoginUsers[i].UserID.Value);
                for (int k = 0; k < lstBasicSoftIDs.Count; k++)
                {
                    if (lstBasicSoftIDs[k] == softIdToChange)
                    {
                        lstBasicSoftIDs[k] = newSoftId;
                        blnIsSaveRequired = true;
                    }
                }

                //ExtSensores
                List<string> lstExtSoftIDs = UserOwnedExtendedSensorSoftIDs(AllLoginUsers[i].UserID.Value);
                for (int k = 0; k < lstExtSoftIDs.Count; k++)
                {
                    if (lstExtSoftIDs[k] == softIdToChange)
                    {
                        lstExtSoftIDs[k] = newSoftId;
                        blnIsSaveRequired = true;
                    }
                }

                if (blnIsSaveRequired)
                {
                    SaveUserOwnedSoftIDs(AllLoginUsers[i].UserID.Value, lstBasicSoftIDs, lstExtSoftIDs);
                }
            }
        }

        /// <summary>
        /// Applies data changes tied to a version step; for the one version handled here it renames
        /// two soft IDs in every user's lists, and any other version does nothing.
        /// </summary>
        public void VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            switch (CurrentVersion)
            {
                case Base_Classes.BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                    UpdateSoftIdOfUserOwnedSoftIds("0x0D01", "0x0E01"); // TI => T
                    UpdateSoftIdOfUserOwnedSoftIds("0x0D02", "0x0E02"); // RH => H

                    break;
            }
        }
    }

    
}
