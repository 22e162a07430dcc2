/*
 * Parses Intel HEX text files into a list of fixed-size, aligned memory blocks and picks out a
 * one-byte tool identifier along the way. ComputeFile reads every line into memory and passes them
 * to BuildDataBlocks. BuildDataBlocks parses each line with ComputeSingleFileLine, whose checksum
 * test is ComputeChecksum, and keeps the segment base from extended segment address records in
 * mExtendedAddress. It then places the data bytes into clUploadFirmwareBlock objects. Any
 * malformed line or caught exception makes the whole parse return false.
 */
using System;
using System.IO;
using System.Collections;

using TordaVik.Utils;

namespace TordaVik.Hex
{
	public class clIntelHexReader
	{
		#region Members

		/// <summary>
		/// Record address whose first data byte is reported as the tool ID. It is compared with the
		/// raw 16-bit field, without the segment base, and if several records match, the last one
		/// wins.
		/// </summary>
		private ushort _toolIDAddress;

		/// <summary>
		/// Segment base added to every data and EOF record address. It is reset to 0 at the start
		/// of each BuildDataBlocks run, so it does not carry over between files.
		/// </summary>
		private uint		mExtendedAddress;
		/// <summary>
		/// Size of every block, and also the alignment of block start addresses.
		/// </summary>
		private int			_dataBlockSize;
		private string		_fileFullPath;		

		#endregion

		#region Methods

		public clIntelHexReader( ushort pToolIDAddress, int pDataBlockSize )
		{
			this._toolIDAddress	= pToolIDAddress;
			this._dataBlockSize = pDataBlockSize;
			_fileFullPath		= string.Empty;
		}

		public bool ComputeFile( string pFileFullPath, out ArrayList pComputedBlocks, out byte pToolID )
		{
			_fileFullPath	= pFileFullPath;
			pComputedBlocks = new ArrayList();
			pToolID			= 0;

			if ( !File.Exists( pFileFullPath ) )
				return false;

			try
			{
				string					 sLineReadFromFile = string.Empty;
				ArrayList				 cHEXFile = new ArrayList();

				using ( StreamReader reader = new StreamReader( _fileFullPath ) )
				{
					while ( (sLineReadFromFile = reader.ReadLine() ) != null )
					{
						cHEXFile.Add( sLineReadFromFile );
					}

					reader.Close();
				}

				// pComputedBlocks already exists at this point, so on a parse failure the caller
				// gets false together with a list that may be partly filled.
				return BuildDataBlocks( cHEXFile, ref pComputedBlocks, out pToolID );
			}
			catch ( Exception )
			{
				return false;
			}
		}

