/*
 * Holds one operator record: an optional numeric id, a name, an active flag and the list of
 * database nodes attached to it. An instance is either built empty and filled through its
 * properties, or read from the current row of an open data reader, and Clone gives a shallow copy.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.Operator
{
    public class Operator : ICloneable
    {
        #region Constructors
        public Operator() { }
        public Operator(IDataReader _Reader) : this(_Reader, "") { }
        /// <summary>
        /// Reads the current row of the reader, so the caller must already have called Read. The
        /// prefix is put in front of each column name, e.g. prefix "a_" reads a_op_id, a_op_name
        /// and a_op_active. When op_id is DBNull the other columns are not read and the object
        /// keeps its defaults: null id, empty name, active.
        /// </summary>
        public Operator(IDataReader _Reader, string _columnAliasPrefix)
        {
            if (_Reader[_columnAliasPrefix + "op_id"] != DBNull.Value)
            {
                _OperatorID = Convert.ToInt32(_Reader[_columnAliasPrefix + "op_id"].ToString());
                _OperatorName = _Reader[_columnAliasPrefix + "op_name"].ToString();
                _OperatorActive = UltraWave_Suite.Base_Classes.BLShared.ToBoolean(_Reader[_columnAliasPrefix + "op_active"]);
            }
        }
        #endregion

        #region public properties
        public Nullable<int> OperatorID
        {
            get { return _OperatorID; }
            set { _OperatorID = value; }
        }
        public string OperatorName
        {
            get { return _OperatorName; }
            set { _OperatorName = value; }
        }
        public bool OperatorActive
        {
            get { return _OperatorActive; }
            set { _OperatorActive = value; }
        }
        public List<UltraWave_Suite.Node.DatabaseNode> AttachedDatabases
        {
            get { return _AttachedDatabases; }
            set { _AttachedDatabases = value; }
        }
        #endregion

        #region private/member data
        private Nullable<int> _OperatorID = null;
        private string _OperatorName = string.Empty;
        private bool _OperatorActive = true;
        private List<UltraWave_Suite.Node.DatabaseNode> _AttachedDatabases = new List<UltraWave_Suite.Node.DatabaseNode>();
        #endregion

        public override string ToString()
        {
            string sInfo = string.Empty;
            if (OperatorID.HasValue)
                sInfo = sInfo + " Data ID - " + OperatorID.ToString() + "\n";
            sInfo = sInfo + " Operator Name - " + OperatorName.ToString() + "\n";
            return sInfo;
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies fields only, so the clone and the original share the same
        /// AttachedDatabases list object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
