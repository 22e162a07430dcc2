using System;
using System.IO;
using System.Text;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	/// Param4 Structure for Ultrasonic Gages
	/// </summary>
	internal class clXTAParam : clParam
	{
		/// <summary>
		/// Current tool consumption in acquisiton mode
		/// </summary>
		private float[] bgfConsumptionAcquisition;

		/// <summary>
		/// Current tool consumption sleeping mode
		/// </summary>
		private float[] bgfConsumptionStandby;

		/// <summary>
		/// Coefficent matrix 
		/// </summary>
		private clPRM5ReducedCoeffMatrix sCoeff;

		/// <summary>
		/// Window block
		/// </summary>
		private clCGM4HTParamWindowBlock[] aDingoWindow;

		/// <summary>
		/// Acquisition mode applied
		/// </summary>
		private byte uASICApplicationMode;

		/// <summary>
		/// COUNTS obtained in latest fabek change
		/// </summary>
		private ushort wCountS2;

		/// <summary>
		/// Gate time used when converting light (S1) into number of counts
		/// </summary>
		private byte uGateTime;

		/// <summary>
		/// gain applied on the TDC-GPX analog measurement circuit when heating the quartz
		/// </summary>
		private byte uAdcGainWarmupQuartz;

		/// <summary>
		/// ASIC measurement period
		/// </summary>
		private ushort wMinWindow;
		
		/// <summary>
		/// Reserved field
		/// </summary>
		private byte uSpare1;
		/// <summary>
		/// Reserved field
		/// </summary>
		private byte uSpare2;
		/// <summary>
		/// Reserved field
		/// </summary>
		private byte uSpare5;
		/// <summary>
		/// Reserved field
		/// </summary>
		private byte[] uSpare3;
		/// <summary>
		/// Reserved field
		/// </summary>
		private byte[] uSpare4;
		/// <summary>
		/// Reserved field
		/// </summary>
		private byte uHighResolution;

		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="pToolType">type of tool</param>
		internal clXTAParam(teToolType pToolType) : base()
		{
			// Allocated here so Update(clEnv) can fill channels before any read; ParseFromReader_p
			// replaces this array with whatever ReadBytes returns.
			this.auChannel						= new byte[ clConst.xPrm4Sensor ];
			this.bgfConsumptionAcquisition		= new float[ clConst.xConsumptionTableSizeHT ];
			this.bgfConsumptionStandby			= new float[ clConst.xConsumptionTableSizeHT ];
			this.sCoeff							= new clPRM5ReducedCoeffMatrix();
			// sCalibrationMatrix and sCoeff point to the same object, so coefficients parsed or
			// set through sCoeff are what the base class sees.
			this.sCalibrationMatrix				= this.sCoeff;
			
			// Every window block is created up front because ParseFromReader, Write and
			// Update(clProg) index into the array without null checks.
			this.aDingoWindow					= new clCGM4HTParamWindowBlock[ clConst.xPrm4ProgWindow ];
			for ( int i = 0; i < this.aDingoWindow.Length; i++ )
			{
				this.aDingoWindow[i] = new clCGM4HTParamWindowBlock();
			}
			this.uSpare1						= 0;
			this.uSpare2						= 0;
			// Sizes must match the 8 and 3 bytes read and written for these spare fields, or the
			// record shifts on upload.
			this.uSpare3						= new byte[ 8 ];
			this.uSpare4						= new byte[ 3 ];		
		}

		/// <summary>
		/// Read tool data from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		internal override bool ParseFromReader( BinaryReader pReader )
		{
						bool lRetVal;

			// Field order is the flash layout: header, acquisition consumption table, standby
			// consumption table, coefficients, then windows. A header failure stops parsing.
			lRetVal = this.ParseFromReader_p( pReader );
			if ( !lRetVal )
				return false;

			// These loops run outside any try block, so a short stream throws out of
			// ParseFromReader instead of returning false.
			for (int lNbrIndex = 0; lNbrIndex < clConst.xConsumptionTableSizeHT; lNbrIndex++)
			{
				this.bgfConsumptionAcquisition[lNbrIndex]	= pReader.ReadSingle();
			} 

			for (int lNbrIndex = 0; lNbrIndex < clConst.xConsumptionTableSizeHT; lNbrIndex++)
			{
				this.bgfConsumptionStandby[lNbrIndex]		= pReader.ReadSingle();
			}
			lRetVal &= this.sCoeff.ParseFromReader( pReader );
			for ( int i = 0; i < this.aDingoWindow.Length; i++ )
			{
				lRetVal &= this.aDingoWindow[i].ParseFromReader( pReader );
			}
			return lRetVal;
		}

		/// <summary>
		/// Write tool data to flash memory (upload)
		/// </summary>
		/// <param name="pWriter">binary writer</param>
		/// <returns>true if success, false if not</returns>
		internal override bool Write( BinaryWriter pWriter )
		{
			bool lRetVal;

			// Writes must follow exactly the order used by ParseFromReader, since the flash record
			// has no field tags.
			lRetVal = this.Write_p( pWriter );
// Current tool consumption in acquisition mode
			for (int lNbrIndex = 0; lNbrIndex < clConst.xConsumptionTableSizeHT; lNbrIndex++)
			{
				// Update(clEnv) replaces this array with the caller's; if that array is shorter
				// than xConsumptionTableSizeHT this indexer throws outside any try block.
				pWriter.Write(this.bgfConsumptionAcquisition[lNbrIndex]);
			} 

			for (int lNbrIndex = 0; lNbrIndex < clConst.xConsumptionTableSizeHT; lNbrIndex++)
			{
				pWriter.Write(this.bgfConsumptionStandby[lNbrIndex]);
			}

			lRetVal &= this.sCoeff.Write( pWriter );
/******************************************************************************
:*  RUBRIQUE : * Definition des fenetres temporelles de reception.
:--------------------------------------*
:* Description : * Les fenetres temporelles sont necessaires au bon fonctionnement des 
:    * gageurs a temps de vol. Les horaires de ces fenetres sont lies a la constitution 
:    * du capteur ainsi qu'a son environnement physique. 
:    ******************************************************************************/
			for ( int i = 0; i < this.aDingoWindow.Length; i++ )
			{
				lRetVal &= this.aDingoWindow[i].Write( pWriter );
			}
			return lRetVal;
		}

		/// <summary>
		/// Update parameters with generator settings (temperature synchro)
		/// </summary>
		/// <param name="pEnv">generator settings</param>
		/// <returns>true if success, false if not</returns>
		internal override bool Update( clEnv pEnv )
		{
			return this.Update_p ( pEnv );
		}

		/// <summary>
		/// Update parameters with generator program (pressure synchro or realtime)
		/// </summary>
		/// <param name="pProg">generator program</param>
		/// <returns>true if success, false if not</returns>
		internal override bool Update( clProg pProg )
		{
			return this.Update_p( pProg );
		}

		/// <summary>
		/// Update parameters with generator settings (temperature synchro)
		/// </summary>
		/// <param name="pEnv">generator settings</param>
		/// <returns>true if success, false if not</returns>
		private bool Update_p( clEnv pEnv )
		{
			bool lRetVal = true;
			try
			{
//Type of sensor. The flag at 1 indicates that the measuring channel is used.
				int lTemperatureSensorIndex;
				int lPressureSensorIndex;
				clCoefficientMatrixRecord lTemperatureCoefficientMatrix;
				clCoefficientMatrixRecord lPressureCoefficientMatrix;
				for (int lNbrIndex = 0; lNbrIndex < clConst.xPrm4Sensor; lNbrIndex++)
				{
					// A channel byte is nonzero only for an existing, enabled sensor with a valid
					// type; slots beyond the sensor list are cleared.
					if ( lNbrIndex < pEnv.clSensorEnv.Count && pEnv.clSensorEnv[lNbrIndex].bOffOn && pEnv.clSensorEnv[lNbrIndex].eSensorType != eSensor.S_WRONG )
					{
						// Low 7 bits carry the sensor type and bit 7 marks the channel as on; a
						// type value of 0x80 or above would lose its top bit.
						this.auChannel[lNbrIndex]  = (byte)( (byte)pEnv.clSensorEnv[lNbrIndex].eSensorType & 0x7F);
						this.auChannel[lNbrIndex] |= (byte) (  ( pEnv.clSensorEnv[lNbrIndex].bOffOn ) ? 0x80 : 0  );
					}
					else
					{
						this.auChannel[lNbrIndex] =  0;
					}
				}

				this.wT_Ana						= pEnv.wDefaultWarmup;
				this.wConsoAnaOff				= pEnv.wConsoAnaOff;
				this.wConsoAnaOn				= pEnv.wConsoAnaOn;
				this.mFlashMeasureDuration		= pEnv.mFlashMeasureDuration;
				this.uToolSubType				= pEnv.uToolSubType;

				this.uAutoControlFlag			= clGaugeUtil.SetToolFlag( pEnv.bAutoControlOn ? (byte) 1:(byte) 0);
				// The saving rate is truncated to one byte, so 300 is stored as 44.
				this.uEepromSavingRate			= (byte) pEnv.wEepromSavingRate;
				// The flag is stored as the ASCII letter 'O' when the setting equals 1 and 'N'
				// otherwise, not as 0 or 1.
				this.uFlagReglageDiviseurBT		= ( pEnv.bUseReglageDiviseurBT == 1 )? Encoding.ASCII.GetBytes( "O" )[0] : Encoding.ASCII.GetBytes( "N" )[0]; 
				this.wReglageDiviseurBT			= (ushort) pEnv.wReglageDiviseurBT;

				// Bit 7 is set only when uStorageFrequency equals exactly 1; the storage type
				// fills the other bits, e.g. type 2 with frequency 1 gives 0x82.
				this.uStorageFrequency		 = (byte) ( pEnv.uStorageType | ( ( pEnv.uStorageFrequency == 1 ) ? 0x80 : 0x00 ) );
				// The arrays are shared with pEnv, not copied, so later changes to the environment
				// tables change what Write outputs.
				this.bgfConsumptionAcquisition  = pEnv.bgfConsumptionAcquisition;
				this.bgfConsumptionStandby      = pEnv.bgfConsumptionStandby;

				lTemperatureSensorIndex  = clGaugeUtil.FindSensorFromMeasure( pEnv.clSensorEnv, teMeasureType.M_TEMPERATURE, -1 );
				lPressureSensorIndex     = clGaugeUtil.FindSensorFromMeasure( pEnv.clSensorEnv, teMeasureType.M_PRESSURE,	  -1 );

				// uCoefficientTable is 1-based and 0 means no table, hence the "- 1" and the null
				// result. An index past the matrix list throws and makes the whole update return
				// false.
				lTemperatureCoefficientMatrix  = ( lTemperatureSensorIndex  >= 0 && pEnv.clSensorEnv[ lTemperatureSensorIndex ].uCoefficientTable > 0 )? pEnv.clCoefficientMatrix[ pEnv.clSensorEnv[ lTemperatureSensorIndex ].uCoefficientTable - 1 ] : null;
				lPressureCoefficientMatrix     = ( lPressureSensorIndex     >= 0 && pEnv.clSensorEnv[ lPressureSensorIndex     ].uCoefficientTable > 0 )? pEnv.clCoefficientMatrix[ pEnv.clSensorEnv[ lPressureSensorIndex     ].uCoefficientTable - 1 ] : null;

				if ( lTemperatureCoefficientMatrix != null )
				{
					// Copies at most cOrder+1 coefficients, capped by the target array, from
					// column 0 of each row; a temperature matrix has no correction term.
					for( int lNbrIndex = 0; lNbrIndex <= Math.Min( (int) lTemperatureCoefficientMatrix.cOrder, this.sCoeff.afTpCo.Length - 1 ); lNbrIndex++ )
						this.sCoeff.afTpCo[lNbrIndex] = (float) lTemperatureCoefficientMatrix.afCo[lNbrIndex][0];

					this.sCoeff.fTpM               = (float) lTemperatureCoefficientMatrix.fM;
					this.sCoeff.lTpF0              = lTemperatureCoefficientMatrix.ctF0;
					this.sCoeff.cTpOrder           = lTemperatureCoefficientMatrix.cOrder;
				}

				if ( lPressureCoefficientMatrix != null )
				{
					// Both loop bounds are inclusive orders clamped to the target size. The inner
					// bound uses row 0's length, so all rows of afPrCo are assumed equal in
					// length.
					for( int lNbrIndex = 0; lNbrIndex <= Math.Min( (int) lPressureCoefficientMatrix.cOrder,		    this.sCoeff.afPrCo.Length 	  - 1 ); lNbrIndex++ )
						for( int lNbrIndexCorrection = 0; lNbrIndexCorrection <= Math.Min( (int) lPressureCoefficientMatrix.cOrderCorrection, this.sCoeff.afPrCo[0].Length - 1 ); lNbrIndexCorrection++ )
							this.sCoeff.afPrCo[lNbrIndex][lNbrIndexCorrection] = (float) lPressureCoefficientMatrix.afCo[lNbrIndex][lNbrIndexCorrection];

					this.sCoeff.fPrM               = (float) lPressureCoefficientMatrix.fM;
					this.sCoeff.lPrF0              = lPressureCoefficientMatrix.ctF0;
					this.sCoeff.fPrMCorrection     = (float) lPressureCoefficientMatrix.fMCorrection;
					this.sCoeff.lPrF0Correction    = lPressureCoefficientMatrix.ctF0Correction;
					this.sCoeff.cPrOrder           = lPressureCoefficientMatrix.cOrder;
					this.sCoeff.cPrOrderCorrection = lPressureCoefficientMatrix.cOrderCorrection;
				}
			}
			catch (Exception e)
			{
				lRetVal = false;
			}

			return lRetVal;
		}

		/// <summary>
		/// Update parameters with generator program (pressure synchro or realtime)
		/// </summary>
		/// <param name="pProg">generator program</param>
		/// <returns>true if success, false if not</returns>
		private bool Update_p( clProg pProg )
		{

			bool lRetVal = true;
			try
			{
//State which allows to determinate the type of program
				this.uPCFlags	= 0x00;
				if( pProg.ProgrammingMode == eProgramMode.PG_ADVANCED )
				{
					// Advanced mode selected
					this.uPCFlags  |= (byte)1;
				}
				else if ( pProg.ProgrammingMode == eProgramMode.PG_REALTIME )
				{
					// Realtime driven program
					this.uPCFlags |= (byte)(1 << 3);
				}

//Startup mode of the tool
				this.uStartupType               = (byte) pProg.StartupMode == (byte) eStartupMode.SU_PERMANENT ? (byte) 0xFF : (byte) 0;
//Tool state
				this.uToolState                 = 0x00;
//Pressure scaling
				this.uRatioP                    = pProg.RatioP;
//Temperature scaling
				this.uRatioT                    = pProg.RatioT;
//Programming date of the tool
				this.lProgrammingDatetime       = (int) clDate.GetSecondsFromDateTime( pProg.ProgrammingDateTime );
//Type of tool previously used
				this.uStartingToolType          = 0;
//Serial number of the tool previously used
				this.lStartingToolSerialNumber  = 0;
//Output temperature
				this.wExpectedTemperature       = 80;
//fabek2 changes counter.
				this.wCountS2                   = 0;
//Proposed start time in total sec
				this.wExpectedStartDatetime     = (int) clDate.GetSecondsFromDateTime( pProg.ProgrammingDateTime );
				this.uAutoControlResult			= 0;

				this.uDataRedundancyOn			= pProg.DataRedundancyOn ? (byte) 255 : (byte) 0;
				this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_NORMAL;
				// Only conventional and realtime modes set up window 0; advanced mode keeps the
				// base type 1 from the line above plus whatever delay, rate and point count were
				// already there.
				switch( pProg.ProgrammingMode )
				{
					case eProgramMode.PG_CONVENTIONAL:
						this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_NORMAL;
									// Multi shot acquisition selected
						if (!pProg.Multishot)
						this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_SINGLESHOT;
									// Use high speed acquisition
						if (pProg.UseHighSamplingRate)
							this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_HIGHFREQUENCY;

						this.aDingoWindow[0].mDelay          = pProg.Delay;
						this.aDingoWindow[0].wSamplingRate   = pProg.SamplingRate;
						// 16777215 is 2^24 - 1, the largest value in 24 bits, used as the point
						// count for this open-ended window.
						this.aDingoWindow[0].mNbPoint        = 16777215;

						break;

					case eProgramMode.PG_REALTIME:
						// Realtime windows use type 4 instead of 1; bit 7 marks single-shot and
						// bit 6 high sampling rate, as in the conventional case.
						this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_REALTIME;
									// Multi shot acquisition selected
						if (!pProg.Multishot)
						this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_SINGLESHOT;
									// Use high speed acquisition
						if (pProg.UseHighSamplingRate)
							this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_HIGHFREQUENCY;

						this.aDingoWindow[0].mDelay          = pProg.Delay;
						this.aDingoWindow[0].wSamplingRate   = pProg.SamplingRate;
						this.aDingoWindow[0].mNbPoint        = 16777215;
						break;
				}
			}
			catch (Exception e)
			{
				lRetVal = false;
			}

			return lRetVal;
		}

		/// <summary>
		/// Read Prm4 object from stream use Binary Reader
		/// </summary>
		/// <param name="pReader">stream</param>
		/// <returns>true if success, false if not</returns>
		private bool ParseFromReader_p( BinaryReader pReader )
		{
			try
			{
				this.uStartupType				= pReader.ReadByte();
				// ReadBytes can return fewer than xPrm4Sensor bytes at end of stream without
				// throwing, which leaves a short channel array that Write would then emit short.
				this.auChannel					= pReader.ReadBytes( clConst.xPrm4Sensor );
				this.uRatioP					= pReader.ReadByte();
				this.uRatioT					= pReader.ReadByte();
				this.uToolState					= pReader.ReadByte();
				this.uASICApplicationMode		= pReader.ReadByte();
				this.uSpare1					= pReader.ReadByte();
				this.uPCFlags					= pReader.ReadByte();
				this.uSpare5					= pReader.ReadByte();
				this.uToolSubType				= pReader.ReadByte();
				this.uEepromSavingRate			= pReader.ReadByte();
				this.uRedundancyState			= pReader.ReadByte();
				this.uFlagReglageDiviseurBT		= pReader.ReadByte();
				this.uStorageFrequency			= pReader.ReadByte();
				this.uDataRedundancyOn			= pReader.ReadByte();
				this.uDataRedundancyState		= pReader.ReadByte();
				// The BT divider takes four bytes in this layout; Write must emit the field at the
				// same width or every later field moves.
				this.wReglageDiviseurBT			= pReader.ReadUInt32();
				this.wCountS2					= pReader.ReadUInt16();
				this.wConsoAnaOff				= pReader.ReadUInt16();
				this.wConsoAnaOn				= pReader.ReadUInt16();
				this.uGateTime					= pReader.ReadByte();
				this.uAdcGainWarmupQuartz		= pReader.ReadByte();
				// The expected temperature takes one byte here, so Write casts it to byte and
				// values above 255 wrap.
				this.wExpectedTemperature		= pReader.ReadByte();
				this.uHighResolution			= pReader.ReadByte();
				this.wNbreCorrectionRedondance	= pReader.ReadUInt16();
				this.wMinWindow					= pReader.ReadUInt16();
				this.lProgrammingDatetime		= pReader.ReadInt32();
				this.uSpare3					= pReader.ReadBytes( 8 );
				this.mTemperatureArretCount		= pReader.ReadByte();
				this.uSpare4					= pReader.ReadBytes( 3 );
				this.mNbMeasureMax				= pReader.ReadUInt32();
				this.lSerialNumberCopy			= pReader.ReadInt32();

// The flash holds an unsigned 32-bit value; unchecked reinterprets it as int, e.g. 0xFFFFFFFF
// becomes -1, and Write reverses the cast.
this.mFlashMeasureDuration      = unchecked( (int) pReader.ReadUInt32() );

				return true;
			}
			catch (Exception e)
			{
				return false;
			}
		}

		/// <summary>
		/// Write Prm4 object to stream use Binary Writer
		/// </summary>
		/// <param name="pWriter">stream</param>
		/// <returns>true if success, false if not</returns>
		private bool Write_p( BinaryWriter pWriter )
		{
			try
			{
				pWriter.Write( this.uStartupType					);
				pWriter.Write( this.auChannel						);
				pWriter.Write( this.uRatioP							);
				pWriter.Write( this.uRatioT							);
				pWriter.Write( this.uToolState						);
				pWriter.Write( this.uASICApplicationMode			);
				pWriter.Write( this.uSpare1							);
				pWriter.Write( this.uPCFlags						);
				pWriter.Write( this.uSpare5							);
				pWriter.Write( this.uToolSubType					);
				pWriter.Write( this.uEepromSavingRate				);
				pWriter.Write( this.uRedundancyState				);
				pWriter.Write( this.uFlagReglageDiviseurBT			);
				pWriter.Write( this.uStorageFrequency				);
				pWriter.Write( this.uDataRedundancyOn				);
				pWriter.Write( this.uDataRedundancyState			);
				pWriter.Write( this.wReglageDiviseurBT				);
				pWriter.Write( this.wCountS2						);
				pWriter.Write( this.wConsoAnaOff					);
				pWriter.Write( this.wConsoAnaOn						);
				pWriter.Write( this.uGateTime						);
				pWriter.Write( this.uAdcGainWarmupQuartz			);
				// Must be written as one byte to mirror the single ReadByte in ParseFromReader_p.
				pWriter.Write( (byte) this.wExpectedTemperature		);
				pWriter.Write( this.uHighResolution					);
				pWriter.Write( this.wNbreCorrectionRedondance		);
				pWriter.Write( this.wMinWindow						);
				pWriter.Write( this.lProgrammingDatetime			);
				pWriter.Write( this.uSpare3							);
				// One byte, matching the read; a count above 255 keeps only its low byte.
				pWriter.Write( (byte) this.mTemperatureArretCount	);
				pWriter.Write( this.uSpare4							);
				pWriter.Write( this.mNbMeasureMax					);
				pWriter.Write( this.lSerialNumberCopy				);
				pWriter.Write( unchecked( (uint) this.mFlashMeasureDuration ) );

				return true;
			}
			catch ( Exception e )
			{
				return false;
			}
		}
	}
}
