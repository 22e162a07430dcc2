/*
 * Tests the memory check model and its window against dumps from TestDump, whose data memory holds
 * three 256-byte copies with bytes 0..99 written and the rest erased. The first test alters one
 * byte of copy 1 and runs the model's private check job through reflection. Three observers
 * collect a status array each, and the test then runs the repair job and compares its output with
 * copy 0 repeated. The second test drives dlgMemoryCheck by its buttons on the UI thread, loading
 * and checking two dumps in turn before resetting the job count. It then reads the reset dump back
 * with clDump.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using MetroToolBox.MemoryCheckApplication;
using Tests.MetroTrack;
using TordaVik.GaugeStructure;
using TordaVik.Managers;
using Xunit;

namespace Tests.MetroToolBox
{
    public class MemoryCheckTests
    {
        /// <summary>
        /// Keeps only the last status array the model passed to Update; the other callbacks do
        /// nothing. The assertions read observer i as copy i, so they rely on the model updating
        /// observers in the order they were added.
        /// </summary>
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
            // WorkerReportsProgress is set because BackgroundWorker.ReportProgress throws
            // InvalidOperationException when it is off, so a job that reports progress through
            // this worker does not fail.
            BackgroundWorker lWorker = new BackgroundWorker();
            lWorker.WorkerReportsProgress = true;
            // The jobs are private instance methods found by name, so a renamed job makes
            // GetMethod return null and Invoke throw. Invoke runs the job synchronously on the
            // calling thread and returns its bool result.
            MethodInfo lMethod = typeof(clMemoryCheckModel).GetMethod(pJob, BindingFlags.NonPublic | BindingFlags.Instance);
            return (bool)lMethod.Invoke(pModel, new object[] { lWorker, pParameter });
        }

        [Fact]
        public void CheckFindsTheAlteredCopyAndRepairRewritesEveryCopy()
        {
            string lDumpPath = TestDump.Make(true);
            byte[] lBytes = File.ReadAllBytes(lDumpPath);
            // Byte 10 of copy 1 held 10, since written bytes hold their own index. Setting it to
            // 0x55 leaves copy 1 as the only copy out of step at that byte.
            lBytes[TestDump.DATA_START + TestDump.COPY_SIZE + 10] = 0x55;
            File.WriteAllBytes(lDumpPath, lBytes);

            clMemoryCheckModel lModel = new clMemoryCheckModel(3);
            Assert.Equal(ERROR_TYPE.ERROR_TYPE_NO_ERROR, lModel.LoadDumpFile(lDumpPath));
            clCopyObserver[] lCopies = { new clCopyObserver(), new clCopyObserver(), new clCopyObserver() };
            foreach (clCopyObserver lCopy in lCopies)
                lModel.AddObserver(lCopy);

            // At byte 10, copies 0 and 2 agree while copy 1 differs, so only copy 1 is NOK. Byte
            // 11 is untouched and OK. Byte 200 lies in the erased part past byte 99, so it is
            // NOT_APPLICABLE.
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
            // The repair parameter is object[] { selections, save path }, and the selections hold
            // one array per memory. Here there is a single entry, the model's current selection.
            ArrayList lSelections = new ArrayList();
            lSelections.Add(lModel.GetSelectedSubMemories());
            Assert.True(RunJob(lModel, "RepairDumpFileCallBack", new object[] { lSelections, lSavePath }));

            // The output name drops the save path's extension and adds "_Memory_1.dmp": "x.dmp"
            // gives the save path "x.repaired.dmp" and then "x.repaired_Memory_1.dmp".
            string lRepairedPath = Path.ChangeExtension(lSavePath, null) + "_Memory_1.dmp";
            byte[] lRepaired = File.ReadAllBytes(lRepairedPath);
            // Expected byte i is byte i % 256 of copy 0 in the edited input. For example, i = 266
            // (copy 1, byte 10) expects 10, not the 0x55 written there.
            for (int i = 0; i < 3 * TestDump.COPY_SIZE; i++)
                Assert.Equal(lBytes[TestDump.DATA_START + i % TestDump.COPY_SIZE], lRepaired[TestDump.DATA_START + i]);

            // Three areas, all from copy 0: a copy does not split evenly in three, and the last
            // area takes the rest.
            File.Delete(lRepairedPath);
            // 256 bytes split into three areas as 85, 85 and 86, so this run checks that the
            // uneven last area still reproduces copy 0 in full.
            lSelections[0] = new int[] { 0, 0, 0 };
            // The job writes to the same output name as before, which is why that file was deleted
            // first.
            Assert.True(RunJob(lModel, "RepairDumpFileCallBack", new object[] { lSelections, lSavePath }));
            lRepaired = File.ReadAllBytes(lRepairedPath);
            for (int i = 0; i < 3 * TestDump.COPY_SIZE; i++)
                Assert.Equal(lBytes[TestDump.DATA_START + i % TestDump.COPY_SIZE], lRepaired[TestDump.DATA_START + i]);
            File.Delete(lDumpPath);
            File.Delete(lRepairedPath);
        }

        /// <summary>
        /// Through the window's buttons: the job count reset waits for the check of the dump now
        /// loaded, and then ends the job after that dump's last valid byte.
        /// </summary>
        [Fact]
        public void JobCountResetWaitsForTheCheckOfTheDumpNowLoaded()
        {
            string lFirstPath = TestDump.Make(true);
            byte[] lBytes = File.ReadAllBytes(lFirstPath);
            // Bytes 0..150 of every copy become 7, so the last written byte of this first dump is
            // 150. The second dump's last written byte is 99.
            for (int i = 0; i < 3 * TestDump.COPY_SIZE; i++)
                if (i % TestDump.COPY_SIZE <= 150) lBytes[TestDump.DATA_START + i] = 7;
            File.WriteAllBytes(lFirstPath, lBytes);
            string lSecondPath = TestDump.Make(true);
            string lResetPath = Path.ChangeExtension(lSecondPath, ".reset.dmp");

            // Creating, showing and clicking the window all happen on the harness's UI thread,
            // inside this delegate.
            clMainWindowHarness.RunOnUIThread(delegate
            {
                // The toolbox's strings, as its main window sets them, for this test only.
                clLanguageManager.GetInstance().Initialize(new ResourceManager("MetroToolBox.MainApplication.Strings", typeof(dlgMemoryCheck).Assembly));
                // The language manager must be initialized first, because the window's texts come
                // from it.
                dlgMemoryCheck lWindow = new dlgMemoryCheck(3, null);
                lWindow.Show();
                // The buttons are private fields, read by reflection through
                // ConfigurationTests.Field.
                Func<string, Button> lButton = n => ConfigurationTests.Field<Button>(lWindow, n);
                // Each load takes the next queued file dialog answer as its path. The reset button
                // is disabled right after loading and must become enabled only after that dump's
                // check ends. Messages are pumped up to 100 times for 50 ms, about 5 s, while the
                // test waits.
                Action<string> lLoadAndCheck = p =>
                {
                    clMainWindowHarness.Answers.Enqueue(clMainWindowHarness.FileDialog(p));
                    lButton("btnLoad").PerformClick();
                    Assert.False(lButton("btnResetJobCount").Enabled);
                    lButton("btnCheck").PerformClick();
                    for (int i = 0; i < 100 && !lButton("btnResetJobCount").Enabled; i++) clMainWindowHarness.Pump(50);
                    Assert.True(lButton("btnResetJobCount").Enabled);
                };
                try
                {
                    lLoadAndCheck(lFirstPath);
                    lLoadAndCheck(lSecondPath);
                    clMainWindowHarness.Answers.Enqueue(clMainWindowHarness.FileDialog(lResetPath));
                    // The reset click takes the third queued answer as the path of the reset dump.
                    lButton("btnResetJobCount").PerformClick();
                }
                finally { clMainWindowHarness.UseMetroTrackStrings(); }
            });

            clDump lReset = new clDump();
            Assert.Equal(ERROR_TYPE.ERROR_TYPE_NO_ERROR, lReset.ReadInformation(lResetPath));
            // A pointer of 100 is one past byte 99, the second dump's last written byte. It is
            // neither 151, which would come from the first dump, nor the 300 that TestDump writes.
            Assert.Equal(100u, lReset.DataPointer);
            File.Delete(lFirstPath);
            File.Delete(lSecondPath);
            File.Delete(lResetPath);
        }
    }
}
