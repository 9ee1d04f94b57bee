/*
 * Wraps a GARRALIA170Communication link with the steps a caller needs to work the device: opening
 * and closing the port, setting up the measurement chain, reading RMS and temperature values from
 * the ADC, writing the clock registers and moving files to and from the device. Most command
 * methods first unlock the link if its lock state is not Unlocked, and Close locks it again before
 * it shuts the port, so a session runs Open, then any number of commands, then Close.
 * SetupAutoChain reads one band's calibration block from EEPROM and keeps it in a shared field.
 * ReadSingleRMSValue then checks each raw ADC reading against that block's limits before it turns
 * the reading into a level value. Transfer progress and completion reach the caller through
 * delegates stored on the communication object, and a generated resource class at the end gives
 * lazy static access to the same string table that the controller reads through its own
 * ResourceManager.
 */
using System;
using System.Collections.Specialized;
using System.Threading;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.GARRALIA170.Packet;

namespace UltraWave_Suite.GARRALIA170
{
    /// <summary>
    /// Keeps one communication object for its whole life and never replaces it, so port, lock and
    /// transfer state all live on the link and are only read back through the pass-through
    /// properties below.
    /// </summary>
    class GARRALIA170Controller
    {
        private GARRALIA170Communication m_garralia170;
        /// <summary>
        /// Holds the calibration that ReadSingleRMSValue checks against. Until SetupAutoChain runs,
        /// this is the default instance made in the constructor.
        /// </summary>
        private GARRALIA170BandCompensation bandCompensation;

        /// <summary>
        /// When greater than zero, an out-of-range ADC reading also shows a message box, in
        /// addition to the verbose log entry.
        /// </summary>
        private Int32 m_debug;
        /// <summary>
        /// Holds the last amplification and channel sent by either setup method. The
        /// p_amplification and p_channel setters change only these cached values and send nothing
        /// to the device.
        /// </summary>
        private Int32 m_amplification;
        private Int32 m_channel;

        /// <summary>
        /// This is looked up with BLShared.CurrentUICulture rather than the culture of the
        /// generated GARRALIA170Strings class.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = 
            new System.Resources.ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// No port is opened here; that happens only in Open.
        /// </summary>
        public GARRALIA170Controller()
        {
            m_garralia170 = new GARRALIA170Communication();
            bandCompensation = new GARRALIA170BandCompensation();
        }

        /// <summary>
        /// The port name is passed on unchanged, and nothing here catches an exception from
        /// OpenPort, so any such exception reaches the caller.
        /// </summary>
        public void Open( String port )
        {
            m_garralia170.OpenPort( port );
        }

        /// <summary>
        /// Does nothing when the port is not Opened. Otherwise an unlocked device is locked before
        /// the port closes, so the next session starts locked and the command methods unlock it
        /// again when needed.
        /// </summary>
        public void Close()
        {
            if( m_garralia170.p_PortState == GARRALIA170Communication.PortState.Opened )
            {
                if( m_garralia170.p_LockState == GARRALIA170Communication.LockState.Unlocked )
                {
                    m_garralia170.Lock();
                }

                m_garralia170.ClosePort();
            }
        }

        /// <summary>
        /// Unlocks when needed and then sends the value. Unlike the setup methods, it does not
        /// update m_amplification, so p_amplification keeps the value from the last setup.
        /// </summary>
        public void SetAmplification(Int32 value)
        {
            if (m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked)
            {
                m_garralia170.Unlock();
            }

            m_garralia170.SetAmplification(value);
        }

        /// <summary>
        /// Switches the source to External without changing m_channel, which keeps the value from
        /// the last setup method.
        /// </summary>
        public void SetExternalSensor()
        {
            if (m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked)
            {
                m_garralia170.Unlock();
            }

            m_garralia170.SetSensorSource(SourceType.External);
        }

        /// <summary>
        /// ReadSingleRMSValue reads ADC channel 4 through this helper and ReadTemperature reads
        /// channel 5, each after unlocking when needed.
        /// </summary>
        private Int32 ReadADCValue(Int32 channel)
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            return m_garralia170.ReadADC(channel);
        }

