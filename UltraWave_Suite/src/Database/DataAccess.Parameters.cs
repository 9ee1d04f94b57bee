using System;
using System.Data;

namespace UltraWave_Suite.Database
{
    public partial class DataAccess
    {
        /// <summary>
        /// Builds a command for Sql on the open connection, inside the running transaction if any.
        /// Each {n} in Sql becomes parameter n, carrying Values[n]; a null value is sent as NULL.
        /// </summary>
        protected IDbCommand ParamCommand(string Sql, params object[] Values)
        {
            return ParamCommand(_Database.CurrentTransaction, Sql, Values);
        }

        /// <summary>
        /// Same, on the caller's transaction Trans.
        /// </summary>
        protected IDbCommand ParamCommand(IDbTransaction Trans, string Sql, params object[] Values)
        {
            IDbCommand Cmd = _Database.GetCommand();
            object[] Names = new object[Values.Length];
            for (int i = 0; i < Values.Length; i++)
            {
                Names[i] = _Database.FormatParameterName("p" + i);
                IDataParameter Param = _Database.GetParameter();
                Param.ParameterName = (string)Names[i];
                Param.Value = Values[i] ?? DBNull.Value;
                Cmd.Parameters.Add(Param);
            }
            Cmd.CommandText = string.Format(Sql, Names);
            Cmd.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            Cmd.Transaction = Trans;
            return Cmd;
        }

        /// <summary>
        /// Runs Sql with its values as parameters and returns the number of rows it touched.
        /// </summary>
        protected int ExecuteParamSQL(string Sql, params object[] Values)
        {
            lock (_LockObject)
            {
                using (IDbCommand Cmd = ParamCommand(Sql, Values))
                {
                    return Cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs Sql with its values as parameters. The connection stays open; the caller closes
        /// the reader.
        /// </summary>
        protected IDataReader ExecuteParamReader(string Sql, params object[] Values)
        {
            lock (_LockObject)
            {
                using (IDbCommand Cmd = ParamCommand(Sql, Values))
                {
                    return Cmd.ExecuteReader();
                }
            }
        }

        /// <summary>
        /// First column of the first row, or null when there is no row or it holds NULL.
        /// </summary>
        protected object ExecuteParamScalar(string Sql, params object[] Values)
        {
            lock (_LockObject)
            {
                using (IDbCommand Cmd = ParamCommand(Sql, Values))
                {
                    object Result = Cmd.ExecuteScalar();
                    return Result == DBNull.Value ? null : Result;
                }
            }
        }

        /// <summary>
        /// Runs an insert on the table's sequence and returns the new id read back with
        /// LastInsertID, or null when none came back.
        /// </summary>
        protected int? InsertParamSQL(string Sql, params object[] Values)
        {
            object Id = ExecuteParamScalar(Sql + _Database.LastInsertID(""), Values);
            return Id == null ? (int?)null : Convert.ToInt32(Id);
        }

        #region Reading and writing column values

        private static bool IsDbNull(object Value)
        {
            return Value == null || Value is DBNull || Value.ToString() == string.Empty;
        }

        protected static int? DbInt(object Value)
        {
            return IsDbNull(Value) ? (int?)null : Convert.ToInt32(Value);
        }

        protected static double? DbDouble(object Value)
        {
            return IsDbNull(Value) ? (double?)null : Convert.ToDouble(Value);
        }

        /// <summary>
        /// A NULL date reads as DateTime.MinValue, the "not set" marker of the models.
        /// </summary>
        protected static DateTime DbDate(object Value)
        {
            return IsDbNull(Value) ? DateTime.MinValue : Convert.ToDateTime(Value);
        }

        /// <summary>
        /// Flags come back as "True"/"False" from the device database and as numbers elsewhere.
        /// </summary>
        protected static bool DbFlag(object Value)
        {
            bool Flag;
            return bool.TryParse(Value.ToString(), out Flag) ? Flag : Convert.ToInt32(Value) != 0;
        }

        /// <summary>
        /// A date to store: whole seconds, as the other measurement writes keep them, and NULL for
        /// DateTime.MinValue.
        /// </summary>
        protected static object DbDateValue(DateTime Value)
        {
            return Value == DateTime.MinValue ? null : (object)Value.AddTicks(-(Value.Ticks % TimeSpan.TicksPerSecond));
        }

        #endregion
    }
}
