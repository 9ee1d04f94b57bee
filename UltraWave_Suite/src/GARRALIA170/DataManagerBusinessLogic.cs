/*
 * Imports a tab-separated Data Manager export into the node tree inside a caller-supplied
 * transaction, reporting progress and the outcome to an import form. Import checks the column
 * count of the first data row and builds a branch node and a node for the current date under the
 * rescue node. It then walks each row, creating route, point and measurement-category nodes only
 * when their keys change from the previous row, and saves one measurement per row. CreateCategory
 * maps the sensor ID (and, for some sensors, the contact or MFL type) to a sensor code that names
 * the category, and CreateMeasurement stores a rounded value. Counts of new categories and
 * measurements build up in a shared counter that the Statistics property reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.GARRALIA170
{
    /// <summary>
    /// Business logic to manage the Data Manager Import.
    /// </summary>
    public class DataManagerBusinessLogic
    {
        /// <summary>
        /// Supplies the localized texts used by the Statistics property and the cancel and failure
        /// messages shown by Import.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Path of the export file, opened by Import with a StreamReader.
        /// </summary>
        private string DMDataFile;
        private ManualResetEvent m_EventStop;
        /// <summary>
        /// Signalled in Import's finally block on every exit path, so a thread waiting on it is
        /// released whether the import succeeds, is cancelled or fails.
        /// </summary>
        private ManualResetEvent m_EventStopped;
        /// <summary>
        /// Form that receives progress and outcome callbacks; its p_result flag is read on every
        /// loop pass, so clearing it stops the import between rows.
        /// </summary>
        private frmImportDMData m_form;
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Shared by CreateCategory and CreateMeasurement, which increment it, and by the
        /// Statistics property, which reads it.
        /// </summary>
        private Statistics _Counter = new Statistics();
        private string _OperationStatistics = string.Empty;
        /// <summary>
        /// Import needs this constructor, because it dereferences the form and the stopped event
        /// that only this overload sets.
        /// </summary>
        public DataManagerBusinessLogic(string fileName, frmImportDMData form, ManualResetEvent eventStop, ManualResetEvent eventStopped)
        {
            DMDataFile = fileName;
            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_form = form;
        }

        /// <summary>
        /// Leaves the file, form and events null, so instances built this way can call CreateNode,
        /// CreateCategory and CreateMeasurement but not Import.
        /// </summary>
        public DataManagerBusinessLogic()
        {
        }

        /// <summary>
        /// Rebuilt on every get: three resource texts, with each literal backslash-n sequence
        /// turned into a real newline, followed by the current category and measurement counts.
        /// </summary>
        public string Statistics
        {
            get
            {
                _OperationStatistics = _ResManager.GetString("String1", BLShared.CurrentUICulture).Replace("\\n", "\n");
                _OperationStatistics = (_OperationStatistics + _ResManager.GetString("String2", BLShared.CurrentUICulture).Replace("\\n", "\n") + _Counter.NewCategories.ToString());
                _OperationStatistics = (_OperationStatistics + _ResManager.GetString("String3", BLShared.CurrentUICulture).Replace("\\n", "\n") + _Counter.NewMeasurements.ToString());
                return _OperationStatistics;
            }
        }

        #region Methods

        /// <summary>
        /// Returns true only when every row was stored. Every failure is logged, sets the result to
        /// false and stops reading, and the form is told the outcome through its delegates before
        /// the stopped event is set.
        /// </summary>
        public bool Import(long fileSize, IDbTransaction Trans)
        {
            bool sucess = true;
            int posInFile = 0;

            string oldRouteID = "";
            string oldPointID = "";
            int oldSensorID = -1;
            string oldContactType = "";
            string oldMFLType = "";

            // Reset to true before reading, so a cancel is seen only when the form clears the flag
            // during this run.
            m_form.p_result = true;
            try
            {
                // fileSize / fileSize is 1 for any nonzero size, so the range tops out at 100. A
                // zero size throws here and ends in the catch below as a failed import.
                m_form.m_DelegateSetupProgressBar(0, (int)((fileSize / fileSize) * 100), 0);
                using (StreamReader reader = new StreamReader(DMDataFile))
                {
                    // The first line may be a header; its length still counts toward the progress
                    // position.
                    string trail = reader.ReadLine();

                    if (trail.Length == 0)
                    {
                        Log.Instance.LogMsg("DM data file is empty.", Log.Level.Error);
                        sucess = false;
                    }
                    else
                    {
                        posInFile = posInFile + trail.Length;
                        // A line holding "Route\t" at any index past the start is taken as the
                        // header, and the next line becomes the first data row.
                        if ((trail.IndexOf("Route\t") > 0))
                        {
                            trail = reader.ReadLine();
                        }
                        if (trail.Length == 0)
                        {
                            Log.Instance.LogMsg("DM data file has no measurements data.", Log.Level.Error);
                            sucess = false;
                        }
                    }

                    // Counts the tabs in the first data row only; that count fixes the column
                    // layout for every row.
                    int colCount = 0;
                    int pos = 0;
                    int posAnt = -1;
                    while (((sucess && m_form.p_result) 
                                && (pos >= 0)))
                    {
                        pos = trail.IndexOf('\t', (posAnt + 1));
                        if ((pos >= 0))
                            colCount++;
                        posAnt = pos;
                    }
                    // Each field read by getData must be followed by a tab. Without the MFL column
                    // a row needs nine fields (route, order, point, sensor, sensor name, date,
                    // time, contact type, value), so nine tabs; with it, ten.
                    if (colCount < 9)
                    {
                        Log.Instance.LogMsg("DM data file is not correct, not enough column.", Log.Level.Error);
                        sucess = false;
                    }

                    IDbTransaction useTrans = Trans;
                    // All imported data hangs under the rescue node: rescue node, then branch
                    // node, then date node, then routes.
                    int? parentOfRoutes = _NodeManager.RetrieveRescueNodeID();
                    int? actualSetNodeID = null;
                    int? actualDateNodeID = null;
                    int? actualRouteNodeID = null;
                    int? actualPointNodeID = null;
                    MeasurementNode actualCategoryID = null;

                    if (parentOfRoutes != null)
                    {
                        // A branch and a date node are created on each import; whether an existing
                        // node is reused depends on SaveTreeNodeAndRetrieveID.
                        actualSetNodeID = CreateNode(Base_Classes.BLShared.DMBranchNodeName, string.Empty, (int)parentOfRoutes, useTrans);
                        if (actualSetNodeID == null)
                        {
                            Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
                            sucess = false;
                        }
                        else
                        {
                            actualDateNodeID = CreateNode(string.Format(Base_Classes.BLShared.PCCulture, "{0:d}", System.DateTime.Now), string.Empty, (int)actualSetNodeID, useTrans);
                            if (actualDateNodeID == null)
                            {
                                Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
                                sucess = false;
                            }
                        }
                    }
                    else
                    {
                        Log.Instance.LogMsg("No structure actually loaded, could not import DM data file.", Log.Level.Error);
                        sucess = false;
                    }

                    bool readOK = true;;
                    string dataAux = "";
                    // Stops at end of file (ReadLine returns null), at the first blank line, on
                    // any failure, or when the form clears p_result.
                    while (((sucess && m_form.p_result) 
                                && ((trail != null) 
                                && (trail.Length > 0))))
                    {
                        // Counts characters without line terminators, so the progress ratio
                        // against the byte size of the file is only approximate.
                        posInFile = (posInFile + trail.Length);
                        // getData consumes fields left to right, so the reads below must stay in
                        // file column order.
                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read RouteID during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        string actualRouteID = dataAux;
                        // oldRouteID starts empty, so the first row always gets a route node when
                        // its ID is not empty. Later rows reuse the node while the ID repeats.
                        if ((actualRouteID != oldRouteID))
                        {
                            actualRouteNodeID = CreateNode(actualRouteID, actualRouteID, (int)actualDateNodeID, useTrans);
                            if (actualRouteNodeID == null)
                            {
                                Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
                                sucess = false;
                                break;
                            }
                        }

                        // The Order column is only checked for an integer value; a failed
                        // conversion ends the import.
                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read Order during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        try
                        {
                            int pointOrder = Convert.ToInt32(dataAux);
                        }
                        catch
                        {
                            Log.Instance.LogMsg("Problem to convert Order during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }

                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read PointID during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        string actualPointID = dataAux;
                        // Point nodes follow the same rule as routes: a new node when the ID
                        // differs from the previous row's, or when the route changed.
                        if ((actualPointID != oldPointID) || (actualRouteID != oldRouteID))
                        {
                            actualPointNodeID = CreateNode(actualPointID, actualPointID, (int)actualRouteNodeID, useTrans);
                            if (actualPointNodeID == null)
                            {
                                Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
                                sucess = false;
                                break;
                            }
                        }

                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read SensorID during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        int sensorID;
                        try
                        {
                            sensorID = Convert.ToInt32(dataAux);
                        }
                        catch
                        {
                            Log.Instance.LogMsg("Problem to convert SensorID during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }

                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read SensorName during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }

                        // Parsing with en-US makes the English month abbreviation produced below
                        // readable, whatever the machine culture is.
                        System.Globalization.CultureInfo theCulture = new System.Globalization.CultureInfo("en-US");

                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read Date during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        string dateAux = dataAux;
                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read Time during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        string timeAux = dataAux;
                        System.DateTime dateTimeMeas;
                        try
                        {
                            // The date is taken as month/day/year split on '/'. Fewer than three
                            // parts, non-numeric parts or an invalid month or day throw and land
                            // in the catch as a failed row.
                            char[] divider = new char[] { '/' };
                            string[] items = dateAux.Split(divider);
                            System.DateTime aux = new System.DateTime(Convert.ToInt32(items[2]), Convert.ToInt32(items[0]), Convert.ToInt32(items[1]));
                            // The date is rebuilt as day, abbreviated month name and year, then
                            // joined with the time text from the file and parsed into one
                            // DateTime.
                            dateAux = aux.ToString("dd/MMM/yyyy");
                            dateTimeMeas = Convert.ToDateTime(dateAux + " " + timeAux, theCulture);
                        }
                        catch (System.Exception e)
                        {
                            sucess = false;
                            Log.Instance.LogMsg("Problem to convert DateTime during import DM data file: " + e.Message, Log.Level.Error);
                            break;
                        }

                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read Contact Type during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        // A blank contact type is not checked here; it reaches CreateCategory,
                        // where sensor 22 maps it to its default code.
                        string contactType = dataAux;

                        string mflType = "";
                        if ((colCount == 10)) //para MFL existe essa indicação 
                        {
                            readOK = getData(ref trail, ref pos, ref dataAux);
                            if (!readOK)
                            {
                                Log.Instance.LogMsg("Problem to read MFL Type during import DM data file.", Log.Level.Error);
                                sucess = false;
                                break;
                            }
                            mflType = dataAux;
                        }

                        // A new category node is made whenever any key changes. For example, two
                        // rows with the same route and point but with sensor 22 and then 17 give
                        // two categories under one point node.
                        if (((((actualRouteID != oldRouteID)
                                    || ((actualPointID != oldPointID)
                                    || ((sensorID != oldSensorID)
                                    || ((contactType != oldContactType)
                                    || (mflType != oldMFLType)))))))) //significa que mudou o tipo de scanner, portanto tem que criar um novo nó de lugar de medição
                        {
                            actualCategoryID = CreateCategory(sensorID, contactType, mflType, (int)actualPointNodeID, useTrans);
                            if (actualCategoryID == null)
                            {
                                Log.Instance.LogMsg("Problem while measurement node creation during import DM data file.", Log.Level.Error);
                                sucess = false;
                                break;
                            }
                        }

                        // The previous-row keys are updated only after node creation has
                        // succeeded, so the next row compares against the nodes that actually
                        // exist.
                        oldRouteID = actualRouteID;
                        oldPointID = actualPointID;
                        oldSensorID = sensorID;
                        oldContactType = contactType;
                        oldMFLType = mflType;

                        readOK = getData(ref trail, ref pos, ref dataAux);
                        if (!readOK)
                        {
                            Log.Instance.LogMsg("Problem to read Measurement value during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        // The value is always read with '.' as the decimal separator, whatever the
                        // current culture, so "12.5" gives 12.5.
                        System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                        nfi.NumberDecimalSeparator = ".";
                        double measure = default(double);
                        try
                        {
                            measure = (double)Convert.ToDouble(dataAux, nfi);
                        }
                        catch
                        {
                            Log.Instance.LogMsg("Problem to convert measurement value during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }
                        // No transaction is passed for the measurement; it is saved through
                        // MeasurementBusinessLogic for the current category.
                        if ((!CreateMeasurement(measure, dateTimeMeas, (MeasurementNode)actualCategoryID, null)))
                        {
                            Log.Instance.LogMsg("Problem while measurement data creation during import DM data file.", Log.Level.Error);
                            sucess = false;
                            break;
                        }

                        float progress = ((float)posInFile / fileSize);
                        // For example, a position of 500 characters in a 2000-byte file sets the
                        // bar to 25.
                        m_form.m_DelegateUpdateProgressBar((int)(((float)posInFile / fileSize) * 100));

                        trail = reader.ReadLine();
                    } //while !reader.EndOfStream
                    // On success the bar is forced to 100. On failure p_result is cleared so the
                    // finally block reports an error rather than completion.
                    if (sucess)
                    {
                        m_form.m_DelegateUpdateProgressBar((int)((fileSize / fileSize) * 100));
                    }
                    else
                    {
                        m_form.p_result = false;
                    }
                }
            }
            catch (Exception e)
            {
                sucess = false;
                m_form.p_result = false;
                Log.Instance.LogMsg(e.Message, Log.Level.Error);
                Console.WriteLine("The file could not be read:");
                Console.WriteLine(e.Message);
            }
            finally
            {
                // Three outcomes: completed; cancelled with the String4 text when no error
                // occurred but p_result was cleared; otherwise failed with the String5 text.
                // Invoke runs each delegate on the form's UI thread.
                if(sucess && m_form.p_result)
                {
                    m_form.Invoke(m_form.m_DelegateProcessCompleted);
                }
                else if(sucess)
                {
                    m_form.Invoke(m_form.m_DelegateProcessCancelled, _ResManager.GetString("String4", BLShared.CurrentUICulture));
                }
                else
                {
                    m_form.Invoke(m_form.m_DelegateProcessCancelled, _ResManager.GetString("String5", BLShared.CurrentUICulture).Replace("\\n", "\n"));
                }
                m_EventStopped.Set();
            }

            return sucess;
        }

        /// <summary>
        /// Cuts the text before the first tab into value and removes it and the tab from buffer.
        /// For example, "R1\t5\t…" gives "R1" and leaves "5\t…". With no tab left it returns false
        /// and leaves buffer and value unchanged, and pos is set to -1.
        /// </summary>
        private bool getData(ref string buffer, ref int pos, ref string value)
        {
            bool sucess = true;
            pos = buffer.IndexOf('\t');
            if ((pos < 0))
            {
                sucess = false;
            }
            else
            {
                value = buffer.Substring(0, pos);
                buffer = buffer.Remove(0, (pos + 1));
            }

            return sucess;
        }

        #region adicionar um nó qualquer na arvore

        /// <summary>
        /// Thin wrapper over the node manager; returns the new node's ID, or null, which Import
        /// treats as a failure. Route and point nodes pass their ID as both names, while the branch
        /// and date nodes pass an empty second name.
        /// </summary>
        public int? CreateNode(string nodeName, string nodeName170, int parentID, IDbTransaction Trans)
        {
            return _NodeManager.SaveTreeNodeAndRetrieveID(parentID, nodeName, nodeName170, Trans);
        }

        #endregion

        #region adicionar um nó de medida dentro de um nó qualquer

        /// <summary>
        /// Maps the sensor ID to a sensor code, looks that sensor up to build the category name,
        /// then saves the category under the point node. An unlisted sensor ID leaves the code
        /// empty and returns null, which makes Import stop.
        /// </summary>
        public MeasurementNode CreateCategory(int sensorID, string contactType, string MFLType, int parentOfCategories, IDbTransaction Trans)
        {
            MeasurementNode actualCategoryID = null;

            string nameOfSensorGARRALIALimit400 = string.Empty;
            switch (sensorID)
            {
                case 22: //AT - Automatic
                    #region tratar ATs

                    // Each contact type is accepted either as a letter code or as a number;
                    // anything else, blank included, falls to the default code.
                    switch (contactType)
                    {
                        case "SM": case "23":
                            nameOfSensorGARRALIALimit400 = "0x0219";
                            break;
                        case "M": case "24":
                            nameOfSensorGARRALIALimit400 = "0x0229";
                            break;
                        case "US": case "25":
                            nameOfSensorGARRALIALimit400 = "0x0239";
                            break;
                        default:
                            nameOfSensorGARRALIALimit400 = "0x0209";
                            break;
                    }
                    #endregion
                    break;
                case 17: //MFL
                    #region tratar MFLs

                    // The labels are compared exactly, leading spaces included, so " LP5K" and
                    // "LP5K" are different values; any value not listed falls to the default code.
                    switch (MFLType)
                    {
                        case " LP5K": case "0":
                            nameOfSensorGARRALIALimit400 = "0x0A03";
                            break;
                        case "LP200": case "1":
                            nameOfSensorGARRALIALimit400 = "0x0A01";
                            break;
                        case " LP1K": case "7":
                            nameOfSensorGARRALIALimit400 = "0x0A02";
                            break;
                        case " HP25": case "2":
                            nameOfSensorGARRALIALimit400 = "0x0A04";
                            break;
                        case " HP1K": case "3":
                            nameOfSensorGARRALIALimit400 = "0x0A05";
                            break;
                        default:
                            nameOfSensorGARRALIALimit400 = "0x0A00";
                            break;
                    }
                    #endregion
                    break;
                case 0:
                    nameOfSensorGARRALIALimit400 = "0x020A";
                    break;
                case 5:
                    nameOfSensorGARRALIALimit400 = "0x020B";
                    break;
                case 6:
                    nameOfSensorGARRALIALimit400 = "0x0203";
                    break;
                case 7:
                    nameOfSensorGARRALIALimit400 = "0x0202";
                    break;
                case 8:
                    nameOfSensorGARRALIALimit400 = "0x0204";
                    break;
                case 9:
                    nameOfSensorGARRALIALimit400 = "0x0205";
                    break;
                case 10:
                    nameOfSensorGARRALIALimit400 = "0x0201";
                    break;

                case 18: //RPC
                    nameOfSensorGARRALIALimit400 = "0x0209";
                    break;
                case 19://C Scan
                    nameOfSensorGARRALIALimit400 = "0x0901";
                    break;
                case 20: // ACFM
                    nameOfSensorGARRALIALimit400 = "0x0601";
                    break;
                case 21: //UT bare
                    nameOfSensorGARRALIALimit400 = "0x0801";
                    break;
                case 23:
                    nameOfSensorGARRALIALimit400 = "0x0901";
                    break;
            }

            // A sensor is looked up only when some case above set a code.
            if ((nameOfSensorGARRALIALimit400 != string.Empty))
            {
                SensorBusinessLogic sensorManager = new SensorBusinessLogic();
                Sensor.Sensor sensor = sensorManager.RetrieveSensor(nameOfSensorGARRALIALimit400);
                string name = string.Empty;
                // Extended sensors get a dynamic suffix and stationary sensors a static one. An
                // extended sensor with neither dynamic flag set keeps an empty name; other
                // non-extended sensors keep the plain sensor name.
                if (sensor.IsExtended)
                {
                    if (sensor.IsDynamicHeterodyned)
                    {
                        name = sensor.SensorName + "(DY-Ht)";
                    }
                    else
                    {
                        if (sensor.IsDynamicRaw)
                        {
                            name = sensor.SensorName + "(DY-Rw)";
                        }
                    }
                }
                else if (sensor.SensorGroupType == Sensor.SensorGroupType.StationarySensor)
                {
                    if (sensor.IsStaticHeterodyned)
                    {
                        name = sensor.SensorName + "(ST-Ht)";
                    }
                    else
                    {
                        if (sensor.IsStaticRaw)
                        {
                            name = sensor.SensorName + "(ST-Rw)";
                        }
                        else
                        {
                            name = sensor.SensorName;
                        }
                    }
                }
                else
                {
                    name = sensor.SensorName;
                }
                // The sensor code is stored with the category together with the display name. The
                // counter goes up once per save call.
                actualCategoryID = _NodeManager.SaveCategoryAndRetrieve(name, parentOfCategories, nameOfSensorGARRALIALimit400, Trans);
                _Counter.NewCategories++;
            }
            return actualCategoryID;
        }

        #endregion

        #region adicionar um volume de medida dentro de um nó de medida

        /// <summary>
        /// Returns true and counts the measurement only when SaveMeasurement reports success.
        /// Import passes null for instSerial.
        /// </summary>
        public bool CreateMeasurement(double measure, System.DateTime dateTimeMeas, MeasurementNode parentOfMeasurements, int? instSerial)
        {
            bool sucess = false;

            MeasurementBusinessLogic mBLogic = new MeasurementBusinessLogic(parentOfMeasurements);
            // Rounds to one decimal place with the default midpoint-to-even rule, so 0.25 is
            // stored as 0.2.
            if (mBLogic.SaveMeasurement(dateTimeMeas, System.Math.Round(measure, 1), true, false, instSerial))
            {
                _Counter.NewMeasurements++;
                sucess = true;
            }

            return sucess;
        }

        #endregion

        #endregion
    }
}
