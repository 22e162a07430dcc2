using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using MetroToolBox.MemoryCheckApplication;
using TordaVik.GaugeStructure;
using Xunit;

namespace Tests.MetroToolBox
{
    public class MemoryCheckTests
    {
        private class clCopyObserver : IMemoryCheckModelObserver
        {
            public BYTE_REDUNDANCY_STATUS[] Status;
            public void Update(BYTE_REDUNDANCY_STATUS[] pStatus) { Status = pStatus; }
            public void GetDataRequested() { }
            public void UnloadDataRequested() { }
            public void GetSelectedSubMemoriesRequested() { }
        }

        /// <summary>
        /// Runs a job of the model the way its progress window does, on a worker.
        /// </summary>
        private static bool RunJob(clMemoryCheckModel pModel, string pJob, object pParameter)
        {
            BackgroundWorker lWorker = new BackgroundWorker();
            lWorker.WorkerReportsProgress = true;
            MethodInfo lMethod = typeof(clMemoryCheckModel).GetMethod(pJob, BindingFlags.NonPublic | BindingFlags.Instance);
            return (bool)lMethod.Invoke(pModel, new object[] { lWorker, pParameter });
        }

        [Fact]
        public void CheckFindsTheAlteredCopyAndRepairRewritesEveryCopy()
        {
            string lDumpPath = TestDump.Make(true);
            byte[] lBytes = File.ReadAllBytes(lDumpPath);
            lBytes[TestDump.DATA_START + TestDump.COPY_SIZE + 10] = 0x55;
            File.WriteAllBytes(lDumpPath, lBytes);

            clMemoryCheckModel lModel = new clMemoryCheckModel(3);
            Assert.Equal(ERROR_TYPE.ERROR_TYPE_NO_ERROR, lModel.LoadDumpFile(lDumpPath));
            clCopyObserver[] lCopies = { new clCopyObserver(), new clCopyObserver(), new clCopyObserver() };
            foreach (clCopyObserver lCopy in lCopies)
                lModel.AddObserver(lCopy);

            Assert.True(RunJob(lModel, "CheckMemoryRedundancyCallback", null));
            Assert.Equal(BYTE_REDUNDANCY_STATUS.NOK, lCopies[1].Status[10]);
            Assert.Equal(BYTE_REDUNDANCY_STATUS.OK, lCopies[0].Status[10]);
            Assert.Equal(BYTE_REDUNDANCY_STATUS.OK, lCopies[2].Status[10]);
            Assert.Equal(BYTE_REDUNDANCY_STATUS.OK, lCopies[1].Status[11]);
            Assert.Equal(BYTE_REDUNDANCY_STATUS.NOT_APPLICABLE, lCopies[1].Status[200]);
            Assert.True(lModel.IsDataLoaded());

            // Repair from copy 0: the repaired dump holds copy 0 three times.
            lModel.SetSelectedSubMemory(0, 0);
            Assert.True(lModel.IsMemorySelectionValid());
            string lSavePath = Path.ChangeExtension(lDumpPath, ".repaired.dmp");
            ArrayList lSelections = new ArrayList();
            lSelections.Add(lModel.GetSelectedSubMemories());
            Assert.True(RunJob(lModel, "RepairDumpFileCallBack", new object[] { lSelections, lSavePath }));

            string lRepairedPath = Path.ChangeExtension(lSavePath, null) + "_Memory_1.dmp";
            byte[] lRepaired = File.ReadAllBytes(lRepairedPath);
            for (int i = 0; i < 3 * TestDump.COPY_SIZE; i++)
                Assert.Equal(lBytes[TestDump.DATA_START + i % TestDump.COPY_SIZE], lRepaired[TestDump.DATA_START + i]);
            File.Delete(lDumpPath);
            File.Delete(lRepairedPath);
        }
    }
}