        /// <summary>
        /// Result of one or more RMS reads. The Voltage fields hold the level computed by
        /// ReadSingleRMSValue and the Value fields hold the raw ADC counts; after a single read,
        /// min, max and avg all hold the same number.
        /// </summary>
        public struct RMSMeasurement
        {
            public float maxVoltage;
            public float avgVoltage;
            public float minVoltage;
            public Int32 maxValue;
            public Int32 avgValue;
            public Int32 minValue;
        }

        /// <summary>
        /// Sets up the chain from the device's own calibration: it reads the band block for
        /// channel, stores it as the active limits, and sets potentiometer 1 from the gain entry
        /// that matches amplification. It then sets potentiometers 3 and 4 from RmsGain and
        /// RmsZero, followed by amplification, source and mixer. It always returns 0, so failures
        /// surface only as exceptions from the link.
        /// </summary>
        public Byte SetupAutoChain(Int32 channel, Int32 amplification)
        {
            if (m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked)
            {
                m_garralia170.Unlock();
            }

            // The block is read into a temporary first, so bandCompensation changes only after all
            // fourteen EEPROM reads have returned; if one throws, the previous limits stay in
            // force.
            GARRALIA170BandCompensation tmpBC = new GARRALIA170BandCompensation();
            ReadBandCompensation(ref tmpBC, channel);
            bandCompensation = tmpBC;

            // Only the eight values 10 to 80, in steps of ten, select a gain entry; for example,
            // 40 writes Gain40 to potentiometer 1. Any other value leaves potentiometer 1 as it
            // was, but it is still sent by SetAmplification below.
            switch (amplification)
            {
                case 10:
                    m_garralia170.SetPotentiometer(1, tmpBC.Gain10);
                    break;

                case 20:
                    m_garralia170.SetPotentiometer(1, tmpBC.Gain20);
                    break;

                case 30:
                    m_garralia170.SetPotentiometer(1, tmpBC.Gain30);
                    break;

                case 40:
                    m_garralia170.SetPotentiometer(1, tmpBC.Gain40);
                    break;

                case 50:
                    m_garralia170.SetPotentiometer(1, tmpBC.Gain50);
                    break;

                case 60:
                    m_garralia170.SetPotentiometer(1, tmpBC.Gain60);
                    break;

                case 70:
                    m_garralia170.SetPotentiometer(1, tmpBC.Gain70);
                    break;

                case 80:
                    m_garralia170.SetPotentiometer(1, tmpBC.Gain80);
                    break;
            }

            // Potentiometer 2 is not written on this path, whereas SetupChain sets all four.
            m_garralia170.SetPotentiometer(3, tmpBC.RmsGain);
            m_garralia170.SetPotentiometer(4, tmpBC.RmsZero);
            m_garralia170.SetAmplification(amplification);
            m_amplification = amplification;

            // Channel 1 selects the external sensor, and every other number, including 0 and
            // negatives, selects the internal one. The same channel number also chose the EEPROM
            // block read above.
            if (channel == 1)
            {
                m_garralia170.SetSensorSource(SourceType.External);
                m_channel = channel;
            }
            else
            {
                m_garralia170.SetSensorSource(SourceType.Internal);
                m_channel = channel;
            }

            m_garralia170.SetMixer(1);

            return 0;
        }

        /// <summary>
        /// Manual counterpart of SetupAutoChain: the caller supplies all four potentiometer values
        /// and no EEPROM calibration is read, so bandCompensation and the limits used by
        /// ReadSingleRMSValue stay as they were. Amplification is sent before the potentiometers
        /// here, whereas SetupAutoChain sends it after them. It always returns 0.
        /// </summary>
        public Byte SetupChain( Int32 channel, 
                                Int32 amp, 
                                Int32 pot1, 
                                Int32 pot2, 
                                Int32 pot3, 
                                Int32 pot4)
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            m_garralia170.SetAmplification(amp);
            m_amplification = amp;

