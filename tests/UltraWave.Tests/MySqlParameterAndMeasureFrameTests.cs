using System;
using System.Data;
using System.IO;
using UltraWave_Suite.Database;
using Xunit;

namespace UltraWave.Tests
{
    public class MySqlParameterAndMeasureFrameTests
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

        // A GARRALIA170 measure record as the download reads it from the device file: the record byte 0x80
        // (consumed by ScanFile), then the 11 bytes of MeasureFrame.Rest; MeasureFrame is internal.
        static float DownloadedMeasure(byte sensor, byte rest5, byte rest6)
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, new byte[] { 0, 1, sensor, 0, 0, rest5, rest6, 0, 0, 0, 0 });
                using (FileStream stream = File.OpenRead(file))
                {
                    Type type = typeof(IDatabase).Assembly.GetType("UltraWave_Suite.GARRALIA170.DLFrames.MeasureFrame", true);
                    object frame = Activator.CreateInstance(type, new object[] { (byte)0x80, stream });
                    return (float)type.GetProperty("p_measure").GetValue(frame);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GARRALIA170MeasureFramesKeepTheirFlagBitsOutOfTheValue()
        {
            // Sensor 0x11: 0x10 marks tenths and 0x08 a negative value, 100 is the magnitude.
            Assert.Equal(-10.0f, DownloadedMeasure(0x11, 0x18, 100));
            // Sensor 0x18: hundredths, 0x08 marks a negative value.
            Assert.Equal(-1.0f, DownloadedMeasure(0x18, 0x08, 100));
        }

        [Fact]
        public void GARRALIA170MeasureFrameBuiltWithADateKeepsThatDate()
        {
            DateTime measured = new DateTime(2024, 5, 1, 10, 30, 15);
            Type type = typeof(IDatabase).Assembly.GetType("UltraWave_Suite.GARRALIA170.DLFrames.MeasureFrame", true);
            // Route 1, memory 1, a raw value of 100 from sensor 0x18, as the program builds a frame from values.
            object frame = Activator.CreateInstance(type, new object[] { (byte)1, (ushort)1, (byte)0, 100UL, (byte)0, measured, (byte)0x18, (byte)0, 0L });

            Assert.Equal((uint)(measured - new DateTime(1970, 1, 1)).TotalSeconds, (uint)type.GetMethod("NbSecs").Invoke(frame, null));
            Assert.Equal(measured, (DateTime)type.GetMethod("Date").Invoke(frame, null));
        }
    }
}
