/*
 * Reads and writes the parameter record for a tool whose mark table is built for TL_WOOS_MUM, as
 * one little-endian binary layout. ParseFromReader goes through ParseFromReader1_p (common and
 * identification blocks), two float consumption tables, the coefficient matrix, the mark table,
 * then ParseFromReader2_p (dedicated and local blocks). Write uses the same order through Write1_p
 * and Write2_p, so the two sequences must change together. Padding bytes are kept in Dummy arrays
 * and written back unchanged. Both Update overloads report false and change nothing, and the
 * coefficient matrix is shared with the base class and exposed through SCoeff.
 */
using System;
using System.IO;

using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    internal class clMUMParam : clParam
    {
        private byte uBridageVitesseRS232;
        private byte uMulti_DAD_Job;
        private byte uAdresse_Acoustique_DAD_Sonde_1;
        private byte uSlot_Sonde1_Mum;
        private byte uAdresse_Acoustique_DAD_Sonde_2;
        private byte uSlot_Sonde2_Mum;
        private byte uAdresse_Acoustique_DAD_Sonde_3;
        private byte uSlot_Sonde3_Mum;
        private byte uAdresse_Acoustique_DAD_Sonde_4;
        private byte uSlot_Sonde4_Mum;
        /// <summary>
        /// Dummy1 to Dummy8 hold padding of 2, 4, 2, 3, 16, 128, 13 and 22 bytes; their content is
        /// read and written back as is and never interpreted.
        /// </summary>
        private byte[] Dummy1;
        private byte uBruitCorrel;
        private ushort wPeriode_Recherche_Chirps;
        private ushort wDuree_Recherche_Chirps;
        private ushort wSeuilDetectChirp;
        private ushort wDebut_Blocs_Eeprom_OMAP;
        private ushort wAcoustic_Communication_Speed;
        private uint lRetard;
        private byte[] Dummy2;
        private byte[] Dummy3;
        private uint lConso_OMAP_ON_Flash;
        private byte[] Dummy4;
        private byte[] Dummy5;
        private uint lDownloadFromWhen_Sonde1;
        private uint lDownloadToWhen_Sonde1;
        private uint lDownloadFromWhen_Sonde2;
        private uint lDownloadToWhen_Sonde2;
        private uint lDownloadFromWhen_Sonde3;
        private uint lDownloadToWhen_Sonde3;
        private uint lDownloadFromWhen_Sonde4;
        private uint lDownloadToWhen_Sonde4;
        private byte[] Dummy6;

        /// <summary>
        /// Dedicated block fields; with Dummy7 they fill 32 bytes, handled by ParseFromReader2_p
        /// and Write2_p.
        /// </summary>
        private byte uEntete_Dist;
        private byte uVersion_Dist;
        private byte uModem_distant;
        private byte uModem_local;
        private byte uDebit_Sortant_Modem;
        private byte uDebit_Entrant_Modem;
        private byte uPuis_s;
        private byte uT_o_acoustique;
        private byte uT_o_s;
        private byte uPuis_e;
        /// <summary>
        /// Two-byte values in the stream, read and written as UInt16.
        /// </summary>
        private ushort uT_o_e;
        private ushort uT_e_m;
        private byte uTaille_trame_FH_s;
        private byte uTaille_trame_FH_e;
        private byte uTaille_trame_MFSK_s;
        private byte uTaille_trame_MFSK_e;
        private byte uChecksum_Dist;
        private byte[] Dummy7;
        /// <summary>
        /// Local block fields; with Dummy8 they fill another 32 bytes.
        /// </summary>
        private byte uEntete_Loc;
        private byte uVersion_Loc;
        private ushort wT_o_m;
        private ushort wMes_service;
        private ushort wSeuil_stockage;
        private byte uDonnees_incertaines;
        private byte uChecksum_Loc;
        private byte[] Dummy8;

        /// <summary>
        /// Consumption tables of xConsumptionTableSizeHT floats each, placed between the
        /// identification block and the coefficient matrix, with the standby table first.
        /// </summary>
        private float[] bgfConsumptionStandby;
        private float[] bgfConsumptionEmitOMAP;

        private clMUMReducedCoeffMatrix sCoeff;
        private clMarkTable sMarkBlock;

        /// <summary>
        /// Returns the same instance the base class holds as sCalibrationMatrix, so changes made
        /// through it are seen there too.
        /// </summary>
        internal clMUMReducedCoeffMatrix SCoeff
        {
            get
            {
                return this.sCoeff;
            }
        }

        /// <summary>
        /// Allocates each table and padding array at the length the parsers read, so Write on a
        /// fresh object still emits the full layout with zero padding.
        /// </summary>
        internal clMUMParam()
        {
            this.auChannel = new byte[clConst.xPrm4Sensor];
            this.bgfConsumptionStandby = new float[clConst.xConsumptionTableSizeHT];
            this.bgfConsumptionEmitOMAP = new float[clConst.xConsumptionTableSizeHT];
            this.sCoeff = new clMUMReducedCoeffMatrix();
            this.sMarkBlock = new clMarkTable(teToolType.TL_WOOS_MUM);

            // sCalibrationMatrix refers to sCoeff itself, so parsed coefficients reach the base
            // class without copying.
            this.sCalibrationMatrix = this.sCoeff;

            this.Dummy1 = new byte[2];
            this.Dummy2 = new byte[4];
            this.Dummy3 = new byte[2];
            this.Dummy4 = new byte[3];
            this.Dummy5 = new byte[16];
            this.Dummy6 = new byte[128];
            this.Dummy7 = new byte[13];
            this.Dummy8 = new byte[22];
        }

        /// <summary>
        /// A false from ParseFromReader1_p does not stop parsing: every later part is still read
        /// and its result ANDed in. A stream that ends inside the consumption tables sets false,
        /// and parsing still continues with the coefficient matrix.
        /// </summary>
        internal override bool ParseFromReader(BinaryReader pReader)
        {
            bool lResult = this.ParseFromReader1_p(pReader);

            // Consumptions
            try
            {
                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                {
                    this.bgfConsumptionStandby[i] = pReader.ReadSingle();
                }

                for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
                {
                    this.bgfConsumptionEmitOMAP[i] = pReader.ReadSingle();
                }
            }
            catch (Exception)
            {
                lResult = false;
            }

            lResult &= this.sCoeff.ParseFromReader(pReader);
            lResult &= this.sMarkBlock.ParseFromReader(pReader);

            lResult &= this.ParseFromReader2_p(pReader);

            return lResult;
        }

        /// <summary>
        /// Mirrors ParseFromReader part for part. The consumption-table writes are outside any try
        /// block, so a writer error there throws to the caller. Errors inside Write1_p, Write2_p or
        /// sCoeff.Write become false, and later parts are still written.
        /// </summary>
        internal override bool Write(BinaryWriter pWriter)
        {
            bool lResult = this.Write1_p(pWriter);

            // Consumptions
            for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
            {
                pWriter.Write(this.bgfConsumptionStandby[i]);
            }

            for (int i = 0; i < clConst.xConsumptionTableSizeHT; i++)
            {
                pWriter.Write(this.bgfConsumptionEmitOMAP[i]);
            }

            lResult &= this.sCoeff.Write(pWriter);
            lResult &= this.sMarkBlock.Write(pWriter);

            lResult &= this.Write2_p(pWriter);

            return lResult;
        }

        /// <summary>
        /// Both overloads return false without touching any field, so this record cannot be filled
        /// from clEnv or clProg settings.
        /// </summary>
        internal override bool Update(clEnv pEnv)
        {
            return false;
        }
        internal override bool Update(clProg pProg)
        {
            return false;
        }

        /// <summary>
        /// Reads 256 bytes. The common block is 32 bytes: eleven single bytes, Dummy1,
        /// uBruitCorrel, five UInt16, lRetard and Dummy2. The identification block with its
        /// trailing padding is 224 bytes. A read error returns false, and the fields read before it
        /// keep their new values.
        /// </summary>
        private bool ParseFromReader1_p(BinaryReader pReader)
        {
            try
            {
                // Common block.
                this.uToolState = pReader.ReadByte();
                this.uBridageVitesseRS232 = pReader.ReadByte();
                this.uMulti_DAD_Job = pReader.ReadByte();
                this.uAdresse_Acoustique_DAD_Sonde_1 = pReader.ReadByte();
                this.uSlot_Sonde1_Mum = pReader.ReadByte();
                this.uAdresse_Acoustique_DAD_Sonde_2 = pReader.ReadByte();
                this.uSlot_Sonde2_Mum = pReader.ReadByte();
                this.uAdresse_Acoustique_DAD_Sonde_3 = pReader.ReadByte();
                this.uSlot_Sonde3_Mum = pReader.ReadByte();
                this.uAdresse_Acoustique_DAD_Sonde_4 = pReader.ReadByte();
                this.uSlot_Sonde4_Mum = pReader.ReadByte();
                // ReadBytes returns a shorter array instead of throwing when the stream ends; the
                // shorter array replaces Dummy1 and is later written at that length. The same
                // holds for every Dummy read below.
                this.Dummy1 = pReader.ReadBytes(2);
                this.uBruitCorrel = pReader.ReadByte();
                this.wPeriode_Recherche_Chirps = pReader.ReadUInt16();
                this.wDuree_Recherche_Chirps = pReader.ReadUInt16();
                this.wSeuilDetectChirp = pReader.ReadUInt16();
                this.wDebut_Blocs_Eeprom_OMAP = pReader.ReadUInt16();
                this.wAcoustic_Communication_Speed = pReader.ReadUInt16();
                this.lRetard = pReader.ReadUInt32();
                this.Dummy2 = pReader.ReadBytes(4);

                // Identification block.
                this.uStartupType = pReader.ReadByte();
                this.uStartingToolType = pReader.ReadByte();
                this.uPCFlags = pReader.ReadByte();
                this.uToolSubType = pReader.ReadByte();
                this.uEepromSavingRate = pReader.ReadByte();
                this.uRedundancyState = pReader.ReadByte();
                this.uFlagReglageDiviseurBT = pReader.ReadByte();
                this.wReglageDiviseurBT = pReader.ReadUInt16();
                this.wExpectedTemperature = pReader.ReadUInt16();
                this.wConsoAnaOff = pReader.ReadUInt16();
                this.Dummy3 = pReader.ReadBytes(2);
                this.lConso_OMAP_ON_Flash = pReader.ReadUInt32();
                this.wNbreCorrectionRedondance = pReader.ReadUInt16();
                this.lProgrammingDatetime = pReader.ReadInt32();
                this.lStartingToolSerialNumber = pReader.ReadInt32();
                this.Dummy4 = pReader.ReadBytes(3);
                this.wExpectedStartDatetime = pReader.ReadInt32();
                this.mTemperatureArretCount = pReader.ReadUInt32();
                this.mNbMeasureMax = pReader.ReadUInt32();

                this.lSerialNumberCopy = pReader.ReadInt32();
                this.Dummy5 = pReader.ReadBytes(16);

                // Four From/To pairs of UInt32, one pair per Sonde index 1 to 4, 32 bytes in
                // total.
                this.lDownloadFromWhen_Sonde1 = pReader.ReadUInt32();
                this.lDownloadToWhen_Sonde1 = pReader.ReadUInt32();

                this.lDownloadFromWhen_Sonde2 = pReader.ReadUInt32();
                this.lDownloadToWhen_Sonde2 = pReader.ReadUInt32();

                this.lDownloadFromWhen_Sonde3 = pReader.ReadUInt32();
                this.lDownloadToWhen_Sonde3 = pReader.ReadUInt32();

                this.lDownloadFromWhen_Sonde4 = pReader.ReadUInt32();
                this.lDownloadToWhen_Sonde4 = pReader.ReadUInt32();

                this.Dummy6 = pReader.ReadBytes(128);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads 64 bytes. The dedicated block is 32: ten single bytes, two UInt16, five single
        /// bytes and Dummy7. The local block is 32: two bytes, three UInt16, two bytes and Dummy8.
        /// The checksum bytes are stored as read and not checked here.
        /// </summary>
        private bool ParseFromReader2_p(BinaryReader pReader)
        {
            try
            {
                // Dedicated block.
                this.uEntete_Dist = pReader.ReadByte();
                this.uVersion_Dist = pReader.ReadByte();
                this.uModem_distant = pReader.ReadByte();
                this.uModem_local = pReader.ReadByte();
                this.uDebit_Sortant_Modem = pReader.ReadByte();
                this.uDebit_Entrant_Modem = pReader.ReadByte();
                this.uPuis_s = pReader.ReadByte();
                this.uT_o_acoustique = pReader.ReadByte();
                this.uT_o_s = pReader.ReadByte();
                this.uPuis_e = pReader.ReadByte();
                this.uT_o_e = pReader.ReadUInt16();
                this.uT_e_m = pReader.ReadUInt16();
                this.uTaille_trame_FH_s = pReader.ReadByte();
                this.uTaille_trame_FH_e = pReader.ReadByte();
                this.uTaille_trame_MFSK_s = pReader.ReadByte();
                this.uTaille_trame_MFSK_e = pReader.ReadByte();
                this.uChecksum_Dist = pReader.ReadByte();
                this.Dummy7 = pReader.ReadBytes(13);

                // Local block.
                this.uEntete_Loc = pReader.ReadByte();
                this.uVersion_Loc = pReader.ReadByte();
                this.wT_o_m = pReader.ReadUInt16();
                this.wMes_service = pReader.ReadUInt16();
                this.wSeuil_stockage = pReader.ReadUInt16();
                this.uDonnees_incertaines = pReader.ReadByte();
                this.uChecksum_Loc = pReader.ReadByte();
                this.Dummy8 = pReader.ReadBytes(22);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the same 256 bytes ParseFromReader1_p reads, field for field; the casts fix each
        /// width, so changing one shifts every later field and the record no longer parses.
        /// </summary>
        private bool Write1_p(BinaryWriter pWriter)
        {
            try
            {
                // Common block.
                pWriter.Write((byte)this.uToolState);
                pWriter.Write((byte)this.uBridageVitesseRS232);
                pWriter.Write((byte)this.uMulti_DAD_Job);
                pWriter.Write((byte)this.uAdresse_Acoustique_DAD_Sonde_1);
                pWriter.Write((byte)this.uSlot_Sonde1_Mum);
                pWriter.Write((byte)this.uAdresse_Acoustique_DAD_Sonde_2);
                pWriter.Write((byte)this.uSlot_Sonde2_Mum);
                pWriter.Write((byte)this.uAdresse_Acoustique_DAD_Sonde_3);
                pWriter.Write((byte)this.uSlot_Sonde3_Mum);
                pWriter.Write((byte)this.uAdresse_Acoustique_DAD_Sonde_4);
                pWriter.Write((byte)this.uSlot_Sonde4_Mum);
                // Each Dummy array is written at its current length, which is either the last
                // length read or the constructor size.
                pWriter.Write((byte[])this.Dummy1);
                pWriter.Write((byte)this.uBruitCorrel);
                pWriter.Write((ushort)this.wPeriode_Recherche_Chirps);
                pWriter.Write((ushort)this.wDuree_Recherche_Chirps);
                pWriter.Write((ushort)this.wSeuilDetectChirp);
                pWriter.Write((ushort)this.wDebut_Blocs_Eeprom_OMAP);
                pWriter.Write((ushort)this.wAcoustic_Communication_Speed);
                pWriter.Write((uint)this.lRetard);
                pWriter.Write((byte[])this.Dummy2);

                // Identification block.
                pWriter.Write((byte)this.uStartupType);
                pWriter.Write((byte)this.uStartingToolType);
                pWriter.Write((byte)this.uPCFlags);
                pWriter.Write((byte)this.uToolSubType);
                pWriter.Write((byte)this.uEepromSavingRate);
                pWriter.Write((byte)this.uRedundancyState);
                pWriter.Write((byte)this.uFlagReglageDiviseurBT);
                pWriter.Write((ushort)this.wReglageDiviseurBT);
                pWriter.Write((ushort)this.wExpectedTemperature);
                pWriter.Write((ushort)this.wConsoAnaOff);
                pWriter.Write((byte[])this.Dummy3);
                pWriter.Write((uint)this.lConso_OMAP_ON_Flash);
                pWriter.Write((ushort)this.wNbreCorrectionRedondance);
                pWriter.Write((int)this.lProgrammingDatetime);
                pWriter.Write((int)this.lStartingToolSerialNumber);
                pWriter.Write((byte[])this.Dummy4);
                pWriter.Write((int)this.wExpectedStartDatetime);
                pWriter.Write((uint)this.mTemperatureArretCount);
                pWriter.Write((uint)this.mNbMeasureMax);

                pWriter.Write((int)this.lSerialNumberCopy);
                pWriter.Write((byte[])this.Dummy5);

                pWriter.Write((uint)this.lDownloadFromWhen_Sonde1);
                pWriter.Write((uint)this.lDownloadToWhen_Sonde1);

                pWriter.Write((uint)this.lDownloadFromWhen_Sonde2);
                pWriter.Write((uint)this.lDownloadToWhen_Sonde2);

                pWriter.Write((uint)this.lDownloadFromWhen_Sonde3);
                pWriter.Write((uint)this.lDownloadToWhen_Sonde3);

                pWriter.Write((uint)this.lDownloadFromWhen_Sonde4);
                pWriter.Write((uint)this.lDownloadToWhen_Sonde4);

                pWriter.Write((byte[])this.Dummy6);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the 64 bytes ParseFromReader2_p reads, in the same order and widths.
        /// </summary>
        private bool Write2_p(BinaryWriter pWriter)
        {
            try
            {
                // Dedicated block.
                pWriter.Write((byte)this.uEntete_Dist);
                pWriter.Write((byte)this.uVersion_Dist);
                pWriter.Write((byte)this.uModem_distant);
                pWriter.Write((byte)this.uModem_local);
                pWriter.Write((byte)this.uDebit_Sortant_Modem);
                pWriter.Write((byte)this.uDebit_Entrant_Modem);
                pWriter.Write((byte)this.uPuis_s);
                pWriter.Write((byte)this.uT_o_acoustique);
                pWriter.Write((byte)this.uT_o_s);
                pWriter.Write((byte)this.uPuis_e);
                pWriter.Write((ushort)this.uT_o_e);
                pWriter.Write((ushort)this.uT_e_m);
                pWriter.Write((byte)this.uTaille_trame_FH_s);
                pWriter.Write((byte)this.uTaille_trame_FH_e);
                pWriter.Write((byte)this.uTaille_trame_MFSK_s);
                pWriter.Write((byte)this.uTaille_trame_MFSK_e);
                pWriter.Write((byte)this.uChecksum_Dist);
                pWriter.Write((byte[])this.Dummy7);

                // Local block.
                pWriter.Write((byte)this.uEntete_Loc);
                pWriter.Write((byte)this.uVersion_Loc);
                pWriter.Write((ushort)this.wT_o_m);
                pWriter.Write((ushort)this.wMes_service);
                pWriter.Write((ushort)this.wSeuil_stockage);
                pWriter.Write((byte)this.uDonnees_incertaines);
                pWriter.Write((byte)this.uChecksum_Loc);
                pWriter.Write((byte[])this.Dummy8);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
