using System;
using System.ComponentModel;
using System.Threading;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using MetroToolBox.Utils;
using MetroToolBox.BatteryRescue;
using TordaVik.Hex;
using TordaVik.GaugeCommunication;
using TordaVik.Managers;
using TordaVik.Utils;

namespace MetroToolBox.UploaderApplication
{
	public class clUploadCommunication
	{
		#region Members

		private uint mDebugMode;
		private clSerialCommunication mSerialCommunication;
		private int[] BAUD_RATES = { 1200, 9600, 19200, 115200 };

		#endregion

		#region Operations

		/// <summary>
		/// If creating the serial object throws, the error is only logged and mSerialCommunication
		/// stays null. The observer methods check for this, but the send methods do not.
		/// </summary>
		public clUploadCommunication(uint pDebugMode, String pComPort)
		{
			mDebugMode = pDebugMode;
			
			try
			{
				mSerialCommunication = new clSerialCommunication(mDebugMode, pComPort, Application.StartupPath, String.Empty, 0, true);
			}
			catch (Exception ex) { clDebugLog.GetInstance().LogToFile("Error constructor " + ex.ToString()); }
		}

		/// <summary>
		/// This is the OMAP upload sequence: identify the tool, put it in download mode, wait for
		/// its acknowledgement, switch to 115200 baud, send the "LO" block and the data blocks,
		/// then expect "OK". On failure, DAD and MUM tools are handed to their recovery sequences.
		/// </summary>
		public ERROR_CODE SendOMAPBlocks(ArrayList pDataBlocks, BackgroundWorker pReference, String pFileFullPath)
		{
			try
			{
				//Ouverture du port COM
				if (!mSerialCommunication.Open())
				{
					mSerialCommunication.Close(false);
					return ERROR_CODE.ERROR_OPEN_PORT;
				}

				//Switch RS232 en mode com pour voir si un outil est connecté
				Boolean lIsOk = mSerialCommunication.SetModeCom();
				if (!lIsOk)
				{
					// If the tool does not answer in com mode and the file name contains "MUM",
					// the tool is assumed to be stuck and the MUM recovery sequence is used
					// instead of the normal one.
					if (Path.GetFileNameWithoutExtension(pFileFullPath).ToUpper().IndexOf("MUM") >= 0)
					{
						return SendOMAPBlocks_ErrorRecupMum(pDataBlocks, pReference, pFileFullPath);
					}
				}
				Byte lToolID = 0;
				Int64 lMaxBaudRate; //En Hz
				Double lFirmwareVersion;
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.GetToolIdAndMaxBaudRate(out lToolID, out lMaxBaudRate, out lFirmwareVersion);

				//Vérification de la compatibilité du fichier à uploader par rapport au type d'outil identifié
				if (!CheckFileNameRegardingToolType(Path.GetFileNameWithoutExtension(pFileFullPath), lToolID))
				{
					mSerialCommunication.Close(false);
					return ERROR_CODE.ERROR_INVALID_FILE;
				}

				// A DAD tool has to be switched to the recovery slot first. If that switch fails,
				// the old-style DAD recovery is run.
				if (lToolID == (Byte)PRESET.DADSMART)
				{
					if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SwitchRS232Slot(SWITCH_RS232_SLOT_MODE.SWITCH_RS232_SLOT_MODE_RECUP, 0, true);
					if (!lIsOk) return SendOMAPBlocks_ErrorRecupDad(pDataBlocks, pReference, pFileFullPath);
				}
				else if (lToolID == (Byte)PRESET.MUM)
				{
					if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.StopTool();
				}

				//Passage du MAC830 en mode téléchargement
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SetOMAPUploadState();
		
				//Attente du envoi du message "ERR:92" ou "\nUACK" par le MAC830
				String lReadString = String.Empty;
				String lCompleteString = String.Empty; //Il faut attendre la rception du "ERR:92" mais certaines fois il arrive en deux fois.
				Boolean lStringReceived = false;
				DateTime lStart = DateTime.Now;
				// The reply to the upload command can arrive in several pieces, so each read is
				// appended and the search runs on the accumulated text. The loop allows about 14
				// seconds overall, but a single WaitForString call can block up to 15 seconds. It
				// ends when either marker is found, when a read fails, or when the time runs out.
				while(!lStringReceived & lIsOk & ((DateTime.Now - lStart).TotalSeconds < 14))
				{
					if (lIsOk && !pReference.CancellationPending) lIsOk = WaitForString(15000, out lReadString);
					lCompleteString += lReadString;
					lStringReceived = lCompleteString.ToUpper().IndexOf("ERR:92") > 0 || lCompleteString.ToUpper().IndexOf("UACK") > 0;
				}
				// From here on, success depends only on whether a marker was seen, not on the
				// result of the last read.
				lIsOk = lStringReceived;

				//Passage du port en 115kBaud/s
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SelectPortBaudRate("115200");

				//Envoi du ORG pour "cibler" les données lors du téléchargement
				if (lIsOk && !pReference.CancellationPending)
				{
					clUploadOMAPBlock lORGBlock = new clUploadOMAPBlock("LO\r");
					mSerialCommunication.SendBytes(lORGBlock.GetUploadData(), false);
				}

				//Envoi de données une par une
				if (lIsOk && !pReference.CancellationPending)
				{
					foreach (clUploadOMAPBlock lBlockMember in pDataBlocks)
					{
						lIsOk = mSerialCommunication.SendBytes(lBlockMember.GetUploadData(), false);
						// Each block moves the dialog forward by one step. The dialog was created
						// with mDataBlocks.Count as its total.
						pReference.ReportProgress(1);

						if (!lIsOk || pReference.CancellationPending) //Si on recoit une erreur ou on reçoit un signal d'annulation, on sort de la boucle
				        {
					        break;
				        }
					}
				}

				//Attente et interprétation du "OK"
				if (lIsOk)
				{
					// The read result is ignored here; success depends only on "OK" appearing in
					// the received text.
					WaitForString(1000, out lReadString);
					if (lIsOk && lReadString.IndexOf("OK") > 0) lIsOk = true;
					else lIsOk = false;
				}

				if (lIsOk && lToolID == (Byte)PRESET.DADSMART)
				{
					//Passage du port en 1200Bds
					mSerialCommunication.SelectPortBaudRate("1200");
					//Switch RS232 en mode download
					if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SwitchRS232Slot(SWITCH_RS232_SLOT_MODE.SWITCH_RS232_SLOT_MODE_DEFAULT, 1, false);
				}

				if (!lIsOk) // Si un problème lors de la séquence d'upload on tente de recupérer l'outil
				{
					// Before the DAD recovery restarts the sequence, the port is put back to 1200
					// baud and the default slot, the same state the normal path leaves on success.
					if (lToolID == (Byte)PRESET.DADSMART) //Error on the DAD recup process, do it the old way
					{
						mSerialCommunication.SelectPortBaudRate("1200");
						mSerialCommunication.SwitchRS232Slot(SWITCH_RS232_SLOT_MODE.SWITCH_RS232_SLOT_MODE_DEFAULT, 1, false);
						return SendOMAPBlocks_ErrorRecupDad(pDataBlocks, pReference, pFileFullPath);
					}
					else if (lToolID == (Byte)PRESET.MUM)
					{
						return SendOMAPBlocks_ErrorRecupMum(pDataBlocks, pReference, pFileFullPath);
					}
				}

				//Fermeture du port COM
				mSerialCommunication.Close(false);

				if (!lIsOk || pReference.CancellationPending) return ERROR_CODE.ERROR_UNKNOWN;
			}
			catch (Exception)
			{
				return ERROR_CODE.ERROR_UNKNOWN;
			}

			return ERROR_CODE.ERROR_NO_ERROR;
		}

