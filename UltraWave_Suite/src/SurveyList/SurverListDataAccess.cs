/*
 * Abstract base that lets the survey list logic create and upgrade either list type's tables
 * through one reference.
 */
namespace UltraWave_Suite.SurveyList
{
    public abstract partial class SurverListDataAccess : Database.DataAccess
    {
        public abstract bool CreateDatabaseObjects();
        public abstract bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion);
    }
}
