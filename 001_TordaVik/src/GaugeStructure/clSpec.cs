/*
 * Reads a tool's fixed description header from a binary stream into private fields, mostly exposed
 * through read-only properties. It then derives values the header does not hold directly: a
 * byte-order flag, a setup size taken from the block bounds, and, for some tool types, a
 * statistics block carved from the front of the environment block. The constructor leaves every
 * field zero or empty, so ParseFromStream must run before the properties mean anything.
 * GetNumberOfRedundantMemories relies on the setup size, sensor bounds and redundancy offset that
 * parse produces. Parsing returns false on any exception, leaving the fields read so far updated.
 */
using System;
using System.Text;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
	internal class clSpec
	{
		#region Properties
		byte	uToolType;//+00H SPECIFIC_tool_type_hard
		UInt16	wToolVersion;//+01H SPECIFIC_tool_version
		Byte	uHardwareVersion;//+25H SPECIFIC_hardware_version
		string	zsToolVersion;//+01H SPECIFIC_version_message[22]
		string	zsCompilationDate;//+27H SPECIFIC_compilation_date[22]
		UInt16	wCodeSize;//+3DH Code size
		/// <summary>
		/// Holds kilobytes for hardware version 0x2A and above, and otherwise the raw 16-bit value
		/// from the header.
		/// </summary>
		UInt32	wDataSize;//+3FH Data size
		/// <summary>
		/// One past the highest end address among the blocks present, filled in by ParseFromStream.
		/// </summary>
		UInt16	wSetupSize;//Computed and not in list 
		UInt16	wNumBlocks;//+41H Number of blocks
		UInt16	wSystemStart;//+43H System block start
		UInt16	wSystemEnd;//+45H System block end
		UInt16	wParamStart;//+47H Param block start
		UInt16	wParamEnd;//+49H Param block end
		UInt16	wEnvironStart;//+4BH Environnement block start
		UInt16	wEnvironEnd;//+4DH Environnement block end
		UInt16	wMarktableStart;//+4FH Marktable block start
		UInt16	wMarktableEnd;//+51H Marktable block end
		UInt16	wSaveStart;//+53H Save block start
		UInt16	wSaveEnd;//+55H Save block end
		UInt16	wLookupStart;//+59H Lookup block start
		UInt16	wLookupEnd;//+5BH Lookup block end
		UInt16	wSetupTransferSize;//+5DH Setup transfer size
		UInt16	wDataTransferSize;//+5FH Data transfer size
		UInt16	wBatteryBlockCount;//+75H number of modulo 256 battery measurements
		Int64	lFastBaudRate;//+6DH Fast baud rate
		bool	bSwapBytes;//Computed and not in list 
		UInt16	wFlags;//+79H Flags
		bool	bHasRedundancyBlocks;//Computed and not in list 
		UInt16	nRedundancyBlockOffset;//+7BH Block redundancy offset
		UInt16	wSensorStart;//+7DH SENSOR "RAM" block start
		UInt16	wSensorEnd;//+7FH SENSOR "RAM" block end
		UInt16	wDataStart;//(+55H+06h) DATA "RAM" block start for CGM3GII and SASS
		UInt16	wDataEnd;//(+55H+08h) DATA "RAM" block end for CGM3GII and SASS
		UInt16	wStatisticsStart;//(+59H+02h) STAT "RAM" block start for CGM3GII and SASS
		UInt16	wStatisticsEnd;//(+55H+0Ah) STAT "RAM" block end for CGM3GII and SASS
		byte	eToolTypeOriginal;
		#endregion

		#region Accessors
		public byte ToolTypeOriginal
		{
			get { return eToolTypeOriginal; }
			set { eToolTypeOriginal = value; }
		}
		public UInt16 StatisticsEnd
		{
			get { return wStatisticsEnd; }
		}
		internal UInt16 StatisticsStart
		{
			get { return wStatisticsStart; }
		}
		internal UInt16 DataEnd
		{
			get { return wDataEnd; }
		}
		internal UInt16 DataStart
		{
			get { return wDataStart; }
		}
		internal UInt16 SensorEnd
		{
			get { return wSensorEnd; }
		}
		internal UInt16 SensorStart
		{
			get { return wSensorStart; }
		}
		internal UInt16 Flags
		{
			get { return wFlags; }
		}
		/// <summary>
		/// Bits 3 down to 0 of wFlags drive these four flags. For example, 0x0B sets real time,
		/// data redundancy and parameter redundancy but not high frequency.
		/// </summary>
		internal bool HasRealTimeEnabled
		{
			get { return (wFlags & 8) != 0; }
		}
		internal bool HasHighFrequencyMode
		{
			get { return (wFlags & 4) != 0; }
		}
		internal bool HasDataRedundancy
		{
			get { return (wFlags & 2) != 0; }
		}
		internal bool HasParameterRedundancy
		{
			get { return (wFlags & 1) != 0; }
		}
		internal bool SwapBytes
		{
			get { return bSwapBytes; }
		}
		internal Int64 FastBaudRate
		{
			get { return lFastBaudRate; }
		}
		internal UInt16 BatteryBlockCount
		{
			get { return wBatteryBlockCount; }
		}
		internal UInt16 LookupEnd
		{
			get { return wLookupEnd; }
		}
		public UInt16 LookupStart
		{
			get { return wLookupStart; }
		}
		internal UInt16 SaveEnd
		{
			get { return wSaveEnd; }
		}
		internal UInt16 SaveStart
		{
			get { return wSaveStart; }
		}
		internal UInt16 MarktableEnd
		{
			get { return wMarktableEnd; }
		}
		internal UInt16 EnvironEnd
		{
			get { return wEnvironEnd; }
		}
		internal UInt16 EnvironStart
		{
			get { return wEnvironStart; }
		}
		internal UInt16 ParamEnd
		{
			get { return wParamEnd; }
		}
		internal UInt16 ParamStart
		{
			get { return wParamStart; }
		}
		internal UInt16 SystemEnd
		{
			get { return wSystemEnd; }
		}
		internal UInt16 SystemStart
		{
			get { return wSystemStart; }
		}
		internal UInt16 NumBlocks
		{
			get { return wNumBlocks; }
		}
		internal UInt16 SetupSize
		{
			get { return wSetupSize; }
		}
		internal UInt16 CodeSize
		{
			get { return wCodeSize; }
		}
		internal string CompilationDate
		{
			get { return zsCompilationDate; }
		}
		internal string StringToolVersion
		{
			get { return zsToolVersion; }
		}
		internal byte HardwareVersion
		{
			get { return uHardwareVersion; }
		}
		internal UInt16 ToolVersion
		{
			get { return wToolVersion; }
		}
		internal byte ToolType
		{
			get { return uToolType; }
		}
		internal UInt16 RedundancyBlockOffset
		{
			get { return nRedundancyBlockOffset; }
		}
		internal UInt16 DataTransferSize
		{
			get { return wDataTransferSize; }
		}
		internal UInt16 SetupTransferSize
		{
			get { return wSetupTransferSize; }
		}
		internal UInt16 MarktableStart
		{
			get { return wMarktableStart; }
		}
		internal UInt32 DataSize
		{
			get { return wDataSize; }
		}
		#endregion

		internal clSpec()
		{
			uToolType				= 0;
			wToolVersion			= 0;
			uHardwareVersion		= 0;
			zsToolVersion			= string.Empty;
			zsCompilationDate		= string.Empty;
			wCodeSize				= 0;
			wDataSize				= 0;
			wSetupSize				= 0;
			wNumBlocks				= 0;
			wSystemStart			= 0;
			wSystemEnd				= 0;
			wParamStart				= 0;
			wParamEnd				= 0;
			wEnvironStart			= 0;
			wEnvironEnd				= 0;
			wMarktableStart			= 0;
			wMarktableEnd			= 0;
			wSaveStart				= 0;
			wSaveEnd				= 0;
			wLookupStart			= 0;
			wLookupEnd				= 0;
			wSetupTransferSize		= 0;
			wDataTransferSize		= 0;
			wBatteryBlockCount		= 0;
			lFastBaudRate			= 0;
			bSwapBytes				= false;
			wFlags					= 0;
			bHasRedundancyBlocks	= false;
			nRedundancyBlockOffset	= 0;
			wSensorStart			= 0;
			wSensorEnd				= 0;
			wDataStart				= 0;
			wDataEnd				= 0;
			wStatisticsStart		= 0;
			wStatisticsEnd			= 0;
			eToolTypeOriginal		= 0;
		}

		#region in and out element

		internal bool ParseFromStream(BinaryReader pBr)
		{
			return ParseFromStream_p(pBr);
		}
		#endregion

		#region functions
		internal int GetNumberOfRedundantMemories()
		{
			return GetNumberOfRedundantMemories_p();
		}
		#endregion

		#region private functions

		/// <summary>
		/// Integer division of the setup size, less the sensor span, by the redundancy offset. When
		/// the offset is 0 or not below SetupSize, the answer is 1. For SetupSize 0x601, sensor
		/// bounds both 0xFFFF and offset 0x200, (1537 − 0) / 512 gives 3.
		/// </summary>
		private int GetNumberOfRedundantMemories_p()
		{
			if ((this.SetupSize > this.RedundancyBlockOffset) && (this.RedundancyBlockOffset != 0))
				return (this.SetupSize - (this.SensorEnd - this.SensorStart)) / this.RedundancyBlockOffset;
			else
				return 1;
		}
		private UInt16 GetNumberOfRedundantMemoriesHard_p()
		{
			//Tool type			NbGroup
			//-------------------------
			//0X3A(=58d)=HTMC4	2
			//0X35(=53d=MC8)	3
			//other				NB_HARDWARE_GROUPS
			switch (uToolType)
			{
				case 0x3A:
					return 2;
				case 0x35:
					return 3;
				// Every type other than 0x3A gets 3.
				default:
					return 3;
			}
		}
		private bool ParseFromStream_p(BinaryReader pBr)
		{
			try
			{
				uToolType				= pBr.ReadByte();
				
				// Both 22-byte text fields are decoded as ASCII, with any zero padding kept as
				// '\0' characters. Near the end of the stream, ReadBytes can return fewer bytes
				// without throwing.
				zsToolVersion = System.Text.Encoding.ASCII.GetString(pBr.ReadBytes(22));

				uHardwareVersion	= pBr.ReadByte();
				// Bit 7 of this byte is a byte-order flag, not part of the version: 0xAA gives
				// bSwapBytes false and version 0x2A, while 0x2A gives true and the same version.
				bSwapBytes			= (uHardwareVersion & 128) == 0;
				uHardwareVersion	&= 127;
				zsCompilationDate = System.Text.Encoding.ASCII.GetString(pBr.ReadBytes(22));
				wCodeSize			= pBr.ReadUInt16();
				// Both branches consume four bytes, so the fields after them keep their positions.
				// From 0x2A on, the block count is not read and keeps its current value, and a
				// data size of 65536 is stored as 64.
				if (uHardwareVersion >= 0x2A)
				{
					wDataSize			= pBr.ReadUInt32() / 1024;//To keep only the number of Kb
				}
				else
				{
					wDataSize			= pBr.ReadUInt16();
					wNumBlocks			= pBr.ReadUInt16();
				}

				wSystemStart		= pBr.ReadUInt16();
				wSystemEnd			= pBr.ReadUInt16();
				wParamStart			= pBr.ReadUInt16();
				wParamEnd			= pBr.ReadUInt16();
				wEnvironStart		= pBr.ReadUInt16();
				wEnvironEnd			= pBr.ReadUInt16();
				wMarktableStart		= pBr.ReadUInt16();
				wMarktableEnd		= pBr.ReadUInt16();
				wSaveStart			= pBr.ReadUInt16();
				wSaveEnd			= pBr.ReadUInt16();
				wDataStart			= pBr.ReadUInt16();
				wLookupStart		= pBr.ReadUInt16();
				wLookupEnd			= pBr.ReadUInt16();
				wSetupTransferSize	= pBr.ReadUInt16();
				wDataTransferSize	= pBr.ReadUInt16();
				byte[] aBaudRate = new byte[4];
				aBaudRate			= pBr.ReadBytes(aBaudRate.Length);

				// The four raw bytes are combined in the order chosen by bit 7 of the hardware
				// version byte.
				if (bSwapBytes)
					lFastBaudRate = clByteConversion.ConvertSwappedBytesToLong(aBaudRate);
				else
					lFastBaudRate = clByteConversion.ConvertBytesToLong(aBaudRate);

				wBatteryBlockCount		= pBr.ReadUInt16();
				wFlags					= pBr.ReadUInt16();
				bHasRedundancyBlocks	= (wFlags & 1) != 0;
				nRedundancyBlockOffset	= pBr.ReadUInt16();
				wSensorStart			= pBr.ReadUInt16();
				wSensorEnd				= pBr.ReadUInt16();

				pBr.ReadBytes(32); // Calibration table

				// wSetupSize grows to one past the end of each block whose start and end are both
				// other than 0xFFFF, which marks an absent block; the guard also keeps end + 1
				// within UInt16. It starts from the field's current value, which is zero on a new
				// instance.
				if (wSystemStart != 0xFFFF && wSystemEnd != 0xFFFF)
					wSetupSize = (ushort)Math.Max(wSetupSize, wSystemEnd + 1);
				if (wParamStart != 0xFFFF && wParamEnd != 0xFFFF)
					wSetupSize = (ushort)Math.Max(wSetupSize, wParamEnd + 1);
				if (wEnvironStart != 0xFFFF && wEnvironEnd != 0xFFFF)
					wSetupSize = (ushort)Math.Max(wSetupSize, wEnvironEnd + 1);
				if (wMarktableStart != 0xFFFF && wMarktableEnd != 0xFFFF)
					wSetupSize = (ushort)Math.Max(wSetupSize, wMarktableEnd + 1);
				if (wSaveStart != 0xFFFF && wSaveEnd != 0xFFFF)
					wSetupSize = (ushort)Math.Max(wSetupSize, wSaveEnd + 1);
				if (wLookupStart != 0xFFFF && wLookupEnd != 0xFFFF)
					wSetupSize = (ushort)Math.Max(wSetupSize, wLookupEnd + 1);
				if (wSensorStart != 0xFFFF && wSensorEnd != 0xFFFF)
					wSetupSize = (ushort)Math.Max(wSetupSize, wSensorEnd + 1);
				// Without a sensor block but with bit 0 of the flags set, the setup size also
				// covers the redundant copies: type 0x35 with offset 0x200 gives 3 × 0x200 + 1 =
				// 0x601. The product is cut to 16 bits, so 3 × 0x6000 becomes 0x2000.
				if (bHasRedundancyBlocks && wSensorStart == 0xFFFF && wSensorEnd == 0xFFFF)
				{
					UInt16 nbRedundantMemories = GetNumberOfRedundantMemoriesHard_p();
					UInt16 _redundancyBlockEndOffset = (UInt16)(nbRedundantMemories * nRedundancyBlockOffset);
					wSetupSize = (ushort)Math.Max(wSetupSize, _redundancyBlockEndOffset + 1);
				}

				// For the listed tool types, the statistics block takes the first
				// xPrm3StatisticsSize bytes of the environment block and the environment start
				// moves past it. If that size were 0x20 and EnvironStart 0x100, statistics would
				// span 0x100–0x11F and the environment would begin at 0x120. This runs after
				// wSetupSize is computed and changes no end bound.
				switch (uToolType)
				{
					case 0x08:
					case 0x20:
					case 0x2E:
					case 0x33:
					case 0x34:
					case 0x35:
					case 0x38:
					case 0x39:
					case 0x3A:
					case 0x40:
					case 0x42:
						wStatisticsStart = wEnvironStart;
						wStatisticsEnd = (ushort)(wStatisticsStart + clConst.xPrm3StatisticsSize - 1);
						wEnvironStart += clConst.xPrm3StatisticsSize;
						break;
				}
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}
		#endregion
	}
}
