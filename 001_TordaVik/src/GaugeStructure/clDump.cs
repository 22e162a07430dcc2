/*
 * Reads a gauge dump file and writes changes back into it or into a copy of it. ReadInformation
 * must run first. It parses the header, then the tool spec, the system, parameter, mark-table and
 * environment structures, each at a position worked out from the values read before it, and it
 * stores the path, block offsets and sizes that every other method uses. The block setters and
 * GetToolBlock overwrite or read fixed regions in place, while ResetProg and ResetJobCount patch
 * parameter, system and mark-table structures in a target file. Each method opens and closes its
 * own stream, and exceptions go to the clErrorManager singleton.
 */
using System;
using System.IO;
using TordaVik.Managers;

namespace TordaVik.GaugeStructure
{
    public class clDump
    {
        /// <summary>
        /// Data pointer taken from the parsed system structure; ResetJobCount writes a new pointer
        /// to the file without changing this field.
        /// </summary>
        private uint mDataPointer = 0;
        /// <summary>
        /// Setup transfer size from the spec, in bytes. It turns every block index (tool, setup,
        /// mark table, parameters, data start) into a byte position, and zero makes the tool and
        /// parameter setters refuse to write.
        /// </summary>
        private uint mSetupBlockSize;
        private byte mToolType;
        /// <summary>
        /// Mark table position in blocks, counted from the start of setup memory rather than from
        /// the file start.
        /// </summary>
        private ushort mMarkTableStart;

        /// <summary>
        /// Byte position of setup memory, equal to the setup block index times the setup block
        /// size; the system structure is read and written here.
        /// </summary>
        private long mSetupMemoryStart;
        /// <summary>
        /// Multiplied by the setup block size to give the size of one parameter memory copy.
        /// </summary>
        private ushort mOffsetBlockRedundancy;
        /// <summary>
        /// True only when the spec supports data redundancy and the parsed parameters have it
        /// switched on.
        /// </summary>
        private bool mHasDataRedundancy;

        /// <summary>
        /// Data size from the spec, in data transfer units; DataMemorySize multiplies it by the
        /// transfer size.
        /// </summary>
        private long mDataSize;
        private uint mDataTranfertSize;
        private bool mHasParameterRedundancy;
        private uint mMeasureCount;

        /// <summary>
        /// Block index of the data region, which starts right after the last setup block.
        /// </summary>
        private long mDataOffset;
        /// <summary>
        /// Path given to ReadInformation. The block setters and readers open this file, and the
        /// reset methods copy it when their target does not exist yet.
        /// </summary>
        private string mFilefullPath;

        private int mNumberOfParameterRedundantMemories;

        /// <summary>
        /// Block indexes of the consecutive tool, battery, reading and setup regions, each one the
        /// previous index plus that region's block count from the header.
        /// </summary>
        private long mToolBlockOffset;
        private long mBatteryBlockOffset;
        private long mReadingBlockOffset;
        private long mSetupBlockOffset;

        #region Data Structures
        /// <summary>
        /// Structures parsed by ReadInformation. WriteTSyst and the mark-table reset change mSyst
        /// and mMarkTable in memory as well as in the file.
        /// </summary>
        private clSyst mSyst;
        private clSpec mSpec;
        private clParam mParam;
        private clMarkTable mMarkTable;
        private clDumpHeader mDumpHeader;
        private clEnv mEnv;

        #endregion

        #region Accessors
        public uint DataPointer { get { return mDataPointer; } }

        public uint DataTransfertSize { get { return mDataTranfertSize; } }

        public uint ParameterTransfertSize { get { return mSetupBlockSize; } }

        public byte ToolType { get { return mToolType; } }

        public bool HasParameterRedundancy { get { return mHasParameterRedundancy; } }

        public bool HasDataRedundancy { get { return mHasDataRedundancy; } }