		public ERROR_CODE SendOMAPBlocks_ErrorRecupMum(ArrayList pDataBlocks, BackgroundWorker pReference, String pFileFullPath)
		{
			Boolean lIsOk = true;

			try
			{
				//Ouverture du port COM
				if (!mSerialCommunication.Open())
				{
					mSerialCommunication.Close(false);
					return ERROR_CODE.ERROR_OPEN_PORT;
				}

				//Passage du port en 115kBaud/s
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SelectPortBaudRate("115200");
				
				// This pause gives the link time to settle after the switch to 115200 baud, before
				// the recovery upload command is sent.
				Thread.Sleep(1000);

				//Passage du MAC830 en mode téléchargement avec un CRO RS232 sur le MUM
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SetOMAPUploadState_Recup();
				

				//Attente du envoi du message "ERR:92"
				String lReadString = String.Empty;
				String lCompleteString = String.Empty; //Il faut attendre la rception du "ERR:92" mais certaines fois il arrive en deux fois.
				Boolean lStringReceived = false;
				DateTime lStart = DateTime.Now;
				// MUM recovery waits up to 30 seconds and accepts only "ERR:92", not "UACK".
				while(!lStringReceived & lIsOk & ((DateTime.Now - lStart).TotalSeconds < 30))
				{
					if (lIsOk && !pReference.CancellationPending) lIsOk = WaitForString(15000, out lReadString);
					lCompleteString += lReadString;
					lStringReceived = lCompleteString.ToUpper().IndexOf("ERR:92") > 0;
				}

				if (!lStringReceived)
				{
					// The port is filled before it is closed so the tool does not stay waiting
					// mid-sequence.
					FillSerialChars();
					mSerialCommunication.Close(false);
					return ERROR_CODE.ERROR_UNKNOWN;
				}

				//Rajout d'une temporisation bidon à cause des chargeurs qui ne sont pas rigoureux (on devrait s'arreter au LO)
				Thread.Sleep(4000);
				
				//Envoi du ORG pour "cibler" les données lors du téléchargement
				if (lIsOk && !pReference.CancellationPending)
				{
					clUploadOMAPBlock lORGBlock = new clUploadOMAPBlock("LO\r");
					mSerialCommunication.SendBytes(lORGBlock.GetUploadData(), false);
				}

				//Envoi de données une par une
				if (lIsOk && !pReference.CancellationPending)
				{
					foreach (clUploadOMAPBlock lBlockMember in pDataBlocks)
					{
						lIsOk = mSerialCommunication.SendBytes(lBlockMember.GetUploadData(), false);
						pReference.ReportProgress(1);

						if (!lIsOk || pReference.CancellationPending) //Si on recoit une erreur ou on reçoit un signal d'annulation, on sort de la boucle
				        {
					        break;
				        }
					}
				}

				//Attente et interprétation du "OK"
				if (lIsOk)
				{
					WaitForString(1000, out lReadString);
					if (lIsOk && lReadString.IndexOf("OK") > 0) lIsOk = true;
					else lIsOk = false;
				}

				//Fermeture du port COM
				mSerialCommunication.Close(false);

				if (!lIsOk || pReference.CancellationPending) return ERROR_CODE.ERROR_UNKNOWN;
			}
			catch (Exception)
			{
				return ERROR_CODE.ERROR_UNKNOWN;
			}

			return ERROR_CODE.ERROR_NO_ERROR;
		}

