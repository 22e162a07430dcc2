using System;
using System.Collections.Generic;
using System.Text;
using System.IO;



namespace TordaVik.Hex
{
    public class clHexWriter
    {
        
        #region Types

        /// <summary>
        /// Every field holds hex text, two characters per byte, concatenated in declaration order
        /// by ConvertDatasInByteArray; field lengths are not checked, so a wrong-length field
        /// shifts all later bytes.
        /// </summary>
        public struct sHexFile
        {
            public string sFileType;                // 1 octets. Type de File (1=PL101, 2=PL101B, 3=PL101G, 4=PL101 1.4 MPa,5=PL101 3.5MPa,6=PL101F,7=PL101SG,9=Output 8V,10 =4-20mA)
            public string sFileVersion;             // 1 octets
            public string sSerialNumber;            // 4 octets
            public string sRootPartNumber;          // 4 octets
            public string sCalibrationDate;         // 4 octets
                                                    // 8 octets d'espace. Valeur à 00
            public string sMinPressure;             // 4 octets
            public string sMaxPressure;             // 4 octets
            public string sMinTemperature;          // 4 octets
            public string sMaxTemperature;          // 4 octets

            public string sOutput1CalType;          // 1 octet
            public string sOutput1PrescaleType;     // 1 octet
            public string sOutput1FitOrderX1;       // 1 octet
            public string sOutput1FitOrderX2;       // 1 octet
            public string sOutput1ScaleFactorStandard;  // 4 octets
            public string sOutput1ScaleFactorAlternate; // 4 octets
            public string sOutput1OffsetAlternate;      // 4 octets
            public string[] sOutput1Coeff;          // Tableau des coeffs: 25 coeffs

            public string sOutput2CalType;          // 1 octet
            public string sOutput2PrescaleType;     // 1 octet
            public string sOutput2FitOrderX1;       // 1 octet
            public string sOutput2FitOrderX2;       // 1 octet
            public string sOutput2ScaleFactorStandard;  // 4 octets
            public string sOutput2ScaleFactorAlternate; // 4 octets
            public string sOutput2OffsetAlternate;      // 4 octets
            public string[] sOutput2Coeff;          // Tableau des coeffs: 24 coeffs

            public string sEOF;
            public string sChecksum;

           
        }

        public struct sHexRecord
        {
            public string sStartCode;       // Start code = : 1 octet
            public Int16 i16Address;         // Offset 2 octets
            public string[] sData;           // La donnée a écrire (m-octet)
            public Byte i8Length;            // Nb d'octets dans la donnée (1 octet)
            public Int16 i16Type;            // Type d'enregistrement (1 octet)
            public Byte i8Checksum;          // Checksum de la Checksum
        }

        #endregion

        #region Members

        /// <summary>
        /// A record carries 16 data bytes, i.e. 32 hex characters of the concatenated text.
        /// </summary>
        private const Int32 HEX_RECORD_NB_OCTET = 16;   // 16 Octets par ligne hexa
        private const Int32 HEX_RECORD_NB_CHAR = 32;    // 32 charactères par ligne hexa

        public const Int32 SIZE_TAB_COEFF_1 = 25;       // Nb de données pour le tableau de Coeff1
        public const Int32 SIZE_TAB_COEFF_2 = 24;       // Nb de données pour le tableau de Coeff2 

        /// <summary>
        /// 256 bytes would be 16 full records of 16 bytes.
        /// </summary>
        public const Int32 SIZE_OCTET_HEX_FILE = 256;   // Taille du fichier hexa à écrire


        #endregion

        #region Methods Public
        public clHexWriter() { }

