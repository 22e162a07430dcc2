using System;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	/// Base class to store all PERs statistic data.
	/// It is an attribut of class clGauge.
	/// </summary>
	internal abstract class clStat
	{
		/// <summary>
		/// Number of tool programmings
		/// </summary>
		internal ushort	wNbProgramming;

		/// <summary>
		/// Used job number (Job Index), it is incremented after each job execution 
		/// </summary>
		internal ushort wNbJobPerformed1;

		/// <summary>
		/// Number of job performed anyway triggered (B.L.C. not tested)
		/// </summary>
		internal ushort wNbDeltapJob;

		/// <summary>
		/// Date of last programming
		/// </summary>
		internal ushort	wLastJobDate;

		/// <summary>
		/// Number of battery connection jobs (+=1 when upload successful)
		/// </summary>
		internal ushort wNbBatteryConnectionJob;

		/// <summary>
		/// Last download of the tool has performed for inspection report
		/// </summary>
		internal bool bToolAlreadyRead;

		/// <summary>
		/// Max pressure
		/// </summary>
		internal int[] lMeasureMax;

		/// <summary>
		/// Recording time 1
		/// </summary>
		internal int lTotalRecordingTime1;

		/// <summary>
		/// The C.T.U.
		/// </summary>
		internal float fCtu;

		/// <summary>
		/// Unique id of tool (write at tool upload)
		/// </summary>
		internal int lToolWorkId;

		/// <summary>
		/// Version du logiciel
		/// </summary>
		internal byte uVersion;

		/// <summary>
		/// Number of job performed (including deltap job)
		/// </summary>
		internal ushort wNbJobPerformed2;

		/// <summary>
		/// Recording time 2
		/// </summary>
		internal int lTotalRecordingTime2;

		/// <summary>
		/// C.A.N
		/// </summary>
		internal int lRedundancyCorrectionCount;

		/// <summary>
		/// fabek tool memory size compatibility purpose
		/// </summary>
		internal int lMeasureMax4;

		/// <summary>
		/// Life duration of main board
		/// </summary>
		internal float fCircuitBoardLifeUsed;

		/// <summary>
		/// Calibration Data Redundancy
		/// </summary>
		internal int lDataRedundancyCorrectionCount;

		/// <summary>
		/// Filler
		/// </summary>
		internal byte[] filler;

		/// <summary>
		/// Read statistic data object from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		internal abstract bool ParseFromReader( BinaryReader pReader );

		/// <summary>
		/// Write statistic data object to flash memory (upload)
		/// </summary>
		/// <param name="pWriter">binary writer</param>
		/// <returns>true if success, false if not</returns>
		internal abstract bool Write( BinaryWriter pWriter );

		/// <summary>
		/// Reset all statistics fields
		/// </summary>
		/// <returns>true if success, false if not</returns>
		internal bool Reset()
		{
//Mettre à 0 tous les champs du statistique lors d'une réinitialisation
			bool lRetVal = true;
			try
			{
				this.wNbProgramming				= 0;
				this.wNbJobPerformed1			= 0;
				this.wNbDeltapJob				= 0;
				// The last job date is reset to the current time of day, not to 0, and cast to
				// ushort; values above 65535 wrap.
				this.wLastJobDate				= (ushort) clDate.GetDayTimeSecondsFromDateTime( DateTime.Now );
				this.wNbBatteryConnectionJob	= 0;
				this.bToolAlreadyRead			= false;
				// lMeasureMax must have been allocated by a derived constructor, or this throws
				// and Reset returns false. The filler is left as it is.
				for( int lNbrIndex = 0; lNbrIndex < this.lMeasureMax.Length; lNbrIndex++ )
				{
					this.lMeasureMax[lNbrIndex]	= 0;
				}
				this.lTotalRecordingTime1		= 0;
				this.fCtu						= 0;
				this.lToolWorkId				= 0;
				this.uVersion					= 0;
				this.wNbJobPerformed2			= 0;
				this.lTotalRecordingTime2		= 0;
				this.lRedundancyCorrectionCount = 0;
				this.lMeasureMax4				= 0;
				this.fCircuitBoardLifeUsed		= 0;
				this.lDataRedundancyCorrectionCount = 0;
			}
			catch (Exception E)
			{
				lRetVal = false;
			}
			return lRetVal;
		}
	}
}