            m_garralia170.SetPotentiometer(1, pot1);
            m_garralia170.SetPotentiometer(2, pot2);
            m_garralia170.SetPotentiometer(3, pot3);
            m_garralia170.SetPotentiometer(4, pot4);

            if( channel == 1 )
            {
                m_garralia170.SetSensorSource( SourceType.External );
                m_channel = channel;
            }
            else
            {
                m_garralia170.SetSensorSource( SourceType.Internal );
                m_channel = channel;
            }

            m_garralia170.SetMixer( 1 );

            return 0;
        }

        /// <summary>
        /// Reads one band's 14-byte calibration block through ReadEeprom(2, address) after
        /// selecting I2C bus 1. Bytes 0 and 1 hold RmsZero and RmsGain, bytes 2-3 and 4-5 hold
        /// LevelUnder and LevelOver with the high byte first, and bytes 6 to 13 hold Gain10 to
        /// Gain80 in order.
        /// </summary>
        private void ReadBandCompensation( ref GARRALIA170BandCompensation bc, Int32 band )
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            // The bus is selected before the first read, and all fourteen reads below rely on it.
            m_garralia170.SetI2CBus(1);

            // Each band owns 14 consecutive addresses, so band n starts at n * 14; band 2, for
            // example, covers addresses 28 to 41. The band number is not range-checked, and the
            // offset goes to ReadEeprom as it is.
            Int32 offset = band * 14;

            bc.RmsZero   =  m_garralia170.ReadEeprom(2, (offset));
            bc.RmsGain   =  m_garralia170.ReadEeprom(2, (offset + 1));
            bc.LevelUnder = m_garralia170.ReadEeprom(2, (offset + 2));
            // Shift binds more tightly than OR, so this computes (high << 8) | low: bytes 0x01
            // then 0x2C give 0x012C, which is 300.
            bc.LevelUnder = bc.LevelUnder << 8 | m_garralia170.ReadEeprom(2, (offset + 3));
            bc.LevelOver =  m_garralia170.ReadEeprom(2, (offset + 4));
            bc.LevelOver =  bc.LevelOver << 8 | m_garralia170.ReadEeprom(2, (offset + 5));
            bc.Gain10 =     m_garralia170.ReadEeprom(2, (offset + 6));
            bc.Gain20 =     m_garralia170.ReadEeprom(2, (offset + 7));
            bc.Gain30 =     m_garralia170.ReadEeprom(2, (offset + 8));
            bc.Gain40 =     m_garralia170.ReadEeprom(2, (offset + 9));
            bc.Gain50 =     m_garralia170.ReadEeprom(2, (offset + 10));
            bc.Gain60 =     m_garralia170.ReadEeprom(2, (offset + 11));
            bc.Gain70 =     m_garralia170.ReadEeprom(2, (offset + 12));
            bc.Gain80 =     m_garralia170.ReadEeprom(2, (offset + 13));

            Log.Instance.LogMsg(String.Format("Read GARRALIA170BandCompensation {0} for band {1}", bc.ToString(), band), Log.Level.Verbose);
        }

        /// <summary>
        /// Calls ReadSingleRMSValue loop times and reduces the samples to minimum, maximum and
        /// mean. loop must be at least 1: with 0 the arrays are empty and Min throws
        /// InvalidOperationException, and a negative value fails when the arrays are created. rms
        /// is written only after every read has succeeded, so an exception leaves the caller's
        /// struct as it was.
        /// </summary>
        public void ReadLoopRMSValue(ref RMSMeasurement rms, Int32 channel, Int32 amplification, Int32 loop)
        {
            float[] voltageValues = new float[loop];
            Int32[] adcValues = new int[loop];

            for(int i = 0; i < loop; i++)
            {
                ReadSingleRMSValue(channel, amplification, ref voltageValues[i], ref adcValues[i]);
            }

            Log.Instance.LogMsg(String.Format("Looped measurements Average {2} - Min {0}dB - Max {1}dB",
                voltageValues.Min(),
                voltageValues.Max(),
                voltageValues.Average()), Log.Level.Verbose);

            Log.Instance.LogMsg(String.Format("Looped ADC measurements Average {2} - Min {0}dB - Max {1}dB",
                adcValues.Min(),
                adcValues.Max(),
                adcValues.Average()), Log.Level.Verbose);

            rms.minVoltage = voltageValues.Min();
            rms.maxVoltage = voltageValues.Max();
            rms.avgVoltage = voltageValues.Average();
            rms.minValue = adcValues.Min();
            rms.maxValue = adcValues.Max();
            // The mean of the counts is truncated toward zero: samples 10, 11 and 11 average 10.67
            // and store 10.
            rms.avgValue = (Int32)adcValues.Average();
        }

        /// <summary>
        /// Copies one read into all three statistic slots, so callers can treat single and looped
        /// results the same way.
        /// </summary>
        public void ReadRMSValue(ref RMSMeasurement rms, Int32 channel, Int32 amplification)
        {
            float voltage = 0;
            Int32 adcValue = 0;
            ReadSingleRMSValue(channel, amplification, ref voltage, ref adcValue);

            rms.minVoltage = voltage;
            rms.maxVoltage = voltage;
            rms.avgVoltage = voltage;

            rms.minValue = adcValue;
            rms.maxValue = adcValue;
            rms.avgValue = adcValue;
        }

        /// <summary>
        /// Turns one raw reading from ADC channel 4 into a level value. The raw count is handed
        /// back in value before any check. The limit checks only log and, in debug, show a message;
        /// they never stop the conversion, so an out-of-range count still produces a result.
        /// </summary>
        public void ReadSingleRMSValue(Int32 channel, Int32 amplification, ref float voltage, ref Int32 value)
        {
            Int32 rms = ReadADCValue(4);
            value = rms;

            // The limits come from the last SetupAutoChain call. After SetupChain only, or before
            // any setup, they are whatever the constructor's default GARRALIA170BandCompensation
            // holds.
            if (rms > bandCompensation.LevelOver)
            {
                Log.Instance.LogMsg(String.Format("ADC value {0} 0x{0:X} higher than LevelOver parameter {1}", rms, bandCompensation.LevelOver), Log.Level.Verbose);

                if (m_debug > 0)
                {
                    MessageBox.Show(
                        string.Format(_ResManager.GetString("String64", BLShared.CurrentUICulture), rms, bandCompensation.LevelOver));
                }
            }

            // The two checks are independent, so if LevelUnder is above LevelOver, one count can
            // trigger both.
            if (rms < bandCompensation.LevelUnder)
            {
                Log.Instance.LogMsg(String.Format("ADC value {0} 0x{0:X} higher than LevelUnder parameter {1}", rms, bandCompensation.LevelUnder), Log.Level.Verbose);

                if (m_debug > 0)
                {
                    MessageBox.Show(
                        string.Format(_ResManager.GetString("String65", BLShared.CurrentUICulture), rms, bandCompensation.LevelUnder));
                }
            }

            // This works out to 100 - (4.8828125 * count + 0.5 - 2500) / 60 - amplification, so
            // the result drops by about 0.081 for each ADC count. At amplification 40, a count of
            // 512 gives about 59.99 and a count of 0 gives about 101.66.
            double maxRange = 2500;
            double currentResInDB = ((4.8828125 * rms) + .5);
            double mult = (maxRange - currentResInDB) / -60;
            double res = (100.0 - mult) - amplification;

            Log.Instance.LogMsg(String.Format("result {0:.00}", res), Log.Level.Verbose);

            voltage = (float)res;
        }

        /// <summary>
        /// Divides the raw count from ADC channel 5 by ten in double, so a count of 253 returns
        /// 25.3 and keeps its tenth.
        /// </summary>
        public float ReadTemperature()
        {
            return (float)(ReadADCValue(5) / 10.0);
        }

        /// <summary>
        /// Sends the value without the unlock step that the setup methods perform, so it depends on
        /// the lock state left by an earlier call.
        /// </summary>
        public void SetPotmeter( Int32 pot, Int32 value )
        {
            m_garralia170.SetPotentiometer( pot, value );
        }

        /// <summary>
        /// Also sends the value without the unlock step.
        /// </summary>
        public void SetMixer( Int32 bandNr )
        {
            m_garralia170.SetMixer( bandNr );
        }

        /// <summary>
        /// Read-only view of the link's transfer state, for polling while a Download or Upload is
        /// running.
        /// </summary>
        public GARRALIA170Communication.TransferState p_TransferState
        {
            get
            {
                return m_garralia170.p_TransferState;
            }
        }

        /// <summary>
        /// Starts a download with no file name and no device-type check; the overload below adds
        /// both.
        /// </summary>
        public void DownloadFile()
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            m_garralia170.Download();
        }

        /// <summary>
        /// A null deviceType skips the check. Otherwise, the type reported by ReadSystemInfo must
        /// contain deviceType as a case-sensitive substring. On a mismatch, the error is logged and
        /// an Exception carrying the localized String66 text plus deviceType is thrown before
        /// Download is called.
        /// </summary>
        public void DownloadFile(String fileName, String deviceType)
        {
            if (m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked)
            {
                m_garralia170.Unlock();
            }

            if (deviceType != null)
            {
                if (ReadSystemInfo().p_DeviceType.Contains(deviceType))
                {
                    m_garralia170.Download(fileName);
                }
                else
                {
                    Log.Instance.LogMsg("Device type does not match. A GARRALIA " + deviceType + "was expected.", Log.Level.Error);
                    throw new Exception(_ResManager.GetString("String66", BLShared.CurrentUICulture) + deviceType);
                }
            }
            else
            {
                m_garralia170.Download(fileName);
            }
        }

        /// <summary>
        /// The file is read before the device is erased, so a file that can't be opened leaves the
        /// device as it was.
        /// </summary>
        private void UploadFile(String fileName)
        {
            // Unlocks when needed, then reads the whole file into memory before Erase runs, and
            // finally uploads the bytes along with the file name.
            if (m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked)
            {
                m_garralia170.Unlock();
            }

            Byte[] buffer = StreamFile(fileName);
            m_garralia170.Erase();

            m_garralia170.Upload(buffer, fileName);
        }

        /// <summary>
        /// Uses the same device-type check as DownloadFile(fileName, deviceType), but a match leads
        /// to the read, erase and upload sequence, so a mismatch leaves the device unerased.
        /// </summary>
        public void UploadFile( String fileName, String deviceType )
        {
            if (m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked)
            {
                m_garralia170.Unlock();
            }

            if (deviceType != null)
            {
                if (ReadSystemInfo().p_DeviceType.Contains(deviceType))
                {
                    UploadFile(fileName);
                }
                else
                {
                    Log.Instance.LogMsg("Device type does not match. A GARRALIA " + deviceType + "was expected.", Log.Level.Error);
                    throw new Exception(_ResManager.GetString("String66", BLShared.CurrentUICulture) + deviceType);
                }
            }
            else
            {
                UploadFile(fileName);
            }
        }

        /// <summary>
        /// Reads the whole file into one array sized from the stream length. FileMode.Open throws
        /// FileNotFoundException for a missing file, and this happens before UploadFile calls
        /// Erase.
        /// </summary>
        private Byte[] StreamFile(String filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Byte[] content = new Byte[fs.Length];
            fs.Read(content, 0, Convert.ToInt32(fs.Length));
            fs.Close();

            return content;
        }

        public void CancelTransfer()
        {
            m_garralia170.CancelTransfer();
        }

        public StringCollection AvailableSystemPorts
        {
            get
            {
                return m_garralia170.AvailableSystemPorts;
            }
        }

        public Int32 ReadSernum()
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            return m_garralia170.ReadSernum();
        }

        /// <summary>
        /// Erases the device directly, without the file read that UploadFile does first.
        /// </summary>
        public void Erase()
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            m_garralia170.Erase();
        }

        /// <summary>
        /// The device-type checks in DownloadFile and UploadFile also call this and read
        /// p_DeviceType from its reply.
        /// </summary>
        public GARRALIA170SystemReply ReadSystemInfo()
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            return m_garralia170.ReadSystemInfo();
        }

        /// <summary>
        /// Writes one clock register by its address; SetClockReg(DateTime) maps the date parts onto
        /// addresses 0 to 6.
        /// </summary>
        public void SetClockReg( Int32 clockRegAddr , Int32 value )
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            m_garralia170.SetClockReg( clockRegAddr , value );
        }

        /// <summary>
        /// Splits newDateTime into six register writes, year first and seconds last: address 6 gets
        /// the year minus 1985, then 5 gets the month, 4 the day, 2 the hour, 1 the minute and 0
        /// the second. For 2024-03-15 14:05:09 the values are 39, 3, 15, 14, 5 and 9. Address 3 is
        /// not written, and each write unlocks when needed through the other overload.
        /// </summary>
        public void SetClockReg(DateTime newDateTime)
        {
            Int32 year = (UInt16)newDateTime.Year;
            Int32 month = (UInt16)newDateTime.Month;
            Int32 day = (UInt16)newDateTime.Day;
            Int32 hour = (UInt16)newDateTime.Hour;

            if(newDateTime.ToString().Contains("PM") && newDateTime.Hour < 12)
            {
                hour += 12;
            }

            Int32 minute = (UInt16)newDateTime.Minute;
            Int32 second = (UInt16)newDateTime.Second;

            SetClockReg(6, year - 1985);
            SetClockReg(5, month);
            SetClockReg(4, day);
            SetClockReg(2, hour);
            SetClockReg(1, minute);
            SetClockReg(0, second);
        }

        /// <summary>
        /// Returns the raw register value; nothing here converts it back into date parts.
        /// </summary>
        public Int32 GetClockReg( Int32 clockRegAddr )
        {
            if( m_garralia170.p_LockState != GARRALIA170Communication.LockState.Unlocked )
            {
                m_garralia170.Unlock();
            }

            return m_garralia170.GetClockReg( clockRegAddr );
        }

        /// <summary>
        /// This delegate and the two after it are stored on the link, not on the controller.
        /// Setting one here and reading it from the link gives the same delegate.
        /// </summary>
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar
        {
            get
            {
                return m_garralia170.m_DelegateUpdateProgressBar;
            }
            set
            {
                m_garralia170.m_DelegateUpdateProgressBar = value;
            }
        }

        public DelegateSetupProgressBarSync170 m_DelegateSetupProgressBar
        {
            get
            {
                return m_garralia170.m_DelegateSetupProgressBar;
            }
            set
            {
                m_garralia170.m_DelegateSetupProgressBar = value;
            }
        }

        public DelegateTransferCompleted m_DelegateTransferCompleted
        {
            get
            {
                return m_garralia170.m_DelegateTransferCompleted;
            }
            set
            {
                m_garralia170.m_DelegateTransferCompleted = value;
            }
        }

        /// <summary>
        /// Setting this property sends nothing to the device; only SetupChain and SetupAutoChain
        /// both send the value and store it.
        /// </summary>
        public Int32 p_amplification
        {
            get
            {
                return m_amplification;
            }
            set
            {
                m_amplification = value;
            }
        }

        public Int32 p_channel
        {
            get
            {
                return m_channel;
            }
            set
            {
                m_channel = value;
            }
        }

        public String p_TransferMsg
        {
            get
            {
                return m_garralia170.p_TransferMsg;
            }
        }

        /// <summary>
        /// Close checks this same state before it locks the device and closes the port.
        /// </summary>
        public GARRALIA170Communication.PortState p_PortState
        {
            get
            {
                return m_garralia170.p_PortState;
            }
        }
    }

    /// <summary>
    /// Strongly typed access to the GARRALIA170Strings resources. The ResourceManager is created
    /// lazily on first use.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GARRALIA170Strings
    {
        /// <summary>
        /// Null until the ResourceManager getter first runs; after that, every call returns the
        /// same manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null by default, in which case GetString looks up strings for the thread's current UI
        /// culture. Setting it fixes the culture for every property below.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GARRALIA170Strings()
        {
        }

        /// <summary>
        /// Builds the manager from the same base name that the controller's _ResManager uses, so
        /// both read one string table.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", typeof(GARRALIA170Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// Each property looks up the resource whose key matches its own name, and GetString
        /// returns null when that key is missing. The properties are sorted as strings, which is
        /// why String10 comes before String2.
        /// </summary>
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        internal static string String10 {
            get {
                return ResourceManager.GetString("String10", resourceCulture);
            }
        }
        internal static string String11 {
            get {
                return ResourceManager.GetString("String11", resourceCulture);
            }
        }
        internal static string String12 {
            get {
                return ResourceManager.GetString("String12", resourceCulture);
            }
        }
        internal static string String13 {
            get {
                return ResourceManager.GetString("String13", resourceCulture);
            }
        }
        internal static string String14 {
            get {
                return ResourceManager.GetString("String14", resourceCulture);
            }
        }
        internal static string String15 {
            get {
                return ResourceManager.GetString("String15", resourceCulture);
            }
        }
        internal static string String16 {
            get {
                return ResourceManager.GetString("String16", resourceCulture);
            }
        }
        internal static string String17 {
            get {
                return ResourceManager.GetString("String17", resourceCulture);
            }
        }
        internal static string String18 {
            get {
                return ResourceManager.GetString("String18", resourceCulture);
            }
        }
        internal static string String19 {
            get {
                return ResourceManager.GetString("String19", resourceCulture);
            }
        }
        internal static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        internal static string String20 {
            get {
                return ResourceManager.GetString("String20", resourceCulture);
            }
        }
        internal static string String21 {
            get {
                return ResourceManager.GetString("String21", resourceCulture);
            }
        }
        internal static string String22 {
            get {
                return ResourceManager.GetString("String22", resourceCulture);
            }
        }
        internal static string String23 {
            get {
                return ResourceManager.GetString("String23", resourceCulture);
            }
        }
        internal static string String24 {
            get {
                return ResourceManager.GetString("String24", resourceCulture);
            }
        }
        internal static string String25 {
            get {
                return ResourceManager.GetString("String25", resourceCulture);
            }
        }
        internal static string String26 {
            get {
                return ResourceManager.GetString("String26", resourceCulture);
            }
        }
        internal static string String27 {
            get {
                return ResourceManager.GetString("String27", resourceCulture);
            }
        }
        internal static string String28 {
            get {
                return ResourceManager.GetString("String28", resourceCulture);
            }
        }
        internal static string String29 {
            get {
                return ResourceManager.GetString("String29", resourceCulture);
            }
        }
        internal static string String3 {
            get {
                return ResourceManager.GetString("String3", resourceCulture);
            }
        }
        internal static string String30 {
            get {
                return ResourceManager.GetString("String30", resourceCulture);
            }
        }
        internal static string String31 {
            get {
                return ResourceManager.GetString("String31", resourceCulture);
            }
        }
        internal static string String32 {
            get {
                return ResourceManager.GetString("String32", resourceCulture);
            }
        }
        internal static string String33 {
            get {
                return ResourceManager.GetString("String33", resourceCulture);
            }
        }
        internal static string String34 {
            get {
                return ResourceManager.GetString("String34", resourceCulture);
            }
        }
        internal static string String35 {
            get {
                return ResourceManager.GetString("String35", resourceCulture);
            }
        }
        internal static string String36 {
            get {
                return ResourceManager.GetString("String36", resourceCulture);
            }
        }
        internal static string String37 {
            get {
                return ResourceManager.GetString("String37", resourceCulture);
            }
        }
        internal static string String38 {
            get {
                return ResourceManager.GetString("String38", resourceCulture);
            }
        }
        internal static string String39 {
            get {
                return ResourceManager.GetString("String39", resourceCulture);
            }
        }
        internal static string String4 {
            get {
                return ResourceManager.GetString("String4", resourceCulture);
            }
        }
        internal static string String40 {
            get {
                return ResourceManager.GetString("String40", resourceCulture);
            }
        }
        internal static string String41 {
            get {
                return ResourceManager.GetString("String41", resourceCulture);
            }
        }
        internal static string String42 {
            get {
                return ResourceManager.GetString("String42", resourceCulture);
            }
        }
        internal static string String43 {
            get {
                return ResourceManager.GetString("String43", resourceCulture);
            }
        }
        internal static string String44 {
            get {
                return ResourceManager.GetString("String44", resourceCulture);
            }
        }
        internal static string String45 {
            get {
                return ResourceManager.GetString("String45", resourceCulture);
            }
        }
        internal static string String46 {
            get {
                return ResourceManager.GetString("String46", resourceCulture);
            }
        }
        internal static string String47 {
            get {
                return ResourceManager.GetString("String47", resourceCulture);
            }
        }
        internal static string String48 {
            get {
                return ResourceManager.GetString("String48", resourceCulture);
            }
        }
        internal static string String49 {
            get {
                return ResourceManager.GetString("String49", resourceCulture);
            }
        }
        internal static string String5 {
            get {
                return ResourceManager.GetString("String5", resourceCulture);
            }
        }
        internal static string String50 {
            get {
                return ResourceManager.GetString("String50", resourceCulture);
            }
        }
        internal static string String51 {
            get {
                return ResourceManager.GetString("String51", resourceCulture);
            }
        }
        internal static string String52 {
            get {
                return ResourceManager.GetString("String52", resourceCulture);
            }
        }
        internal static string String53 {
            get {
                return ResourceManager.GetString("String53", resourceCulture);
            }
        }
        internal static string String54 {
            get {
                return ResourceManager.GetString("String54", resourceCulture);
            }
        }
        internal static string String55 {
            get {
                return ResourceManager.GetString("String55", resourceCulture);
            }
        }
        internal static string String56 {
            get {
                return ResourceManager.GetString("String56", resourceCulture);
            }
        }
        internal static string String57 {
            get {
                return ResourceManager.GetString("String57", resourceCulture);
            }
        }
        internal static string String58 {
            get {
                return ResourceManager.GetString("String58", resourceCulture);
            }
        }
        internal static string String59 {
            get {
                return ResourceManager.GetString("String59", resourceCulture);
            }
        }
        internal static string String6 {
            get {
                return ResourceManager.GetString("String6", resourceCulture);
            }
        }
        internal static string String60 {
            get {
                return ResourceManager.GetString("String60", resourceCulture);
            }
        }
        internal static string String61 {
            get {
                return ResourceManager.GetString("String61", resourceCulture);
            }
        }
        internal static string String62 {
            get {
                return ResourceManager.GetString("String62", resourceCulture);
            }
        }
        internal static string String63 {
            get {
                return ResourceManager.GetString("String63", resourceCulture);
            }
        }
        /// <summary>
        /// The controller uses the texts for keys String64, String65 and String66 as format strings
        /// for its range messages and for the device-type error. It fetches them by key rather than
        /// through these properties.
        /// </summary>
        internal static string String64 {
            get {
                return ResourceManager.GetString("String64", resourceCulture);
            }
        }
        internal static string String65 {
            get {
                return ResourceManager.GetString("String65", resourceCulture);
            }
        }
        internal static string String66 {
            get {
                return ResourceManager.GetString("String66", resourceCulture);
            }
        }
        internal static string String67 {
            get {
                return ResourceManager.GetString("String67", resourceCulture);
            }
        }
        internal static string String68 {
            get {
                return ResourceManager.GetString("String68", resourceCulture);
            }
        }
        internal static string String69 {
            get {
                return ResourceManager.GetString("String69", resourceCulture);
            }
        }
        internal static string String7 {
            get {
                return ResourceManager.GetString("String7", resourceCulture);
            }
        }
        internal static string String8 {
            get {
                return ResourceManager.GetString("String8", resourceCulture);
            }
        }
        internal static string String9 {
            get {
                return ResourceManager.GetString("String9", resourceCulture);
            }
        }
    }
}