        // Méthode pour écrire une entrée dans le fichier hexa
        public bool Write_IHexRecord(sHexFile pHexDatas, StreamWriter pWriter)
        {
            bool bResult = true;
            sHexRecord cHexRecord;
            cHexRecord = new sHexRecord();
            List<char[]> cData = new List<char[]>();
            string sDatasToWrite = string.Empty;
            Int32 iChunk = 0;
            Int32 iIndex = 0;
            Int32 iNbChar;
            Int32 iCheckSum = 0;
            bool bComputeChecksum = false;


            try
            {
                cHexRecord.i8Length = 0;
                cHexRecord.i16Address = 0;
                cHexRecord.sData = new string[HEX_RECORD_NB_OCTET];

                // On recupere les données à écrire dans une liste de tableau de char (on a d'abord passé en bytes)
                cData = ConvertDatasInByteArray(pHexDatas);



                // The outer loop runs over characters but each pass consumes 32 of them; the loop
                // ends either when the inner loop forces i to the end or when i runs past the
                // length.
                for (Int32 i = 0; i < cData[0].Length; i++)
                {
                    iNbChar = 0;
                    sDatasToWrite = string.Empty;
                    iIndex = 0;
                    
                    // On init a 00 le tableau de donnée

                    for (iIndex = 0; iIndex < cHexRecord.sData.Length; iIndex++)
                    {
                        cHexRecord.sData[iIndex] = "00";
                    }


                    cHexRecord.sStartCode = ":";                    // Start code du Hexa
                    // Keeps the record's address field in step with iChunk so the per-record
                    // checksum covers the real offset: 0, 16, 32...
                    cHexRecord.i16Address += cHexRecord.i8Length;   // L'adresse du bloc Hexa (Le  + Length est necessaire pour simuler la mise a jour d'une adresse)
                    cHexRecord.i8Length = HEX_RECORD_NB_OCTET;      // 16 octets, moins sur le dernier enregistrement (recalculé avant l'écriture)
                    cHexRecord.i16Type = (Int16)DATA_TYPE.DATA_TYPE_RECORD;   // Que de la donnée
                    

                    // On parcours octet par octet pour remplir le tableau
                    for (iIndex = iChunk; iIndex < (iChunk + cHexRecord.i8Length); iIndex++)
                    {
                        // iIndex counts bytes, so iIndex*2 is the first of its two hex characters;
                        // an odd character count would read one past the end and throw.
                        if ((iIndex * 2) < cData[0].Length)
                        {
                            cHexRecord.sData[iIndex - iChunk] = cData[0][iIndex * 2].ToString() + cData[0][(iIndex * 2) + 1].ToString();
                            iNbChar++;
                        }
                        else
                        {
                            // On a atteind la fin du fichier. La taille n'est pas multiple de 16
                            i = cData[0].Length; 
                            // When the text runs out mid-record, a two's-complement checksum of
                            // every data byte written so far is appended as an extra data byte.
                            bComputeChecksum = true;
                            break;
                        }
                    }

                    // On recupere la donnée a ecire sous forme de string et on calcule le checksum

                    for (iIndex = 0; iIndex < iNbChar; iIndex++)
                    {
                        sDatasToWrite += cHexRecord.sData[iIndex];
                        // iCheckSum accumulates across all records, not per record, so the
                        // appended byte balances the whole payload.
                        iCheckSum += (byte)Convert.ToInt32(cHexRecord.sData[iIndex], 16);
                    }

                    if (bComputeChecksum)
                    {
                        // Il faut rajouter la checksum a la fin du tableau de données
                        cHexRecord.sData[iNbChar] = ((byte)(~iCheckSum + 1)).ToString("X2");
                        sDatasToWrite += ((byte)(~iCheckSum + 1)).ToString("X2");                        
                    }
                        
                    // On ecrit la ligne dans le fichier, avec le nombre d'octets qu'elle contient vraiment
                    cHexRecord.i8Length = (Byte)(sDatasToWrite.Length / 2);
                    pWriter.WriteLine(":" + cHexRecord.i8Length.ToString("X2") + iChunk.ToString("X4") + 0.ToString("D2") + sDatasToWrite + Checksum_IHexRecord(cHexRecord));

                    // On incremente notre index (par 16 octets à la fois)
                    iChunk += HEX_RECORD_NB_OCTET;

                }

                // On ecrit la fin du fichier
                pWriter.WriteLine(":00000001FF");               
                                        

            }
            catch (Exception)
            {
                bResult = false;
            }

            return bResult;
        }
         #endregion


        #region Methods Private