        /// <summary>
        /// Bytes of data memory, for example 1000 units of 64 bytes gives 64000.
        /// </summary>
        public long DataMemorySize {get {return (mDataSize * mDataTranfertSize); }}

        /// <summary>
        /// Byte position of data memory. It is scaled by the setup block size, not the data
        /// transfer size, so a data offset of 34 blocks of 32 bytes gives 1088.
        /// </summary>
        public long DataMemoryStart {get {return (mDataOffset * mSetupBlockSize); }}

        /// <summary>
        /// Total bytes of all parameter copies, for example 10 blocks of 32 bytes in 2 memories
        /// gives 640.
        /// </summary>
        public long ParameterMemorySize {get {return (mOffsetBlockRedundancy * mSetupBlockSize * mNumberOfParameterRedundantMemories); }}

        public long ParameterSingleMemorySize {get {return (mOffsetBlockRedundancy * mSetupBlockSize); }}

        public long ParameterMemoryStart {get {return (mSetupMemoryStart); }}

        public int NumberOfParameterRedundantMemories {get { return mNumberOfParameterRedundantMemories; }}

        public long ToolBlockOffset {get { return mToolBlockOffset; }}

        public long BatteryBlockOffset { get { return mBatteryBlockOffset; } }

        public long ReadingBlockOffset {get { return mReadingBlockOffset; }}

        public long SetupBlockOffset {get { return mSetupBlockOffset; }}

        /// <summary>
        /// Reads 0 until a header has been parsed.
        /// </summary>
        public ushort ToolBlockCount {get { return mDumpHeader != null ? mDumpHeader.ToolBlockCount : (ushort)0; }}
        #endregion Accessors

		public clDump(){}
		
        public ERROR_TYPE ReadInformation(String pDumpFileFullPath)
        {
            return ReadInformation_p(pDumpFileFullPath);
        }

        public void ResetJobCount(uint pLastValidDataOffset, String pFileFullPath)
        {
            ResetJobCount_p(pLastValidDataOffset, pFileFullPath);
        }

        public void ResetProg(clProg pProg, String pFileFullPath)
        {
            ResetProg_p(pProg, pFileFullPath);
        }

        public uint GetLastValidOffset(uint pMemoryStart, uint pNumberOfBytes)
        {
            return GetLastValidOffset_p(pMemoryStart, pNumberOfBytes);
        }

        public byte[] GetToolBlock()
        {
            return GetToolBlock_p();
        }

        /// <summary>
        /// pBlockNumber counts data transfer units from DataMemoryStart, not setup blocks.
        /// </summary>
        public bool SetDataBlock(UInt16 pBlockNumber, Byte[] pData)
        {
            return SetDataBlock_p(pBlockNumber, pData);
        }

        public bool SetParamBlock(UInt16 pBlockNumber, Byte[] pData)
        {
            return SetParameterBlock_p(pBlockNumber, pData);
        }

        public bool SetToolBlock(Byte[] pData)
        {
            return SetToolBlock_p(pData);
        }
        
        /// <summary>
        /// Overwrites the whole tool region, which starts right after the header, without
        /// truncating the file. pData must be exactly ToolBlockCount setup blocks (2 blocks of 32
        /// bytes means 64 bytes), or the method returns false and leaves the file untouched. Once
        /// the guards pass the result is true, and an I/O exception is reported through
        /// clErrorManager instead.
        /// </summary>
        private bool SetToolBlock_p(Byte[] pData)
        {
            Boolean lReturnValue = true;
            FileStream lFileStream = null;
            BinaryWriter lBinaryWriter = null;

            if (mDumpHeader == null || mDumpHeader.HeaderLength == 0 || mSetupBlockSize == 0 || mFilefullPath == String.Empty || pData.Length != (mSetupBlockSize * mDumpHeader.ToolBlockCount))
                return false;
            
            try
            {
                lFileStream = new FileStream(mFilefullPath, FileMode.Open, FileAccess.Write);
                lBinaryWriter = new BinaryWriter(lFileStream);
                lBinaryWriter.Seek(mDumpHeader.HeaderLength, SeekOrigin.Begin);
                lBinaryWriter.Write(pData);
            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(0, ex.Message);
            }
            finally
            {
               if (lBinaryWriter != null)
                   lBinaryWriter.Close();

               if (lFileStream != null)
                   lFileStream.Close();
            }

            return lReturnValue;
        }

