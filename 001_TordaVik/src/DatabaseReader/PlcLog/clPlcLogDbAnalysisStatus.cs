/*
 * Holds one analysis status entry of a PLC log record and reads or writes it in a fixed binary
 * order: marker, version, three 16-bit values and a 256-character name. Read_p stops with false
 * when the marker differs, and any exception also yields false.
 */
using System;
using System.Text;

namespace TordaVik.DatabaseReader.PlcLog
{
	public class clPlcLogDbAnalysisStatus : TordaVik.GaugeStructure.IObjectCollectionRecord
	{
		#region Constructeurs
		#region Internal
		public clPlcLogDbAnalysisStatus()
		{
			_zsName = new Char[256];
		}
		#endregion
		#endregion

		#region Methodes Publiques

		#region Interaction avec le fichier
		//-------------------- read from file --------------------
		public bool Read(System.IO.BinaryReader pBr)
		{
			return Read_p(pBr);
		}
		//-------------------- write on file --------------------
		public bool Write(System.IO.BinaryWriter pBw)
		{
			return Write_p(pBw);
		}
		//-------------------- get length --------------------
		public int GetLength()
		{
			// Adds 4 for the marker and 2 for the version and for each of the three short fields,
			// 12 bytes in all, plus what GetCharsLengthOnDisk reports for the name.
			int	lLength;
			//ID
			lLength = 4;
			//version
			lLength += 2;
			//index
			lLength += 2;
			//tube
			lLength += 2;
			//Norme
			lLength += 2;
			//name
			lLength += TordaVik.Utils.clMisc.GetCharsLengthOnDisk(_zsName);
			
			return lLength;
		}
		#endregion
		#endregion

		#region Methodes Privees

		//-------------------- read from file --------------------
		private bool Read_p(System.IO.BinaryReader pBr)
		{
			bool	lbResult = true;
		
			try
			{
				_id = pBr.ReadUInt32();
				if (_id != ID) return false;
		
				_version = pBr.ReadUInt16();
		
				_nIndexInFile = pBr.ReadInt16();
				_nType = pBr.ReadInt16();
				_nNormStatus = pBr.ReadInt16();
				_zsName = TordaVik.Utils.clMisc.GetChars((UInt16)_zsName.Length, pBr);
			}
			catch(Exception e)
			{
				lbResult = false;
			}
		
			return lbResult;
		}
		//-------------------- write on file --------------------
		private bool Write_p(System.IO.BinaryWriter pBw)
		{
			bool	lbResult = true;
		
			try
			{
				pBw.Write(ID);
				// Writes back the version that was read, so a read and write round trip keeps it
				// unchanged.
				pBw.Write(_version);
		
				pBw.Write(_nIndexInFile);
				pBw.Write(_nType);
				pBw.Write(_nNormStatus);
				TordaVik.Utils.clMisc.WriteChars(_zsName, pBw);
			}
			catch(Exception e)
			{
				lbResult = false;
			}
		
			return lbResult;
		}
		#endregion

		#region Champs
		private const uint    ID=0x097D4A41;
        public UInt32 _id;
		private const Int32 OBJECT_VERSION = 0;
		public UInt16 _version;
		
		public short _nIndexInFile;
		public short _nType;
		public short _nNormStatus;
		public Char[] _zsName;

		#endregion
	};
}
