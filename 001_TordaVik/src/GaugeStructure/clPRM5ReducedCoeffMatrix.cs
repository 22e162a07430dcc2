/*
 * Stores a calibration record with a single temperature channel, moves it to and from a binary
 * stream in one fixed field order, and converts raw counts to temperature and pressure. Write
 * mirrors ParseFromReader, so with the constructor's sizes both move 160 bytes. Any exception
 * makes a method return false, and the converters then leave their output at zero.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
	//PRM3/PRM4 ReducedCoeff_Matrix structure
	internal class clPRM5ReducedCoeffMatrix
		: ICalibrationMatrix
	{
		internal SByte		cPrOrder;
		internal SByte		cPrOrderCorrection;
		internal SByte		cTpOrder;
		internal SByte		cNoVoieCorrectionPress;

		internal Int32		lPrF0;
		internal Int32		lPrF0Correction;
		internal Int32		lTpF0;

		internal float[][]	afPrCo;
		internal float		fPrM;
		internal float		fPrMCorrection;
		
		internal float[]	afTpCo;
		internal float		fTpM;
		
		internal float[]	afDummy;

		internal clPRM5ReducedCoeffMatrix()
		{
			// These lengths fix how many floats the stream methods move; changing one shifts every
			// field after it.
			afTpCo	= new float[5];
			afDummy	= new float[3];
			
			afPrCo	= new float[5][];
			for (int i = 0; i < 5; i++)
				afPrCo[i] = new float[5];
		}

		internal bool ParseFromReader(BinaryReader pReader)
		{
			bool res = true;
			try
			{
				// An exception such as end of stream ends the read early and returns false, and
				// the fields read so far stay updated.
				cPrOrder				= pReader.ReadSByte();
				cPrOrderCorrection		= pReader.ReadSByte();
				
				cTpOrder				= pReader.ReadSByte();
				
				cNoVoieCorrectionPress	= pReader.ReadSByte();
				
				lPrF0			= pReader.ReadInt32();
				lPrF0Correction	= pReader.ReadInt32();
				
				lTpF0			= pReader.ReadInt32();
				
				for (int i = 0 ; i < afPrCo.Length ; i++)
				{
					for (int j = 0; j < afPrCo[i].Length; j++)
						afPrCo[i][j]	= pReader.ReadSingle();
				}
				fPrM			= pReader.ReadSingle();
				fPrMCorrection	= pReader.ReadSingle();

				for (int i = 0; i < afTpCo.Length; i++)
					afTpCo[i]	= pReader.ReadSingle();

				fTpM			= pReader.ReadSingle();
				for (int i = 0; i < afDummy.Length; i++)
					afDummy[i]	= pReader.ReadSingle();

			}
			catch (Exception ex)
			{
				res = false;
			}
			return res;
		}
		internal bool Write(BinaryWriter pWriter)
		{
			bool res = true;
			try
			{
				pWriter.Write(cPrOrder);
				pWriter.Write(cPrOrderCorrection);
				
				pWriter.Write(cTpOrder);
				
				pWriter.Write(cNoVoieCorrectionPress);

				pWriter.Write(lPrF0);
				pWriter.Write(lPrF0Correction);

				pWriter.Write(lTpF0);
				for (int i = 0; i < afPrCo.Length; i++)
				{
					for (int j = 0; j < afPrCo[i].Length; j++)
						pWriter.Write(afPrCo[i][j]);
				}
				pWriter.Write(fPrM);
				pWriter.Write(fPrMCorrection);
				
				for (int i = 0; i < afTpCo.Length; i++)
					pWriter.Write(afTpCo[i]);
				pWriter.Write(fTpM);
				for (int i = 0; i < afDummy.Length; i++)
					pWriter.Write(afDummy[i]);
			}
			catch (Exception ex)
			{
				res = false;
			}
			return res;
		}
		#region ICalibrationMatrix Members

		public bool CountToTemperatureMeasure(UInt32 pCount, out float pValue)
		{
			bool res = true;
			pValue = 0;
			try
			{
				// The count is cut to its low 23 bits. The subtraction then runs in 64-bit
				// arithmetic, so a count below lTpF0 yields a negative t.
				pCount &= 0x7fffff;
				double t = (pCount - lTpF0) * fTpM;
				double TPmes;
				
				TPmes = afTpCo[0]
					+ afTpCo[1] * t
					+ afTpCo[2] * Math.Pow(t, 2)
					+ afTpCo[3] * Math.Pow(t, 3)
					+ afTpCo[4] * Math.Pow(t, 4);
				pValue = (float)TPmes;
			}
			catch(Exception ex)
			{
				res = false;
			}
			return res;
		}

		public bool CountToPressureMeasure(UInt32 pCount, UInt32 pCorrectionCount, out float pValue)
		{
			bool res = true;
			pValue = 0;
			try
			{
				double x = (pCount - lPrF0) * fPrM;
				double y;
				// With cPrOrderCorrection at zero, y is zero and only column 0 of each afPrCo row
				// counts.
				if (cPrOrderCorrection > 0)
					y = (pCorrectionCount - lPrF0Correction) * fPrMCorrection;
				else
					y = 0;
				double PrMes = 0;
				// Horner in x over the rows, with Horner in y inside each row, gives the sum of
				// afPrCo[i][j]·x^i·y^j, and NaN entries are skipped. For cPrOrder 2,
				// cPrOrderCorrection 0 and x = 0.5, the result is a0 + 0.5·a1 + 0.25·a2 with ak =
				// afPrCo[k][0]. Orders above 4 run past the table and return false.
				for (int i = cPrOrder; i >= 0; i--)
				{
					double initializeSumAndMultiply = 0;
					for (Int32 j = cPrOrderCorrection; j >= 0; j--)
					{
						initializeSumAndMultiply *= y;
						if (!float.IsNaN(afPrCo[i][j]))
							initializeSumAndMultiply += afPrCo[i][j];
					}

					PrMes = PrMes * x + initializeSumAndMultiply;
				}
				pValue = (float)PrMes;
			}
			catch (Exception ex)
			{
				res = false;
			}
			return res;
		}

		#endregion
	}
}