        /// <summary>
        /// Writes one setup block. pData must be exactly one setup block long and is counted from
        /// setup memory, not from the file start.
        /// </summary>
        private bool SetParameterBlock_p(UInt16 pBlockNumber, Byte[] pData)
        {
            Boolean lReturnValue = true;
            FileStream lFileStream = null;
            BinaryWriter lBinaryWriter = null;

            if (mDumpHeader == null || mDumpHeader.HeaderLength == 0 || mSetupBlockSize == 0 || mFilefullPath == String.Empty || pData.Length != mSetupBlockSize)
                return false;

            // A block whose position reaches the data region is skipped but reported as success.
            // With setup memory at 448, blocks of 32 bytes and data at 1088, block 20 lands on
            // 1088 and is skipped, while block 19 is written at 1056.
            if (((pBlockNumber * mSetupBlockSize) + mSetupMemoryStart) >= DataMemoryStart)
                return true;

            try
            {
                lFileStream = new FileStream(mFilefullPath, FileMode.Open, FileAccess.Write);
                lBinaryWriter = new BinaryWriter(lFileStream);
                lBinaryWriter.Seek((int)(pBlockNumber * mSetupBlockSize) + (int)mSetupMemoryStart, SeekOrigin.Begin);
                lBinaryWriter.Write(pData);
            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(0, ex.Message);
            }
            finally
            {
                if (lBinaryWriter != null)
                    lBinaryWriter.Close();

                if (lFileStream != null)
                    lFileStream.Close();
            }

            return lReturnValue;
        }

        /// <summary>
        /// Writes one data transfer unit; pData must be exactly the data transfer size.
        /// </summary>
        private bool SetDataBlock_p(UInt16 pBlockNumber, Byte[] pData)
        {
            Boolean lReturnValue = true;
            FileStream lFileStream = null;
            BinaryWriter lBinaryWriter = null;

            if (mDumpHeader == null || mDumpHeader.HeaderLength == 0 || mDataTranfertSize == 0 || mFilefullPath == String.Empty || pData.Length != mDataTranfertSize)
                return false;

            try
            {
                lFileStream = new FileStream(mFilefullPath, FileMode.Open, FileAccess.Write);
                lBinaryWriter = new BinaryWriter(lFileStream);

                // Byte position is block times transfer size plus the data start: block 3 of 64
                // bytes with data at 1088 lands at 1280.
                lBinaryWriter.Seek((int)(pBlockNumber * mDataTranfertSize) + (int)DataMemoryStart, SeekOrigin.Begin);

                lBinaryWriter.Write(pData);

            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(0, ex.Message);
            }
            finally
            {
                if (lBinaryWriter != null)
                    lBinaryWriter.Close();

                if (lFileStream != null)
                    lFileStream.Close();
            }

            return lReturnValue;
        }

