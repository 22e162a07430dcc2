using System;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	/// Class clPRM4Syst is a derived class by inheritance to the base class clSyst.
	/// It represents the system object in the flash memory (download, upload) of a PRM4 tool.
	/// </summary>
	internal class clPRM4Syst : clSyst
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		internal clPRM4Syst() : base()
		{
			this.mDataPointer			= 0;
			this.mMesureCompte			= 0;
			this.uCptrJob				= 0x00;
			// The spare bytes are allocated but never read or written, so the record is only the 9
			// bytes handled below.
			this.spare					= new byte[23];
		}

		/// <summary>
		/// Read system data object from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		internal override bool ParseFromReader( BinaryReader pReader )
		{
			return this.ParseFromReader_p( pReader );
		}

		/// <summary>
		/// Write system data object to flash memory (upload)
		/// </summary>
		/// <param name="pWriter">binary writer</param>
		/// <returns>true if success, false if not</returns>
		internal override bool Write( BinaryWriter pWriter )
		{
			return this.Write_p( pWriter );
		}

		/// <summary>
		/// Read system data object from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		private bool ParseFromReader_p( BinaryReader pReader )
		{
			try
			{
//Valid and empty system entry count plus the great burn
				this.mDataPointer			= pReader.ReadUInt32();
//Measurement number since last download
				this.mMesureCompte			= pReader.ReadUInt32();
//Inspection report job ticket, incremented at each inspection report execution
				this.uCptrJob				= pReader.ReadByte();
				return true;
			}
			catch (Exception e)
			{
				return false;
			}
		}

		/// <summary>
		/// Write system data object to flash memory (upload)
		/// </summary>
		/// <param name="pWriter">binary writer</param>
		/// <returns>true if success, false if not</returns>
		private bool Write_p( BinaryWriter pWriter )
		{
			// A null writer returns false instead of throwing from Write.
			if( pWriter == null )
				return false;

			try
			{
//Valid and empty system entry count plus the great burn
				pWriter.Write( this.mDataPointer );
//Measurement number since last download
				pWriter.Write( this.mMesureCompte );
//Inspection report job ticket, incremented at each inspection report execution
				pWriter.Write( this.uCptrJob );
				return true;
			}
			catch (Exception e)
			{
				return false;
			}
		}
	}
}
