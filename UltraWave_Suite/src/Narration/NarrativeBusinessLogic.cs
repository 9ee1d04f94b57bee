using System;
using System.Collections.Generic;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;

namespace UltraWave_Suite.Narration
{
    /// <summary>
    /// Object that manages narrative data.
    /// </summary>
    public class NarrativeBusinessLogic
    {
        //Data Access pointer.
        private NarrativeDataAccess _DataAccess = new NarrativeDataAccess();

        /// <summary>
        /// Constructor
        /// </summary>
        public NarrativeBusinessLogic()
        {
            //Empty constructor
        }

        /// <summary>
        /// Recreates the narrative table and seeds the standard remarks again. Any failure reaches
        /// the caller as an GARRALIAException carrying only the inner message.
        /// </summary>
        public void InitializeNarrative()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NarrativeBusinessLogic", "InitializeNarrative()");
            }
        }

        /// <summary>
        /// Perform the update that need to be done on the data structure of the narrative.
        /// </summary>
        /// <param name="CurrentVersion">
        /// Current version for which the update will be performed.
        /// </param>
        /// <returns>
        /// True is the porcess was sucessfull, false otherwise.
        /// </returns>
        public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // A new data access object is created on each call because a static method cannot
                // use the instance field.
                NarrativeDataAccess _DataAccess = new NarrativeDataAccess();
                // Returns false for every version except the narrative step handled in
                // NarrativeDataAccess.VersionUpdate.
                return _DataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception ErrorException)
            {
                throw new GARRALIAException(ErrorException.Message, "NarrativeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
    }

    /// <summary>
    /// Data Access Object that manages narrative data.
    /// </summary>
    class NarrativeDataAccess : Database.DataAccess
    {
        /// <summary>
        /// Insert the default values.
        /// </summary>
        private void InsertDefaultData()
        {
            try
            {
                // These are the standard inspection remarks. Each one is stored as its own
                // Narrative row, in list order. Changes to this list only take effect when
                // CreateDatabaseObjects runs.
                List<string> Narratives = new List<string>();
                Narratives.Add("Abnormal vibration");
                Narratives.Add("Abnormal temperature");
                Narratives.Add("Abnormal noise");
                Narratives.Add("Over greased");
                Narratives.Add("Lubrication needed");
                Narratives.Add("Electrical defect");
                Narratives.Add("Fixation defect");
                Narratives.Add("Belt wear");
                Narratives.Add("Coupling wear");
                Narratives.Add("Oil level");
                Narratives.Add("Defective operation");
                Narratives.Add("Leakage");
                Narratives.Add("Air leak");
                Narratives.Add("Steam leak");
                Narratives.Add("Vacuum leak");

                for (int i = 0; i < Narratives.Count; i++)
                {
                    Narrative _Narrative = new Narrative();
                    _Narrative.m_message = Narratives[i];
                    PersistenceFacade.GetInstance.Set(_Narrative);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NarrativeDataAccess", "InsertDefaultData()");
            }
        }

        /// <summary>
        /// Create all the database objects.
        /// </summary>
        /// <returns>
        /// True if everything was created correctly. Otherwise false.
        /// </returns>        
        public bool CreateDatabaseObjects()
        {
            try
            {
                // Order matters here: the table must exist before InsertDefaultData stores rows
                // into it.
                PersistenceFacade.GetInstance.RecreateTable(Narrative.className);
                this.InsertDefaultData();
                // This never returns false. Failures always arrive as exceptions.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Create the database object necessary for the narrative to work.
        /// </summary>
        /// <returns>
        /// True / False
        /// </returns>
        private bool Create_Event_Narrative_2009Sept09()
        {
            // This version step creates and seeds the narrative objects only when the lookup below
            // finds no tbl_mast_event_narratives table. Running the upgrade again therefore leaves
            // an existing table alone.
            bool _blnExecuteScript = true;
            try
            {
                //Verify if the script have been executed before
                System.Data.IDbCommand _dbCommand = _Database.GetCommand();
                // The schema is passed as a parameter so only the current session schema is
                // searched. A table with the same name in another schema does not count.
                _dbCommand.CommandText = "Select table_name from information_schema.tables where table_name='tbl_mast_event_narratives' and table_schema=@schema;";
                System.Data.IDbDataParameter _schemaParameter = _dbCommand.CreateParameter();
                _schemaParameter.ParameterName = "@schema";
                _schemaParameter.Value = Database.DAShared.SessionSchema;
                _dbCommand.Parameters.Add(_schemaParameter);
                _dbCommand.Connection = _Database.GetConnection();
                _Database.OpenConnection();

                System.Data.IDataReader dr = _dbCommand.ExecuteReader();
                if (dr.Read())
                {
                    _blnExecuteScript = false;
                }
                // The reader is closed before any seeding starts.
                dr.Close();

                if (_blnExecuteScript)
                {
                    CreateDatabaseObjects();
                }

                // Returns true whether the table already existed or has just been created.
                return true;
            }
            catch (Exception ErrorException)
            {
                throw ErrorException;
            }
        }

        /// <summary>
        /// Perform the update that need to be done on the data structure of the narrative.
        /// </summary>
        /// <param name="CurrentVersion">
        /// Current version for which the update will be performed.
        /// </param>
        /// <returns>
        /// True is the porcess was sucessfull, false otherwise.
        /// </returns>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            // Any version without a case below leaves this false. The caller gets a plain false,
            // not an error.
            bool _blnVersionUpdateProcess = false;

            try
            {
                switch (CurrentVersion)
                {
                    case Base_Classes.BLShared.UASVersions.Create_Event_Narrative_2009Sept09:
                        _blnVersionUpdateProcess = this.Create_Event_Narrative_2009Sept09();
                        break;
                }

                return _blnVersionUpdateProcess;
            }
            catch (Exception ErrorException)
            {
                throw new GARRALIAException(ErrorException.Message, "SysConfigDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
    }
}
