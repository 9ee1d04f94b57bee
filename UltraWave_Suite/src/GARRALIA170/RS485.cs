/*
 * Drives a serial link to the GARRALIA device through a PortController set to 9600 baud, 8 data
 * bits, no parity, one stop bit and DTR/DSR. Command traffic goes through TransmitPacket, which
 * writes a packet and in RS-485 mode checks its own echo, followed by ReceivePacket or
 * ReceiveUnsizedPacket to collect the reply. OpenPort must succeed first, and TransmitPacket and
 * ReceivePacket throw when CTS is low. File transfers use XModem: ReceiveFile or SendFile mark the
 * transfer InProgress, and the port controller's events report progress and completion through the
 * four public delegate fields. p_TransferState and p_TransferMsg expose the outcome for polling.
 */
using System;
using System.Collections.Specialized;
using System.Threading;

using SciCom;
using UltraWave_Suite.Base_Classes;



namespace UltraWave_Suite.GARRALIA170
{


	internal class RS485 
	{
		System.Resources.ResourceManager	_ResManager = new System.Resources.ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings",System.Reflection.Assembly.GetExecutingAssembly());			
		PortController pC = new PortController();
		/// <summary>
		/// Wait passed to ReadBinary when reading back the echo of a transmitted packet in RS-485
		/// mode.
		/// </summary>
		private int FlushDelay = 100;
		/// <summary>
		/// Wait passed to ReadBinary while ReceivePacket waits for the reply; exposed as
		/// p_AnswerTimeout.
		/// </summary>
		private int AnswerDelay = 1000;
		/// <summary>
		/// Raised to 1 only while a receive method is reading and reset to 0 on every return path
		/// that reaches the read.
		/// </summary>
		private int ExpectRx = 0;
        private TransferState m_TransferState;
        private string transferMsg;
        private bool RS232_mode;
		private string m_File;

		public DelegateUpdateProgressBar				m_DelegateUpdateProgressBar;
		public DelegateSetupProgressBarSync170			m_DelegateSetupProgressBar;
		public DelegateTransferCompleted				m_DelegateTransferCompleted;
		public DelegateNeedReturnCommand				m_DelegateNeedReturnCommand;

		public enum TransferState
		{
			InProgress,
			Completed
		}

		public enum TransferDirection
		{
			Download,
			Upload
		}

        /// <summary>
        /// Running byte count for download progress, reset by ReceiveFile and SendFile.
        /// </summary>
        private int m_current = 0;
		private TransferDirection m_TransferDirection;


		#region Initialization
		/// <summary>
		/// Delegates start out pointing at empty private methods, so the event handlers can call
		/// them without null checks until a caller assigns its own.
		/// </summary>
		public RS485(bool RS232_mode)
		{
			pC.Parity				= PortController.ParityValue.None;
			pC.StopBits				= PortController.StopBitsValue.OneStopBit;
			pC.DataBits				= 8;
			pC.BaudRate				= 9600;
			pC.DtrDsr				= true;

			pC.OnFileTransferComplete		+= new PortController.FileTransferCompleteEventHandler(OnFileTransferComplete);
			pC.OnFileTransferStatusUpdate	+= new PortController.FileTransferStatusEventHandler(OnFileTransferStatusUpdate);

            this.RS232_mode = RS232_mode;

			m_DelegateSetupProgressBar					= new DelegateSetupProgressBarSync170(SetupProgressBar);
			m_DelegateUpdateProgressBar					= new DelegateUpdateProgressBar(UpdateProgressBar);
			m_DelegateTransferCompleted					= new DelegateTransferCompleted(TransferCompleted);
			m_DelegateNeedReturnCommand					= new DelegateNeedReturnCommand(NeedReturnCommand);

			// Default target for ReceiveFile when it is given a null file name.
			m_File										= BLShared.GetAllUsersPublicFolder() + @"\Documents\GARRALIA\UASlite\" + @"~GARRALIA170.bin";

		}
		#endregion
		#region Delegate