		private bool BuildDataBlocks( ArrayList pReadLines, ref ArrayList pComputedBlocks, out byte pToolID )
		{
			int							 iLineReadIndex			= 0;
			bool						 bSuccess				= false;
			ushort						 iAddress				= 0;
			byte[]						 aryData				= null;
			DATA_TYPE					 iType					= DATA_TYPE.DATA_TYPE_RECORD;
			clUploadFirmwareBlock		 currentBlock			= null;

			pComputedBlocks.Clear();
			mExtendedAddress		= 0;
			pToolID					= 0;

			try
			{
				while ( iLineReadIndex < pReadLines.Count )						// Processing all the file lines
				{
					byte[] oRemainingDataToStoreInNewBlock;
					string sLineReadUsed = pReadLines[ iLineReadIndex ] as string;
		
					bSuccess = ComputeSingleFileLine( sLineReadUsed, out iAddress, out aryData, out iType );
					if ( !bSuccess )
						return false;
					
					if ( _toolIDAddress == iAddress && aryData.Length != 0 )
						pToolID = aryData[ 0 ];

					if ( iType == DATA_TYPE.DATA_TYPE_RECORD || iType == DATA_TYPE.DATA_TYPE_EOF )
					{
						// Example: after a segment record holding 0x1000, mExtendedAddress is
						// 0x10000, so a record at 0x0020 lands at 0x10020.
						uint iAddressComplete = iAddress + mExtendedAddress;												
						if ( currentBlock == null || !currentBlock.IsAddressContainedInBlock( iAddressComplete ) )
						{
							// The block start is the address rounded down to a multiple of the
							// block size; with size 256, address 0x1F8 opens a block at 0x100.
							currentBlock = new clUploadFirmwareBlock( (uint)( iAddressComplete / _dataBlockSize ) * (uint)_dataBlockSize, _dataBlockSize );
							pComputedBlocks.Add( currentBlock );
						}

						currentBlock.SetData( aryData, iAddressComplete, iType, out oRemainingDataToStoreInNewBlock );
						// Bytes that run past the block end go into a fresh block at the next
						// boundary; with size 256, 16 bytes at 0x1F8 put 8 bytes in a block at
						// 0x200.
						if ( oRemainingDataToStoreInNewBlock.Length != 0 )
						{
							uint iAddressOtherComplete = (uint)((iAddressComplete / _dataBlockSize + 1) * _dataBlockSize);
							currentBlock = new clUploadFirmwareBlock( iAddressOtherComplete, _dataBlockSize );
							currentBlock.SetData( oRemainingDataToStoreInNewBlock, iAddressOtherComplete, DATA_TYPE.DATA_TYPE_RECORD, out oRemainingDataToStoreInNewBlock );
							pComputedBlocks.Add( currentBlock );
						}
					}
					else if ( iType == DATA_TYPE.DATA_TYPE_EXTENDED_SEGMENT_ADDRESS_RECORD )
					{
						// A segment address record holds a 16-byte paragraph number, so the base
						// is that value times 16.
						mExtendedAddress = clByteConversion.BytesToUshort( aryData[ 0 ], aryData[ 1 ] ) * 16u;
					}
								
					iLineReadIndex++;
				}

				return true;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		private bool IsExtendedMemoryUsed()
		{
			return mExtendedAddress != 0;
		}

		private bool ComputeSingleFileLine( string pLineToCompute, out ushort pAddress, out byte[] pData, out DATA_TYPE pDataType )
		{
			pAddress	= 0;
			pData		= null;
			pDataType	= DATA_TYPE.DATA_TYPE_RECORD;

			int		iCurrentIndex	= 0;
			byte	iByteCount		= 0;
			byte	iChecksum		= 0;

			try
			{
				// Check Record Mark
				if ( !pLineToCompute.StartsWith( ":" ) )
					return false;

				iCurrentIndex++;

				int iConversionErrors;

				// Record Length
				string sLength = pLineToCompute.Substring( iCurrentIndex, 2 );
				iByteCount		= clByteConversion.HexToByte( sLength );
				iCurrentIndex	+= 2;

				// The 11 covers the colon, two length characters, four address characters, two
				// type characters and two checksum characters; a length of 0x10 therefore needs at
				// least 43 characters.
				if ( pLineToCompute.Length < (iByteCount * 2) + 11 )
					return false;

				// 4 chars containing 2-byte address
				pAddress = clByteConversion.HexStringToUShort( pLineToCompute.Substring( iCurrentIndex, 4 ), out iConversionErrors );
				if ( iConversionErrors > 0 )
					return false;
				iCurrentIndex += 4;

				// Field Type
				byte iDataType = clByteConversion.HexToByte( pLineToCompute.Substring( iCurrentIndex, 2 ) );
				// Record types not defined in DATA_TYPE are rejected, which returns
				// false.
				pDataType		= (DATA_TYPE)System.Enum.Parse( typeof( DATA_TYPE ), iDataType.ToString() );
				if ( !System.Enum.IsDefined( typeof( DATA_TYPE ), pDataType ) )
					return false;
				iCurrentIndex += 2;
		
				// Data
				pData = clByteConversion.GetBytes( pLineToCompute.Substring( iCurrentIndex, iByteCount * 2 ), out iConversionErrors );
				if ( iConversionErrors > 0 )
					return false;

				iCurrentIndex += 2 * iByteCount;

				// Checksum
				iChecksum = clByteConversion.HexToByte( pLineToCompute.Substring( iCurrentIndex, 2 ) );

				// Check sum, we have to remove the ':' and the last two bytes
				byte[] aryChecksum = clByteConversion.GetBytes( pLineToCompute.Substring( 1, pLineToCompute.Length - 3 ), out iConversionErrors );
				if ( iConversionErrors > 0 )
					return false;

				// The bytes summed are everything between the colon and the last two characters of
				// the line: length, address, type and data. So the checksum compared is the one at
				// the data end only when the line has no trailing characters.
				return ComputeChecksum( aryChecksum, iChecksum );	
			}
			catch ( Exception )
			{
				return false;
			}
		}

		private bool ComputeChecksum( byte[] pArrayTocheck, byte pChecksum )
		{
			if ( pArrayTocheck == null || pArrayTocheck.Length == 0 )
				return false;
	
			byte iCurrentChecksum = 0;
			for ( int ii = 0; ii < pArrayTocheck.Length; ii++ )
			{
				iCurrentChecksum += pArrayTocheck[ ii ];
			}

			// This takes the two's complement of the wrapped byte sum. For ":00000001FF", the
			// bytes sum to 1, and ~1+1 truncated to a byte is 0xFF, which matches.
			iCurrentChecksum = (byte)(~(iCurrentChecksum & 0xFF) + 1);

			return iCurrentChecksum == pChecksum;
		}

		#endregion
	}
}
