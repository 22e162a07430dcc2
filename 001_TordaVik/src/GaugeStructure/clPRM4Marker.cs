using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	/// Class PRM4Marker is a derived class by inheritance of the base class clMarker.
	/// It represents the generator marker object in flash memory (download, upload) of a PRM4 generator.
	/// </summary>
	internal class clPRM4Marker : clMarker
	{
		/// <summary>
		/// Battery backup storage and evaluation
		/// </summary>
		private clPrm4BatteryBackup _batteryBackup;

		/// <summary>
		/// Public constructor
		/// </summary>
		internal clPRM4Marker() : base()
		{
			this.mDataPointer						= 0;
			this.uMarkType							= 0;
			this.mCptrRecordedMeasure				= 0;
			this.mCptrSkippedMeasure				= 0;
			this.mStartTime							= 0;
			// Created here so ParseFromReader and Write can hand on to it without a null check.
			_batteryBackup = new clPrm4BatteryBackup();
		}

		/// <summary>
		/// Read marker object from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		internal override bool ParseFromReader( BinaryReader pReader )
		{
			return this.ParseFromReader_p( pReader );
		}

		/// <summary>
		/// Write marker object to flash memory (upload)
		/// </summary>
		/// <param name="pWriter">binary writer</param>
		/// <returns>true if success, false if not</returns>
		internal override bool Write( BinaryWriter pWriter )
		{
			return this.Write_p( pWriter );
		}

		/// <summary>
		/// Read marker object from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		private bool ParseFromReader_p( BinaryReader pReader )
		{
			if( pReader == null )
				return false;

			try
			{
//Index of last data handled
				this.mDataPointer							= pReader.ReadUInt32();
//Type of marker consistency in memory, in relation to tool state/
				this.uMarkType								= pReader.ReadByte();
//Number of registered measurements.
				this.mCptrRecordedMeasure					= pReader.ReadUInt32();
//Number of inhibited measurements.
				this.mCptrSkippedMeasure					= pReader.ReadUInt32();
//Recording beginning date.
				this.mStartTime								= pReader.ReadUInt32();
				// The result of the battery backup parse is the result of the whole marker parse.
				return this._batteryBackup.ParseFromReader( pReader );
			}
			catch (Exception e)
			{
				return false;
			}
		}

		/// <summary>
		/// Write marker object to flash memory (upload)
		/// </summary>
		/// <param name="pWriter">binary writer</param>
		/// <returns>true if success, false if not</returns>
		private bool Write_p( BinaryWriter pWriter )
		{
			// A null writer returns false instead of throwing.
			if( pWriter == null )
				return false;

			try
			{
//Index of last data handled
				pWriter.Write( this.mDataPointer );
//Type of marker consistency in memory, in relation to tool state/
				pWriter.Write( this.uMarkType );
//Number of registered measurements.
				pWriter.Write( this.mCptrRecordedMeasure );
//Number of inhibited measurements.
				pWriter.Write( this.mCptrSkippedMeasure );
//Recording beginning date.
				pWriter.Write( this.mStartTime							);
				return this._batteryBackup.Write( pWriter );
			}
			catch (Exception e)
			{
				return false;
			}
		}
	}
}