        private void SetupProgressBar(int min, int max, int value, string textMsg)
        {
        }

        private void UpdateProgressBar(int value)
        {
        }

        private void TransferCompleted(string msg)
        {
        }

        private void NeedReturnCommand()
        {
        }

		#endregion
		#region Events

		// Receive file
		public void ReceiveFile(string a_filename, int length)
		{
			pC.TraceOutput	= true;
			string fileName;

			if(a_filename == null)
				fileName = m_File;
			else
				fileName = a_filename;

		    m_DelegateSetupProgressBar(0, length, 0, _ResManager.GetString("String29", BLShared.CurrentUICulture));	// Receiving File...

			m_current			= 0;
			transferMsg			= null;
			m_TransferDirection = TransferDirection.Download;
			p_TransferState		= TransferState.InProgress;
			// The true argument goes to the XModem-CRC receive; progress and completion then
			// arrive only through the two subscribed events.
			pC.ReceiveFileXModemCRC(fileName, true);
		}

		// Send file
		public void SendFile(string a_fileName, int length)
		{
			m_DelegateSetupProgressBar(0, length, 0, _ResManager.GetString("String29", BLShared.CurrentUICulture));

			m_current				= 0;
			m_TransferDirection		= TransferDirection.Upload;
			p_TransferState			= TransferState.InProgress;
			pC.SendFileXModem(a_fileName);
		}

		private void OnFileTransferStatusUpdate(object sender, PortController.FileTransferStatusEventArgs e)
		{
			if(m_TransferDirection == TransferDirection.Download)
				m_DelegateUpdateProgressBar(m_current += 128);			// GARRALIA Doesn't return BytesTransferred
			else
				m_DelegateUpdateProgressBar((int)e.BytesTransferred);
		}

		private void OnFileTransferComplete(object sender, PortController.FileTransferCompleteEventArgs e)
		{
			// A result not covered here leaves transferMsg as it was before this call.
			switch(e.Result)
			{
				case PortController.FileTransferResult.CancelError:			// Successfull cancel
					transferMsg				= _ResManager.GetString("String30", BLShared.CurrentUICulture);	// Cancel Transfer.
					break;
				case PortController.FileTransferResult.Range:										// Successfull transfer thru cancel file function
					transferMsg				= _ResManager.GetString("String31", BLShared.CurrentUICulture);	// Cancel File Transfer: Range.
					break;
				case PortController.FileTransferResult.Success:
					transferMsg				= e.FileNames[0] + _ResManager.GetString("String32", BLShared.CurrentUICulture);	// Transfer successfully.
					break;
				case PortController.FileTransferResult.Error:
					transferMsg				= _ResManager.GetString("String33", BLShared.CurrentUICulture);	// File Transfer Failed!
					break;
				case PortController.FileTransferResult.None:
					transferMsg				= null;
					break;
			}

			// The state is set before the delegates run, so a handler that polls p_TransferState
			// already sees Completed.
			p_TransferState					= TransferState.Completed;
			m_DelegateTransferCompleted(transferMsg);
			m_DelegateNeedReturnCommand();
		}

		#endregion
		#region IF

