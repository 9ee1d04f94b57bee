using System;
using System.Data;
using UltraWave_Suite.Database;
using Xunit;

namespace UltraWave.Tests
{
    public class InPlaceMendsTests
    {
        // MySQL is internal; it is made the way DatabaseFactory makes it, from a connection string
        // that is only parsed, never opened.
        static IDatabase NewMySql()
        {
            Type type = typeof(IDatabase).Assembly.GetType("UltraWave_Suite.Database.MySQL", true);
            return (IDatabase)Activator.CreateInstance(type, new object[] { "Server=127.0.0.1;Database=uas;Uid=u;Pwd=p" });
        }

        [Fact]
        public void MySqlSetParameterKeepsTheValueAndTheGivenDbType()
        {
            IDatabase db = NewMySql();
            IDbCommand command = db.GetCommand();

            int first = db.SetParameter(command, DbType.Int32, db.FormatParameterName("Id"), 42);
            int second = db.SetParameter(command, DbType.String, db.FormatParameterName("Name"), "Pump 1");

            Assert.Equal(0, first);
            Assert.Equal(1, second);
            IDbDataParameter id = (IDbDataParameter)command.Parameters[first];
            IDbDataParameter name = (IDbDataParameter)command.Parameters[second];
            Assert.Equal("?Id", id.ParameterName);
            Assert.Equal(DbType.Int32, id.DbType);
            Assert.Equal(42, id.Value);
            Assert.Equal(DbType.String, name.DbType);
            Assert.Equal("Pump 1", name.Value);
        }
    }
}
