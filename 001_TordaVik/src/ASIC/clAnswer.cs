/*
 * Decodes a reply frame into a length byte, a spare byte, a status code and a list of 32-bit
 * results. FromBytes overwrites all of them from one byte array. The constructor creates an empty
 * Results list so that FromBytes can clear and refill it.
 */
using System;
using System.Collections;

namespace TordaVik.ASIC
{
	public class clAnswer
	{
		#region Constants
		private const int NB_RESULTS		=  4;
		#endregion
		//========== Attributes ==========
		#region Attributes
		private byte				_length;
		private byte				_dummy;
		private ANSWER_STATUS		_status;
		private ArrayList			_results;
		#endregion
		
		#region Properties
		public byte Length
		{
			get
			{
				return _length;
			}
			
			set
			{
				_length = value;
			}
		}
		
		public byte Dummy
		{
			get
			{
				return _dummy;
			}
			
			set
			{
				_dummy = value;
			}
		}
		
		public ANSWER_STATUS Status
		{
			get
			{
				return _status;
			}
			
			set
			{
				_status = value;
			}
		}
		
		public ArrayList Results
		{
			get
			{
				return _results;
			}
			
			set
			{
				_results = value;
			}
		}
		#endregion Properties
		
		public clAnswer()
		{
			_results = new ArrayList();
		}

		public bool FromBytes(byte[] pDataToDecode)
		{
			int i;
			int iNBResults;
			
			try
			{
				_length = pDataToDecode[0];
				// Rejects a buffer shorter than its own declared length. An empty or null buffer
				// throws on the first index instead, which also ends in false.
				if (pDataToDecode.Length < Length)
					return false;
				
				_dummy	= pDataToDecode[1];
				_status	= (ANSWER_STATUS)pDataToDecode[2];
				
				_results.Clear();
				// Three header bytes come before the 4-byte results. A length of 11 gives (11-3)/4
				// = 2 results, read at offsets 3 and 7. Any length below 7 gives none.
				iNBResults = (_length - 2 - 1) / 4;
				for (i = 0 ; i < iNBResults ; i++)
				{
					_results.Add(BitConverter.ToUInt32(pDataToDecode, 3 + (NB_RESULTS * i)));
				}
			}
			catch(Exception )
			{
				return false;
			}
			
			return true;
		}
	}
}
