/*
 * Integration tests that save data through the program's business-logic classes and read it back
 * from the database that the shared ProgramDatabase fixture builds. The constructor picks the
 * fixture's "Works" database and a factory temperature sensor. The helpers NewPoint and Measure
 * build a measurement point under its own new area and store readings on it, and most tests start
 * from these. The tests cover area names, node images, reading aggregates, alarms and alarm
 * levels, sensor-based point types and names, survey lists, guid-keyed tree nodes and operators.
 * Program state lives in statics shared across the collection, and the survey-list test leaves
 * BLShared.CurrentDatabaseID set to Works.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SurveyList;
using UltraWave_Suite.SystemImage;
using Xunit;
using Sensor = UltraWave_Suite.Sensor.Sensor;
using TreeNode = UltraWave_Suite.Node.TreeNode;

namespace UltraWave.Tests
{
    /// <summary>
    /// xUnit gives every class in this collection the same ProgramDatabase instance and runs the
    /// collection's tests one at a time, so each test sees the state earlier tests left.
    /// </summary>
    [Collection(ProgramDatabase.Collection)]
    public class MembersTests
    {
        private readonly ProgramDatabase m_Db;
        private readonly int m_DatabaseID;
        private readonly Sensor m_Thermometer;

        /// <summary>
        /// The database "Works" and a factory temperature sensor in the program's database.
        /// </summary>
        public MembersTests(ProgramDatabase db)
        {
            m_Db = db;
            // Made on first use and reused after that, so readings saved here stay out of the
            // Plant database.
            m_DatabaseID = db.Database("Works");
            // The first sensor of the temperature group in the factory data; every point and
            // reading in this class uses it.
            m_Thermometer = db.FactorySensor(SensorBusinessLogic.SensorGroups.Tempreture);
        }

        /// <summary>
        /// A measurement point on its own machine: the program allows one point per sensor under a parent.
        /// </summary>
        private MeasurementNode NewPoint(string name)
        {
            // Each call makes a fresh area named name + " machine", so two points never share a
            // parent even with the same sensor.
            return new NodeBusinessLogic().SaveAndRetrieveCategory(name, m_Db.NewArea(name + " machine", m_DatabaseID), m_Thermometer.SoftID, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Stores a temperature reading (°C, the default unit) through the program.
        /// </summary>
        private void Measure(MeasurementNode point, DateTime measured, double celsius)
        {
            TemperatureMeasurement reading = new TemperatureMeasurement();
            // CategoryID links the reading to the point whose logic saves it.
            reading.CategoryID = point.NodeID;
            reading.Sensor = m_Thermometer;
            reading.Operator = new OperatorBusinessLogic().RetrieveDefaultOperator();
            reading.MeasuredDateTime = measured;
            reading.MeasuredPrimeValue = celsius;
            // A failed save stops the test here instead of at a later read-back.
            Assert.True(new MeasurementBusinessLogic(point).SaveMeasurement(reading));
        }

        /// <summary>
        /// Builds a 4x4 PNG with one coloured pixel, so each colour gives different image bytes;
        /// the type is set before the image is saved with a node.
        /// </summary>
        private static SysImage Picture(Color color, ImageBusinessLogic.ImageTypes type)
        {
            using (Bitmap bitmap = new Bitmap(4, 4))
            using (MemoryStream png = new MemoryStream())
            {
                bitmap.SetPixel(1, 1, color);
                bitmap.Save(png, ImageFormat.Png);
                // ToArray copies the bytes out, so the image outlives the disposed stream and
                // bitmap.
                SysImage image = new SysImage(png.ToArray());
                image.ImageType = type;
                return image;
            }
        }

        /// <summary>
        /// The name cleanup drops letters beyond ASCII, also those above U+7FFF (here Korean), and the area is saved.
        /// </summary>
        [Fact]
        public void Area_NamedWithKoreanLetters_IsSavedWithoutThem()
        {
            int areaID = m_Db.NewArea("Pump \uD38C\uD504", m_DatabaseID);

            // The trailing space stays, so the cleanup removes the two letters but does not trim.
            Assert.Equal("Pump ", new NodeBusinessLogic().RetrieveTreeNode(areaID).NodeName);
        }

        [Fact]
        public void NodeImages_SavedWithAnArea_AreReadBackAndReplacedOnUpdate()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            SysImage icon = Picture(Color.Red, ImageBusinessLogic.ImageTypes.NodeImage);
            SysImage picture = Picture(Color.Blue, ImageBusinessLogic.ImageTypes.NavigationImage);
            // Value throws if SaveTreeNode returns no ID. The save writes IDs back into icon and
            // picture, which the asserts below read.
            int areaID = nodes.SaveTreeNode(m_DatabaseID, "Pumps", string.Empty, new List<SysImage> { icon }, picture).Value;

            TreeNode stored = new NodeBusinessLogic().RetrieveTreeNode(areaID);
            Assert.Equal(new int?[] { icon.ImageID }, stored.NodeIcons.Select(i => i.ImageID));
            Assert.Equal(picture.ImageID, stored.NavigationImage.ImageID);

            SysImage newIcon = Picture(Color.Green, ImageBusinessLogic.ImageTypes.NodeImage);
            // The icon list is replaced by a new one while the stored navigation image and node
            // order are passed back unchanged.
            Assert.True(nodes.UpdateTreeNode(stored.m_guid, areaID, m_DatabaseID, "Pumps", string.Empty,
                new List<SysImage> { newIcon }, stored.NavigationImage, stored.NodeOrder.Value));

            stored = new NodeBusinessLogic().RetrieveTreeNode(areaID);
            Assert.Equal(new int?[] { newIcon.ImageID }, stored.NodeIcons.Select(i => i.ImageID));
            // The navigation image keeps its first ID, so an update with the same image object
            // does not store a new one.
            Assert.Equal(picture.ImageID, stored.NavigationImage.ImageID);
        }

        [Fact]
        public void Measurements_SavedOnAPoint_GiveTheLastDateAndTheMaximum()
        {
            MeasurementNode point = NewPoint("Motor bearing");
            // Readings are saved out of date order (1 May, 3 May, 2 May) so that "last" must
            // follow measured time and not insertion order.
            Measure(point, new DateTime(2024, 5, 1, 8, 0, 0), 41.5);
            Measure(point, new DateTime(2024, 5, 3, 8, 0, 0), 47.25);
            Measure(point, new DateTime(2024, 5, 2, 8, 0, 0), 52.0);

            MeasurementBusinessLogic readings = new MeasurementBusinessLogic(point.NodeID.Value);
            // 3 May is the newest measured time even though it was saved second, and its value is
            // 47.25.
            Assert.Equal(new DateTime(2024, 5, 3, 8, 0, 0), readings.RetrieveLastMeasurementDateTime());
            Assert.Equal(47.25, readings.RetrieveLastMeasurement().MeasuredPrimeValue);
            // The two newest readings are 47.25 and 52; a count of 0 takes the oldest one.
            Assert.Equal(52.0, readings.RetrieveMaximumMeasurementValue(AlarmBusinessLogic.FieldsOnTrigger.Temperature, 2));
            Assert.Equal(41.5, readings.RetrieveMaximumMeasurementValue(AlarmBusinessLogic.FieldsOnTrigger.Temperature, 0));

            // A point with no readings gives DateTime.MinValue as its last date and null as its
            // maximum.
            MeasurementBusinessLogic empty = new MeasurementBusinessLogic(NewPoint("Unused").NodeID.Value);
            Assert.Equal(DateTime.MinValue, empty.RetrieveLastMeasurementDateTime());
            Assert.Null(empty.RetrieveMaximumMeasurementValue(AlarmBusinessLogic.FieldsOnTrigger.Temperature, 1));
        }

        [Fact]
        public void Alarm_SavedAndAttached_IsFoundAttachedAndRaisesThePointsLevel()
        {
            MeasurementNode point = NewPoint("Gearbox");
            AlarmBusinessLogic alarms = new AlarmBusinessLogic();

            Alarm alarm = new Alarm();
            alarm.AlarmName = "Gearbox hot";
            alarm.TriggerField = AlarmBusinessLogic.FieldsOnTrigger.Temperature;
            alarm.AlarmSensor = m_Thermometer;
            alarm.AbsoluteModeAlarm = new AbsoluteModeAlarm();
            // Two absolute levels: Warning from 60 and Danger from 80, each valid on one reading.
            foreach (var level in new[] { Tuple.Create(AlarmBusinessLogic.AlarmLevels.Warning, 60.0), Tuple.Create(AlarmBusinessLogic.AlarmLevels.Danger, 80.0) })
            {
                AbsoluteLevel absolute = new AbsoluteLevel();
                absolute.AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(level.Item1);
                absolute.ThresholdValue = level.Item2;
                absolute.ValidOn = AlarmBusinessLogic.ValidOn.One;
                alarm.AbsoluteModeAlarm.AbsoluteLevels.Add(absolute);
            }

            Alarm saved = alarms.SaveAndRetrieveAlarm(alarm);
            // Both thresholds read back in the order they were added.
            Assert.Equal(new double?[] { 60.0, 80.0 }, saved.AbsoluteModeAlarm.AbsoluteLevels.Select(l => l.ThresholdValue));
            Assert.False(alarms.IsAttached(saved.AlarmID.Value));

            Assert.True(alarms.AttachAlarm(point.NodeID.Value, saved.AlarmID.Value));
            // Attaching the same alarm again also returns true, and the lookup below still lists
            // it once.
            Assert.True(alarms.AttachAlarm(point.NodeID.Value, saved.AlarmID.Value));
            Assert.True(alarms.IsAttached(saved.AlarmID.Value));
            Assert.Equal(new int?[] { saved.AlarmID }, alarms.RetrieveAlarmsByCategoryID(point.NodeID.Value).Select(a => a.AlarmID));

            // 55 is below the 60 Warning threshold, so the point stays Normal.
            Measure(point, new DateTime(2024, 6, 1), 55.0);
            Assert.Equal("Normal", new NodeBusinessLogic().RetrieveCategory(point.NodeID.Value).AlarmLevel.LevelName);
            // 65 is at least 60 and below 80, so saving the reading raises the point's level to
            // Warning.
            Measure(point, new DateTime(2024, 6, 2), 65.0);
            Assert.Equal("Warning", new NodeBusinessLogic().RetrieveCategory(point.NodeID.Value).AlarmLevel.LevelName);
        }

        [Fact]
        public void HumidityAlarm_OnDryOrRelativeHumidity_IsShownUnderThatField()
        {
            Alarm alarm = new Alarm();
            alarm.AlarmName = "Store room";
            // A sensor built in memory is enough, because the display name is assembled from the
            // alarm, the sensor and the trigger field.
            alarm.AlarmSensor = new Sensor { SensorName = "HT1", SensorGroupType = SensorBusinessLogic.SensorGroups.Humidity_Temperature };

            alarm.TriggerField = AlarmBusinessLogic.FieldsOnTrigger.Dry;
            // Alarm name, sensor name and field text joined with backslashes; changing
            // TriggerField changes the last part.
            Assert.Equal("Store room\\HT1\\Dry Temperature", alarm.AlarmDisplayName);
            alarm.TriggerField = AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity;
            Assert.Equal("Store room\\HT1\\Relative Humidity", alarm.AlarmDisplayName);
        }

        [Fact]
        public void MeasurementPoint_AsConstructed_IsAStaticOrDynamicPointOfMeasureBySensor()
        {
            MeasurementNode basic = new MeasurementNode { CategoryDetail = new CategoryDetail { CategorySensor = m_Thermometer } };
            // Built through the constructor that takes another MeasurementNode, with an extended
            // ultrasound sensor on the inner node.
            MeasurementNode extended = new MeasurementNode(new MeasurementNode
            {
                CategoryDetail = new CategoryDetail { CategorySensor = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Ultrasound_Extended) }
            });

            // The temperature sensor gives a static point and the extended ultrasound sensor a
            // dynamic one.
            Assert.Equal(NodeBusinessLogic.TreeNodeTypes340.PointOfMeasureStatic, basic.GetTreeNodeType340());
            Assert.Equal(NodeBusinessLogic.TreeNodeTypes340.PointOfMeasureDynamic, extended.GetTreeNodeType340());
        }

        [Fact]
        public void NodeNamesUpdate_ForAnExtendedSensorNeitherHeterodynedNorRaw_NamesItsPointsAfterTheSensor()
        {
            // TTR2 (0x0313) is an extended ultrasound sensor outside the heterodyned and raw lists.
            Sensor ttr2 = new SensorBusinessLogic().RetrieveSensor("0x0313");
            // The point sits under its own new area and uses the TTR2 sensor, not the class's
            // thermometer.
            MeasurementNode point = new NodeBusinessLogic().SaveAndRetrieveCategory("Steam trap", m_Db.NewArea("Steam trap machine", m_DatabaseID), ttr2.SoftID, null, null, null, null, null, null, null, null);

            // The same sensor is passed as both arguments, and the update renames the points that
            // use it.
            Assert.True(new SensorDataAccess().UpdateMeasurementNodeNamesExtension_2012November16(ttr2, ttr2));

            Assert.Equal(ttr2.SensorName, new NodeBusinessLogic().RetrieveCategory(point.NodeID.Value).NodeName);
        }

        [Fact]
        public void SurveyList_SavedWithPoints_IsReadBackWithEachPointOnce()
        {
            MeasurementNode first = NewPoint("Inlet");
            MeasurementNode second = NewPoint("Outlet");
            // The static is set to Works before the survey-list logic is built and stays set for
            // later tests in the collection.
            BLShared.CurrentDatabaseID = m_DatabaseID;
            SurveyListBusinessLogic lists = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);

            SurveyList route = lists.SaveAndRetriveSurveyList("Monday round");
            // The first point is added once on its own and again in the list below, which also
            // holds the second point.
            Assert.True(lists.SaveSurveyListItem(route.SurverListID.Value, first.NodeID.Value, "Inlet"));
            Assert.True(lists.SaveSurveyListItemsForSurvey270(route.SurverListID.Value, new[] { second.NodeID.ToString(), first.NodeID.ToString() }));

            SurveyList stored = lists.RetriveEntireSurveyList().Single(l => l.SurverListID == route.SurverListID);
            Assert.Equal("Monday round", stored.SurverListName);
            // Each point appears once, first before second, even though the first was given twice.
            Assert.Equal(new int?[] { first.NodeID, second.NodeID }, stored.SurveyListItems.Select(i => i.TreeNodeID));
            Assert.Equal(new[] { "Inlet", "Outlet" }, stored.SurveyListItems.Select(i => i.TreeNodeName));
            // No duplicate items remain in the stored list.
            Assert.Empty(lists.CheckDupplicateItems(new List<SurveyList> { stored }));
        }

        [Fact]
        public void TreeNode_WithItsOwnGuidAndNoRowYet_IsStoredUnderThatGuid()
        {
            Guid uid = Guid.NewGuid();
            // No NodeID yet, so saving must insert a row rather than update one.
            TreeNode node = new TreeNode { NodeName = "Kept guid", ParentID = m_Db.NewArea("Kept guid machine", m_DatabaseID), NodeOrder = 0 };
            // The guid is set before the save, so the row must be stored under it.
            node.m_guid = uid;

            UltraWave_Suite.Persistency.DAL.PersistenceFacade.GetInstance.Set(node);

            // The cast makes both sides compare as boxed values. The node_id found by uid must
            // equal the NodeID that Set wrote back onto the node.
            Assert.Equal((object)node.NodeID, m_Db.Scalar("select node_id from {schema}.tbl_mast_nodes where uid=@p0", uid));
        }

        [Fact]
        public void Operator_SavedThenDeleted_IsGoneWithItsDatabaseLinks()
        {
            OperatorBusinessLogic operators = new OperatorBusinessLogic();
            // Database links are passed as ID strings; true means the operator and its links were
            // saved.
            Assert.True(operators.SaveOperator("Jane Smith", true, new List<string> { m_DatabaseID.ToString() }));

            Operator jane = operators.RetrieveOperator("Jane Smith");
            Assert.Equal(new int?[] { m_DatabaseID }, operators.RetrieveAttachedDatabases(jane.OperatorID.Value).Select(d => d.NodeID));
            // The operator views include the new operator by ID.
            Assert.Contains(operators.RetrieveOperatorViews(), v => v.OperatorID == jane.OperatorID);

            Assert.True(operators.DeleteOperator(jane.OperatorID.Value));
            Assert.Null(operators.RetrieveOperator("Jane Smith"));
            // Deleting the operator removes its database links too.
            Assert.Empty(operators.RetrieveAttachedDatabases(jane.OperatorID.Value));
            // The default operator survives, and Measure relies on it in the other tests.
            Assert.NotNull(operators.RetrieveDefaultOperator());
        }
    }
}