        /// <summary>
        /// Returns the raw tool region, ToolBlockCount setup blocks read from the end of the
        /// header. Before a successful ReadInformation, or on any read exception, it returns an
        /// empty array, and ReadBytes returns a shorter array if the file ends first.
        /// </summary>
        private byte[] GetToolBlock_p()
        {
            if (mDumpHeader == null || mDumpHeader.HeaderLength == 0 || mDumpHeader.ToolBlockCount == 0 || mFilefullPath == String.Empty)
                return new byte[0];

            Byte[] lData = new Byte[mDumpHeader.ToolBlockCount * mSpec.SetupTransferSize];

            FileStream lFileStream = null;
            BinaryReader lBinaryReader = null;

            try
            {
                lFileStream = new FileStream(mFilefullPath, FileMode.Open, FileAccess.Read);
                lBinaryReader = new BinaryReader(lFileStream);
                
                lBinaryReader.BaseStream.Seek(mDumpHeader.HeaderLength, SeekOrigin.Begin);
                lData = lBinaryReader.ReadBytes(lData.Length);
            }
            catch (Exception)
            {
                lData = new Byte[0];
            }
            finally
            {
                if (lBinaryReader != null)
                    lBinaryReader.Close();

                if (lFileStream != null)
                    lFileStream.Close();
            }

            return lData;
        }

        /// <summary>
        /// The order of steps is fixed: the spec is found just past the header, and its block size
        /// together with the header's block counts locates setup memory, where the system,
        /// parameter, mark-table and environment structures sit at spec-given block offsets. A
        /// missing header or spec yields INVALID_FILE, a structure the tool type cannot parse
        /// yields UNKNOWN_TOOL, and an exception yields UNKNOWN after being reported; the finally
        /// block closes the file on every early return.
        /// </summary>
        private ERROR_TYPE ReadInformation_p(String pDumpFileFullPath)
        {
            // Zeroing the sizes first means a failed read leaves the size guards of the block
            // setters rejecting writes.
            mDataSize = 0;
            mDataTranfertSize = 0;
            mHasDataRedundancy = false;
            mHasParameterRedundancy = false;
            mSetupBlockSize = 0;

            // The path is stored before the file is opened, so it is set even when opening fails.
            mFilefullPath = pDumpFileFullPath;

            FileStream lFileStream = null;
            BinaryReader lBinaryReader = null;

            ERROR_TYPE lRetVal = ERROR_TYPE.ERROR_TYPE_NO_ERROR;

            try
            {
                lFileStream = new FileStream(pDumpFileFullPath, FileMode.Open, FileAccess.Read);
                lBinaryReader = new BinaryReader(lFileStream);
            
                mDumpHeader = clDataParser.GetInstance().ParseDumpHeader(lBinaryReader);

                if(mDumpHeader == null)
                    return ERROR_TYPE.ERROR_TYPE_INVALID_FILE;

                //variable de l'en-tête
                mToolBlockOffset = mDumpHeader.HeaderLength / 32;
                mBatteryBlockOffset = mToolBlockOffset + mDumpHeader.ToolBlockCount;
                mReadingBlockOffset = mBatteryBlockOffset + mDumpHeader.BatteryBlockCount;
                mSetupBlockOffset = mReadingBlockOffset + mDumpHeader.ReadingBlockCount;
                mDataOffset = mSetupBlockOffset + mDumpHeader.SetupBlockCount;

                lBinaryReader.BaseStream.Seek(mDumpHeader.HeaderLength, SeekOrigin.Begin);

                mSpec = clDataParser.GetInstance().ParseToolSpec(lBinaryReader);

                if (mSpec == null)
                    return ERROR_TYPE.ERROR_TYPE_INVALID_FILE;

                //Variables du spec
                mDataSize = mSpec.DataSize;
                mMarkTableStart = mSpec.MarktableStart;
                mSetupBlockSize = mSpec.SetupTransferSize;
                mDataTranfertSize = mSpec.DataTransferSize;
                mHasParameterRedundancy = mSpec.HasParameterRedundancy;
                mOffsetBlockRedundancy = mSpec.RedundancyBlockOffset;
                // Setup block 14 of 32 bytes gives setup memory at byte 448.
                mSetupMemoryStart = (mSetupBlockOffset * mSetupBlockSize);
                mToolType = mSpec.ToolType;
            
                mNumberOfParameterRedundantMemories = mSpec.GetNumberOfRedundantMemories();

                lBinaryReader.BaseStream.Seek(mSetupMemoryStart, SeekOrigin.Begin);

                mSyst = clDataParser.GetInstance().ParseToolSyst(lBinaryReader, mSpec.ToolType);
                if (mSyst == null)
                    return ERROR_TYPE.ERROR_TYPE_UNKNOWN_TOOL;

                mDataPointer = mSyst.DataPointer;
                mMeasureCount = mSyst.MesureCompte;

                // Parameters sit ParamStart blocks into setup memory; a ParamStart of 4 with
                // 32-byte blocks seeks to 448 + 128 = 576.
                lBinaryReader.BaseStream.Seek(mSetupMemoryStart + (mSpec.ParamStart * mSetupBlockSize), SeekOrigin.Begin);

                mParam = clDataParser.GetInstance().ParseToolParam(lBinaryReader, mSpec.ToolType);
                if (mParam == null)
                    return ERROR_TYPE.ERROR_TYPE_UNKNOWN_TOOL;

                //Get DataRedundancy flag
                mHasDataRedundancy = mSpec.HasDataRedundancy && mParam.DataRedundancyOn;

                lBinaryReader.BaseStream.Seek(mSetupMemoryStart + (mMarkTableStart * mSetupBlockSize), SeekOrigin.Begin);

                mMarkTable = clDataParser.GetInstance().ParseMarkTable(lBinaryReader, mSpec.ToolType);
                if (mMarkTable == null)
                    return ERROR_TYPE.ERROR_TYPE_UNKNOWN_TOOL;

                lBinaryReader.BaseStream.Seek(mSetupMemoryStart + (mSpec.EnvironStart * mSetupBlockSize), SeekOrigin.Begin);

                mEnv = clDataParser.GetInstance().ParseToolEnv(lBinaryReader, mSpec.ToolType);
                // Only a tool type that has an environment structure needs one to have parsed.
                if (mEnv == null && clStructureFactory.GetInstance().GetToolEnv(mSpec.ToolType) != null)
                    return ERROR_TYPE.ERROR_TYPE_UNKNOWN_TOOL;

            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(0, ex.Message);
                return ERROR_TYPE.ERROR_TYPE_UNKNOWN;
            }
            finally
            {
                if (lBinaryReader != null)
                    lBinaryReader.Close();

                if (lFileStream != null)
                    lFileStream.Close();
            }

            return lRetVal;
        }