		public Boolean FillSerialChars()
		{
			Boolean lResult = true;

			try
			{
				mSerialCommunication.FillSerialPort(1000);
			}
			catch (Exception)
			{
				lResult = false;
			}
			return lResult;
		}

		/// <summary>
		/// DAD recovery: identify the tool, switch to the recovery slot, boot it at 115200 baud,
		/// and upload. The tool is always returned to 1200 baud and the default slot before the
		/// port is closed.
		/// </summary>
		public ERROR_CODE SendOMAPBlocks_ErrorRecupDad(ArrayList pDataBlocks, BackgroundWorker pReference, String pFileFullPath)
		{
			try
			{
				//Ouverture du port COM
				if (!mSerialCommunication.Open())
				{
					mSerialCommunication.Close(false);
					return ERROR_CODE.ERROR_OPEN_PORT;
				}

				pReference.ReportProgress(0);
				//Switch RS232 en mode com pour voir si l'outil est connecté
				Boolean lIsOk = mSerialCommunication.SetModeCom();

				Byte lToolID = 0;
				Int64 lMaxBaudRate; //En Hz
				Double lFirmwareVersion;
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.GetToolIdAndMaxBaudRate(out lToolID, out lMaxBaudRate, out lFirmwareVersion);
				
				//Switch RS232 en mode recup pour initialiser le download
				if (lIsOk && !pReference.CancellationPending) mSerialCommunication.SwitchRS232Slot(SWITCH_RS232_SLOT_MODE.SWITCH_RS232_SLOT_MODE_RECUP, 0, false);
				
				//Rajout d'une temporisation bidon à cause des chargeurs qui ne sont pas rigoureux (on devrait s'arreter au BO)
				Thread.Sleep(4000);

				//Passage du outil en mode upload
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.BootOK();
				//Passage du port en 115kBaud/s
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SelectPortBaudRate("115200");
				
				Thread.Sleep(1000);

				//Passage du MAC830 en mode téléchargement
				if (!pReference.CancellationPending) mSerialCommunication.SetOMAPUploadState_Recup();
		
				//Attente du envoi du message "ERR:92"
				String lReadString = String.Empty;
				String lCompleteString = String.Empty; //Il faut attendre la rception du "ERR:92" mais certaines fois il arrive en deux fois.
				Boolean lStringReceived = false;
				DateTime lStart = DateTime.Now;
				while(!lStringReceived & lIsOk & ((DateTime.Now - lStart).TotalSeconds < 14))
				{
					if (lIsOk && !pReference.CancellationPending) lIsOk = WaitForString(15000, out lReadString);
					lCompleteString += lReadString;
					lStringReceived = lCompleteString.ToUpper().IndexOf("ERR:92") > 0;
				}

				// If no "ERR:92" arrives, the tool is put back to 1200 baud and the default slot
				// before the error is returned, so a later attempt starts from a known state.
				if (!lStringReceived)
				{
					//Passage du port en 1200Bds
					mSerialCommunication.SelectPortBaudRate("1200");
					//Switch RS232 en mode download
					mSerialCommunication.SwitchRS232Slot(SWITCH_RS232_SLOT_MODE.SWITCH_RS232_SLOT_MODE_DEFAULT, 1, false);
					mSerialCommunication.Close(false);
					return ERROR_CODE.ERROR_UNKNOWN;
				}

				//Rajout d'une temporisation bidon à cause des chargeurs qui ne sont pas rigoureux (on devrait s'arreter au LO)
				Thread.Sleep(4000);

				//Envoi du ORG pour "cibler" les données lors du téléchargement
				if (lIsOk && !pReference.CancellationPending)
				{
					clUploadOMAPBlock lORGBlock = new clUploadOMAPBlock("LO\r");
					mSerialCommunication.SendBytes(lORGBlock.GetUploadData(), false);
				}

				//Envoi de données une par une
				if (lIsOk && !pReference.CancellationPending)
				{
					foreach (clUploadOMAPBlock lBlockMember in pDataBlocks)
					{
						lIsOk = mSerialCommunication.SendBytes(lBlockMember.GetUploadData(), false);
						pReference.ReportProgress(1);

						if (!lIsOk || pReference.CancellationPending) //Si on recoit une erreur ou on reçoit un signal d'annulation, on sort de la boucle
				        {
					        break;
				        }
					}
				}

				//Attente et interprétation du "OK"
				if (lIsOk)
				{
					WaitForString(1000, out lReadString);
					if (lIsOk && lReadString.IndexOf("OK") > 0) lIsOk = true;
					else lIsOk = false;
				}
				//Passage du port en 1200Bds
				mSerialCommunication.SelectPortBaudRate("1200");
				//Switch RS232 en mode download
				if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SwitchRS232Slot(SWITCH_RS232_SLOT_MODE.SWITCH_RS232_SLOT_MODE_DEFAULT, 1, false);

				//Fermeture du port COM
				mSerialCommunication.Close(false);

				if (!lIsOk || pReference.CancellationPending) return ERROR_CODE.ERROR_UNKNOWN;
			}
			catch (Exception)
			{
				return ERROR_CODE.ERROR_UNKNOWN;
			}

			return ERROR_CODE.ERROR_NO_ERROR;
		}

