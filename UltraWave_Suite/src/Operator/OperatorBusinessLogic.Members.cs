/*
 * Applies the operator rules between the operator screens and _DataAccess. New and changed
 * operators are built by NewOperatorData, checked by ValidateOperatorData and then stored. The
 * default operator, recognised by name without regard to case, can be neither renamed nor deleted.
 * When the default operator is the reason for a refusal, a warning message box is shown before
 * false is returned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Views.Operator;

namespace UltraWave_Suite.Operator
{
    public partial class OperatorBusinessLogic
    {
        public List<DatabaseNode> RetrieveAttachedDatabases(int OperatorID)
        {
            return _DataAccess.GetAttachedDatabases(OperatorID);
        }

        /// <summary>
        /// Builds one view per operator, in the order RetrieveOperators returns them, copying only
        /// the id, name and active flag.
        /// </summary>
        public List<OperatorView> RetrieveOperatorViews()
        {
            List<OperatorView> Views = new List<OperatorView>();
            foreach (Operator CurrentOperator in RetrieveOperators())
            {
                OperatorView View = new OperatorView();
                View.OperatorID = CurrentOperator.OperatorID;
                View.OperatorName = CurrentOperator.OperatorName;
                View.OperatorActive = CurrentOperator.OperatorActive;
                Views.Add(View);
            }
            return Views;
        }

        /// <summary>
        /// Saves a new operator with the databases it may use; false when the name is empty or
        /// taken.
        /// </summary>
        public bool SaveOperator(string OperatorName, bool OperatorActive, List<string> DatabaseIDs)
        {
            // A null id marks the operator as not yet stored, and a failed check returns false
            // before anything is written.
            Operator NewOperator = NewOperatorData(null, OperatorName, OperatorActive, DatabaseIDs);
            if (!ValidateOperatorData(NewOperator, true))
                return false;
            return _DataAccess.SaveNewOperator(NewOperator) != null;
        }

        /// <summary>
        /// The default operator keeps its name; otherwise the same checks as a new operator apply,
        /// with the operator's own name allowed.
        /// </summary>
        public bool UpdateOperator(int OperatorID, string OperatorName, bool OperatorActive, List<string> DatabaseIDs)
        {
            Operator Stored = _DataAccess.GetOperator(OperatorID);
            // An unknown id skips this check and goes on to validation. The name test here is
            // case-sensitive while IsDefaultOperator is not, so changing only the case of the
            // default operator's name is refused too.
            if (Stored != null && IsDefaultOperator(Stored) && Stored.OperatorName != OperatorName)
            {
                MessageBox.Show(_ResManager.GetString("String10", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            Operator CurrentOperator = NewOperatorData(OperatorID, OperatorName, OperatorActive, DatabaseIDs);
            if (!ValidateOperatorData(CurrentOperator, false))
                return false;
            return _DataAccess.UpdateOperator(CurrentOperator);
        }

        /// <summary>
        /// The default operator cannot be deleted.
        /// </summary>
        public bool DeleteOperator(int OperatorID)
        {
            // An unknown id returns false without showing a message.
            Operator Stored = _DataAccess.GetOperator(OperatorID);
            if (Stored == null)
                return false;
            if (IsDefaultOperator(Stored))
            {
                MessageBox.Show(_ResManager.GetString("String3", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return _DataAccess.DeleteOperator(OperatorID);
        }

        private static bool IsDefaultOperator(Operator CurrentOperator)
        {
            // Both names are lowered with the current culture before they are compared, so the
            // match ignores case.
            return CurrentOperator.OperatorName.ToLower() == BLShared.DefaultOperatorName.ToLower();
        }

        private static Operator NewOperatorData(int? OperatorID, string OperatorName, bool OperatorActive, List<string> DatabaseIDs)
        {
            Operator CurrentOperator = new Operator();
            CurrentOperator.OperatorID = OperatorID;
            CurrentOperator.OperatorName = OperatorName;
            CurrentOperator.OperatorActive = OperatorActive;
            CurrentOperator.AttachedDatabases = new List<DatabaseNode>();
            // DatabaseIDs must not be null. Each entry is parsed with Convert.ToInt32, so a
            // non-numeric id throws FormatException, and each DatabaseNode carries only its
            // NodeID.
            foreach (string DatabaseID in DatabaseIDs)
                CurrentOperator.AttachedDatabases.Add(new DatabaseNode { NodeID = Convert.ToInt32(DatabaseID) });
            return CurrentOperator;
        }
    }
}
