using System;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	///  * Class PRM4Stat is a derived class by inheritance of the base class clStatistique.
	///  * It represents the statistics object in flash memory (download, upload)
	///  * of an advanced and conventional PER4 generator.
	///  * This layout is exceptional and comes from constraints on
	/// PRM4 and fabek tool compatibility concerns
	/// </summary>
	internal class clPrm4Stat : clStat
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		internal clPrm4Stat() : base()
		{
			// The filler length sets how many bytes ParseFromReader consumes, and the lMeasureMax
			// length sets how many sensor maxima are read and written.
			this.filler					= new Byte[6];
			this.lMeasureMax			= new int[ clConst.xPrm4Sensor ];
		}

		/// <summary>
		/// Read statistic data object from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		internal override bool ParseFromReader( BinaryReader pReader )
		{
			bool lRetVal = true;
			try
			{
//Number of tool programmings
				this.wNbProgramming			=   pReader.ReadUInt16();
//Used job number (Job Index), it is incremented after each job execution 
				this.wNbJobPerformed1		=   pReader.ReadUInt16();
//Number of job performed anyway triggered (B.L.C. not tested)
				this.wNbDeltapJob			=   pReader.ReadUInt16();
//Date of last programming
				this.wLastJobDate			=   pReader.ReadUInt16();
//Number of battery connection jobs.
//(+=1 when upload successful).
				this.wNbBatteryConnectionJob=   pReader.ReadUInt16();
//Last download of the tool has performed for inspection report
				this.bToolAlreadyRead		= ( pReader.ReadByte() == 1 );
				for( int lNbrIndex = 0; lNbrIndex < this.lMeasureMax.Length; lNbrIndex++ )
				{
//Max pressure
					this.lMeasureMax[lNbrIndex]=   pReader.ReadInt32();
				}
//Recording time.
				this.lTotalRecordingTime1	=   pReader.ReadInt32();
//The C.T.U.
				this.fCtu					=   pReader.ReadSingle();
//Unique id of tool (write at tool upload)
				this.lToolWorkId			=   pReader.ReadInt32();					
// Version du logiciel
				this.uVersion				=   pReader.ReadByte();
//Number of job performed (including deltap job)
				this.wNbJobPerformed2		=   pReader.ReadUInt16();
//Recording time.
				this.lTotalRecordingTime2	=   pReader.ReadInt32();
//C.A.N
				this.lRedundancyCorrectionCount =   pReader.ReadInt32();
//fabek tool memory size compatibility purpose
				this.lMeasureMax4           =   pReader.ReadInt32();
//Life duration of main board
				this.fCircuitBoardLifeUsed	=   pReader.ReadSingle();
//Calibration Data Redundancy
				this.lDataRedundancyCorrectionCount	=   pReader.ReadInt32();
				// Read into the filler array, so its length stays for the next write; a short
				// stream fails the parse.
				lRetVal						=   ( pReader.Read( this.filler, 0, this.filler.Length ) == this.filler.Length );
			}
			catch (Exception e)
			{
				lRetVal = false;
			}
			return lRetVal;
		}

		/// <summary>
		/// Write statistic data object to flash memory (upload)
		/// </summary>
		/// <param name="pWriter">binary writer</param>
		/// <returns>true if success, false if not</returns>
		internal override bool Write( BinaryWriter pWriter )
		{
			bool lRetVal = true;
			try
			{
//Number of tool programmings
				pWriter.Write( this.wNbProgramming );
//Used job number (Job Index), it is incremented after each job execution 
				pWriter.Write( this.wNbJobPerformed1 );
//Number of job performed anyway triggered (B.L.C. not tested)
				pWriter.Write( this.wNbDeltapJob );
//Date of last programming
				pWriter.Write( this.wLastJobDate );
//Number of battery connection jobs.
//(+=1 when upload successful).
				pWriter.Write( this.wNbBatteryConnectionJob );
//Last download of the tool has performed for inspection report
				pWriter.Write( ( this.bToolAlreadyRead )? (byte) 1:(byte)0 );
				for (int lNbrIndex = 0; lNbrIndex < this.lMeasureMax.Length; lNbrIndex++) 
				{
//Max pressure
					pWriter.Write( this.lMeasureMax[lNbrIndex] );
				}
//Recording time.
				pWriter.Write( this.lTotalRecordingTime1 );
//The C.T.U.
				pWriter.Write( this.fCtu );
// Unique id of tool (write at tool upload)
				pWriter.Write( this.lToolWorkId );
// Version du logiciel
				pWriter.Write( this.uVersion );
//Number of job performed (including deltap job)
				pWriter.Write( this.wNbJobPerformed2 );
//Recording time.
				pWriter.Write( this.lTotalRecordingTime2 );
//C.A.N
				pWriter.Write( this.lRedundancyCorrectionCount );
//fabek tool memory size compatibility purpose
				pWriter.Write( this.lMeasureMax4 );
//Life duration of main board
				pWriter.Write( this.fCircuitBoardLifeUsed );
//Calibration Data Redundancy
				pWriter.Write( this.lDataRedundancyCorrectionCount );
				// Written from the filler array as it stands, so its length must stay 6 to keep
				// the record size.
				pWriter.Write( this.filler );
			}
			catch (Exception e)
			{
				lRetVal = false;
			}
			return lRetVal;
		}
	}
}
