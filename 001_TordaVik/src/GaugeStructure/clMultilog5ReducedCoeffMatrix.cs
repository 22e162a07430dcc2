/*
 * Holds a calibration record of signed bytes, integer offsets and float coefficient tables, copies
 * it to and from a binary stream in one fixed field order, and turns raw counts into temperature
 * and pressure values through polynomials. Write mirrors ParseFromReader, and with the sizes the
 * constructor sets, both move 192 bytes. Every method returns false when an exception occurs
 * inside it, and the converters then leave their output at zero.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
	internal class clMultilog5ReducedCoeffMatrix
		: ICalibrationMatrix
	{
		internal SByte		cPrOrder;
		internal SByte		cPrOrderCorrection;
		internal SByte[]	cTpOrder;
		internal SByte		cNoVoieCorrectionPress;
		internal SByte[]	cDummy;
		
		internal Int32		lPrF0;
		internal Int32		lPrF0Correction;
		internal Int32[]	lTpF0;
		
		internal float[][]	afPrCo;
		internal float		fPrM;
		internal float		fPrMCorrection;
		
		internal float[][]	afTpCo;
		internal float[]	fTpM;
		
		internal float		afDummy;

		internal clMultilog5ReducedCoeffMatrix()
		{
			// These array sizes decide how many values ParseFromReader and Write move, so changing
			// one shifts every later field of the record.
			afTpCo		= new float[5][];
			cTpOrder	= new SByte[2];
			cDummy		= new SByte[11];
			lTpF0		= new Int32[2];
			fTpM		= new float[2];
			for (int i = 0; i < afTpCo.Length; i++)
				afTpCo[i]	= new float[2];
			
			afPrCo		= new float[5][];
			for (int i = 0; i < 5; i++)
				afPrCo[i]	= new float[5];
		}

		internal bool ParseFromReader(BinaryReader pReader)
		{
			bool res = true;
			try
			{
				// An exception such as end of stream stops the read early, and the fields read
				// before it keep their new values while the rest keep their old ones.
				cPrOrder				= pReader.ReadSByte();
				cPrOrderCorrection		= pReader.ReadSByte();
				for (int i = 0; i < cTpOrder.Length; i++)
				cTpOrder[i]				= pReader.ReadSByte();
				cNoVoieCorrectionPress	= pReader.ReadSByte();
				for (int i = 0; i < cDummy.Length; i++)
				cDummy[i]				= pReader.ReadSByte();
				
				lPrF0					= pReader.ReadInt32();
				lPrF0Correction			= pReader.ReadInt32();
				for (int i = 0; i < lTpF0.Length; i++)
				lTpF0[i]				= pReader.ReadInt32();
				
				for (int i = 0; i < afPrCo.Length; i++)
					for (int j = 0; j < afPrCo[i].Length; j++)
						afPrCo[i][j]	= pReader.ReadSingle();
				fPrM					= pReader.ReadSingle();
				fPrMCorrection			= pReader.ReadSingle();
				
				for (int i = 0; i < afTpCo.Length; i++)
					for (int j = 0; j < afTpCo[i].Length; j++)
						afTpCo[i][j]	= pReader.ReadSingle();
				for (int i = 0; i < fTpM.Length; i++)
				fTpM[i]					= pReader.ReadSingle();
				
				afDummy					= pReader.ReadSingle();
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
				for (int i = 0; i < cTpOrder.Length; i++)
				pWriter.Write(cTpOrder[i]);
				pWriter.Write(cNoVoieCorrectionPress);
				for (int i = 0; i < cDummy.Length; i++)
				pWriter.Write(cDummy[i]);
				
				pWriter.Write(lPrF0);
				pWriter.Write(lPrF0Correction);
				for (int i = 0; i < lTpF0.Length; i++)
				pWriter.Write(lTpF0[i]);
				
				for (int i = 0; i < afPrCo.Length; i++)
					for (int j = 0; j < afPrCo[i].Length; j++)
						pWriter.Write(afPrCo[i][j]);
				pWriter.Write(fPrM);
				pWriter.Write(fPrMCorrection);
				
				for (int i = 0; i < afTpCo.Length; i++)
					for (int j = 0; j < afTpCo[i].Length; j++)
						pWriter.Write(afTpCo[i][j]);
				for (int i = 0; i < fTpM.Length; i++)
				pWriter.Write(fTpM[i]);
				
				pWriter.Write(afDummy);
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
				// Only the low 23 bits of the count are kept, so 0x80001234 becomes 0x001234.
				pCount &= 0x7fffff;
				double t = (pCount - lTpF0[0]) * fTpM[0];
				double TPmes;
				// Evaluates c0 + c1·t + c2·t² + c3·t³ + c4·t⁴ from column 0 of afTpCo.
				TPmes = afTpCo[0][0] + afTpCo[1][0] * t + afTpCo[2][0] * (Math.Pow(t, 2))
					+ afTpCo[3][0] * (Math.Pow(t, 3)) + afTpCo[4][0] * (Math.Pow(t, 4));
				pValue = (float)TPmes;
			}
			catch(Exception ex)
			{
				res = false;
			}
			return res;
		}

		public bool CountToPressureMeasure(UInt32 pCount,UInt32 pCorrectionCount, out float pValue)
		{
			bool res = true;
			pValue = 0;
			try
			{
				// UInt32 minus Int32 is computed in 64-bit arithmetic, so a count below lPrF0
				// gives a negative x instead of wrapping.
				double x = (pCount - lPrF0) * fPrM;
				double y;//use for temerature correction
				if (cPrOrderCorrection > 0)
					y = (pCorrectionCount - lPrF0Correction) * fPrMCorrection;
				else
					y = 0;
				double PrMes = 0;
				// Nested Horner evaluation of the sum of afPrCo[i][j]·x^i·y^j, with i up to
				// cPrOrder and j up to cPrOrderCorrection, where NaN coefficients count as zero.
				// With both orders 1, x = 2 and y = 3, the result is 2·(3·a11 + a10) + 3·a01 +
				// a00. An order above 4 indexes past the 5×5 table, and the method then returns
				// false.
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
