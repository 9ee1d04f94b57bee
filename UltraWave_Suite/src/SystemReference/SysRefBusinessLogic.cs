/*
 * Business layer for the system reference database. It forwards schema work and reference-data
 * reads and writes to one SysRefDataAccess instance. Most methods return true when the call
 * completes and rethrow any exception, so callers see true or an exception rather than false.
 * MovePublicSchema and RenameSchema are the exceptions: they log and return false when the data
 * layer reports failure. InitializeReferences creates the database objects first, then seeds FFT
 * points and window types from embedded XML resources and a fixed list of alarm colours.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UltraWave_Suite.Properties;
using System.IO;

namespace UltraWave_Suite.SystemReference
{
    public class SysRefBusinessLogic
    {
        /// <summary>
        /// Every method in this class goes through this one shared data access object.
        /// </summary>
        private SysRefDataAccess _DataAccess = new SysRefDataAccess();

        public bool InitializeDatabaseSchema()
        {
            try
            {
                this._DataAccess.CreateDatabaseSchema();

                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        public bool CleanDatabaseSchema(String SchemaName, bool CreateNew)
        {
            try
            {
                this._DataAccess.CleanDatabaseSchema(SchemaName, CreateNew);

                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Renames the "public" schema to SchemaToMove, then calls CleanDatabaseSchema on "public"
        /// with CreateNew set to true. The clean step runs only when the rename reports success. On
        /// failure the method logs, leaves "public" as it was and returns false.
        /// </summary>
        public bool MovePublicSchema(String SchemaToMove)
        {
            try
            {
                bool success = false;

                if (this._DataAccess.ReNameSchema("public", SchemaToMove))
                {
                    this._DataAccess.CleanDatabaseSchema("public", true);
                    success = true;
                }
                else
                {
                    Log.Instance.LogMsg("Move public schema to " + SchemaToMove + " failed.", Log.Level.Error);
                }

                return success;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Unlike MovePublicSchema, nothing is cleaned or recreated here. A false result from
        /// EditSchema is logged and passed back to the caller.
        /// </summary>
        public bool RenameSchema(String oldname, String newname)
        {
            try
            {
                bool success = false;

                if (this._DataAccess.EditSchema(oldname, newname))
                {
                    success = true;
                }
                else
                {
                    Log.Instance.LogMsg("Schema rename failed.", Log.Level.Error);
                }

                return success;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public bool IsSchemaNameExists(String schemaname)
        {
            try
            {
                return this._DataAccess.IsSchemaNameExists(schemaname);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        
        /// <summary>
        /// CreateDatabaseObjects runs before any of the reference data is saved. Each resource must
        /// deserialize as the serializer's list type; with XmlSerializer's default naming, the root
        /// element is ArrayOfFFTPoint or ArrayOfWindowType. A malformed resource throws, and the
        /// exception is rethrown after any saves that already ran.
        /// </summary>
        public bool InitializeReferences()
        {
            try
            {
                this._DataAccess.CreateDatabaseObjects();

                System.IO.Stream fs = null;

                List<FFTPoint> FFTPoints = new List<FFTPoint>();
                XmlSerializer serializer = new XmlSerializer(FFTPoints.GetType());
                fs = new MemoryStream(Resources.FFTPoints);
                FFTPoints = (List<FFTPoint>)serializer.Deserialize(fs);
                SaveFFTPoints(FFTPoints);

                List<WindowType> WindowTypes = new List<WindowType>();
                XmlSerializer serializer2 = new XmlSerializer(WindowTypes.GetType());
                fs = new MemoryStream(Resources.WindowTypes);
                WindowTypes = (List<WindowType>)serializer2.Deserialize(fs);
                SaveWindowTypes(WindowTypes);
                
                // Eight fixed colour names are saved in this order, from Black through White.
                List<string> AlarmColors = new List<string>();
                AlarmColors.Add("Black");
                AlarmColors.Add("Blue");
                AlarmColors.Add("Cyan");
                AlarmColors.Add("Green");
                AlarmColors.Add("Yellow");
                AlarmColors.Add("Orange");
                AlarmColors.Add("Red");
                AlarmColors.Add("White");

                this._DataAccess.SaveAlarmColors(AlarmColors);

                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public bool SaveFFTPoints(List<FFTPoint> FFTPoints) { return _DataAccess.SaveFFTPoints(FFTPoints); }

        public bool SaveWindowTypes(List<WindowType> WindowTypes) { return _DataAccess.SaveWindowTypes(WindowTypes); }

        public List<WindowType> RetrieveWindowTypes() { return _DataAccess.GetWindowTypes(); }

        public List<FFTPoint> RetrieveFFTPoints() { return _DataAccess.GetFFTPoints(); }

        /// <summary>
        /// Forwards the integer argument unchanged to GetFFTPoint.
        /// </summary>
        public FFTPoint RetrieveFFTPoint(int FFTPoints) { return _DataAccess.GetFFTPoint(FFTPoints); }
        
    }

}