		/// <summary>
		/// Open port ComM with speed SpeedComM
		/// </summary>
		public int OpenPort(string PortName, int speed)
		{
			try
			{
				// The speed must be set before Open, because the port opens with whatever BaudRate
				// is current.
				pC.BaudRate		= speed;
				pC.Open(PortName);
			} 
			catch(Exception ex)
			{
				Log.Instance.LogMsg(ex.Message, Log.Level.Verbose);
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Close port ComM
		/// </summary>
		public int ClosePort()
		{
			try
			{
				pC.Close();
			} 
			catch(Exception ex)
			{
				Log.Instance.LogMsg(ex.Message, Log.Level.Verbose);
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Envoi d'un paquet
		/// </summary>
		public int TransmitPacket(byte []txpacket)
		{
			int intReceiveCount;

			int intTXL = txpacket.GetLength(0);
			byte[] rxPacket = new byte[intTXL];
			if (!pC.Cts) 
			{
				Log.Instance.LogMsg("Your device seems to be OFF!", Log.Level.Verbose);
				throw new Exception(_ResManager.GetString("String34", BLShared.CurrentUICulture));
			}

			//Traitement du Rx Buffer preliminaire
			rxPacket = pC.ReadBinary(0, 0, out intReceiveCount);
			if ( intReceiveCount > 0 )  //Il y a un residut dans le port serie
			{
				for (int i=0 ; i<intReceiveCount ; i++)
				{
					Log.Instance.LogMsg("0x" + rxPacket[i].ToString("x") + " ", Log.Level.Verbose);
				}
				Log.Instance.LogMsg("This data was allready in the Rx buffer before sending packets (" + intReceiveCount.ToString() + "bytes).\r\b",Log.Level.Verbose);
			}

			//Envoi de la sequence
			DateTime dtDebut = System.DateTime.Now;
				
			pC.WriteBinary(txpacket, intTXL, -1);
			Log.Instance.LogMsg(dtDebut + ":" + $"{DateTime.Now.Millisecond:d3}" + " Send: ", Log.Level.Verbose);
							
			for (int i=0 ; i<intTXL ; i++)
			{
				Log.Instance.LogMsg($"0x{txpacket[i]:X2} ", Log.Level.Verbose);
			}
			Log.Instance.LogMsg("\r\n", Log.Level.Verbose);

			// COMMENT: 8052023
			// Flush thru data from pC.WriteBinary(txpacket, intTXL, -1)
			// This holds true as the GARRALIA is a Wire-Or'd RS485. In a RS-232 implementation, this would not work.
			// This is a baseband type of a network.
			if(!RS232_mode)
			{
				// Expects the same intTXL bytes back within FlushDelay; a 5-byte packet must echo
				// as the same 5 bytes in order, otherwise -1 is returned and the caller should
				// treat it as a failed send.
				rxPacket = pC.ReadBinary(intTXL, FlushDelay, out intReceiveCount);
				if(intReceiveCount == 0)
				{
					Log.Instance.LogMsg("Flush length error, could be a collision\r\n", Log.Level.Verbose);
					return -1;
				}

				for(int i=0; i<intTXL; i++)
				{
					// A shorter echo fails at the first index past its end, so a truncated echo is
					// reported like a byte mismatch.
					if(i >= rxPacket.Length || txpacket[i] != rxPacket[i])
					{
						Log.Instance.LogMsg("The flush content of the TX packet was not correctly: ", Log.Level.Verbose);
						for(int j=0; j<intReceiveCount; j++)
							Log.Instance.LogMsg("0x" + rxPacket[j].ToString("x") + " ", Log.Level.Verbose);	// To debug collisions

						Log.Instance.LogMsg("\r\n", Log.Level.Verbose);
						return -1;
					}
				}
			}

			return 0;
		}

		/// <summary>
		/// Reception d'un data packet
		/// </summary>
        public int ReceivePacket(ref byte[] txpacket)
        {
            int intReceiveCount;
            // The length of the caller's array sets how many bytes to wait for, so callers pass a
            // buffer sized to the expected reply.
            int intRxL = txpacket.GetLength(0);
            byte[] rxPacket = new byte[intRxL];

            if (!pC.Cts)
            {
                Log.Instance.LogMsg("Your device seems to be OFF!", Log.Level.Verbose);
                throw new Exception(_ResManager.GetString("String34", BLShared.CurrentUICulture));
            }

            ExpectRx = 1;

            // Flush out response
            rxPacket = pC.ReadBinary(intRxL, AnswerDelay, out intReceiveCount);
            DateTime dtDebut = DateTime.Now;
            Log.Instance.LogMsg(dtDebut + ":" + $"{DateTime.Now.Millisecond:d3}" + " Read ", Log.Level.Verbose);

            // -2 signals a timeout, distinct from the -1 used for send failures.
            if (intReceiveCount == 0)
            {
                Log.Instance.LogMsg("Timeout\r\n", Log.Level.Verbose);
                ExpectRx = 0;
                return -2;
            }
            else
            {
                for (int i = 0; i < intReceiveCount; i++)
                {
                    Log.Instance.LogMsg("0x" + rxPacket[i].ToString("x") + " ", Log.Level.Verbose);
                }
                Log.Instance.LogMsg("\r\n", Log.Level.Verbose);

                for (int i = 0; i < intRxL && i < rxPacket.Length; i++)
                {
                    ExpectRx = 0;
                    if (txpacket[i] != rxPacket[i])  //On laisse passer pour corriger
                    {
                        txpacket = rxPacket;
                    }
                }
            }

            Thread.Sleep(10);
            ExpectRx = 0;
            // The caller's array is replaced by the received array in every non-timeout case, so
            // its length may differ from the one passed in.
            txpacket = rxPacket;
            return 0;
        }

        /// <summary>
        /// Unlike ReceivePacket, this checks no CTS and reads whatever ReadBinary returns without a
        /// length or wait, so the reply size is not fixed in advance.
        /// </summary>
        public int ReceiveUnsizedPacket(ref byte[] txpacket)
        {
            int intReceiveCount;

            int intRxL = txpacket.GetLength(0);
            byte[] rxPacket = new byte[intRxL];

            ExpectRx = 1;

            DateTime dtDebut = DateTime.Now;
            rxPacket = pC.ReadBinary();
        
            // A null read returns -2 before ExpectRx is reset.
            if (rxPacket == null)
            {
                return -2;
            }

            Log.Instance.LogMsg(dtDebut + ":" + $"{DateTime.Now.Millisecond:d3}" + " Read ", Log.Level.Verbose);

            intReceiveCount = rxPacket.GetLength(0);
            if (intReceiveCount > 0)
            {
                for (int i = 0; i < intReceiveCount; i++)
                {
                    Log.Instance.LogMsg("0x" + rxPacket[i].ToString("x") + " ", Log.Level.Verbose);
                }
                Log.Instance.LogMsg("\r\n", Log.Level.Verbose);
            }
            
            Thread.Sleep(10);
            ExpectRx = 0;
            txpacket = rxPacket;
            return 0;
        }

        /// Returns the number of bytes in the queue
        public int GetQueuedBytesCount()
		{
			// Count of bytes waiting in the receive queue, useful to decide whether
			// ReceiveUnsizedPacket has anything to read.
			return pC.BytesUsedRQ;
		}

		/// <summary>
		/// Cancel file transfer function
		/// </summary>
		public void CancelTransfer()
		{
			// Completion is still reported through OnFileTransferComplete, which maps the cancel
			// results to their messages.
			pC.CancelFileTransfer();
		}
		#endregion


		#region Log
		public void ShowLog()
		{
		}
		#endregion
		#region Properties
		public bool PortState
		{
			get{return pC.IsOpen;}
		}

		public StringCollection AvailableSystemPorts
		{
			get{return pC.AvailableSystemPorts;}
		}

		public int p_AnswerTimeout
		{
            get { return AnswerDelay; }
            set { AnswerDelay = value; }
		}

		/// <summary>
		/// Set to InProgress by ReceiveFile and SendFile, and to Completed only by the
		/// transfer-complete event.
		/// </summary>
		public TransferState p_TransferState
		{
			get{return m_TransferState;}
			set{m_TransferState = value;}
		}

		public TransferDirection p_TransferDirection
		{
			get{return m_TransferDirection;}
			set{m_TransferDirection = value;}
		}

		/// <summary>
		/// Null until a transfer completes with a mapped result or with None.
		/// </summary>
		public string p_TransferMsg
		{
			get{return transferMsg;}
		}
		#endregion
	}
}