		/// <summary>
		/// This is the normal upload path: open the port, reach the tool in com mode or by trying
		/// baud rates, optionally check it, set the speed, then send blocks until one fails or the
		/// user cancels. The port is closed on every path that returns.
		/// </summary>
		public ERROR_CODE SendBlocks(ArrayList pDataBlocks, String pBaudRate, BackgroundWorker pReference, Byte pToolID, Boolean pCheckID)
		{
			//Ouverture du port COM
			if (!mSerialCommunication.Open())
			{
				mSerialCommunication.Close(false);
				return ERROR_CODE.ERROR_OPEN_PORT;
			}

			//Envoi d'un message en 9600Bds Ascii
			Boolean lIsOk = mSerialCommunication.SetModeCom(); 
			if (!lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.TryBaudRates();

			if (lIsOk && !pReference.CancellationPending && pCheckID)
			{
				Byte lToolID;
				Int64 lMaxBaudRate; //En Hz
				Double lFirmwareVersion;
				lIsOk = mSerialCommunication.GetToolIdAndMaxBaudRate(out lToolID, out lMaxBaudRate, out lFirmwareVersion);
				
				if (lIsOk && !pReference.CancellationPending)
				{
					// Bit 0x80 of the debug mode skips the permission, tool ID and speed checks,
					// so any file is sent at the requested speed.
					if ((mDebugMode & 0x80u) == 0)
					{
						if (!IsUploadAllowed(lToolID, lFirmwareVersion))
						{
							mSerialCommunication.Close(false);
							return ERROR_CODE.ERROR_NOT_ALLOWED;
						}
						if (lToolID != pToolID)
						{
							mSerialCommunication.Close(false);
							return ERROR_CODE.ERROR_INVALID_FILE;
						}

						Int64 lBaudRate = Int64.Parse(pBaudRate);
							
						if (lBaudRate > lMaxBaudRate) //L'outil ne supporte pas le baudrate sélectionné
						{
							// Example: with 115200 requested and a tool maximum of 19200, the
							// upload runs at 19200. With a maximum of 57600, which is not in
							// BAUD_RATES, the default rate is used.
							if (Array.IndexOf(BAUD_RATES, (Int32)lMaxBaudRate) >= 0) pBaudRate = lMaxBaudRate.ToString(); //Si l'outil supporte le max baud rate, téléchargement à ce baudrate
							else pBaudRate = mSerialCommunication.GetDefaultBaudRate(); //Sinon, téléchargement au baudrate par défaut
						}
					}
				}
			}

			//Mise à la nouvelle vitesse
			if (lIsOk && !pReference.CancellationPending)
			{
				// The speed is changed only when the requested rate text does not contain the
				// default rate, which avoids a needless switch.
				if (pBaudRate.IndexOf(mSerialCommunication.GetDefaultBaudRate()) == -1) lIsOk = mSerialCommunication.SelectBaudRate(pBaudRate);
			}

			//Upload du fichier
			if (lIsOk && !pReference.CancellationPending) lIsOk = mSerialCommunication.SetUploadState();
			if (lIsOk && !pReference.CancellationPending)
			{
				foreach (clUploadFirmwareBlock lBlockMember in pDataBlocks)
				{
					lIsOk = mSerialCommunication.SendUploadBlock(lBlockMember.GetUploadData());
					pReference.ReportProgress(1);

					// Each block is resent once after a failure. Progress is reported only once
					// per block, so the count still matches the block total.
					if (!lIsOk)	lIsOk = mSerialCommunication.SendUploadBlock(lBlockMember.GetUploadData()); //retry pour prendre en compte l'hypotèse que le premier envoi a sauté

					if (!lIsOk || pReference.CancellationPending) //Si on recoit une erreur ou on reçoit un signal d'annulation, on sort de la boucle
			        {
				        break;
			        }
				}
			}
			
			//Fermeture du port COM
			mSerialCommunication.Close(false);

			if (!lIsOk || pReference.CancellationPending) return ERROR_CODE.ERROR_UNKNOWN;

			return ERROR_CODE.ERROR_NO_ERROR;
		}

		public void AddISerialObserver(ISerialObserver pObserver)
		{
			if (mSerialCommunication != null) mSerialCommunication.AddObserver(pObserver);
		}

		public void RemoveISerialObserver(ISerialObserver pObserver)
		{
			if (mSerialCommunication != null) mSerialCommunication.RemoveObserver(pObserver);
		}

		/// <summary>
		/// XTD and XTA/FXTA tools accept an upload only from firmware 2.0 and up. Any other tool
		/// type is always allowed.
		/// </summary>
		private Boolean IsUploadAllowed(Int32 pToolID, Double pFirmwareVersion)
		{
			Boolean lResult = true;

			if (pToolID == (Int32)PRESET.MACXTD_DERAILLEUR || pToolID == (Int32)PRESET.MACXTD_EQUIPEMENT || pToolID == (Int32)PRESET.MACXTD_MOYEU || pToolID == (Int32)PRESET.MACXTD_PEDALIER || pToolID == (Int32)PRESET.MACXTD_SELLE)
			{
				lResult = pFirmwareVersion >= 2.0;
			}
			else if (pToolID == (Int32)PRESET.MACXTA || pToolID == (Int32)PRESET.MFAXTA)
			{
				lResult = pFirmwareVersion >= 2.0;
			}

			return lResult;
		}

		/// <summary>
		/// Only DAD and MUM tools are checked against the file name. For them, the name must
		/// contain "DAD" or "MUM", ignoring case. Every other tool type matches.
		/// </summary>
		private Boolean CheckFileNameRegardingToolType(String pFileName, Byte pToolType)
		{
			Boolean lFileMatchToolType = true;

			if (pToolType == (Byte)PRESET.DADSMART)
			{
				lFileMatchToolType = pFileName.ToUpper().IndexOf("DAD") >= 0;
			}
			else if (pToolType == (Byte)PRESET.MUM)
			{
				lFileMatchToolType = pFileName.ToUpper().IndexOf("MUM") >= 0;
			}

			return lFileMatchToolType;
		}

		private Boolean WaitForString(UInt64 pTimeOut, out String pReadString)
		{
			Boolean lWereBytesReceived = true;
			Byte[] lData = new Byte[256];
			pReadString = String.Empty;
			DateTime lStart = DateTime.Now;

			// Wait for a string terminated by '\0d'
			// No other character is received
			try 
			{
				// WaitForNonFormattedBytes returns 0 on success. The whole 256-byte buffer is
				// decoded, so the string can include trailing zero characters after the reply.
				lWereBytesReceived = mSerialCommunication.WaitForNonFormattedBytes(ref lData, pTimeOut) == 0;
				pReadString = System.Text.Encoding.Default.GetString(lData);
			}
			catch (Exception)
			{
				pReadString = String.Empty;
				lWereBytesReceived = false;
			}

			return lWereBytesReceived;
		}

		private Boolean WriteString(String pStringToWrite)
		{
			Boolean lResult = true;

			try
			{
				Byte[] lData = System.Text.Encoding.Default.GetBytes(pStringToWrite);
				lResult = mSerialCommunication.SendBytes(lData, false);
			}
			catch (Exception)
			{
				lResult = false;
			}

			return lResult;
		}
		#endregion
	}

