/*
 * Checks clDump's job count reset and programming reset on TestDump files by reading each output
 * dump back. It also checks that the mark table for tool 60 accepts a one-job setting.
 */
using System;
using System.IO;
using TordaVik.GaugeStructure;
using Xunit;

namespace Tests.MetroToolBox
{
    public class ResetMarkerTests
    {
        [Fact]
        public void JobCountResetSetsOneJobEndingAfterTheLastWrittenByte()
        {
            // The dump comes with redundancy on, so its data memory holds three copies and a third
            // of DataMemorySize spans copy 0.
            string lDumpPath = TestDump.Make(true);
            string lOutPath = lDumpPath + ".out.dmp";
            clDump lDump = new clDump();
            Assert.Equal(ERROR_TYPE.ERROR_TYPE_NO_ERROR, lDump.ReadInformation(lDumpPath));

            // As ResetMarkerApplication does: the last written byte of the first copy.
            uint lEnd = lDump.GetLastValidOffset((uint)lDump.DataMemoryStart, (uint)(lDump.DataMemorySize / 3));
            // ResetJobCount takes the end as an offset from the data memory start, so the absolute
            // offset is converted first.
            lDump.ResetJobCount(lEnd - (uint)lDump.DataMemoryStart, lOutPath);

            clDump lReset = new clDump();
            Assert.Equal(ERROR_TYPE.ERROR_TYPE_NO_ERROR, lReset.ReadInformation(lOutPath));
            // The source keeps the pointer 300 that TestDump writes in its system block. The
            // output ends after byte 99 of copy 0, so its pointer is 100.
            Assert.Equal(300u, lDump.DataPointer);
            Assert.Equal(100u, lReset.DataPointer);
            File.Delete(lDumpPath);
            File.Delete(lOutPath);
        }

        /// <summary>
        /// A MUM (tool 60) has the DAD's marker layout and count, so its table holds the one job.
        /// </summary>
        [Fact]
        public void AMumMarkTableIsSetToOneJob()
        {
            MemoryStream lStream = new MemoryStream();
            // Only the return value is checked, and the written bytes stay in the memory stream.
            Assert.True(clStructureFactory.GetInstance().GetMarkTable(60).SetMarkTableToOneJob(new BinaryWriter(lStream), 300));
        }

        [Fact]
        public void ProgrammingResetWritesTheNewProgramming()
        {
            // Make(false) writes 0 into the parameters byte that TestDump notes as
            // PARAM_DATA_REDUNDANCY, so the source reports no redundancy.
            string lDumpPath = TestDump.Make(false);
            string lOutPath = lDumpPath + ".out.dmp";
            clDump lDump = new clDump();
            Assert.Equal(ERROR_TYPE.ERROR_TYPE_NO_ERROR, lDump.ReadInformation(lDumpPath));
            Assert.False(lDump.HasDataRedundancy);

            clProg lProg = new clProg();
            lProg.ProgrammingMode = eProgramMode.PG_CONVENTIONAL;
            lProg.DataRedundancyOn = true;
            lProg.SamplingRate = 10;
            lProg.ProgrammingDateTime = new DateTime(2020, 1, 2);
            // The output can report redundancy only if ResetProg writes DataRedundancyOn from the
            // new programming.
            lDump.ResetProg(lProg, lOutPath);

            clDump lReset = new clDump();
            Assert.Equal(ERROR_TYPE.ERROR_TYPE_NO_ERROR, lReset.ReadInformation(lOutPath));
            Assert.True(lReset.HasDataRedundancy);
            File.Delete(lDumpPath);
            File.Delete(lOutPath);
        }
    }
}
