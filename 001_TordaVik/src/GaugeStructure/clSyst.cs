using System.IO;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	/// Base class to store all PERs system data.
	/// It is an attribut of class clGauge.
	/// </summary>
	internal abstract class clSyst
	{
		/// <summary>
		/// Valid and empty system entry count plus the great burn
		/// </summary>
		internal uint mDataPointer;

		/// <summary>
		/// Measurement number since last download
		/// </summary>
		internal uint mMesureCompte;

		/// <summary>
		/// Inspection report job ticket, incremented at each inspection report execution
		/// </summary>
		internal byte uCptrJob;

		/// <summary>
		/// Spare
		/// </summary>
		internal byte[] spare;

		/// <summary>
		/// Read system data object from flash memory (download)
		/// </summary>
		/// <param name="pReader">binary reader</param>
		/// <returns>true if success, false if not</returns>
		internal abstract bool ParseFromReader( BinaryReader pReader );

		/// <summary>
		/// Write system data object to flash memory (upload)
		/// </summary>
		/// <param name="pWriter">binary writer</param>
		/// <returns>true if success, false if not</returns>
		internal abstract bool Write( BinaryWriter pWriter );

		/// <summary>
		/// Valid and empty system entry count plus the great burn
		/// </summary>
		internal uint DataPointer
		{
			get
			{
				return this.mDataPointer;
			}
			set
			{
				this.mDataPointer	= 	value;
			}
		}

		/// <summary>
		/// Measurement number since last download
		/// </summary>
		internal uint MesureCompte
		{
			get
			{
				return this.mMesureCompte;
			}
			set
			{
				this.mMesureCompte	=	value;
			}
		}

		/// <summary>
		/// Inspection report job ticket, incremented at each inspection report execution
		/// </summary>
		internal byte CptrJob
		{
			get
			{
				return this.uCptrJob;
			}
			set
			{
				this.uCptrJob		=	value;
			}
		}
	}
}
