/*
 * Reads and writes the binary parameter blocks of two tool kinds, each as a fixed sequence of
 * fields that BinaryReader and BinaryWriter consume and produce in the same order. clStlgBParam's
 * stream is a general block, then one clReducedCoeffMatrix2D record and two clReducedCoeffMatrix1D
 * records. clDADParam's stream is a first block, three float tables, a clDADReducedCoeffMatrix, a
 * clMarkTable and a second block. Nothing in the stream marks where a field starts, so each
 * ParseFromReader must stay the exact mirror of its Write: one byte added or moved on one side
 * shifts every later field. clDADReducedCoeffMatrix also turns a raw temperature count into a
 * value through a fourth-order polynomial.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace TordaVik.GaugeStructure
{
    /// <summary>
    /// Parameter block for the tool types listed in the constructor comment. The fields declared
    /// here are the ones specific to this block; the other fields that ParseFromReader_p and
    /// Write_p use come from clParam.
    /// </summary>
    internal class clStlgBParam : clParam
    {
        /// <summary>
        /// Delay in seconds between the first sampling and the start date.
        /// </summary>
        private UInt32 lDelay;
        /// <summary>
        /// Channel sampling rate in Hz.
        /// </summary>
        private UInt16 wSamplingRate;
        /// <summary>
        /// Average as consumption for EEPROM saving. It's never reset and should be very careful to modify it...
        /// </summary>
        private UInt16 wConsoMoyEeprom;
        /// <summary>
        /// Size of the memory used for sample storage.
        /// </summary>
        private UInt32 lPtrStockageMaxi;
        /// <summary>
        /// Low threshold value in 0.0001mbar for recording in EEPROM.
        /// </summary>
        private UInt32 lAutoControlLow;
        /// <summary>
        /// High threshold value in 0.0001mbar for recording in EEPROM.
        /// </summary>
        private UInt32 lAutoControlHigh;
        /// <summary>
        /// Temperature threshold in environment units to stop sensors when entering in the red zone.
        /// </summary>
        private UInt32 lTemperatureArret;

        /// <summary>
        /// Pressure coefficient records. The constructor sizes this array to one, and that length
        /// alone decides how many 2D records are read and written, so changing it changes the
        /// stream layout.
        /// </summary>
        private clReducedCoeffMatrix2D[] sPresCoeff;
        /// <summary>
        /// Temperature coefficient records, sized to two by the constructor. Like sPresCoeff, their
        /// count is part of the stream layout, and they follow the pressure records.
        /// </summary>
        private clReducedCoeffMatrix1D[] sTempCoeff;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="pToolType">The type of the tool /!\ The supported tool types are : TL_STLG_B, TL_STLG_B_WATER, TL_STLG_B_AIR, TL_STLG_B_V2 /!\</param>
        internal clStlgBParam(teToolType pToolType)
        {
            // Sized to xStlgSensor so that Write emits the right number of channel bytes even
            // before any parse. ParseFromReader_p later replaces this array with the one it reads.
            auChannel = new byte[clConst.xStlgSensor];

            sPresCoeff = new clReducedCoeffMatrix2D[1];
            //liste des parametres propres a chaque capteur
            for (int p = 0; p < sPresCoeff.Length; p++)
            {
                // Each slot needs an instance before ParseFromReader or Write runs, because both
                // call methods on every element directly.
                sPresCoeff[p] = new clReducedCoeffMatrix2D();
            }

            sTempCoeff = new clReducedCoeffMatrix1D[2];
            for (int t = 0; t < sTempCoeff.Length; t++)
            {
                sTempCoeff[t] = new clReducedCoeffMatrix1D();
            }
        }

        /// <summary>
        /// Reads the general block first, then every pressure record, then every temperature
        /// record, which is the order Write uses. The returned value comes from the general block
        /// alone; each record reports its own result through the bool it returns, and that bool is
        /// not folded in here.
        /// </summary>
        internal override bool ParseFromReader(BinaryReader pReader)
        {
            bool lResult;
            //récupe des parameteres généraux
            lResult = this.ParseFromReader_p(pReader);

            //boucle sur les capteurs

            for (int p = 0; p < sPresCoeff.Length; p++)
            {
                sPresCoeff[p].ParseFromReader(pReader);
            }

            for (int t = 0; t < sTempCoeff.Length; t++)
            {
                sTempCoeff[t].ParseFromReader(pReader);
            }

            return lResult;
        }

        /// <summary>
        /// Writes in the exact order ParseFromReader reads: the general block, the pressure record,
        /// then both temperature records. As with parsing, the returned value reflects only
        /// Write_p.
        /// </summary>
        internal override bool Write(BinaryWriter pWriter)
        {
            bool lResult;

            lResult = this.Write_p(pWriter);

            for (int p = 0; p < sPresCoeff.Length; p++)
            {
                sPresCoeff[p].Write(pWriter);
            }

            for (int t = 0; t < sTempCoeff.Length; t++)
            {
                sTempCoeff[t].Write(pWriter);
            }

            return lResult;
        }

        /// <summary>
        /// Returns false and leaves every field unchanged; no environment data is applied to this
        /// block.
        /// </summary>
        internal override bool Update(clEnv pEnv)
        {

            return false;
        }

        /// <summary>
        /// Returns false and leaves every field unchanged; no program data is applied to this
        /// block.
        /// </summary>
        internal override bool Update(clProg pProg)
        {

            return false;
        }

        /// <summary>
        /// Reads the general block field by field, and each read call fixes that field's width, so
        /// the order and types here must match Write_p one for one. Any exception, such as
        /// EndOfStreamException on a short stream, is caught and turned into false. The fields read
        /// so far keep their new values and the rest keep their old ones.
        /// </summary>
        private bool ParseFromReader_p(BinaryReader pReader)
        {
            try
            {
                this.lSerialNumberCopy = pReader.ReadInt32();
                // ReadBytes returns a shorter array instead of throwing when the stream ends
                // early. In that case the next read throws, and auChannel keeps the short array,
                // which Write_p would then emit as it is.
                this.auChannel = pReader.ReadBytes(clConst.xStlgSensor);

                this.lDelay = pReader.ReadUInt32();
                this.wSamplingRate = pReader.ReadUInt16();
                this.uToolState = pReader.ReadByte();
                this.uAutoControlResult = pReader.ReadByte();
                this.lAutoControlLow = pReader.ReadUInt32();
                this.lAutoControlHigh = pReader.ReadUInt32();
                this.uAutoControlFlag = pReader.ReadByte();
                this.lTemperatureArret = pReader.ReadUInt32();

                this.uEepromSavingRate = pReader.ReadByte();
                this.wConsoAnaOff = pReader.ReadUInt16();
                this.wConsoAnaOn = pReader.ReadUInt16();
                this.wConsoMoyEeprom = pReader.ReadUInt16();
                this.wT_Ana = pReader.ReadUInt16();


                this.lPtrStockageMaxi = pReader.ReadUInt32();

                this.lProgrammingDatetime = pReader.ReadInt32();

                this.uPCFlags = pReader.ReadByte();
                this.uFlagReglageDiviseurBT = pReader.ReadByte();
                // Read as exactly two bytes. Write_p casts this field to ushort so that it writes
                // the same two bytes whatever type the field is declared with.
                this.wReglageDiviseurBT = pReader.ReadUInt16();

                // Skips 18 reserved bytes and discards their content. Write_p writes zeros in
                // their place, so a read-then-write round trip does not keep these bytes.
                byte[] gDummy1 = pReader.ReadBytes(18);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the general block in the same order and widths that ParseFromReader_p reads.
        /// BinaryWriter picks the width from each value's static type, so changing a field's type
        /// here or in clParam changes the layout.
        /// </summary>
        private bool Write_p(BinaryWriter pWriter)
        {
            try
            {
                pWriter.Write(lSerialNumberCopy);
                // Written as raw bytes with no length prefix, so the reader depends on auChannel
                // holding exactly xStlgSensor bytes.
                pWriter.Write(auChannel);

                pWriter.Write(lDelay);
                pWriter.Write(wSamplingRate);
                pWriter.Write(uToolState);
                pWriter.Write(uAutoControlResult);
                pWriter.Write(lAutoControlLow);
                pWriter.Write(lAutoControlHigh);
                pWriter.Write(uAutoControlFlag);
                pWriter.Write(lTemperatureArret);

                pWriter.Write(uEepromSavingRate);
                pWriter.Write(wConsoAnaOff);
                pWriter.Write(wConsoAnaOn);
                pWriter.Write(wConsoMoyEeprom);
                pWriter.Write(wT_Ana);

                pWriter.Write(lPtrStockageMaxi);

                pWriter.Write(lProgrammingDatetime);

                pWriter.Write(uPCFlags);
                pWriter.Write(uFlagReglageDiviseurBT);
                // The cast pins this value to two bytes to match ReadUInt16 in ParseFromReader_p.
                pWriter.Write((ushort)wReglageDiviseurBT);

                // Eighteen zero bytes fill the reserved area that ParseFromReader_p skips.
                pWriter.Write(new byte[18]);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Temperature calibration record stored as five float coefficients, then fM, lF0 and cOrder,
    /// in that order. Write emits exactly what ParseFromReader consumes: 28 bytes plus the encoded
    /// char.
    /// </summary>
    internal class clReducedCoeffMatrix1D
    {
        internal float[] afCo;
        internal float fM;
        internal Int32 lF0;
        /// <summary>
        /// Polynome order.
        /// </summary>
        internal char cOrder;


        internal clReducedCoeffMatrix1D()
        {
            // The length of five is part of the stream layout, because both loops walk afCo.Length
            // floats.
            afCo = new float[5];
        }

        /// <summary>
        /// Reads the five coefficients, then fM, lF0 and cOrder. On a short stream the exception is
        /// caught and the result is false, and afCo may then hold a mix of new and old values.
        /// </summary>
        internal bool ParseFromReader(BinaryReader pReader)
        {
            var lResult = true;
            try
            {
                for (int i = 0; i < afCo.Length; i++)
                {
                    afCo[i] = pReader.ReadSingle();
                }

                fM = pReader.ReadSingle();
                lF0 = pReader.ReadInt32();
                // ReadChar decodes one character with the reader's encoding, so its byte count
                // depends on that encoding and on the value. Under UTF-8, a value below 0x80 takes
                // one byte and a larger value takes more.
                cOrder = pReader.ReadChar();
            }
            catch (Exception ex)
            {
                lResult = false;
            }

            return lResult;
        }

        /// <summary>
        /// Mirrors ParseFromReader field for field. The char goes through the writer's encoding,
        /// which must match the reader's encoding for cOrder to read back.
        /// </summary>
        internal bool Write(BinaryWriter pWriter)
        {
            var lResult = true;

            try
            {
                for (int i = 0; i < afCo.Length; i++)
                {
                    pWriter.Write(afCo[i]);
                }

                pWriter.Write(fM);
                pWriter.Write(lF0);
                pWriter.Write(cOrder);
            }
            catch (Exception ex)
            {
                lResult = false;
            }

            return lResult;
        }
    }

    /// <summary>
    /// Pressure calibration record: a 5 by 5 float matrix stored row by row, then fM, lF0,
    /// fMCorrection, lF0Correction and the two order chars. That makes 25 x 4 = 100 bytes of matrix
    /// and 16 bytes of scalars before the chars.
    /// </summary>
    internal class clReducedCoeffMatrix2D
    {

        /// <summary>
        /// Coefficient matrix array.
        /// </summary>
        internal float[][] afCo;
        /// <summary>
        /// Scale-factor.
        /// </summary>
        internal float fM;
        /// <summary>
        /// Offset.
        /// </summary>
        internal Int32 lF0;
        /// <summary>
        /// Correction coefficient for High Temperature Order 0.
        /// </summary>
        internal float fMCorrection;
        /// <summary>
        /// Correction coefficient for High Temperature Order 1.
        /// </summary>
        internal Int32 lF0Correction;
        /// <summary>
        /// Order of the polynom for the pressure interpolation.
        /// </summary>
        internal char cOrder;
        /// <summary>
        /// Order of the polynom for the temperature correction interpolation.
        /// </summary>
        internal char cOrderCorrection;

        internal clReducedCoeffMatrix2D()
        {
            afCo = new float[5][];

            //liste des parametres pour les iteration sur polynome de degré 1
            for (int i = 0; i < afCo.Length; i++)
            {
                // Every row must exist and hold five floats, because ParseFromReader and Write
                // walk afCo[p].Length for each row; a different row length would change the stream
                // layout.
                afCo[i] = new float[5];
            }

        }

        /// <summary>
        /// Reads the rows in order, all five floats of one row before the next row, so afCo[p][r]
        /// takes float number p * 5 + r. For example, afCo[2][3] is the fourteenth float, at byte
        /// offset 52.
        /// </summary>
        internal bool ParseFromReader(BinaryReader pReader)
        {
            bool lResult = true;
            try
            {
                //récupe des parameteres liés aux polynomes de degré 1
                for (int p = 0; p < afCo.Length; p++)
                {
                    //récupe des parameteres liés aux polynomes de degré 2
                    for (int r = 0; r < afCo[p].Length; r++)
                    {
                        afCo[p][r] = pReader.ReadSingle();
                    }
                }

                // The four scalars follow the 100 matrix bytes directly. On a short stream the
                // exception is caught and false is returned, with the earlier fields already
                // updated.
                fM = pReader.ReadSingle();
                lF0 = pReader.ReadInt32();
                fMCorrection = pReader.ReadSingle();
                lF0Correction = pReader.ReadInt32();
                // Each order is one char decoded with the reader's encoding, as in
                // clReducedCoeffMatrix1D.
                cOrder = pReader.ReadChar();
                cOrderCorrection = pReader.ReadChar();
            }
            catch (Exception ex)
            {
                lResult = false;
            }

            return lResult;
        }

        /// <summary>
        /// Writes the matrix in the same row-major order that ParseFromReader reads, then the
        /// scalars and chars in the same sequence.
        /// </summary>
        internal bool Write(BinaryWriter pWriter)
        {
            bool lResult = true;

            try
            {
                //liste des parametres pour les iteration sur polynome de degré 1
                for (int p = 0; p < afCo.Length; p++)
                {
                    //liste des parametres pour les iteration sur polynome de degré 2
                    for (int r = 0; r < afCo[p].Length; r++)
                    {
                        pWriter.Write(afCo[p][r]);
                    }
                }

                pWriter.Write(fM);
                pWriter.Write(lF0);
                pWriter.Write(fMCorrection);
                pWriter.Write(lF0Correction);
                pWriter.Write(cOrder);
                pWriter.Write(cOrderCorrection);
            }
            catch (Exception ex)
            {
                lResult = false;
            }

            return lResult;
        }
    }

    #region "DAD"

    /// <summary>
    /// Parameter block for the DAD tool. Its stream is split into two private blocks placed around
    /// the consumption tables, the coefficient record and the mark table. The Dummy arrays are
    /// padding, and their lengths are part of that layout.
    /// </summary>
    internal class clDADParam : clParam
    {

        /// <summary>
        /// 0: 9600, 1: 19200, 2: 57600, 3: 38400. 
        /// </summary>
        private byte uBridageVitesseRS232;
        private byte uMulti_DAD_Job;
        private byte uAdresse_Acoustique;

        /// <summary>
        /// 0 : En attente (non initialisé ni gereable électriquement), 1 : en sommeil (initialisé mais coupé électriquement)
        /// </summary>
        private byte uSlot_Status1;
        /// <summary>
        /// Pour slot N°1 Commande : 0x48
        /// </summary>
        private byte uNombre_Erreurs_Com_Slot1;
        private byte uSlot_Status2;
        /// <summary>
        /// Pour slot N°2   Commande : 0x4D
        /// </summary>
        private byte uNombre_Erreurs_Com_Slot2;
        private byte uSlot_Status3;
        /// <summary>
        /// Pour slot N°3   Commande : R121-I
        /// </summary>
        private byte uNombre_Erreurs_Com_Slot3;
        private byte uSlot_Status4;
        /// <summary>
        /// Pour slot N°4 Commande : D4U-L
        /// </summary>
        private byte uNombre_Erreurs_Com_Slot4;
        private byte uDebug_Mode_MSP;
        private byte uBruitCorrel;
        private UInt16 wPeriode_Recherche_Chirps;
        /// <summary>
        /// secondes
        /// </summary>
        private UInt16 wDuree_Recherche_Chirps;
        /// <summary>
        /// d'amplitude
        /// </summary>
        private UInt16 wSeuilDetectChirp;
        private UInt16 wDebut_Blocs_Eeprom_OMAP;
        private UInt16 wAcoustic_Communication_Speed;
  
        /// <summary>
        /// Delai de Téléchargement
        /// </summary>
        private UInt32 lRetard;

        /// <summary>
        /// to make the memory aligned on word (16bits)
        /// !!! obsolete attribute lConso_OMAP_ON_Flash but moving it would invalidate existing DAD .json tool description models !!!
        /// </summary>
        private byte[] Dummy1;
        /// <summary>
        /// Mesuré en code d'erreur dans le dernier ultra-log
        /// </summary>
        private UInt32 lConso_OMAP_ON_Flash;
        /// <summary>
        /// to make the memory aligned on word (16bits).
        /// !!! obsolete attribute uConsoAnaUnitMemory but sadly adding it would break already existing exe loggers .json description models !!!
        /// </summary>
        private byte[] Dummy2;
        /// <summary>
        /// to make the memory aligned on word (16bits).
        /// !!! obsolete attribute wT_Ana_Haute_Precision but sadly adding it would break already existing exe loggers .json description models !!!
        /// </summary>
        private byte[] Dummy3;

        /// <summary>
        /// Each of the three consumption tables holds xConsumptionTableSizeHT floats, and the three
        /// follow one another in the stream in declaration order.
        /// </summary>
        private float[] bgfConsumptionFindChearps;
        /// <summary>
        /// Table de consommation en veille
        /// </summary>
        private float[] bgfConsumptionStandby;

        private float[] bgfConsumptionEmitOMAP;
        /// <summary>
        /// The same object is also reachable through the base field sCalibrationMatrix; see the
        /// constructor.
        /// </summary>
        private clDADReducedCoeffMatrix sCoeff;
        private clMarkTable sMarkBlock;

        /// <summary>
        /// The fields from here down to Dummy5 form the second block. ParseFromReader2_p reads it
        /// and Write2_p writes it, after the mark table.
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
        private UInt16 uT_o_e;
        private UInt16 uT_e_m;
        private byte uTaille_trame_FH_s;
        private byte uTaille_trame_FH_e;
        private byte uTaille_trame_MFSK_s;
        private byte uTaille_trame_MFSK_e;
        private byte uChecksum_Dist;
        private byte[] Dummy4;
        private byte uEntete_Loc;
        private byte uVersion_Loc;
        private UInt16 wT_o_m;
        private UInt16 wMes_service;
        private UInt16 wSeuil_stockage;
        private byte uDonnees_incertaines;
        private byte uChecksum_Loc;
        private byte[] Dummy5;

        /// <summary>
        /// Returns the live instance, so changes made through it are the ones Write emits.
        /// </summary>
        internal clDADReducedCoeffMatrix SCoeff
        {
            get { return sCoeff; }
        }

        internal clDADParam()
        {

            auChannel = new byte[clConst.xPrm4Sensor];

            // Allocated at the full table size because ParseFromReader fills the tables by index
            // up to that constant without resizing them.
            bgfConsumptionFindChearps = new float[clConst.xConsumptionTableSizeHT];
            bgfConsumptionStandby = new float[clConst.xConsumptionTableSizeHT];
            bgfConsumptionEmitOMAP = new float[clConst.xConsumptionTableSizeHT];
            sCoeff = new clDADReducedCoeffMatrix();
            sMarkBlock = new clMarkTable(teToolType.TL_WOOS_DAD);
            // The base field and sCoeff refer to the same object, so parsing into sCoeff also
            // updates the matrix seen through sCalibrationMatrix.
            this.sCalibrationMatrix = this.sCoeff;

            // The padding arrays are pre-sized so that a Write before any parse still emits 4, 3,
            // 16, 13 and 22 bytes. Each parse replaces them with the arrays it reads.
            this.Dummy1 = new byte[4];
            this.Dummy2 = new byte[3];
            this.Dummy3 = new byte[16];
            this.Dummy4 = new byte[13];
            this.Dummy5 = new byte[22];
        }

        /// <summary>
        /// Any failure in the parts below shows up only as a false result, a short stream in the
        /// three table loops included.
        /// </summary>
        internal override bool ParseFromReader(BinaryReader pReader)
        {
            bool lResult;

            // The first block comes before the tables. A false result here does not stop the rest,
            // so later parts keep reading from wherever the stream was left.
            lResult = this.ParseFromReader1_p(pReader);

            try
            {
                // Three tables of xConsumptionTableSizeHT floats each, read back to back in the
                // same order that Write writes them.
                for (int p = 0; p < clConst.xConsumptionTableSizeHT; p++)
                {
                    this.bgfConsumptionFindChearps[p] = pReader.ReadSingle();
                }

                for (int p = 0; p < clConst.xConsumptionTableSizeHT; p++)
                {
                    this.bgfConsumptionStandby[p] = pReader.ReadSingle();
                }

                for (int p = 0; p < clConst.xConsumptionTableSizeHT; p++)
                {
                    this.bgfConsumptionEmitOMAP[p] = pReader.ReadSingle();
                }
            }
            catch (Exception)
            {
                lResult = false;
            }

            // The non-short-circuit & makes every later part run even after a false result, so
            // each part still consumes its bytes; && would skip the remaining reads.
            lResult = lResult & sCoeff.ParseFromReader(pReader);
            lResult = lResult & sMarkBlock.ParseFromReader(pReader);

            // The second block is the last part of the stream, after the mark table.
            lResult = lResult & this.ParseFromReader2_p(pReader);

            return lResult;
        }

        /// <summary>
        /// Writes the same parts in the same order as ParseFromReader. It combines the results with
        /// &amp; so that every part is written whatever an earlier part returned.
        /// </summary>
        internal override bool Write(BinaryWriter pWriter)
        {
            bool lResult;

            lResult = this.Write1_p(pWriter);

            // These loops sit outside any try, so an exception from the writer here reaches the
            // caller instead of becoming a false result.
            for (int p = 0; p < clConst.xConsumptionTableSizeHT; p++)
            {
                pWriter.Write(bgfConsumptionFindChearps[p]);
            }

            for (int p = 0; p < clConst.xConsumptionTableSizeHT; p++)
            {
                pWriter.Write(bgfConsumptionStandby[p]);
            }

            for (int p = 0; p < clConst.xConsumptionTableSizeHT; p++)
            {
                pWriter.Write(bgfConsumptionEmitOMAP[p]);
            }

            lResult = lResult & sCoeff.Write(pWriter);
            lResult = lResult & sMarkBlock.Write(pWriter);

            lResult = lResult & this.Write2_p(pWriter);

            return lResult;
        }

        /// <summary>
        /// Returns false and leaves every field unchanged; no environment data is applied.
        /// </summary>
        internal override bool Update(clEnv pEnv)
        {

            return false;
        }

        /// <summary>
        /// Returns false and leaves every field unchanged; no program data is applied.
        /// </summary>
        internal override bool Update(clProg pProg)
        {

            return false;
        }

        /// <summary>
        /// Reads the first block in strict order, mixing fields of this class with fields from
        /// clParam. Widths follow each read call: for example, ReadUInt16 takes two bytes and
        /// ReadInt32 takes four. Dummy1, Dummy2 and Dummy3 hold their bytes without interpretation
        /// so that Write1_p can emit them unchanged.
        /// </summary>
        private bool ParseFromReader1_p(BinaryReader pReader)
        {
            try
            {
                this.uToolState = pReader.ReadByte();
                this.uBridageVitesseRS232 = pReader.ReadByte();
                this.uMulti_DAD_Job = pReader.ReadByte();
                this.uAdresse_Acoustique = pReader.ReadByte();

                this.uSlot_Status1 = pReader.ReadByte();
                this.uNombre_Erreurs_Com_Slot1 = pReader.ReadByte();
                this.uSlot_Status2 = pReader.ReadByte();
                this.uNombre_Erreurs_Com_Slot2 = pReader.ReadByte();
                this.uSlot_Status3 = pReader.ReadByte();
                this.uNombre_Erreurs_Com_Slot3 = pReader.ReadByte();
                this.uSlot_Status4 = pReader.ReadByte();
                this.uNombre_Erreurs_Com_Slot4 = pReader.ReadByte();
                this.uDebug_Mode_MSP = pReader.ReadByte();
                this.uBruitCorrel = pReader.ReadByte();

                this.wPeriode_Recherche_Chirps = pReader.ReadUInt16();
                this.wDuree_Recherche_Chirps = pReader.ReadUInt16();
                this.wSeuilDetectChirp = pReader.ReadUInt16();

                this.wDebut_Blocs_Eeprom_OMAP = pReader.ReadUInt16();
                this.wAcoustic_Communication_Speed = pReader.ReadUInt16();
                this.lRetard = pReader.ReadUInt32();

                // Four padding bytes sit between lRetard and uStartupType; keeping them here keeps
                // the following fields at their positions.
                this.Dummy1 = pReader.ReadBytes(4);
                this.uStartupType = pReader.ReadByte();
                this.uStartingToolType = pReader.ReadByte();
                this.uPCFlags = pReader.ReadByte();
                this.uToolSubType = pReader.ReadByte();
                this.uEepromSavingRate = pReader.ReadByte();
                this.uRedundancyState = pReader.ReadByte();
                this.uFlagReglageDiviseurBT = pReader.ReadByte();
                // Read as two bytes; Write1_p casts to ushort to write the same width.
                this.wReglageDiviseurBT = pReader.ReadUInt16();
                this.wExpectedTemperature = pReader.ReadUInt16();
                this.wConsoAnaOff = pReader.ReadUInt16();
                this.wConsoAnaOn = pReader.ReadUInt16();
                this.lConso_OMAP_ON_Flash = pReader.ReadUInt32();
                this.wNbreCorrectionRedondance = pReader.ReadUInt16();
                this.lProgrammingDatetime = pReader.ReadInt32();
                this.lStartingToolSerialNumber = pReader.ReadInt32();
                // Three padding bytes follow lStartingToolSerialNumber.
                this.Dummy2 = pReader.ReadBytes(3);

                this.wExpectedStartDatetime = pReader.ReadInt32();
                this.mTemperatureArretCount = pReader.ReadUInt32();
                this.mNbMeasureMax = pReader.ReadUInt32();
                this.lSerialNumberCopy = pReader.ReadInt32();
                this.Dummy3 = pReader.ReadBytes(16);

                return true;
            }

            catch (Exception ex)
            {

                return false;
            }

        }

        /// <summary>
        /// Reads the second block, where each read call fixes the width: uT_o_e, uT_e_m and the
        /// three w fields take two bytes each, and the other fields take one. Dummy4 (13 bytes) and
        /// Dummy5 (22 bytes) are kept as read so that Write2_p can emit them unchanged.
        /// </summary>
        private bool ParseFromReader2_p(BinaryReader pReader)
        {
            try
            {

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
                this.Dummy4 = pReader.ReadBytes(13);
                this.uEntete_Loc = pReader.ReadByte();
                this.uVersion_Loc = pReader.ReadByte();
                this.wT_o_m = pReader.ReadUInt16();
                this.wMes_service = pReader.ReadUInt16();
                this.wSeuil_stockage = pReader.ReadUInt16();
                this.uDonnees_incertaines = pReader.ReadByte();
                this.uChecksum_Loc = pReader.ReadByte();
                this.Dummy5 = pReader.ReadBytes(22);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Emits the first block in exactly the order ParseFromReader1_p reads it. Each Write
        /// overload picks the width from the value's static type, so these types and the read calls
        /// must agree.
        /// </summary>
        private bool Write1_p(BinaryWriter pWriter)
        {
            try
            {

                pWriter.Write(uToolState);
                pWriter.Write(uBridageVitesseRS232);
                pWriter.Write(uMulti_DAD_Job);
                pWriter.Write(uAdresse_Acoustique);

                pWriter.Write(uSlot_Status1);
                pWriter.Write(uNombre_Erreurs_Com_Slot1);
                pWriter.Write(uSlot_Status2);
                pWriter.Write(uNombre_Erreurs_Com_Slot2);
                pWriter.Write(uSlot_Status3);
                pWriter.Write(uNombre_Erreurs_Com_Slot3);
                pWriter.Write(uSlot_Status4);
                pWriter.Write(uNombre_Erreurs_Com_Slot4);
                pWriter.Write(uDebug_Mode_MSP);
                pWriter.Write(uBruitCorrel);

                pWriter.Write(wPeriode_Recherche_Chirps);
                pWriter.Write(wDuree_Recherche_Chirps);
                pWriter.Write(wSeuilDetectChirp);

                pWriter.Write(wDebut_Blocs_Eeprom_OMAP);
                pWriter.Write(wAcoustic_Communication_Speed);
                pWriter.Write(lRetard);

                pWriter.Write(Dummy1);
                pWriter.Write(uStartupType);
                pWriter.Write(uStartingToolType);
                pWriter.Write(uPCFlags);
                pWriter.Write(uToolSubType);
                pWriter.Write(uEepromSavingRate);
                pWriter.Write(uRedundancyState);
                pWriter.Write(uFlagReglageDiviseurBT);
                // The cast pins this value to two bytes to match ReadUInt16 in ParseFromReader1_p.
                pWriter.Write((ushort)wReglageDiviseurBT);
                pWriter.Write(wExpectedTemperature);
                pWriter.Write(wConsoAnaOff);
                pWriter.Write(wConsoAnaOn);
                pWriter.Write(lConso_OMAP_ON_Flash);

                pWriter.Write(wNbreCorrectionRedondance);
                pWriter.Write(lProgrammingDatetime);
                pWriter.Write(lStartingToolSerialNumber);
                pWriter.Write(Dummy2);

                pWriter.Write(wExpectedStartDatetime);
                pWriter.Write(mTemperatureArretCount);
                pWriter.Write(mNbMeasureMax);
                pWriter.Write(lSerialNumberCopy);
                pWriter.Write(Dummy3);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Emits the second block in the order ParseFromReader2_p reads it. The padding arrays are
        /// written raw, with no length prefix.
        /// </summary>
        private bool Write2_p(BinaryWriter pWriter)
        {
            try
            {

                pWriter.Write(uEntete_Dist);
                pWriter.Write(uVersion_Dist);
                pWriter.Write(uModem_distant);
                pWriter.Write(uModem_local);
                pWriter.Write(uDebit_Sortant_Modem);
                pWriter.Write(uDebit_Entrant_Modem);
                pWriter.Write(uPuis_s);
                pWriter.Write(uT_o_acoustique);
                pWriter.Write(uT_o_s);
                pWriter.Write(uPuis_e);

                pWriter.Write(uT_o_e);
                pWriter.Write(uT_e_m);
                pWriter.Write(uTaille_trame_FH_s);
                pWriter.Write(uTaille_trame_FH_e);
                pWriter.Write(uTaille_trame_MFSK_s);
                pWriter.Write(uTaille_trame_MFSK_e);

                pWriter.Write(uChecksum_Dist);
                pWriter.Write(Dummy4);
                pWriter.Write(uEntete_Loc);
                pWriter.Write(uVersion_Loc);

                pWriter.Write(wT_o_m);
                pWriter.Write(wMes_service);
                pWriter.Write(wSeuil_stockage);

                pWriter.Write(uDonnees_incertaines);
                pWriter.Write(uChecksum_Loc);

                pWriter.Write(Dummy5);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

    }

    /// <summary>
    /// Temperature calibration for the DAD, also used through ICalibrationMatrix. Its stream record
    /// is uOrder (1 byte), lOffset (4), fTpM (4) and fGT0 to fGT4 (4 each), 29 bytes in all, read
    /// and written in that order.
    /// </summary>
    internal class clDADReducedCoeffMatrix : ICalibrationMatrix
    {
        /// <summary>
        /// Ordre du polynome de correction pour les températures basses
        /// </summary>
        internal byte uOrder;
        /// <summary>
        /// decalage du capteur
        /// </summary>
        internal uint lOffset;
        /// <summary>
        /// pas d'echantillonnage
        /// </summary>
        internal float fTpM;
        /// <summary>
        /// fGT0 to fGT4 are the coefficients of powers 0 to 4 of the scaled count in
        /// CountToTemperatureMeasure.
        /// </summary>
        internal float fGT0;
        internal float fGT1;
        internal float fGT2;
        internal float fGT3;
        internal float fGT4;
        internal byte[] afDummy;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal clDADReducedCoeffMatrix()
        {
            this.afDummy = new byte[3];
        }

        /// <summary>
        /// Reads the 29-byte record. A short stream is caught and turned into false, and the fields
        /// read so far keep their new values.
        /// </summary>
        internal bool ParseFromReader(BinaryReader pReader)
        {
            var lResult = true;
            try
            {
                this.uOrder = pReader.ReadByte();
                this.lOffset = pReader.ReadUInt32();
                this.fTpM = pReader.ReadSingle();
                this.fGT0 = pReader.ReadSingle();
                this.fGT1 = pReader.ReadSingle();
                this.fGT2 = pReader.ReadSingle();
                this.fGT3 = pReader.ReadSingle();
                this.fGT4 = pReader.ReadSingle();
            }
            catch (Exception ex)
            {
                lResult = false;
            }

            return lResult;
        }

        /// <summary>
        /// Writes the same 29 bytes in the order ParseFromReader reads them.
        /// </summary>
        internal bool Write(BinaryWriter pWriter)
        {
            var lResult = true;

            try
            {
                pWriter.Write(uOrder);
                pWriter.Write(lOffset);
                pWriter.Write(fTpM);
                pWriter.Write(fGT0);
                pWriter.Write(fGT1);
                pWriter.Write(fGT2);
                pWriter.Write(fGT3);
                pWriter.Write(fGT4);
            }
            catch (Exception ex)
            {
                lResult = false;
            }

            return lResult;
        }

        /// <summary>
        /// A DAD measures temperature only: there is no pressure calibration.
        /// </summary>
        public bool CountToPressureMeasure(uint pCount, uint pCorrectionCount, out float pValue)
        {
            // Out parameters must be assigned before returning, so pValue gets 0 while false tells
            // the caller that no pressure was computed.
            pValue = 0;
            return false;
        }

        /// <summary>
        /// Converts a raw count into a temperature: it masks the count, subtracts lOffset, scales
        /// by fTpM and evaluates the fourth-order polynomial in fGT0 to fGT4. Floating-point
        /// arithmetic does not throw on overflow, so an out-of-range input gives an infinite or NaN
        /// pValue with a true result.
        /// </summary>
        public bool CountToTemperatureMeasure(uint pCount, out float pValue)
        {
            var lResult = true;
            // pValue starts at 0 so that it is still assigned if an exception is caught.
            pValue = 0;

            // Example of the whole path: a count of 0x80000005 keeps its low 23 bits, which give
            // 5. With lOffset 0 and fTpM 2, lXP is 10. With fGT0 1, fGT1 0.5 and the rest 0, the
            // result is 1 + 0.5 x 10 = 6.
            try
            {
                //On enleve les bits non significatifs
                pCount = pCount & 0x7FFFFF;

                // The masked count is widened to a signed 64-bit value before subtracting lOffset,
                // so a count below the offset gives a negative difference. Example: pCount 1000, lOffset
                // 200 and fTpM 0.5 give lXP = 800 * 0.5 = 400.
                double lXP = (float)((long)pCount - lOffset) * fTpM;

                //Polynome d'ordre 4
                double ldReturnValue = fGT0 + fGT1 * lXP + fGT2 * Math.Pow(lXP, 2) + fGT3 * Math.Pow(lXP, 3) + fGT4 * Math.Pow(lXP, 4);

                // Narrowing to float may round the double polynomial value, and a value beyond
                // float range becomes infinity.
                pValue = (float)ldReturnValue;
            }
            catch (Exception ex)
            {
                lResult = false;
            }

            return lResult;
        }
    }
    #endregion
}