        /// <summary>
        /// Returns a single-element list; callers read only element 0.
        /// </summary>
        List<char[]> ConvertDatasInByteArray(sHexFile pHexDatas)
        {
            List<char[]> cResult = new List<char[]>();
            string sChaine = string.Empty;

            sChaine += pHexDatas.sFileType;
            sChaine += pHexDatas.sFileVersion;
            sChaine += pHexDatas.sSerialNumber;
            sChaine += pHexDatas.sRootPartNumber;
            sChaine += pHexDatas.sCalibrationDate;
            sChaine += pHexDatas.sMinPressure;
            sChaine += pHexDatas.sMaxPressure;
            sChaine += pHexDatas.sMinTemperature;
            sChaine += pHexDatas.sMaxTemperature;

            sChaine += pHexDatas.sOutput1CalType;
            sChaine += pHexDatas.sOutput1PrescaleType;
            sChaine += pHexDatas.sOutput1FitOrderX1;
            sChaine += pHexDatas.sOutput1FitOrderX2;
            sChaine += pHexDatas.sOutput1ScaleFactorStandard;
            sChaine += pHexDatas.sOutput1ScaleFactorAlternate;
            sChaine += pHexDatas.sOutput1OffsetAlternate;

            // Throws if the coefficient arrays are null or shorter than 25 and 24 entries.
            for (int i = 0; i < SIZE_TAB_COEFF_1; i++)
            {
                sChaine += pHexDatas.sOutput1Coeff[i];
            }

            sChaine += pHexDatas.sOutput2CalType;
            sChaine += pHexDatas.sOutput2PrescaleType;
            sChaine += pHexDatas.sOutput2FitOrderX1;
            sChaine += pHexDatas.sOutput2FitOrderX2;
            sChaine += pHexDatas.sOutput2ScaleFactorStandard;
            sChaine += pHexDatas.sOutput2ScaleFactorAlternate;
            sChaine += pHexDatas.sOutput2OffsetAlternate;

            for (int i = 0; i < SIZE_TAB_COEFF_2; i++)
            {
                sChaine += pHexDatas.sOutput2Coeff[i];
            }

            sChaine += pHexDatas.sEOF;


            cResult.Add(HexFileToWriteInByteArray(sChaine));

            return cResult;
        }

        /// <summary>
        /// Round-trips the string through UTF-16 bytes and back, yielding the same characters as
        /// the input.
        /// </summary>
        char[] HexFileToWriteInByteArray(string pChaine)
        {
            int iResult = 0;
            byte[] bChaine;
            char[] cChar = new char[pChaine.Length];
            // convert the chaine to Unicode
            UnicodeEncoding encoding = new UnicodeEncoding();
            byte[] input = encoding.GetBytes(pChaine);
            // create a memory stream and write the unicode encoded string into it
            System.IO.MemoryStream m_Stream = new System.IO.MemoryStream(512);

            try
            {
                m_Stream.Write(input, 0, input.Length);
                // go to the beginning of the stream
                m_Stream.Seek(0, System.IO.SeekOrigin.Begin);
                // create a byte array and copy the content of the stream into it
                bChaine = new byte[m_Stream.Length];
                iResult = m_Stream.Read(bChaine, 0, bChaine.Length);
                // convert from unicode to byte array

                while (iResult < m_Stream.Length)
                    bChaine[iResult++] = Convert.ToByte(m_Stream.ReadByte());

                encoding.GetDecoder().GetChars(bChaine, 0, iResult, cChar, 0);
                return cChar;
            }
            finally
            {
                if (m_Stream != null)
                    m_Stream.Dispose();
            }

        }


        private string Checksum_IHexRecord(sHexRecord pHexRecord)
        {
            Byte i8Checksum = 0;


            // Intel HEX checksum: two's complement of the sum of length, both address bytes, type
            // and data, modulo 256.
            i8Checksum += pHexRecord.i8Length;
            i8Checksum += (Byte)(pHexRecord.i16Type);
            i8Checksum += (Byte)(pHexRecord.i16Address);
            // Example: address 0x0120 contributes 0x20 + 0x01.
            i8Checksum += (Byte)((pHexRecord.i16Address & 0xFF00) >> 8);


            for (int i = 0; i < pHexRecord.sData.Length; i++)
            {
                i8Checksum += (Byte)Convert.ToInt32(pHexRecord.sData[i], 16);
            }

            i8Checksum = (Byte)(~i8Checksum + 1);
            return i8Checksum.ToString("X2");
        }

        #endregion

    }
}