        /// <summary>
        /// Writes the parameters into pFileFullPath, first copying the source dump there if it does
        /// not exist; an existing target is patched in place as it is. Environment values are
        /// applied first, then the program settings, and the parameter region is written only if
        /// both updates return true. The position is computed from this dump's layout, so the
        /// target is expected to share it.
        /// </summary>
        private void ResetProg_p(clProg pProg, String pFileFullPath)
        {
            FileStream lFileStream = null;
            BinaryWriter lBinaryWriter = null;

            try
            {
                //Copie du dump original
                if (!File.Exists(pFileFullPath))
                        File.Copy(mFilefullPath, pFileFullPath);

                lFileStream = new FileStream(pFileFullPath, FileMode.Open, FileAccess.Write);
                lBinaryWriter = new BinaryWriter(lFileStream);

                Boolean lRetVal = mParam.Update(mEnv);

                if (lRetVal)
                    lRetVal = mParam.Update(pProg);

                if (lRetVal)
                {
                    //Écriture des paramètres dans le fichier
                    lBinaryWriter.BaseStream.Seek(mSetupMemoryStart + (mSpec.ParamStart * mSetupBlockSize), SeekOrigin.Begin);
                    mParam.Write(lBinaryWriter);
                }
            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(0, ex.Message);
            }
            finally
            {
                if (lBinaryWriter != null)
                    lBinaryWriter.Close();

                if (lFileStream != null)
                    lFileStream.Close();
            }
        }

