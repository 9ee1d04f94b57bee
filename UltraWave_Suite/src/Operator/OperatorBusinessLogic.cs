/*
 * Sits between callers and OperatorDataAccess: most methods pass straight through to the matching
 * data-access call, while saving first checks the operator's name and reports problems to the user
 * in warning message boxes. Restoring walks a list of operators, reuses an existing operator with
 * the same name or inserts a new one inside the caller's transaction, and records which old id
 * maps to which new id. Message texts come from the OperatorStrings resources in the current UI
 * culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using UltraWave_Suite.Database;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.Operator
{
    public partial class OperatorBusinessLogic
    {
        #region Options/Enumerations
        public enum RetrieveOptions
        {
            NoAttachedDatabases,
            NoAttachedDatabasesMakeActive,
        };

        #endregion

        #region private/member data
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Operator.OperatorStrings", Assembly.GetExecutingAssembly());
        private OperatorDataAccess _DataAccess = new OperatorDataAccess();
        #endregion

        #region public methods
        public bool InitializeOperator()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Fails on an empty name, or on a name already taken; a clash with the default operator
        /// name, compared ignoring case, gets its own message. With IsNewOperator false the clash
        /// check ignores the operator's own id, so keeping an unchanged name passes.
        /// </summary>
        private bool ValidateOperatorData(Operator CurrentOperator, bool IsNewOperator)
        {
            bool bValidates = true;
            if (CurrentOperator.OperatorName == string.Empty)
            {
                MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bValidates = false;
            }
            else if (_DataAccess.OperatorExsits(CurrentOperator, IsNewOperator))
            {
                if (CurrentOperator.OperatorName.ToLower() == UltraWave_Suite.Base_Classes.BLShared.DefaultOperatorName.ToLower())
                    MessageBox.Show(_ResManager.GetString("String8", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(_ResManager.GetString("String10", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bValidates = false;
            }
            return bValidates;
        }

        public bool SaveOperatorOnly(Operator CurrentOperator, bool PreserveID)
        {
            bool bReturn = false;
            // Always validated as a new operator, so any existing row with the same name blocks
            // the insert and false is returned without touching the database.
            if (ValidateOperatorData(CurrentOperator, true))
                bReturn = _DataAccess.SaveOperatorOnly(CurrentOperator, PreserveID);
            return bReturn;
        }
        #endregion

        #region Restore Methods

        /// <summary>
        /// For each operator the map gets old id to id in this database: the id of an existing
        /// operator with the same name, or the id returned by the insert. Counter counts only
        /// inserts. Hashtable.Add throws if two operators carry the same old id, or if an old id is
        /// null.
        /// </summary>
        public bool RestoreOperators(int DatabaseID, List<Operator> Operators, Hashtable OpIDs, IDbTransaction Trans, Statistics Counter)
        {
            Nullable<int> OldOpId;
            Nullable<int> NewOpId;

            foreach (Operator op in Operators)
            {
                OldOpId = op.OperatorID;

                if (_DataAccess.OperatorExsits(op.OperatorName))
                {
                    NewOpId = _DataAccess.GetOperator(op.OperatorName).OperatorID;
                }
                else
                {
                    // Runs in Trans and links the new operator to DatabaseID only.
                    NewOpId = _DataAccess.SaveOperator(DatabaseID, op, Trans);
                    if (Counter != null)
                        Counter.NewOperators++;
                }
                OpIDs.Add(OldOpId, NewOpId);
            }
            return true;
        }

        public Nullable<int> SaveOperatorAndGetId(int databaseId, Operator currentOperator, IDbTransaction trans)
        {
            return _DataAccess.SaveOperator(databaseId, currentOperator, trans);
        }
        #endregion

        #region Retrieve Methods

        public Operator RetrieveDefaultOperator()
        {
            return _DataAccess.GetDefaultOperator();
        }

        public Operator RetrieveOperator(int OperatorID)
        {
            return _DataAccess.GetOperator(OperatorID);
        }
		public Operator RetrieveOperator(string OperatorName)
		{
			return _DataAccess.GetOperator(OperatorName);
		}
		public Operator RetrieveOperator(int OperatorID, bool WithAttachedDatabases)
        {
            return _DataAccess.GetOperator(OperatorID, WithAttachedDatabases);
        }

        public List<Operator> RetrieveOperators()
        {
            return _DataAccess.GetOperators();
        }

        public List<Operator> RetrieveOperators(bool WithAttachedDatabases, bool MakeActive)
        {
            return _DataAccess.GetOperators(WithAttachedDatabases, MakeActive);
        }
        public List<Operator> RetrieveAttachedOperators(int DatabaseID, bool OnlyActiveOperators)
        {
            return _DataAccess.GetAttachedOperators(DatabaseID, OnlyActiveOperators);
        }
        #endregion
    }
}
