/*
 * Drives a GARRALIA170 device over an RS485 serial link by sending command packets and parsing
 * their replies. Each command method follows the same sequence: build a packet object, transmit
 * its bytes, throw a localized exception on a nonzero transmit result, sleep a fixed time, read
 * the reply into a fixed-size buffer, wrap it in the matching reply type and check its ack flag.
 * Cached state such as lock, sensor source, amplification, bus and mixer values is written only
 * after that check passes. OpenPort opens the 9600 baud link that every command then uses, while
 * file transfers, progress callbacks and transfer state are handed to the RS485 object, which can
 * also call back into ReturnCommand.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections.Specialized;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.GARRALIA170.Packet;

namespace UltraWave_Suite.GARRALIA170
{
	/// <summary>
	/// Abstract layer for GARRALIA170.
	/// </summary>
	public class GARRALIA170Communication
	{
		/// <summary>
		/// Serial link created in the constructor and owned by this instance; every packet, file
		/// transfer, progress delegate and transfer state goes through it.
		/// </summary>
		private RS485 m_rs485;

		/// <summary>
		/// Looks up the localized error texts by key under BLShared.CurrentUICulture; most failure
		/// paths format the RS485 error code, or the command's own arguments, into the looked-up
		/// string.
		/// </summary>
		private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", Assembly.GetExecutingAssembly());

		public enum PortState { Closed, Opened }
		public enum LockState { Locked, Unlocked, Unknown }
		/// <summary>
		/// p_TransferState converts the RS485 transfer state to this enum by its numeric value, so
		/// InProgress must stay 0 and Completed 1 to match.
		/// </summary>
		public enum TransferState { InProgress, Completed }

		/// <summary>
		/// Set only when the RS485 open or close call returns 0, so a failed call leaves the
		/// previous state in place.
		/// </summary>
		private PortState m_PortState;
		/// <summary>
		/// Starts as Unknown until Unlock or Lock has exchanged a reply with the device.
		/// </summary>
		private LockState m_LockState;
		/// <summary>
		/// Holds the last source the device acknowledged through SetSensorSource.
		/// </summary>
		private SourceType m_SensorState;

		/// <summary>
		/// Holds -1 until the first acknowledged SetAmplification stores the requested value.
		/// </summary>
		private int m_AmpState;
		/// <summary>
		/// Last bus and mixer values that the device acknowledged.
		/// </summary>
		private int m_BusState;
		private int m_MixerState;

		/// <summary>
		/// Constructor for GARRALIA170Communication.
		/// </summary>
		public GARRALIA170Communication()
		{
			// Created here so the event subscription below can be attached before any port is
			// opened.
			this.m_rs485 = new RS485(true);
			// Lets the RS485 layer make this object send a return packet through ReturnCommand
			// whenever it raises this delegate.
			this.m_rs485.m_DelegateNeedReturnCommand += new DelegateNeedReturnCommand(ReturnCommand);
			this.m_LockState = LockState.Unknown;
			this.m_SensorState = SourceType.Unknown;
			this.m_AmpState = -1;
		}

		/// <summary>
		/// Open com port.
		/// </summary>
		/// <param name="port">Port to be opened.</param>
		public int OpenPort(string port)
		{
			Log.Instance.LogMsg(String.Format("Opening port {0}.", port), Log.Level.Verbose);
			// The baud rate is fixed at 9600; the RS485 result code is passed back unchanged, with
			// 0 meaning success.
			int rval = this.m_rs485.OpenPort(port, 9600);
			if (rval == 0)
			{
				this.m_PortState = PortState.Opened;
			}

			return rval;
		}

		/// <summary>
		/// Close com port.
		/// </summary>
		public void ClosePort()
		{
			Log.Instance.LogMsg(String.Format("Closing port."), Log.Level.Verbose);
			// The state flips to Closed only when the close call returns 0.
			if (this.m_rs485.ClosePort() == 0)
			{
				this.m_PortState = PortState.Closed;
			}
		}

		/// <summary>
		/// Unlock GARRALIA170's command port.
		/// </summary>
		public void Unlock()
		{
			Log.Instance.LogMsg(String.Format("Unlocking."), Log.Level.Verbose);
			// Create unlock packet.
			GARRALIA170UnlockPacket txPacket = new GARRALIA170UnlockPacket();
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			// A nonzero code from TransmitPacket aborts before any reply is read, and the code is
			// formatted into the message.
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String35",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			// The pause gives the device time to answer before the buffer is read; Lock, Download,
			// Upload, ReturnCommand, Erase and ReadSystemInfo wait 1000 ms instead.
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170UnlockReply rPacket = new GARRALIA170UnlockReply(buffer);
			// Both branches set Unlocked, so once a reply buffer has been parsed the lock state
			// ends as Unlocked whatever the ack flag holds.
			if (!rPacket.p_ack)
			{
				this.m_LockState = LockState.Unlocked;
			}
			else
			{
				this.m_LockState = LockState.Unlocked;
			}
		}

		/// <summary>
		/// Lock GARRALIA170's command port.
		/// </summary>
		public void Lock()
		{
			Log.Instance.LogMsg(String.Format("Locking."), Log.Level.Verbose);
			// Create Lock packet.
			GARRALIA170LockPacket txPacket = new GARRALIA170LockPacket();
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String36",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			// Locking waits a full second before reading the reply, ten times the usual delay.
			System.Threading.Thread.Sleep(1000);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170LockReply rPacket = new GARRALIA170LockReply(buffer);
			// A missing ack throws before m_LockState is touched, so it keeps its prior value.
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String37",BLShared.CurrentUICulture)));
			}
			this.m_LockState = LockState.Locked;
		}

		/// <summary>
		/// Set sensor source.
		/// </summary>
		/// <param name="source">Source to use.</param>
		public void SetSensorSource(SourceType source)
		{
			Log.Instance.LogMsg(String.Format("SetSensorSource source {0}", source.ToString()), Log.Level.Verbose);
			// Create Source packet.
			GARRALIA170SourcePacket txPacket = new GARRALIA170SourcePacket(source);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String38",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170SourceReply rPacket = new GARRALIA170SourceReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String39",BLShared.CurrentUICulture)));
			}
			// Recorded only after the ack, so a rejected source leaves m_SensorState at the
			// previous value.
			this.m_SensorState = source;
		}

		/// <summary>
		/// Set amplification value.
		/// </summary>
		/// <param name="amp">Amplification to use.</param>
		public void SetAmplification(int amp)
		{
			Log.Instance.LogMsg(String.Format("SetAmplification amp {0}", amp), Log.Level.Verbose);
			// Create amplification packet.
			GARRALIA170AmplificationPacket txPacket = new GARRALIA170AmplificationPacket(amp);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String40",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170AmplificationReply rPacket = new GARRALIA170AmplificationReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String41",BLShared.CurrentUICulture)));
			}
			this.m_AmpState = amp;
		}

		/// <summary>
		/// Set potentiometer value.
		/// Hardware is not the same as GARRALIA2** B series.
		/// </summary>
		/// <param name="pot">Pot # to change.</param>
		/// <param name="value">Pot value to change to.</param>
		public void SetPotentiometer(int pot, int value)
		{
			Log.Instance.LogMsg(String.Format("SetPotentiometer pot {0} value {1}", pot, value), Log.Level.Verbose);
			// Create potentiometer packet.
			GARRALIA170PotPacket txPacket = new GARRALIA170PotPacket(pot, value);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String42",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170PotReply rPacket = new GARRALIA170PotReply(buffer);
			if (!rPacket.p_ack)
			{
				// This message is formatted with the pot number and value rather than an error
				// code; no state is cached for potentiometers.
				throw new Exception(String.Format(_ResManager.GetString("String43",BLShared.CurrentUICulture), pot, value));
			}
		}


		/// <summary>
		/// Read EEPROM data.
		/// </summary>
		public byte ReadEeprom(int page, int address)
		{
			Log.Instance.LogMsg(String.Format("ReadEeprom page {0} address {1}", page, address), Log.Level.Verbose);
			// Create I2C Read packet.
			GARRALIA170I2CRead txPacket = new GARRALIA170I2CRead(page, address);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String42",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170I2CReply rPacket = new GARRALIA170I2CReply(buffer);
			// When the device does not acknowledge, the error is logged with page and address and
			// then thrown, so nothing is returned.
			if (!rPacket.p_ack)
			{
				Log.Instance.LogMsg(String.Format("Error: could not read data from device page {0} address {1}.", page, address), Log.Level.Error);
				throw new Exception(String.Format(_ResManager.GetString("String44",BLShared.CurrentUICulture), page, address));
			}
			Log.Instance.LogMsg(String.Format("ReadEeprom read value {0}", rPacket.p_value), Log.Level.Verbose);

			// Returns the single byte carried by the I2C reply.
			return rPacket.p_value;
		}

		/// <summary>
		/// Selects an I2C bus on the device; the reply is parsed as a logic value reply, and the
		/// bus number is kept in m_BusState only after the ack.
		/// </summary>
		public void SetI2CBus(int bus)
		{
			Log.Instance.LogMsg(String.Format("SetI2CBus bus {0}", bus), Log.Level.Verbose);
			// Create I2C bus packet.
			GARRALIA170I2CBus txPacket = new GARRALIA170I2CBus(bus);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String40",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170LogicValueReply rPacket = new GARRALIA170LogicValueReply(buffer);
			if (!rPacket.p_ack)
			{
				Log.Instance.LogMsg(String.Format("Error: could not change amplification from device."), Log.Level.Error);
				throw new Exception(String.Format(_ResManager.GetString("String41",BLShared.CurrentUICulture)));
			}
			this.m_BusState = bus;
		}

		/// <summary>
		/// Set switch.
		/// </summary>
		/// <param name="value">value.</param>
		public void SetMixer(int value)
		{
			Log.Instance.LogMsg(String.Format("SetMixer value {0}", value), Log.Level.Verbose);
			// Create mixer packet.
			GARRALIA170MixerPacket txPacket = new GARRALIA170MixerPacket(value);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String45",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170MixerReply rPacket = new GARRALIA170MixerReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String46",BLShared.CurrentUICulture)));
			}
			// Stored only after the device acknowledges the mixer value.
			this.m_MixerState = Convert.ToInt32(value);
		}

		/// <summary>
		/// Read from ADC.
		/// </summary>
		/// <param name="channel">channel # to be read.</param>
		/// <returns>Value read.</returns>
		public int ReadADC(int channel)
		{
			Log.Instance.LogMsg(String.Format("ReadADC channel {0}", channel), Log.Level.Verbose);
			// Create ADC Read packet.
			GARRALIA170ADCReadPacket txPacket = new GARRALIA170ADCReadPacket(channel);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String47",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170ADCReadReply rPacket = new GARRALIA170ADCReadReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String48",BLShared.CurrentUICulture), channel));
			}
			// The same argument is used twice, so the log shows the value in decimal and
			// hexadecimal, e.g. 255 0xFF.
			Log.Instance.LogMsg(String.Format("ReadADC read value {0} 0x{0:X}", rPacket.p_value), Log.Level.Verbose);

			// Returns the integer value parsed from the ADC reply.
			return rPacket.p_value;
		}

		/// <summary>
		/// Download data from SAF.
		/// </summary>
		public void Download()
		{
			// Passes a null file name on to the overload below, which hands it to ReceiveFile
			// unchanged.
			Download(null);
		}

		/// <summary>
		/// Download data from SAF.
		/// </summary>
		public void Download(string fileName)
		{
			Log.Instance.LogMsg(String.Format("Download"), Log.Level.Verbose);
			// Create download packet.
			GARRALIA170DownloadPacket txPacket = new GARRALIA170DownloadPacket();
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String49",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(1000);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170DownloadReply rPacket = new GARRALIA170DownloadReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String50",BLShared.CurrentUICulture)));
			}
			// An acknowledged reply that announces zero bytes throws, so ReceiveFile is never
			// called for an empty transfer.
			if (rPacket.p_length == 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String51",BLShared.CurrentUICulture)));
			}

			// The byte count announced in the reply tells RS485 how much file data to receive
			// after the acknowledgement.
			this.m_rs485.ReceiveFile(fileName, rPacket.p_length);
		}

		/// <summary>
		/// Upload data to SAF.
		/// </summary>
		public void Upload(byte[] buffer, string fileName)
		{
			Log.Instance.LogMsg(String.Format("Upload"), Log.Level.Verbose);
			// Create upload packet.
			GARRALIA170UploadPacket txPacket = new GARRALIA170UploadPacket(buffer);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String52",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] respBuffer = new byte[15];
			System.Threading.Thread.Sleep(1000);
			this.m_rs485.ReceiveUnsizedPacket(ref respBuffer);
			GARRALIA170UploadReply rPacket = new GARRALIA170UploadReply(respBuffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String53",BLShared.CurrentUICulture)));
			}

			// File data is sent only after the device has acknowledged the upload packet.
			this.m_rs485.SendFile(fileName, txPacket.p_length);
		}

		/// <summary>
		/// Sends a return packet and logs whether the device acknowledged it; only a transmit
		/// failure throws, a missing ack is merely logged; the RS485 layer can invoke it through
		/// the delegate wired in the constructor.
		/// </summary>
		public void ReturnCommand()
		{
			Log.Instance.LogMsg(String.Format("Return."), Log.Level.Verbose);
			// Create return packet.
			GARRALIA170ReturnPacket txPacket = new GARRALIA170ReturnPacket();
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String54",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(1000);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170ReturnReply rPacket = new GARRALIA170ReturnReply(buffer);
			if (!rPacket.p_ack)
			{
				Log.Instance.LogMsg(String.Format("GARRALIA170 replied BAD."), Log.Level.Verbose);
			}
			else
			{
				Log.Instance.LogMsg(String.Format("GARRALIA170 replied OK."), Log.Level.Verbose);
			}
		}

		/// <summary>
		/// Sends an end-of-transfer packet with a 200 ms reply delay; like ReturnCommand it throws
		/// only on a transmit error and reuses that method's message key.
		/// </summary>
		public void ForceEndTransfer()
		{
			Log.Instance.LogMsg(String.Format("End transfer forced."), Log.Level.Verbose);
			// Create end of transfer packet.
			GARRALIA170EndOfTransferPacket txPacket = new GARRALIA170EndOfTransferPacket();
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String54",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(200);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170EndOfTransferReply rPacket = new GARRALIA170EndOfTransferReply(buffer);
			if (!rPacket.p_ack)
			{
				Log.Instance.LogMsg(String.Format("GARRALIA170 did not ended file transfer."), Log.Level.Verbose);
			}
			else
			{
				Log.Instance.LogMsg(String.Format("GARRALIA170 has now ended file transfer."), Log.Level.Verbose);
			}
		}

		/// <summary>
		/// Requests the device serial number and returns the integer parsed from the reply,
		/// throwing if the transmit fails or the reply is not acknowledged.
		/// </summary>
		public int ReadSernum()
		{
			Log.Instance.LogMsg(String.Format("Read serial number."), Log.Level.Verbose);
			// Create serial number packet.
			GARRALIA170SernumPacket txPacket = new GARRALIA170SernumPacket();
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String55",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170SernumReply rPacket = new GARRALIA170SernumReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String56",BLShared.CurrentUICulture)));
			}
			Log.Instance.LogMsg(String.Format("Serial number: {0}", rPacket.p_serialNumber), Log.Level.Verbose);

			return rPacket.p_serialNumber;
		}

		/// <summary>
		/// Erase waveform memory.
		/// </summary>
		public void Erase()
		{
			Log.Instance.LogMsg(String.Format("Erase."), Log.Level.Verbose);
			// Create erase packet.
			GARRALIA170ErasePacket txPacket = new GARRALIA170ErasePacket();
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String57",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			// After an initial one-second wait, the loop below polls until at least 3 bytes are
			// queued before trying to read the erase reply.
			System.Threading.Thread.Sleep(1000);
			
			// i counts simulated milliseconds in steps of 500, so at most 524 sleeps run (i from 0
			// to 261500), about 262 seconds, before reading whatever has arrived.
			for (int i=0; (this.m_rs485.GetQueuedBytesCount()<3) && i<262000; i+=500)
			{
				System.Threading.Thread.Sleep(500);
			}
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170EraseReply rPacket = new GARRALIA170EraseReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String58",BLShared.CurrentUICulture)));
			}
			Log.Instance.LogMsg(String.Format("Data successfuly erased."), Log.Level.Verbose);
		}

		/// <summary>
		/// Read system info.
		/// </summary>
		/// <returns>System reply</returns>
		public GARRALIA170SystemReply ReadSystemInfo()
		{
			Log.Instance.LogMsg(String.Format("Read system info."), Log.Level.Verbose);
			// Create system packet.
			GARRALIA170SystemPacket txPacket = new GARRALIA170SystemPacket();
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String59",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[340];
			System.Threading.Thread.Sleep(1000);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			// Parsing, the ack check and the detail log all run inside this try, so any failure,
			// including the explicit non-ack throw, reaches the catch below.
			try
			{
				GARRALIA170SystemReply rPacket = new GARRALIA170SystemReply(buffer);
				if (!rPacket.p_ack)
				{
					throw new Exception(String.Format(_ResManager.GetString("String60",BLShared.CurrentUICulture)));
				}
				Log.Instance.LogMsg(String.Format("GARRALIA170 Serial number: {0}\t PCB Serial number: {1} - ISSUE: {2}\t Boot Version: {3}\t Update version: {4}\t Main version: {5}\t Device type: {6}\t Build: {7}\t Compilation date/time: {8}", rPacket.p_GARRALIA170SerialNumber,rPacket.p_PCBSerialNumber, rPacket.p_Issue,rPacket.p_BootVersion,rPacket.p_UpdateVersion,rPacket.p_MainVersion,rPacket.p_DeviceType,rPacket.p_Build,rPacket.p_CompilationTS), Log.Level.Verbose);
				return rPacket;
			}
			catch (System.Exception ex)
			{
				Log.Instance.LogMsg("Exception during system reply: " + ex.Message, Log.Level.Error);
				// The caller always receives the same localized message; the original exception
				// text survives only in the error log.
				throw new Exception(String.Format(_ResManager.GetString("String60",BLShared.CurrentUICulture)));
			}
		}

		/// <summary>
		/// Set clock registry.
		/// </summary>
		/// <param name="clockRegAddr">Registry address.</param>
		/// <param name="value">Register value.</param>
		public void SetClockReg(int clockRegAddr, int value)
		{
			Log.Instance.LogMsg(String.Format("Set clock registry."), Log.Level.Verbose);
			// Create set clock registry packet.
			GARRALIA170SetClockRegPacket txPacket = new GARRALIA170SetClockRegPacket(clockRegAddr, value);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String61",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170SetClockRegReply rPacket = new GARRALIA170SetClockRegReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String62",BLShared.CurrentUICulture)));
			}
			Log.Instance.LogMsg(String.Format("Clock registry address: {0} has been set to {1}.", clockRegAddr, value), Log.Level.Verbose);
		}

		/// <summary>
		/// Read value from clock registry.
		/// </summary>
		/// <param name="clockRegAddr">Registry address.</param>
		/// <returns>Value in registry.</returns>
		public int GetClockReg(int clockRegAddr)
		{
			Log.Instance.LogMsg(String.Format("Get clock registry."), Log.Level.Verbose);
			// Create get clock registry packet.
			GARRALIA170GetClockRegPacket txPacket = new GARRALIA170GetClockRegPacket(clockRegAddr);
			// Transmit packet.
			int rval = this.m_rs485.TransmitPacket(txPacket.ToByte());
			if (rval != 0)
			{
				throw new Exception(String.Format(_ResManager.GetString("String61",BLShared.CurrentUICulture), rval));
			}
			// Receive response.
			byte[] buffer = new byte[15];
			System.Threading.Thread.Sleep(100);
			this.m_rs485.ReceiveUnsizedPacket(ref buffer);
			GARRALIA170GetClockRegReply rPacket = new GARRALIA170GetClockRegReply(buffer);
			if (!rPacket.p_ack)
			{
				throw new Exception(String.Format(_ResManager.GetString("String63",BLShared.CurrentUICulture)));
			}
			Log.Instance.LogMsg(String.Format("Clock registry address: {0} has value: {1}.", clockRegAddr, rPacket.p_value), Log.Level.Verbose);
			return rPacket.p_value;
		}

		/// <summary>
		/// Cancel transfer if there's one in progress.
		/// </summary>
		public void CancelTransfer()
		{
			// Both this and ShowLog forward directly to the RS485 object without any packet
			// exchange.
			this.m_rs485.CancelTransfer();
		}

		/// <summary>
		/// Show transfer log.
		/// </summary>
		public void ShowLog()
		{
			this.m_rs485.ShowLog();
		}

		/// <summary>
		/// These properties read and write the delegates on the RS485 object itself, so a handler
		/// set here is the one the link invokes during transfers.
		/// </summary>
		public DelegateUpdateProgressBar m_DelegateUpdateProgressBar
		{
			get{return this.m_rs485.m_DelegateUpdateProgressBar;}
			set{this.m_rs485.m_DelegateUpdateProgressBar = value;}
		}
		public DelegateSetupProgressBarSync170 m_DelegateSetupProgressBar
		{
			get{return this.m_rs485.m_DelegateSetupProgressBar;}
			set{this.m_rs485.m_DelegateSetupProgressBar = value;}
		}
		public DelegateTransferCompleted m_DelegateTransferCompleted
		{
			get{return this.m_rs485.m_DelegateTransferCompleted;}
			set{this.m_rs485.m_DelegateTransferCompleted = value;}
		}

		/// <summary>
		/// Lists the serial ports as reported by the RS485 layer.
		/// </summary>
		public StringCollection AvailableSystemPorts
		{
			get{return this.m_rs485.AvailableSystemPorts;}
		}
		/// <summary>
		/// Both setters write the cached field only; no packet is sent to the device.
		/// </summary>
		internal PortState p_PortState{get{return this.m_PortState;} set{this.m_PortState = value;}}
		internal LockState p_LockState{get{return this.m_LockState;} set{this.m_LockState = value;}}
		/// <summary>
		/// Reads the live state from the RS485 object and casts it by numeric value to the local
		/// enum.
		/// </summary>
		internal TransferState p_TransferState{get{return (TransferState)(this.m_rs485.p_TransferState);}}
		internal string p_TransferMsg{get{return this.m_rs485.p_TransferMsg;}}
	}
}