        /// <summary>
        /// Rewrites the target so that it holds a single job ending after pLastValidDataOffset,
        /// copying the source dump there first if needed. A last valid offset of 1299 gives a data
        /// pointer of 1300 in both the system structure and the mark table. The mark table is
        /// rewritten only if the system write succeeded.
        /// </summary>
        private void ResetJobCount_p(uint pLastValidDataOffset, String pFileFullPath)
        {
            bool lRetVal;

            FileStream lFileStream = null;
            BinaryWriter lBinaryWriter = null;

            try
            {
                if (!File.Exists(pFileFullPath))
                    File.Copy(mFilefullPath, pFileFullPath);   

                lFileStream = new FileStream(pFileFullPath, FileMode.Open, FileAccess.Write);
                lBinaryWriter = new BinaryWriter(lFileStream);

                lRetVal = WriteTSyst(lBinaryWriter, 1, pLastValidDataOffset + 1);

                if (lRetVal)
                    lRetVal = SetMarkTableToOneJob(lBinaryWriter, pLastValidDataOffset + 1);

            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(0, ex.Message);
            }
            finally
            {
                if (lBinaryWriter != null)
                    lBinaryWriter.Close();

                if (lFileStream != null)
                    lFileStream.Close();
            }
        }

        /// <summary>
        /// Returns the file offset of the last byte from pMemoryStart on that is not 0xFF, which
        /// is treated as erased. If every byte is 0xFF it returns pMemoryStart itself.
        /// </summary>
        private uint GetLastValidOffset_p(uint pMemoryStart, uint pNumberOfBytes)
        {
            uint lLastValidOffset = pMemoryStart;

            FileStream lFileStream = new FileStream(mFilefullPath, FileMode.Open, FileAccess.Read);
            BinaryReader lBinaryReader = new BinaryReader(lFileStream);
            lFileStream.Seek(pMemoryStart, SeekOrigin.Begin);

            try
            {
                // The loop reads all pNumberOfBytes without stopping early, so the result is the
                // highest non-0xFF position. Bytes 12 FF 34 FF from 1088 give 1090. Reading past
                // the end of the file throws, and the offset found so far is returned after the
                // error is reported.
                for (UInt32 i = 0; i < pNumberOfBytes; i++)
                {
                    if (lBinaryReader.ReadByte() != 0xFF)
                        lLastValidOffset = pMemoryStart + i;
                }
            }
            catch (Exception ex)
            {
                clErrorManager.GetInstance().SendError(0, ex.Message);
            }
            finally
            {
                lBinaryReader.Close();
                lFileStream.Close();
            }

            return lLastValidOffset;
        }

        /// <summary>
        /// The system structure sits at the very start of setup memory, where ReadInformation
        /// parsed it. The measure count is recomputed from the new pointer, so for a non-SAS tool a
        /// pointer of 1300 gives 433 measures.
        /// </summary>
        private bool WriteTSyst(BinaryWriter pBw, byte pNumberOfJobs, uint pDataPointer)
        {
            pBw.BaseStream.Seek(mSetupMemoryStart, SeekOrigin.Begin); 

            mSyst.DataPointer = pDataPointer;
            mSyst.CptrJob = pNumberOfJobs;
            mSyst.MesureCompte = clGaugeStructureUtils.ConvertDataPointerToNumberOfMeasures(mSyst.DataPointer, clGaugeUtil.ConvertToolType(mToolType));

            return mSyst.Write(pBw);
        }

        private bool SetMarkTableToOneJob(BinaryWriter pBw, uint pDataPointer)
        {
            // Seeks to the same mark-table position ReadInformation read from before the mark
            // table writes itself.
            pBw.BaseStream.Seek(mSetupMemoryStart + (mMarkTableStart * mSetupBlockSize), SeekOrigin.Begin);
            return mMarkTable.SetMarkTableToOneJob(pBw, pDataPointer);
        }
    }
}