	public class clUploadModel : IUploadModelSubject, IUploadModel
	{
		#region Members
		
		private const Int32 DATA_BLOCK_SIZE = 512;
		private const UInt16 TOOL_ID_ADDRESS = 0xF000;
		private const UInt16 TOOL_ID_ADDRESS_XTA_FIRMWARE = 0x7F50;
		private const UInt16 TOOL_ID_ADDRESS_XTA_BOOTLOADER = 0x5F0;
		private ArrayList mObservers;

		private uint mDebugMode;
		private MODEL_STATE mCurrentState;
		private ArrayList mDataBlocks;
		private String mFileFullPath;
		private dlgProcessUpload m_Form;
		private clUploadCommunication mCommunication;
		private Byte mToolID;

		private Boolean _isOMAPFile;
		#endregion

		#region Operations

		public clUploadModel(uint pDebugMode)
		{
			mCurrentState = MODEL_STATE.MODEL_STATE_NO_DATA;
			mFileFullPath = String.Empty;
			mDebugMode = pDebugMode;
			mToolID = 0;
			_isOMAPFile = false;
			mObservers = new ArrayList();
			mDataBlocks = new ArrayList();
		}

		public void AddObserver(IUploadModelObserver pObserver)
		{
			if (pObserver != null) mObservers.Add(pObserver);
		}

