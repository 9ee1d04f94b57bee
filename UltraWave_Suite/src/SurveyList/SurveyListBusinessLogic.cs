/*
 * Picks the GARRALIA170 or GARRALIA270 data-access class from the list type given to the
 * constructor, then forwards table creation and version upgrades to it. Callers never see which
 * class was chosen, since both are used through the SurverListDataAccess base.
 */
using System;
using System.Resources;
using System.Reflection;

namespace UltraWave_Suite.SurveyList
{
    public partial class SurveyListBusinessLogic
    {
        #region public variables

        public enum SurveyListTypes
        {
            Survey_GARRALIA270,
            Survey_GARRALIA170
        }

        #endregion //End public variables
        #region Private Variables

        /// <summary>
        /// Copied from BLShared.CurrentDatabaseID once, in the constructor, so later changes to
        /// that value are not seen here.
        /// </summary>
        private Int32? CurrentRootID = null;
        private SurverListDataAccess _DataAccess = null;
        private SurveyListTypes _surveyType;
        private Base_Classes.BLShared.UIModes _CurrentMode;
        private SurveyListTypes _Type;
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SurveyList.SurveyStrings", Assembly.GetExecutingAssembly());

        #endregion

        #region GARRALIA270-GARRALIA210 Log Data
        /// <summary>
        /// Each instance makes its own log business object when it is constructed.
        /// </summary>
        GARRALIA170Log.GARRALIA170LogBusinessLogic _LogManager = new GARRALIA170Log.GARRALIA170LogBusinessLogic();
        #endregion
        /// <summary>
        /// Only the two named list types choose a data-access class; any other value leaves
        /// _DataAccess null, so the later calls would fail.
        /// </summary>
        public SurveyListBusinessLogic(SurveyListTypes Type)
        {
            _Type = Type;
            if (Type == SurveyListTypes.Survey_GARRALIA170)
            {
                _surveyType = SurveyListTypes.Survey_GARRALIA170;
                _DataAccess = new SurveyList170DataAccess();
            }
            else if (Type == SurveyListTypes.Survey_GARRALIA270)
            {
                _surveyType = SurveyListTypes.Survey_GARRALIA270;
                _DataAccess = new SurveyList270DataAccess();
            }

            _CurrentMode = Base_Classes.BLShared.UIModes.NewEntry;

            CurrentRootID = Base_Classes.BLShared.CurrentDatabaseID;
        }

        #region Public Functions
        /// <summary>
        /// Returns true only after the chosen class's drop-and-create script has run; a failure is
        /// rethrown to the caller.
        /// </summary>
        public bool InitializeSurveyList()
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
        /// <summary>
        /// Returns true even when no upgrade SQL ran, because the data access result is ignored. On
        /// failure only the exception message is kept in the GARRALIAException.
        /// </summary>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                _DataAccess.VersionUpdate(CurrentVersion);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SurveyListBusinessLogic", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        #endregion
    }
}
