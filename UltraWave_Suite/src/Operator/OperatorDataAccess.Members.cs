using System;

namespace UltraWave_Suite.Operator
{
    public partial class OperatorDataAccess
    {
        /// <summary>
        /// Rewrites name and active flag and replaces the operator's database links, in one
        /// transaction.
        /// </summary>
        public bool UpdateOperator(Operator CurrentOperator)
        {
            bool OwnTransaction = _Database.BeginTransaction();
            try
            {
                ExecuteParamSQL("update tbl_mast_operators set op_name={1}, op_active={2} where op_id={0};",
                    CurrentOperator.OperatorID, CurrentOperator.OperatorName, Convert.ToInt32(CurrentOperator.OperatorActive));
                SaveAttachedDatabases(Convert.ToInt32(CurrentOperator.OperatorID), CurrentOperator.AttachedDatabases, _Database.CurrentTransaction);
                if (OwnTransaction)
                    _Database.CommitTransaction();
                return true;
            }
            catch
            {
                if (OwnTransaction)
                    _Database.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Deleting the row removes its database links, and through fk_operators the readings
        /// taken by the operator.
        /// </summary>
        public bool DeleteOperator(int OperatorID)
        {
            return ExecuteParamSQL("delete from tbl_mast_operators where op_id={0};", OperatorID) > 0;
        }
    }
}