		public void RemoveObserver(IUploadModelObserver pObserver)
		{
			if (pObserver != null) mObservers.Remove(pObserver);
		}

		public void Notify()
		{
			foreach (IUploadModelObserver lMember in mObservers)
			{
				// Observers that are controls are updated on their UI thread, because
				// SetModelState is also called from the worker's completion.
				if (((lMember is UserControl) && ((lMember as UserControl).InvokeRequired)))
				{
					(lMember as UserControl).Invoke(new delegateNotifyModelChanged(lMember.ModelStateChanged));
				}
				else lMember.ModelStateChanged();
			}
		}

		public void LoadFile(String pFileFullPath)
		{
			// Files with the .s67 extension, in any case, are read as OMAP files. Everything else
			// is read as Intel hex.
			if (String.Equals(Path.GetExtension(pFileFullPath), ".s67", StringComparison.OrdinalIgnoreCase)) LoadOMAPFile_CallBack(pFileFullPath);
			else LoadFile_CallBack(pFileFullPath);
		}

		public void UploadFile(String pComPort, String pBaudRate)
		{
			if (_isOMAPFile) UploadOMAPFile_CallBack(pComPort, pBaudRate);
			else UploadFile_CallBack(pComPort, pBaudRate);
		}

		public MODEL_STATE GetModelState()
		{
			return mCurrentState;
		}

