using System;
using System.Data;

namespace UltraWave_Suite.DataReaderExtensions
{
    public static class DataRecordExtensions
    {
        /// <summary>
        /// returns true if idatarecord has a field with name coulumnName
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="columnName"></param>
        /// <returns>true:false</returns>
        public static bool HasColumn(this IDataRecord dr, string columnName)
        {
            // Linear scan with an invariant, case-insensitive match. It returns false where
            // GetOrdinal would throw for a missing name.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
