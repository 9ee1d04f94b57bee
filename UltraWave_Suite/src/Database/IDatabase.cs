using System;
using System.Data;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// Provider-neutral database access through System.Data interfaces. It extends ICloneable, so
    /// every implementation must also supply Clone, which returns object. Names given to
    /// SetParameter should pass through FormatParameterName to match the DBMS syntax. LastInsertID
    /// takes a sequence name, as the alarm tables draw their ids from sequences such as
    /// seq_alarmheader. Commands join a transaction through Attach once BeginTransaction has
    /// prepared it, and then CommitTransaction or RollBackTransaction ends it. CurrentTransaction
    /// exposes the transaction if one exists. TransactionScopeEnabled turns transaction use on or
    /// off, and DbType reports which DBMS is connected.
    /// </summary>
    public interface IDatabase : System.ICloneable
    {
        /// <summary>
        ///  <para>Returns a Connection Object, Generic interface</para>
        ///  <para>For Direct Use purposes</para>
        /// </summary>
        IDbConnection GetConnection();

        /// <summary>
        ///  <para>Returns a DataAdapter Object, Generic interface</para>
        ///  <para>For Direct Use purposes</para>
        /// </summary>
        IDbDataAdapter GetDataAdapter();

        /// <summary>
        ///  <para>Returns a Command Object, Generic interface</para>
        ///  <para>For Direct Use purposes</para>
        /// </summary>
        IDbCommand GetCommand();

        /// <summary>
        ///  <para>Returns a DataReader Object, Generic interface</para>
        ///  <para>For Direct Use purposes</para>
        /// </summary>
        IDataReader GetDataReader(IDbCommand Command);

        /// <summary>
        ///  <para>Returns a Transaction Object, Generic interface</para>
        ///  <para>For Direct Use purposes</para>
        /// </summary>
        IDbTransaction GetTransaction();

        /// <summary>
        ///  <para>Returns a Parameter Object, Generic interface</para>
        ///  <para>For Direct Use purposes</para>
        /// </summary>
        IDataParameter GetParameter();

        /// <summary>
        ///  <para>Adds Named Parameters to a Command Object</para>
        ///  <para>Adds Direct Input Parameters to a Command Object, should use Parameter Name Formatter</para>
        /// </summary>
        int SetParameter(IDbCommand Command, DbType DbType, string ParameterName, object ParameterValue);

        /// <summary>
        ///  <para>Formats Parameter names to native DBMS format</para>
        /// </summary>
        string FormatParameterName(string ParameterName);

        /// <summary>
        ///  <para>Fetches last auto incremented id.</para>
        ///  <para>[SYSTEM SPECIFIC]</para>
        /// </summary>
        string LastInsertID(string SequenceName);

        /// <summary>
        ///  <para>Opens DBMS Connection.</para>
        ///  <para>Based on DAManager settings</para>
        /// </summary>
        bool OpenConnection();

        /// <summary>
        ///  <para>Closes DBMS Connection.</para>
        ///  <para>Based on DAManager settings</para>
        /// </summary>
        bool CloseConnection();

        /// <summary>
        ///  <para>Initializes the transaction wrapper</para>
        ///  <para>Keeps it based on the Command Object.</para>
        ///  <para>Returns true if all the factors are satisfied (DBMS open, Connection available, etc).</para>
        /// </summary>
        bool BeginTransaction();

        /// <summary>
        ///  <para>Commit for the transaction, upon success.</para>
        ///  <para>Releases memory.</para>
        /// </summary>
        bool CommitTransaction();

        /// <summary>
        ///  <para>Rollbacks a transaction upon erroroccured.</para>
        /// </summary>
        bool RollBackTransaction();

        /// <summary>
        ///  <para>Attaches a command object, post prepared by the transaction initializer</para>
        /// </summary>
        bool Attach(IDbCommand Command);

        /// <summary>
        /// Returns the value of the connected DBMS type.
        /// </summary>
        DAShared.DbTypes DbType { get; }

        /// <summary>
        ///  <para>Returns the transaction object, if one exists.</para>
        /// </summary>
        IDbTransaction CurrentTransaction { get; }

        /// <summary>
        ///  <para>Management tool for choosing to transactions.</para>
        /// </summary>
        bool TransactionScopeEnabled { get; set; }
    }
}
