/*
 * Supplies a fixed table of sensor configurations and answers whether a hardware id is active.
 * GetSensorsParametersList builds the whole table anew on each call from hard-coded rows, so each
 * caller gets its own list and objects, and changes made by one caller are not seen by another.
 * SensorIsActive calls it and looks up the first row whose hardware id matches. No state is kept
 * between calls and no call order is required. Ids are held as hex-style strings, so matching them
 * is a text comparison, not a numeric one.
 */
using System.Collections.Generic;

namespace UltraWave_Suite.Sensor
{
    public class SensorsParameters340BusinessLogic
    {
        /// <summary>
        /// Returns 51 rows in the order of the Add calls below. A hardware id can appear on several
        /// rows, one for each software type code, while each SoftId string occurs only once.
        /// Because the list is rebuilt on each call, repeated lookups rebuild all 51 rows each
        /// time.
        /// </summary>
        public static List<SensorsParameters340> GetSensorsParametersList()
        {
            List<SensorsParameters340> sp340Liste = new List<SensorsParameters340>();

            // Each row sets its fields through an object initializer. Fields left out keep the
            // defaults of SensorsParameters340, so Active is true unless a row sets it.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x26", SoftId = "0x0311", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "ParaDish2(Ht-32k)" });
            // Apart from SoftId, SoftIdType, Mixer and ConfigName, this row repeats the one above.
            // The same holds for every SoftIdType 4 row against the SoftIdType 1 row of its
            // hardware id, and every SoftIdType 4 row sets Mixer to 0.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x26", SoftId = "0x0211", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "ParaDish2(HtTF-32k)" });  
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x27", SoftId = "0x0320", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "FlexID2(Ht-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x27", SoftId = "0x0220", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "FlexID2(HtTF-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x28", SoftId = "0x0325", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "FlexID3(Ht-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x28", SoftId = "0x0225", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "FlexID3(HtTF-32k)" });
            // The RS2NL, RS2T and LUBEsense1 groups use RawFilter 325, where the rows above use
            // 326. Each of these groups has four rows, SoftIdType 1 to 4, whose SoftIds start
            // 0x03, 0x04, 0x05 and 0x02 and share the same last two digits, for example 0x0314,
            // 0x0414, 0x0514 and 0x0214.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3A", SoftId = "0x0314", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2NL100(Ht-32k)" });
            // The 32000 * 4 and 32000 * 8 rows shorten MaxRecordTime in step, so SampleRate times
            // MaxRecordTime is 19,200,000 on every row that has a rate. For example, 32000 × 600,
            // 128000 × 150 and 256000 × 75 all give that figure, and so do the 64000 × 300 rows
            // further down.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3A", SoftId = "0x0414", SoftIdType = 2, SampleRate = 32000 * 4, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 150, FilterDisplay = 325, ConfigName = "RS2NL100(focUS-128k)" });
            // SoftIdType 2 and 3 rows are the only ones whose FilterDisplay differs from Filter.
            // On those rows FilterDisplay takes the RawFilter value 325 instead of 223.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3A", SoftId = "0x0514", SoftIdType = 3, SampleRate = 32000 * 8, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 75, FilterDisplay = 325, ConfigName = "RS2NL100(focUS-256k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3A", SoftId = "0x0214", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2NL100(HtTF-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3C", SoftId = "0x0315", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2NL300(Ht-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3C", SoftId = "0x0415", SoftIdType = 2, SampleRate = 32000 * 4, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 150, FilterDisplay = 325, ConfigName = "RS2NL300(focUS-128k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3C", SoftId = "0x0515", SoftIdType = 3, SampleRate = 32000 * 8, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 75, FilterDisplay = 325, ConfigName = "RS2NL300(focUS-256k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3C", SoftId = "0x0215", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2NL300(HtTF-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3D", SoftId = "0x0316", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2NL500(Ht-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3D", SoftId = "0x0416", SoftIdType = 2, SampleRate = 32000 * 4, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 150, FilterDisplay = 325, ConfigName = "RS2NL500(focUS-128k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3D", SoftId = "0x0516", SoftIdType = 3, SampleRate = 32000 * 8, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 75, FilterDisplay = 325, ConfigName = "RS2NL500(focUS-256k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3D", SoftId = "0x0216", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2NL500(HtTF-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3E", SoftId = "0x0317", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2NLC(Ht-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3E", SoftId = "0x0417", SoftIdType = 2, SampleRate = 32000 * 4, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 150, FilterDisplay = 325, ConfigName = "RS2NLC(focUS-128k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3E", SoftId = "0x0517", SoftIdType = 3, SampleRate = 32000 * 8, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 75, FilterDisplay = 325, ConfigName = "RS2NLC(focUS-256k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3E", SoftId = "0x0217", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2NLC(HtTF-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3B", SoftId = "0x0321", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2T(Ht-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3B", SoftId = "0x0421", SoftIdType = 2, SampleRate = 32000 * 4, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 150, FilterDisplay = 325, ConfigName = "RS2T(focUS-128k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3B", SoftId = "0x0521", SoftIdType = 3, SampleRate = 32000 * 8, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 75, FilterDisplay = 325, ConfigName = "RS2T(focUS-256k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3B", SoftId = "0x0221", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2T(HtTF-32k)" });
            // Active = false on these rows makes SensorIsActive report false for 0x3F. The rows
            // still stay in the returned list, so callers of GetSensorsParametersList that need
            // only active rows must check Active themselves.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3F", SoftId = "0x0322", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "LUBEsense1(Ht-32k)", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3F", SoftId = "0x0422", SoftIdType = 2, SampleRate = 32000 * 4, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 150, FilterDisplay = 325, ConfigName = "LUBEsense1(focUS-128k)", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3F", SoftId = "0x0522", SoftIdType = 3, SampleRate = 32000 * 8, Filter = 223, Mixer = 38800, RawFilter = 325, MaxRecordTime = 75, FilterDisplay = 325, ConfigName = "LUBEsense1(focUS-256k)", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x3F", SoftId = "0x0222", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 325, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "LUBEsense1(HtTF-32k)", Active = false });
            // This group uses Mixer 10400 and RawFilter 323, values that no other group in the
            // table uses.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x91", SoftId = "0x0312", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 10400, RawFilter = 323, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "TTB2(Ht-32k)", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x91", SoftId = "0x0212", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 323, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "TTB2(HtTF-32k)", Active = false });
            // Mixer and RawFilter stay null here even though SoftIdType is 1. Every other
            // SoftIdType 1 row sets both of them.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x92", SoftId = "0x0313", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = null, RawFilter = null, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "TTR2(RW-32k)", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x42", SoftId = "0x0323", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "AirSense(Ht-32k)", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x42", SoftId = "0x0223", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "AirSense(HtTF-32k)", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x50", SoftId = "0x0324", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "UltraSense(Ht-32k)", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x50", SoftId = "0x0224", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "UltraSense(HtTF-32k)", Active = false });
            // The rows from here through RS2A keep the default Active = true, so these hardware
            // ids report as active.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x60", SoftId = "0x0330", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "ExtUsAmp(Ht-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x60", SoftId = "0x0230", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "ExtUsAmp(HtTF-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x62", SoftId = "0x0332", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2A(Ht-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x62", SoftId = "0x0232", SoftIdType = 4, SampleRate = 32000, Filter = 223, Mixer = 0, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "RS2A(HtTF-32k)" });
            // SoftId "0x0000" here and "0x0201" on the next row do not follow the 0x03 prefix of
            // the other SoftIdType 1 rows. Each of these two hardware ids has only this one row,
            // and both are inactive.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x41", SoftId = "0x0000", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "TRProbe2", Active = false });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x0A", SoftId = "0x0201", SoftIdType = 1, SampleRate = 32000, Filter = 223, Mixer = 38800, RawFilter = 326, MaxRecordTime = 600, FilterDisplay = 223, ConfigName = "ExtUS1", Active = false });
            // The six 0x31 rows use SoftIdType 11 to 16. They alternate SampleRate 32000 and 64000
            // with MaxRecordTime 600 and 300. Mixer and RawFilter are null, and FilterDisplay
            // copies Filter, which goes 226, 224, 225 with each value used for two rows.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x31", SoftId = "0x0E01", SoftIdType = 11, SampleRate = 32000, Filter = 226, Mixer = null, RawFilter = null, MaxRecordTime = 600, FilterDisplay = 226, ConfigName = "Acc100(RW5.1k-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x31", SoftId = "0x0E02", SoftIdType = 12, SampleRate = 64000, Filter = 226, Mixer = null, RawFilter = null, MaxRecordTime = 300, FilterDisplay = 226, ConfigName = "Acc100(RW5.1k-64k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x31", SoftId = "0x0E04", SoftIdType = 13, SampleRate = 32000, Filter = 224, Mixer = null, RawFilter = null, MaxRecordTime = 600, FilterDisplay = 224, ConfigName = "Acc100(RW10.1k-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x31", SoftId = "0x0E05", SoftIdType = 14, SampleRate = 64000, Filter = 224, Mixer = null, RawFilter = null, MaxRecordTime = 300, FilterDisplay = 224, ConfigName = "Acc100(RW10.1k-64k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x31", SoftId = "0x0E06", SoftIdType = 15, SampleRate = 32000, Filter = 225, Mixer = null, RawFilter = null, MaxRecordTime = 600, FilterDisplay = 225, ConfigName = "Acc100(RW10.10k-32k)" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x31", SoftId = "0x0E07", SoftIdType = 16, SampleRate = 64000, Filter = 225, Mixer = null, RawFilter = null, MaxRecordTime = 300, FilterDisplay = 225, ConfigName = "Acc100(RW10.10k-64k)" });
            // These two rows leave every numeric setting null and share SoftIdType 5. Code that
            // reads SampleRate, Filter or MaxRecordTime from them gets null and must handle it.
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x22", SoftId = "0x0802", SoftIdType = 5, SampleRate = null, Filter = null, Mixer = null, RawFilter = null, MaxRecordTime = null, FilterDisplay = null, ConfigName = "RPM270" });
            sp340Liste.Add(new SensorsParameters340() { SensorHardId = "0x23", SoftId = "0x0903", SoftIdType = 5, SampleRate = null, Filter = null, Mixer = null, RawFilter = null, MaxRecordTime = null, FilterDisplay = null, ConfigName = "TEMP2" });

            // Nothing here keeps a reference to the returned list, so the caller owns it.
            return sp340Liste;
        }

        /// <summary>
        /// A null HardId matches no row, since every row sets SensorHardId, and so the method
        /// returns false. Each call rebuilds the full table before searching it in row order.
        /// </summary>
        public static bool SensorIsActive(string HardId)
        {
            // The == comparison is an exact ordinal match, so "0x3a" does not match "0x3A". With
            // no matching row, Find returns null and the method reports false.
            // Using the first match is enough, since all rows of one id share the same Active
            // value.
            return GetSensorsParametersList().Find(sp => sp.SensorHardId == HardId)?.Active == true;
        }
    }
}
