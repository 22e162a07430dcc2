using System;
using System.IO;
using System.Text;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	/// Param4 Structure for LGP and GTD Gages
	/// </summary>
	internal class clCgm5Param : clParam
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
		/// Public constructor
		/// </summary>
		/// <param name="pToolType">type of tool</param>
		internal clCgm5Param(teToolType pToolType) : base()
		{
			this.auChannel						= new byte[ clConst.xPrm4Sensor ];
			this.bgfConsumptionAcquisition		= new float[ clConst.xConsumptionTableSizeHT ];
			this.bgfConsumptionStandby			= new float[ clConst.xConsumptionTableSizeHT ];
			this.sCoeff							= new clPRM5ReducedCoeffMatrix();
			// sCalibrationMatrix and sCoeff are one object, so updates through sCoeff are visible
			// to the base class.
			this.sCalibrationMatrix				= this.sCoeff;			
			this.aDingoWindow					= new clCGM4HTParamWindowBlock[ clConst.xPrm4ProgWindow ];
			for ( int i = 0; i < this.aDingoWindow.Length; i++ )
			{
				this.aDingoWindow[i] = new clCGM4HTParamWindowBlock();
			}
		}

		/// <summary>
		/// Read tool data from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		internal override bool ParseFromReader( BinaryReader pReader )
		{
						bool lRetVal;

			// A header error stops parsing; the tables, coefficients and windows are not read.
			lRetVal = this.ParseFromReader_p( pReader );
			if ( !lRetVal )
				return false;

			// These reads are outside any try block, so a truncated record throws instead of
			// returning false.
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
			lRetVal = this.Write_p( pWriter );
/**************************************************************************
:* RUBRIQUE      : * Parametres de consommation                                      *
:--------------------------------------*
:* Description   : * Indique la consommation du gageur en fonctionnement et en sommeil*
:   ******************************************************************************/
			for (int lNbrIndex = 0; lNbrIndex < clConst.xConsumptionTableSizeHT; lNbrIndex++)
			{
				// Update(clEnv) replaces these arrays with the caller's; a shorter array throws
				// here.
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
/*************************************************************
* Type du capteur
* Le fanion a 1 indique que le canal de mesure qui lui
* correspond est utilise
*************************************************************/
				int lTemperatureSensorIndex;
				int lPressureSensorIndex;
				clCoefficientMatrixRecord lTemperatureCoefficientMatrix;
				clCoefficientMatrixRecord lPressureCoefficientMatrix;
				for (int lNbrIndex = 0; lNbrIndex < clConst.xPrm4Sensor; lNbrIndex++)
				{
					// A slot is cleared when past the sensor list, disabled, or of wrong type.
					if ( lNbrIndex < pEnv.clSensorEnv.Count && pEnv.clSensorEnv[lNbrIndex].bOffOn && pEnv.clSensorEnv[lNbrIndex].eSensorType != eSensor.S_WRONG )
					{
						// Low 7 bits hold the sensor type and bit 7 marks the channel enabled.
						this.auChannel[lNbrIndex]  = (byte)( (byte)pEnv.clSensorEnv[lNbrIndex].eSensorType & 0x7F);
						this.auChannel[lNbrIndex] |= (byte) (  ( pEnv.clSensorEnv[lNbrIndex].bOffOn ) ? 0x80 : 0  );
					}
					else
					{
						this.auChannel[lNbrIndex] =  0;
					}
				}
/*************************************************************
* Temps d'echauffement souhaite en secondes
*************************************************************/
				this.wT_Ana						= pEnv.wDefaultWarmup;
/*************************************************************
* Consommations analogiques
*************************************************************/
				this.wConsoAnaOff				= pEnv.wConsoAnaOff;
				this.wConsoAnaOn				= pEnv.wConsoAnaOn;
/*************************************************************
* Optimisation duree des mesures CGU / CGD
*************************************************************/
				this.mFlashMeasureDuration		= pEnv.mFlashMeasureDuration;
				this.uToolSubType				= pEnv.uToolSubType;

/*************************************************************
* Utilisation de l'algorithme d'estimation de T&P en ligne
*************************************************************/
				this.uAutoControlFlag			= clGaugeUtil.SetToolFlag( pEnv.bAutoControlOn ? (byte) 1:(byte) 0);
/*************************************************************
* Cadence de stockage en EEPROM
* Il s'agit d'une multiplication par le modulo de
* mesures stockees
*************************************************************/
				this.uEepromSavingRate			= (byte) pEnv.wEepromSavingRate;
/*************************************************************
* Flag de prise en compte du réglage du diviseur BT.
* si =='0' alors on ne prend pas en compte le réglage.
* sinon on le prend en compte.
*************************************************************/
				this.uFlagReglageDiviseurBT		= ( pEnv.bUseReglageDiviseurBT == 1 )? Encoding.ASCII.GetBytes( "O" )[0] : Encoding.ASCII.GetBytes( "N" )[0]; 
/*************************************************************
* Bouclage du diviseur BT sur le microcontroleur eProt.
* si =='0' alors on ne prend pas en compte le réglage.
* sinon on le prend en compte.
*************************************************************/
				this.wReglageDiviseurBT			= (ushort) pEnv.wReglageDiviseurBT;
/*************************************************************
* Mode de stockage (Storage type et storage frequency)
*************************************************************/
				this.uStorageFrequency		 = (byte) ( pEnv.uStorageType | ( ( pEnv.uStorageFrequency == 1 ) ? 0x80 : 0x00 ) );
				// These arrays are shared with pEnv, not copied.
				this.bgfConsumptionAcquisition  = pEnv.bgfConsumptionAcquisition;
				this.bgfConsumptionStandby      = pEnv.bgfConsumptionStandby;

				lTemperatureSensorIndex  = clGaugeUtil.FindSensorFromMeasure( pEnv.clSensorEnv, teMeasureType.M_TEMPERATURE, -1 );
				lPressureSensorIndex     = clGaugeUtil.FindSensorFromMeasure( pEnv.clSensorEnv, teMeasureType.M_PRESSURE,	  -1 );

				// Coefficient tables are numbered from 1, and 0 means none; an index beyond the
				// list throws and the update returns false.
				lTemperatureCoefficientMatrix  = ( lTemperatureSensorIndex  >= 0 && pEnv.clSensorEnv[ lTemperatureSensorIndex ].uCoefficientTable > 0 )? pEnv.clCoefficientMatrix[ pEnv.clSensorEnv[ lTemperatureSensorIndex ].uCoefficientTable - 1 ] : null;
				lPressureCoefficientMatrix     = ( lPressureSensorIndex     >= 0 && pEnv.clSensorEnv[ lPressureSensorIndex     ].uCoefficientTable > 0 )? pEnv.clCoefficientMatrix[ pEnv.clSensorEnv[ lPressureSensorIndex     ].uCoefficientTable - 1 ] : null;

				if ( lTemperatureCoefficientMatrix != null )
				{
					// Inclusive order bound clamped to the array; only column 0 is used for
					// temperature.
					for( int lNbrIndex = 0; lNbrIndex <= Math.Min( (int) lTemperatureCoefficientMatrix.cOrder, this.sCoeff.afTpCo.Length - 1 ); lNbrIndex++ )
						this.sCoeff.afTpCo[lNbrIndex] = (float) lTemperatureCoefficientMatrix.afCo[lNbrIndex][0];

					this.sCoeff.fTpM               = (float) lTemperatureCoefficientMatrix.fM;
					this.sCoeff.lTpF0              = lTemperatureCoefficientMatrix.ctF0;
					this.sCoeff.cTpOrder           = lTemperatureCoefficientMatrix.cOrder;
				}

				if ( lPressureCoefficientMatrix != null )
				{
					// Inner bound uses row 0's length, so all rows of afPrCo must be the same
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
/*************************************************************
* Etat permettant de connaitre le type de programation
*************************************************************/
				this.uPCFlags = 0;
				if( pProg.ProgrammingMode == eProgramMode.PG_ADVANCED )
					this.uPCFlags  |= (byte) 1;
/*************************************************************
* Mode de demarrage du generateur
*************************************************************/
				this.uStartupType               = (byte) pProg.StartupMode == (byte) eStartupMode.SU_PERMANENT ? (byte) 0xFF : (byte) 0;
/*************************************************************
* Etat d'un gageur pre-programme
*************************************************************/
				this.uToolState                 = 0x00;
/*************************************************************
* RatioP & RatioT
*************************************************************/
				this.uRatioP                    = pProg.RatioP;
				this.uRatioT                    = pProg.RatioT;
/*************************************************************
* Date Programmation
*************************************************************/
				this.lProgrammingDatetime       = (int) clDate.GetSecondsFromDateTime( pProg.ProgrammingDateTime );
/*************************************************************
* Type du gageur precedent dont on resume les acquisitions
*************************************************************/
				this.uStartingToolType          = 0;
/*************************************************************
* N° de serie du gageur precedent dont on resume les acquisitions
*************************************************************/
				this.lStartingToolSerialNumber  = 0;
/*************************************************************
* Temperature de sortie
*************************************************************/
				this.wExpectedTemperature       = 80;
/*************************************************************
* Compteur de changement du fabek
*************************************************************/
				this.wCountS2                   = 0;
/*************************************************************
* Date de demarret predite
*************************************************************/
				this.wExpectedStartDatetime     = (int) clDate.GetSecondsFromDateTime( pProg.ProgrammingDateTime );
				this.uAutoControlResult			= 0;

				this.uDataRedundancyOn			= pProg.DataRedundancyOn ? (byte) 255 : (byte) 0;

/*************************************************************
* Premiere fenetre ( s'il y en a une )
*************************************************************/
				this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_NORMAL;
				// Only conventional mode configures window 0 fully; other modes get type 1 with
				// their previous delay, rate and count.
				switch( pProg.ProgrammingMode )
				{
					case eProgramMode.PG_CONVENTIONAL:
						this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_NORMAL;
						if( !pProg.Multishot )
							this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_SINGLESHOT;
						if ( pProg.UseHighSamplingRate )
							this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_HIGHFREQUENCY;

						this.aDingoWindow[0].mDelay       = pProg.Delay;
						this.aDingoWindow[0].wSamplingRate   = pProg.SamplingRate;
						// 2^24 - 1, the 24-bit maximum, used as the point count.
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
//Tool statup mode: pre-programmed or permanent
				this.uStartupType						= pReader.ReadByte();
//Sensor usage indicator. The flag at 1 indicates that the measuring channel is used
				this.auChannel							= pReader.ReadBytes( clConst.xPrm4Sensor );
//Pressure scaling
				this.uRatioP							= pReader.ReadByte();
//Temperature scaling
				this.uRatioT							= pReader.ReadByte();
//Indicates whether a pre-programmmed tool has been started or not. Aborts or pauses are recorded with starting state
				this.uToolState							= pReader.ReadByte();
				this.uAutoControlResult					= pReader.ReadByte();
				this.uStartingToolType					= pReader.ReadByte();
//Flags variable
//bit0: Selects the advanced generator mode / 0: Conventional Mode / 1: Advanced mode
//bit1: Selects the P&T synchronized generator mode / 0: Conventional Mode / 1 : Advanced mode
//bit2: Multi-window Mode / 1 : Multi-window application
//bit3: Realtime Mode / 0: Conventional Mode / 1 : RealTime mode
//bit4: Multi-shot mode / 0 : Application Multi impulse / 1 : Application mono impulse
//bit5: High speed acquisition mode / 0: No high speed frequency acquisition / 1: High speed frequency acquisition
//bit6: Auto-hotset: 0 = deactivated, 1 = activated
				this.uPCFlags							= pReader.ReadByte();
//ATC : Flag activation
				this.uAutoControlFlag					= pReader.ReadByte();
//Tool subtype
				this.uToolSubType						= pReader.ReadByte();
//Saving frequency rate
				this.uEepromSavingRate					= pReader.ReadByte();
//Rq: 0: redundancy not tested / 1: redundancy tested
				this.uRedundancyState					= pReader.ReadByte();
//Usage of flag BT on Eprot for BT 'O' or 'N'
				this.uFlagReglageDiviseurBT				= pReader.ReadByte();
//Select Storage Type (time/evnt) Bit 6 reserved for storage frequency
				this.uStorageFrequency					= pReader.ReadByte();
//Data Redundancy On/Off
				this.uDataRedundancyOn					= pReader.ReadByte();
//Data Redundancy State from CCIF
				this.uDataRedundancyState				= pReader.ReadByte();
//Eprot BT divider
				this.wReglageDiviseurBT					= pReader.ReadUInt16();
//Expected temperature plate displayed when shaking the tool
				this.wExpectedTemperature				= pReader.ReadUInt16();
//Fabek changes counter
				this.wCountS2							= pReader.ReadUInt16();
//consoAnaOff: Analog Clock Standby Consumption (cf AN15529 / AN15659)
				this.wConsoAnaOff						= pReader.ReadUInt16();
//Analog Clock Acquisition Consumption
				this.wConsoAnaOn						= pReader.ReadUInt16();
//Heating time
				this.wT_Ana     						= pReader.ReadUInt16();
//CAN: Number of CD error for redundancy computing
				this.wNbreCorrectionRedondance			= pReader.ReadUInt16();
				this.wNbreCorrectionDataRedondance		= pReader.ReadUInt16();
//Measurement periodicity
				this.wMinWindow							= pReader.ReadUInt16();
//Printing the generator
				this.lProgrammingDatetime				= pReader.ReadInt32();
//Serial number of previous used tool
				this.lStartingToolSerialNumber			= pReader.ReadInt32();
//Proposed starting date of tool
				this.wExpectedStartDatetime				= pReader.ReadInt32();
//Number of measurements stopped for temperature
				this.mTemperatureArretCount             = pReader.ReadUInt32();
//Maximum number of measurements
				this.mNbMeasureMax						= pReader.ReadUInt32();
//Copy of serial number
				this.lSerialNumberCopy					= pReader.ReadInt32();

//Flash measurement duration
				this.mFlashMeasureDuration              = pReader.ReadInt32();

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
//Tool statup mode: pre-programmed or permanent
				pWriter.Write( this.uStartupType								);
//Sensor usage indicator. The flag at 1 indicates that the measuring channel is used
				pWriter.Write( this.auChannel									);
//Pressure scaling
				pWriter.Write( this.uRatioP										);
//Temperature scaling
				pWriter.Write( this.uRatioT										);
//Indicates whether a pre-programmmed tool has been started or not. Aborts or pauses are recorded with starting state
				pWriter.Write( this.uToolState									);
				pWriter.Write( this.uAutoControlResult							);
				pWriter.Write( this.uStartingToolType							);
//Flags variable
//bit0: Selects the advanced generator mode / 0: Conventional Mode / 1: Advanced mode
//bit1: Selects the P&T synchronized generator mode / 0: Conventional Mode / 1 : Advanced mode
//bit2: Multi-window Mode / 1 : Multi-window application
//bit3: Realtime Mode / 0: Conventional Mode / 1 : RealTime mode
//bit4: Multi-shot mode / 0 : Application Multi impulse / 1 : Application mono impulse
//bit5: High speed acquisition mode / 0: No high speed frequency acquisition / 1: High speed frequency acquisition
//bit6: Auto-hotset: 0 = deactivated, 1 = activated
				pWriter.Write( this.uPCFlags									);
//ATC : Flag activation
				pWriter.Write( this.uAutoControlFlag							);
//Tool subtype
				pWriter.Write( this.uToolSubType								);
//Saving frequency rate
				pWriter.Write( this.uEepromSavingRate							);
//Rq: 0: redundancy not tested / 1: redundancy tested
				pWriter.Write( this.uRedundancyState							);
//Usage of flag BT on Eprot for BT 'O' or 'N'
				pWriter.Write( this.uFlagReglageDiviseurBT						);
//Select Storage Type (time/evnt) Bit 6 reserved for storage frequency
				pWriter.Write( this.uStorageFrequency							);
//Data Redundancy On/Off
				pWriter.Write( this.uDataRedundancyOn							);
//Data Redundancy State from CCIF
				pWriter.Write( this.uDataRedundancyState						);
//Eprot BT divider
				pWriter.Write( (ushort) this.wReglageDiviseurBT					);
//Expected temperature plate displayed when shaking the tool
				pWriter.Write( this.wExpectedTemperature						);
//Fabek changes counter
				pWriter.Write( this.wCountS2									);
//consoAnaOff: Analog Clock Standby Consumption (cf AN15529 / AN15659)
				pWriter.Write( this.wConsoAnaOff								);
//Analog Clock Acquisition Consumption
				pWriter.Write( this.wConsoAnaOn									);
//Heating time
				pWriter.Write( this.wT_Ana										);
//CAN: Number of CD error for redundancy computing
				pWriter.Write( this.wNbreCorrectionRedondance					);
				pWriter.Write( this.wNbreCorrectionDataRedondance				);
//Measurement periodicity
				pWriter.Write( this.wMinWindow									);
//Printing the generator
				pWriter.Write( this.lProgrammingDatetime						);
//Serial number of previous used tool
				pWriter.Write( this.lStartingToolSerialNumber					);
//Proposed starting date of tool
				pWriter.Write( this.wExpectedStartDatetime						);
//Number of measurements stopped for temperature
				pWriter.Write( this.mTemperatureArretCount             			);
//Maximum number of measurements
				pWriter.Write( this.mNbMeasureMax								);
//Copy of serial number
				pWriter.Write( this.lSerialNumberCopy							);
//Flash measurement duration
				pWriter.Write( this.mFlashMeasureDuration             			);
				return true;
			}
			catch ( Exception e)
			{
				return false;
			}
		}
	}
}
