using System;
using System.IO;

using TordaVik.GaugeStructure;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	/// Parameter block of a PRM5-type gauge: the common header, two consumption tables, a reduced
	/// coefficient matrix and the acquisition windows, laid out in that order in the tool memory.
	/// </summary>
	class clPrm5Param : clParam
	{
		float[]						bgfConsumptionAcquisition;
		float[]						bgfConsumptionStandby;
		clPRM5ReducedCoeffMatrix	sCoeff;
		clCGM4HTParamWindowBlock[]	aDingoWindow;
		
		internal clPrm5Param(teToolType pToolType)
		{
			// Sized here so Write_p has a channel array even before anything has been parsed.
			auChannel = new byte[(int)clConst.xPrm4Sensor];
			bgfConsumptionAcquisition	= new float[clConst.xConsumptionTableSize];
			bgfConsumptionStandby		= new float[clConst.xConsumptionTableSize];
			sCoeff						= new clPRM5ReducedCoeffMatrix();
			// The base class sees the coefficients through sCalibrationMatrix, and it is the same
			// object as sCoeff, so parsing into sCoeff also updates what the conversions use.
			sCalibrationMatrix			= sCoeff;
			
			aDingoWindow = new clCGM4HTParamWindowBlock[clConst.xPrm4ProgWindow];
			for (int i = 0; i < aDingoWindow.Length; i++)
				aDingoWindow[i] = new clCGM4HTParamWindowBlock();
		}

		/// <summary>
		/// Reads the fields in the exact order Write emits them; reordering either one breaks the
		/// round trip. The result is true only when every part parsed.
		/// </summary>
		internal override bool ParseFromReader(BinaryReader pReader)
		{
			bool bRes = ParseFromReader_p(pReader);
			// A header failure stops parsing; the tables, coefficients and windows are not read.
			if (!bRes)
				return false;
			
			// These reads sit outside any try in this method, so a truncated record throws.
			for (int i = 0; i < clConst.xConsumptionTableSize; i++)
				bgfConsumptionAcquisition[i] = pReader.ReadSingle();
			for (int i = 0; i < clConst.xConsumptionTableSize; i++)
				bgfConsumptionStandby[i] = pReader.ReadSingle();
			
			bRes &= sCoeff.ParseFromReader(pReader);
			
			// The window count comes from the array built in the constructor, not from the stream.
			for (int i = 0; i < aDingoWindow.Length; i++)
				bRes &= aDingoWindow[i].ParseFromReader(pReader);
			
			return bRes;
		}

		#region IWriteable Members

		/// <summary>
		/// Must mirror ParseFromReader field by field so a block read from the tool can be written
		/// back unchanged.
		/// </summary>
		internal override bool Write(BinaryWriter pWriter)
		{
			bool bRes = Write_p(pWriter);
			
			for (int i = 0; i < clConst.xConsumptionTableSize; i++)
				pWriter.Write(bgfConsumptionAcquisition[i]);
			for (int i = 0; i < clConst.xConsumptionTableSize; i++)
				pWriter.Write(bgfConsumptionStandby[i]);
			
			bRes &= sCoeff.Write(pWriter);
			
			for (int i = 0; i < aDingoWindow.Length; i++)
				bRes &= aDingoWindow[i].Write(pWriter);
			
			return bRes;
		}

		#endregion

		internal override bool Update(clEnv pEnv)
		{
			return Update_p(pEnv);
		}

		internal override bool Update(clProg pProg)
		{
			return Update_p(pProg);
		}

		/// <summary>
		/// Fills the header and the first window from the programming settings. Any exception
		/// inside is swallowed and reported as false, so fields set before the throw stay changed.
		/// </summary>
		private bool Update_p(clProg pProg)
		{
			bool res = true;
			
			try
			{
				if(pProg.ProgrammingMode == eProgramMode.PG_AUTOMATIC)
					uPCFlags			|= (1 << 0);
				
				uStartupType				= (byte)(pProg.StartupMode==0 ? 0xFF:0);
				uToolState					= 0x00;
				uRatioP						= pProg.RatioP;
				uRatioT						= pProg.RatioT;
				lProgrammingDatetime		= (int)(clDate.GetSecondsFromDateTime(pProg.ProgrammingDateTime));
				// This overwrites the startup type computed from StartupMode a few lines above, so
				// the stored value is always 0x00.
				uStartupType				= 0x00;
				lStartingToolSerialNumber	= 0;
				wExpectedTemperature		= 80;
				wCountS2					= 0;
				// Holds the same seconds value as lProgrammingDatetime.
				wExpectedStartDatetime		= (int)(clDate.GetSecondsFromDateTime(pProg.ProgrammingDateTime));
				uAutoControlResult			= 0;
				uDataRedundancyOn			= pProg.DataRedundancyOn ? (byte)0xFF : (byte)0;
				
				// Window type 1 is set before the switch, so standby mode also leaves window 0
				// typed as 1.
				aDingoWindow[0].uDingoWindowType	= (byte)eWindowType.WT_NORMAL;
				
				switch (pProg.ProgrammingMode)
				{
					case eProgramMode.PG_STANDBY:
						break;
					case eProgramMode.PG_CONVENTIONAL:
						aDingoWindow[0].uDingoWindowType	= (byte)eWindowType.WT_NORMAL;
						
						if (!pProg.Multishot)
							aDingoWindow[0].uDingoWindowType	|= (byte)eWindowType.WT_SINGLESHOT;
						if (pProg.UseHighSamplingRate)
							aDingoWindow[0].uDingoWindowType	|= (byte)eWindowType.WT_HIGHFREQUENCY;
						
						aDingoWindow[0].mDelay				= pProg.Delay;
						aDingoWindow[0].wSamplingRate		= pProg.SamplingRate;
						// 0xFFFFFF is the largest 24-bit count and is written as the point count
						// for every conventional run.
						aDingoWindow[0].mNbPoint			= 0xFFFFFF;
						break;
				}
			}
			catch(Exception ex)
			{
				res = false;
			}
			return res;
		}

		/// <summary>
		/// Programming from environment settings is not supported for this tool and always reports
		/// failure.
		/// </summary>
		private bool Update_p(clEnv pSettings)
		{
			return false;
		}

		private bool ParseFromReader_p(BinaryReader pReader)
		{
			try
			{
				// The offsets in these comments are byte positions inside the block; the header is
				// 0x42 bytes long, ending with the 4-byte field at +3EH.
				uStartupType				= pReader.ReadByte();//+00H PARAM_startup_type
				// The channel array is replaced by a new array from the reader, and it may be
				// shorter when the stream ends early.
				auChannel					= pReader.ReadBytes((int)clConst.xPrm4Sensor);//+01H PARAM_channel_in_use[5]
				uRatioP						= pReader.ReadByte();//+06H PARAM_ratioP
				uRatioT						= pReader.ReadByte();//+07H PARAM_ratioT
				uToolState					= pReader.ReadByte();//+08H PARAM_tool_state:"tool" AND acq "state"
				uAutoControlResult			= pReader.ReadByte();//+09H PARAM_auto_control_result  "control"
				uStartingToolType			= pReader.ReadByte();//+0AH PARAM_starting_tool_type
				uPCFlags					= pReader.ReadByte();//+0BH PARAM_PC_flags
				uAutoControlFlag			= pReader.ReadByte();//+0CH PARAM_AUTOCONTROLFLAG
				uToolSubType				= pReader.ReadByte();//+0DH PARAM_TOOL_SUB_TYPE:contain the duplicata on (...)
				uEepromSavingRate			= pReader.ReadByte();//+0EH PARAM_SAVING_RATE
				uRedundancyState			= pReader.ReadByte();//+0FH PARAM_redundancy_state:redundancy flags1
				uFlagReglageDiviseurBT		= pReader.ReadByte();//+10H PARAM_FLAG_REGLAGE_DIVISEUR_BT
				uStorageFrequency			= pReader.ReadByte();//+11H PARAM_STORAGE_FREQUENCY
				uDataRedundancyOn			= pReader.ReadByte();//+12H PARAM_DATA_REDUNDANCY
				uDataRedundancyState		= pReader.ReadByte();//+13H PARAM_DATA_REDUNDANCY_STATE
				wReglageDiviseurBT			= pReader.ReadUInt16();//+14H PARAM_VALUE_REGLAGE_DIVISEUR_BT:Value for BT devisor
				wExpectedTemperature		= pReader.ReadUInt16();//+16H PARAM_temperature_prog
				wCountS2					= pReader.ReadUInt16();//+18H PARAM_CountS2
				wConsoAnaOff				= pReader.ReadUInt16();//+1AH PARAM_CONSO_ANA_OFF
				wConsoAnaOn					= pReader.ReadUInt16();//+1CH PARAM_CONSO_ANA_ON
				wT_Ana						= pReader.ReadUInt16();//+1EH PARAM_T_ANA
				wNbreCorrectionRedondance	= pReader.ReadUInt16();//+20H PARAM_NBRE_CORRECTION_REDONDANCE
				wNbreCorrectionDataRedondance=pReader.ReadUInt16();//+22H PARAM_NBRE_CORRECTION_DATA_REDONDANCE
				wMinWindow					= pReader.ReadUInt16();//+24H PARAM_MINWINDOWLEN:Minimun available window size
				lProgrammingDatetime		= pReader.ReadInt32();//+26H PARAM_programming_datetime
				lStartingToolSerialNumber	= pReader.ReadInt32();//+2AH PARAM_starting_tool_SN
				wExpectedStartDatetime		= pReader.ReadInt32();//+2EH PARAM_expected_start_datetime:used within start_sleep
				mTemperatureArretCount		= pReader.ReadUInt32();//+32H PARAM_TEMPERATURE_ARRET_COUNT:Temperature for automatic stop
				mNbMeasureMax				= pReader.ReadUInt32();//+36H PARAM_NB_MEASURE_MAX:max number of measure to retain
				lSerialNumberCopy			= pReader.ReadInt32();//+3AH PARAM_SERIAL_NUMBER_COPY:duplicated value of serial number for security
				mFlashMeasureDuration		= pReader.ReadInt32();//+3EH PARAM_FLASH_MEASURE_DURATION
				
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes exactly the fields and widths ParseFromReader_p reads, in the same order, so the
		/// header keeps its fixed offsets.
		/// </summary>
		private bool Write_p(BinaryWriter pWriter)
		{
			try
			{
				pWriter.Write(uStartupType);//+00H PARAM_startup_type
				pWriter.Write(auChannel);//+01H PARAM_channel_in_use[5]
				pWriter.Write(uRatioP);//+06H PARAM_ratioP
				pWriter.Write(uRatioT);//+07H PARAM_ratioT
				pWriter.Write(uToolState);//+08H PARAM_tool_state:"tool" AND acq "state"
				pWriter.Write(uAutoControlResult);//+09H PARAM_auto_control_result  "control"
				pWriter.Write(uStartingToolType);//+0AH PARAM_starting_tool_type
				pWriter.Write(uPCFlags);//+0BH PARAM_PC_flags
				pWriter.Write(uAutoControlFlag);//+0CH PARAM_AUTOCONTROLFLAG
				pWriter.Write(uToolSubType);//+0DH PARAM_TOOL_SUB_TYPE:contain the duplicata on (...)
				pWriter.Write(uEepromSavingRate);//+0EH PARAM_SAVING_RATE
				pWriter.Write(uRedundancyState);//+0FH PARAM_redundancy_state:redundancy flags1
				pWriter.Write(uFlagReglageDiviseurBT);//+10H PARAM_FLAG_REGLAGE_DIVISEUR_BT
				pWriter.Write(uStorageFrequency);//+11H PARAM_STORAGE_FREQUENCY
				pWriter.Write(uDataRedundancyOn);//+12H PARAM_DATA_REDUNDANCY
				pWriter.Write(uDataRedundancyState);//+13H PARAM_DATA_REDUNDANCY_STATE
				pWriter.Write((UInt16)(wReglageDiviseurBT));//+14H PARAM_VALUE_REGLAGE_DIVISEUR_BT:Value for BT devisor
				pWriter.Write(wExpectedTemperature);//+16H PARAM_temperature_prog
				pWriter.Write(wCountS2);//+18H PARAM_CountS2
				pWriter.Write(wConsoAnaOff);//+1AH PARAM_CONSO_ANA_OFF
				pWriter.Write(wConsoAnaOn);//+1CH PARAM_CONSO_ANA_ON
				pWriter.Write(wT_Ana);//+1EH PARAM_T_ANA
				pWriter.Write(wNbreCorrectionRedondance);//+20H PARAM_NBRE_CORRECTION_REDONDANCE
				pWriter.Write(wNbreCorrectionDataRedondance);//+22H PARAM_NBRE_CORRECTION_DATA_REDONDANCE
				pWriter.Write(wMinWindow);//+24H PARAM_MINWINDOWLEN:Minimun available window size
				pWriter.Write(lProgrammingDatetime);//+26H PARAM_programming_datetime
				pWriter.Write(lStartingToolSerialNumber);//+2AH PARAM_starting_tool_SN
				pWriter.Write(wExpectedStartDatetime);//+2EH PARAM_expected_start_datetime:used within start_sleep
				pWriter.Write(mTemperatureArretCount);//+32H PARAM_TEMPERATURE_ARRET_COUNT:Temperature for automatic stop
				pWriter.Write(mNbMeasureMax);//+36H PARAM_NB_MEASURE_MAX:max number of measure to retain
				pWriter.Write(lSerialNumberCopy);//+3AH PARAM_SERIAL_NUMBER_COPY:duplicated value of serial number for security
				pWriter.Write(mFlashMeasureDuration);//+3EH PARAM_FLASH_MEASURE_DURATION

				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}
	}
}