		public String GetCurrentlyLoadedFile()
		{
			return mFileFullPath;
		}

		private void LoadFile_CallBack(String pFileFullPath)
		{
			mFileFullPath = pFileFullPath;
			clIntelHexReader lReader = new clIntelHexReader(TOOL_ID_ADDRESS, DATA_BLOCK_SIZE);
			// The tool ID is read from the hex file at TOOL_ID_ADDRESS, and the data is split into
			// 512-byte blocks.
			if (lReader.ComputeFile(pFileFullPath, out mDataBlocks, out mToolID))
			{
				SetModelState(MODEL_STATE.MODEL_STATE_DATA_LOADED);
				_isOMAPFile = false;
			}
			else SetModelState(MODEL_STATE.MODEL_STATE_NO_DATA);
		}

		private void LoadOMAPFile_CallBack(String pFileFullPath)
		{
			mFileFullPath = pFileFullPath;
			FileStream lFileStream = null;
			BinaryReader lBinaryReader = null;
			try
			{
				clS67Reader lReader = new clS67Reader();

				if (lReader.ComputeFile(pFileFullPath, out mDataBlocks))
				{
					lReader.ExportValuesToUpload(@"c:\logOMAP.txt", mDataBlocks);
					SetModelState(MODEL_STATE.MODEL_STATE_DATA_LOADED);
					_isOMAPFile = true;
				}
				else SetModelState(MODEL_STATE.MODEL_STATE_NO_DATA);
			}
			catch (Exception)
			{
				SetModelState(MODEL_STATE.MODEL_STATE_NO_DATA);
			}
			finally // Fermeture du fichier
			{
				if (lBinaryReader != null) lBinaryReader.Close();
				if (lFileStream != null) lFileStream.Close();
			}
		}

		private void UploadFile_CallBack(String pComPort, String pBaudRate)
		{
			// An upload starts only once a file is loaded, so a second start while one is running
			// is ignored.
			if (mCurrentState != MODEL_STATE.MODEL_STATE_DATA_LOADED) return;

			SetModelState(MODEL_STATE.MODEL_STATE_RUNNING);

			delegateWorkToExecute lDelegate = new delegateWorkToExecute(UploadBlocksCallBack);

			m_Form = new dlgProcessUpload(clLanguageManager.GetInstance().GetString("UPLOADER_TEXT"), clLanguageManager.GetInstance().GetString("UPLOADER_SEND_BLOCKS_TEXT"), new RunWorkerCompletedEventHandler(UploadBlocks_WorkCompleteCallBack), mDataBlocks.Count);

			Object[] lArgs = new Object[3];
			lArgs[0] = pComPort;
			Boolean lFileTypeCheckingNeeded = true;
			// With debug mode exactly 0x100, the file-type check is skipped and the user's speed
			// is kept. Otherwise the speed is forced to 115200.
			if (mDebugMode == (uint)TordaVik.Debugger.DEBUG.SUPER_DEBUG) lFileTypeCheckingNeeded = false;
			else pBaudRate = "115200";

			String lFileName = Path.GetFileNameWithoutExtension(mFileFullPath).ToUpper();
			// Tester and ASIC files skip the ID check and use a fixed speed, overriding the
			// settings chosen above.
			if (lFileName.Contains("SMART_TESTER"))
			{
				lFileTypeCheckingNeeded = false;
				pBaudRate = "1200";
			}
			else if (lFileName.Contains("ASIC"))
			{
				lFileTypeCheckingNeeded = false;
				pBaudRate = "115200";
			}

			// The layout of lArgs must match the unpacking in UploadBlocksCallBack: port, baud
			// rate, then the ID-check flag.
			lArgs[1] = pBaudRate;
			lArgs[2] = lFileTypeCheckingNeeded;

            m_Form.TopMost = true;
			m_Form.Show();
			m_Form.Start(lDelegate, lArgs);
		}

