/*
 * Tests for the shared library. They cover parsing device info from extranet XML, mapping
 * equipment numbers to device families, the verification tolerance check, packing version numbers
 * and converting values for the database, a settings-file round trip and the text box logger. The
 * internal settings class is reached through reflection. The logger test moves the PUBLIC folder
 * into a temporary directory so the log file can be found and read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SingletonLogger.Logger;
using Xunit;

namespace UltraWave.Tests
{
    public class SharedClassesTests
    {
        [Fact]
        public void DeviceInfoFromExtranetFillsEquipmentAndDeviceFields()
        {
            var xml = new XmlDocument();
            // Fields come from both levels of the XML: the equipment number, PCB id and firmware
            // come from attributes of the device element, while the serial id and device type come
            // from its pcb and device_type children.
            xml.LoadXml("<response><output><data><device id='7' equipment_no='284000123' assigned_company_id='3' pcb_id='11' comment='c' po_no='PO1' lifetime_warranty_status='1' demo='1' firmware_version_no='5'>" +
                        "<device_type code='GARRALIA340'/><pcb pcb_serial_id='S-1' pcb_no='42'/></device></data></output></response>");
            var info = new GARRALIADeviceInfo();

            Assert.True(info.LoadFromExtranetXml(xml));
            Assert.Equal(284000123L, info.p_EquipmentNr);
            Assert.Equal(11L, info.p_PcbId);
            Assert.Equal("S-1", info.p_PcbSerialId);
            Assert.Equal(DeviceType.GARRALIA340, info.p_DeviceType);
            Assert.Equal(5, info.p_FirmwareVersionNo);
            Assert.True(info.p_Demo);
        }

        [Fact]
        public void EquipmentNumberPrefixDecidesTheDeviceFamily()
        {
            // The equipment number 284000123 is recognised as GARRALIA340, while a number as short
            // as 12 falls back to Undefined.
            Assert.Equal(DeviceType.GARRALIA340, new DeviceTypeInfo(284000123).p_DeviceType);
            Assert.Equal(DeviceType.Undefined, new DeviceTypeInfo(12).p_DeviceType);
            Assert.True(SharedMethods.IsDevicePrefixCorrect(284000123, DeviceFamilyType.GARRALIA340));
            Assert.False(SharedMethods.IsDevicePrefixCorrect(270000123, DeviceFamilyType.GARRALIA340));
            Assert.Equal("KMUS", SharedMethods.GetGARRALIA2xxDeviceName("2821234"));
        }

        [Fact]
        public void VerificationPassesOnlyWithinTolerance()
        {
            // Input level 50 on channel 1 with tolerance 2: an output of 51 differs by 1 and
            // passes, while 55 differs by 5 and fails.
            var data = new VerificationData(true) { m_inputLevel = 50, m_inputChannel = 1 };
            data.m_output50dB = 51;
            Assert.True(data.IsConform(2));
            data.m_output50dB = 55;
            Assert.False(data.IsConform(2));
            // A failed check also leaves a readable reason in ConformValidationError.
            Assert.Contains("outside the accepted range", data.ConformValidationError);
        }

        [Fact]
        public void VersionNumbersRoundTripAndValuesConvertForTheDatabase()
        {
            Assert.Equal("3.2.1234.5", General.VersionToString(General.GetAppVersion(new Version(3, 2, 1234, 5))));
            // Infinity cannot be stored as such, so it is clamped to float.MaxValue, and a null
            // value becomes an empty string.
            Assert.Equal(float.MaxValue, General.toDbFloat(float.PositiveInfinity));
            Assert.Equal(string.Empty, General.toDbFloat(null));
            Assert.True(General.toBool("Yes"));
            Assert.False(SharedMethods.ValidateIPAddress("1.2.3"));
            Assert.True(SharedMethods.ValidateIPAddress("127.0.0.1"));
        }

        [Fact]
        public void AppVersionNumbersTakeVersionsWithoutBuildOrRevisionAndMajorsFrom22On()
        {
            // 3.2.1234.5 packs as 3·100000000 + 2·1000000 + 1234·100 + 5 = 302123405.
            Assert.Equal(302123405L, General.GetAppVersion(new Version(3, 2, 1234, 5)));
            // A missing build or revision is packed as 0.
            Assert.Equal("3.2.0.0", General.VersionToString(General.GetAppVersion(new Version(3, 2))));
            Assert.Equal("3.2.7.0", General.VersionToString(General.GetAppVersion(new Version(3, 2, 7))));
            // Majors of 22 and above still unpack to the same text.
            Assert.Equal("22.1.1234.5", General.VersionToString(General.GetAppVersion(new Version(22, 1, 1234, 5))));
        }

        [Fact]
        public void SettingsFileStoresANameWithAnAmpersandAndAngleBracketsAsTyped()
        {
            // XMLRecheck is reached through reflection because its element read and write methods
            // are non-public.
            Assembly suite = typeof(UltraWave_Suite.MainForm).Assembly;
            string folder = Path.Combine(Path.GetTempPath(), "uw-xml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Type recheck = suite.GetType("UltraWave_Suite.Base_Classes.XML.XMLRecheck", true);
                string recheckFile = Path.Combine(folder, "recheck.xml");
                object recheckWriter = Activator.CreateInstance(recheck, recheckFile);
                recheck.GetMethod("OpenDocument").Invoke(recheckWriter, null);
                recheck.GetMethod("WriteSubElement", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(recheckWriter, new object[] { "LicenseParameters", "Company", "Smith & Sons <UK>" });
                // A second instance reopens the file, so the value is read back from disk rather
                // than from memory, and the ampersand and angle brackets must survive escaping.
                object recheckReader = Activator.CreateInstance(recheck, recheckFile);
                recheck.GetMethod("OpenDocument").Invoke(recheckReader, null);
                Assert.Equal("Smith & Sons <UK>", recheck.GetMethod("ReadSubElement", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(recheckReader, new object[] { "LicenseParameters", "Company" }));
            }
            finally
            {
                // The temporary folder is removed even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TextBoxLoggerShowsTheLineAndWritesItToTheLogFile()
        {
            string publicDir = Path.Combine(Path.GetTempPath(), "uw-public-" + Guid.NewGuid().ToString("N"));
            // PUBLIC is pointed at a fresh temporary folder before InitPath, so the log is written
            // where the test can find it.
            System.Environment.SetEnvironmentVariable("PUBLIC", publicDir);
            TextBoxLogger.InitPath("UWTest");
            using (var box = new RichTextBox())
            {
                box.AppendText(true, "device connected", TextBoxLogger.GetLogColor(LogLevel.Error));
                Assert.Contains("device connected", box.Text);
            }
            string logFolder = General.GetLogFolder("UWTest");
            // If the expected log folder does not exist, every .log file under the temporary
            // public folder is searched instead. Assert.Single then requires exactly one.
            string[] logs = Directory.Exists(logFolder) ? Directory.GetFiles(logFolder) : Directory.GetFiles(publicDir, "*.log", SearchOption.AllDirectories);
            Assert.Contains("device connected", File.ReadAllText(Assert.Single(logs)));
            // Error-level lines are shown in ALT_RED.
            Assert.Equal(GARRALIA.SharedClasses.Style.Colors.ALT_RED, TextBoxLogger.GetLogColor(LogLevel.Error));
        }
    }
}
