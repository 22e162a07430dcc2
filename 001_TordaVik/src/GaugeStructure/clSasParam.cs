using System;
using System.IO;

using TordaVik.GaugeStructure;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
	/// <summary>
	/// Parameter block of SAS tools. Most fields are read only to advance the stream, and only the
	/// startup type, channels, programming time and tool state are kept.
	/// </summary>
	class clSASParam : clParam
	{
		internal clSASParam()
		{
			auChannel = new byte[(int)clConst.xSas1Sensor];
		}

		internal override bool ParseFromReader(BinaryReader pReader)
		{
			return ParseFromReader_p(pReader);
		}

		internal override bool Write(BinaryWriter pWriter)
		{
			return Write_p(pWriter);
		}

		internal override bool Update(clEnv pEnv)
		{
			return Update_p(pEnv);
		}

		internal override bool Update(clProg pProg)
		{
			return Update_p(pProg);
		}

		/// <summary>
		/// Programming is not implemented for this tool, and the method always returns false.
		/// </summary>
		private bool Update_p(clProg pProg)
		{
			bool res = false;

			try
			{
			}
			catch (Exception ex)
			{
				res = false;
			}

			return res;
		}

		private bool Update_p(clEnv pEnv)
		{
			return false;
		}

		private bool ParseFromReader_p(BinaryReader pReader)
		{
			try
			{
				// The block starts with one padding byte before the startup type, so the offsets
				// in these comments are off by one from the stream position.
				pReader.ReadByte();//paramDummy
				uStartupType				= pReader.ReadByte();//+00H PARAM_startup_type
				auChannel					= pReader.ReadBytes((int)clConst.xSas1Sensor);//+01H PARAM_channel_in_use[5]
				// The padding length equals the channel count.
				pReader.ReadBytes((int)clConst.xSas1Sensor);//+06H PARAM_dummy[2]
				lProgrammingDatetime		= pReader.ReadInt32();//+08H PARAM_programming_datetime
				uToolState					= pReader.ReadByte();//+0CH PARAM_tool_state
				pReader.ReadByte();//+0DH PARAM_duplicate_of_tool_state
				pReader.ReadInt32();					//+10H PARAM_action_datetime
				pReader.ReadUInt16();//+1CH PARAM_ref_lentgh:Reference memory Total input lenghth(without partiy)
				pReader.ReadUInt16();					//+1CH PARAM_frame_3x_counter:counter for security w.p checksum A0 (..)
				pReader.ReadUInt16();					//+1EH PARAM_new_write_length_counter:Number of bytes frmame 2 (...)
				pReader.ReadByte();//+20H PARAM_encoding_character
				pReader.ReadByte();//+21H PARAM_encoding_current_value
				pReader.ReadByte();//+22H PARAM_encoding_current_min:tool Memory low (...)
				pReader.ReadByte();//+23H PARAM_encoding_current_max:tool memory high
				pReader.ReadUInt16();					//+24H PARAM_encoding_last_memory_is_used:addr of the last last sensor (...)
				pReader.ReadUInt16();					//+26H PARAM_tool_end_memory_used_for_ramck: cheksum of (...)
				pReader.ReadInt32();					//+28H PARAM_sas_param_dummy_00
				pReader.ReadUInt16();					//+2CH PARAM_sas_step_size
				pReader.ReadByte();//+2EH PARAM_sas_group_count
				pReader.ReadByte();//+2FH PARAM_sas_pump
				pReader.ReadByte();//+30H PARAM_sas_low_duration
				pReader.ReadByte();//+31H PARAM_sas_high_duration
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes only the kept fields and seeks over the rest, so the bytes skipped in the stream
		/// are left as they were.
		/// </summary>
		private bool Write_p(BinaryWriter pWriter)
		{
			try
			{
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				
				pWriter.Write(uStartupType);
				pWriter.Write(auChannel);
				// The padding slot is skipped, and its width equals the channel count.
				pWriter.BaseStream.Seek((int)clConst.xSas1Sensor, SeekOrigin.Current);
				// This also skips the programming time, so that value is never written back.
				pWriter.BaseStream.Seek(4, SeekOrigin.Current);

				pWriter.Write(uToolState);
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				
				pWriter.BaseStream.Seek(4, SeekOrigin.Current);
				pWriter.BaseStream.Seek(2, SeekOrigin.Current);
				pWriter.BaseStream.Seek(2, SeekOrigin.Current);
				pWriter.BaseStream.Seek(2, SeekOrigin.Current);
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				pWriter.BaseStream.Seek(2, SeekOrigin.Current);
				pWriter.BaseStream.Seek(2, SeekOrigin.Current);
				pWriter.BaseStream.Seek(4, SeekOrigin.Current);
				pWriter.BaseStream.Seek(2, SeekOrigin.Current);
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				pWriter.BaseStream.Seek(1, SeekOrigin.Current);
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}
	}
}