		private void UploadOMAPFile_CallBack(String pComPort, String pBaudRate)
		{
			if (mCurrentState != MODEL_STATE.MODEL_STATE_DATA_LOADED) return;

			SetModelState(MODEL_STATE.MODEL_STATE_RUNNING);

			delegateWorkToExecute lDelegate = new delegateWorkToExecute(UploadOMAPBlocksCallBack);

			m_Form = new dlgProcessUpload(clLanguageManager.GetInstance().GetString("UPLOADER_TEXT"), clLanguageManager.GetInstance().GetString("UPLOADER_SEND_BLOCKS_TEXT"), new RunWorkerCompletedEventHandler(UploadBlocks_WorkCompleteCallBack), mDataBlocks.Count);

			object[] lArgs = new object[1];
			lArgs[0] = pComPort;

            m_Form.TopMost = true;
			m_Form.Show();
			m_Form.Start(lDelegate, lArgs);
		}

		private ERROR_CODE UploadOMAPBlocksCallBack(BackgroundWorker pReference, Object pParameter)
		{
			// The OMAP path passes only the COM port, since its speeds are set inside
			// SendOMAPBlocks.
			String lComPort = (pParameter as object[])[0] as String;
			
			mCommunication = new clUploadCommunication(mDebugMode, lComPort);
			mCommunication.AddISerialObserver(m_Form);
			
			return mCommunication.SendOMAPBlocks(mDataBlocks, pReference, mFileFullPath);
		}

		private ERROR_CODE UploadBlocksCallBack(BackgroundWorker pReference, Object pParameter)
		{
			String lComPort = (pParameter as object[])[0] as String;
			String lBaudRate = (pParameter as object[])[1] as String;
			Boolean lCheckID = (Boolean)(pParameter as object[])[2];

			mCommunication = new clUploadCommunication(mDebugMode, lComPort);
			mCommunication.AddISerialObserver(m_Form);
			
			return mCommunication.SendBlocks(mDataBlocks, lBaudRate, pReference, mToolID, lCheckID);
		}

		private void UploadBlocks_WorkCompleteCallBack(Object sender, RunWorkerCompletedEventArgs e)
		{
			if ((ERROR_CODE)(e.Result) == ERROR_CODE.ERROR_CANCEL)
			{
				m_Form.SetMessage(clLanguageManager.GetInstance().GetString("UPLOADER_CANCEL_TEXT"));
				SetModelState(MODEL_STATE.MODEL_STATE_DATA_LOADED);
			}
			else if ((ERROR_CODE)(e.Result) == ERROR_CODE.ERROR_UNKNOWN)
			{
				m_Form.SetMessage(clLanguageManager.GetInstance().GetString("UPLOADER_ERROR_TEXT"));
				SetModelState(MODEL_STATE.MODEL_STATE_DATA_LOADED);
			}
			else if ((ERROR_CODE)(e.Result) == ERROR_CODE.ERROR_OPEN_PORT)
			{
				m_Form.SetMessage(clLanguageManager.GetInstance().GetString("ERROR_OPEN_COM"));
				SetModelState(MODEL_STATE.MODEL_STATE_DATA_LOADED);
			}
			else if ((ERROR_CODE)(e.Result) == ERROR_CODE.ERROR_INVALID_FILE)
			{
				m_Form.SetMessage(clLanguageManager.GetInstance().GetString("UPLOADER_WRONG_FILE_ERROR_TEXT"));
				// After a wrong file or a refused tool, the state goes back to NO_DATA, so the
				// file has to be loaded again before another try.
				SetModelState(MODEL_STATE.MODEL_STATE_NO_DATA);
			}
			else if ((ERROR_CODE)(e.Result) == ERROR_CODE.ERROR_NOT_ALLOWED)
			{
				m_Form.SetMessage(clLanguageManager.GetInstance().GetString("UPLOADER_NOT_ALLOWED_TEXT"));
				SetModelState(MODEL_STATE.MODEL_STATE_NO_DATA);
			}
			else
			{
				m_Form.SetMessage(clLanguageManager.GetInstance().GetString("UPLOADER_SUCCESS_TEXT"));
				SetModelState(MODEL_STATE.MODEL_STATE_DATA_LOADED);
			}
			// The dialog is detached from this upload's serial object, because each run creates a
			// new clUploadCommunication.
			mCommunication.RemoveISerialObserver(m_Form);
		}

		private void SetModelState(MODEL_STATE pModelState)
		{
			mCurrentState = pModelState;
			Notify();
		}

		#endregion
	}
}
