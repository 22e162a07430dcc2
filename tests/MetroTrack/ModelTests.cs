/*
 * Tests for clModel's storage of records in its data folder. One test adds a gauge through the
 * access layer, saves, and opens a second model on the same folder to check that search finds it.
 * The other makes a save fail and compares the backup file with the last file that saved.
 */
using System.IO;
using System.Linq;
using MetroTrack.Data;
using MetroTrack.Interfaces;
using MetroTrack.Model;
using Xunit;

namespace Tests.MetroTrack
{
    public class ModelTests
    {
        [Fact]
        public void AGaugeAddedIsFoundBySearchAfterAReload()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            clModel lModel = new clModel(lFolder, null);
            clToolRecord lTool = new clToolRecord();
            lTool.SerialNumber = 424242;
            lTool.Type = "QMB";
            // Added through the access layer, not the model, so the reload is the only step that
            // makes the gauge known to the search.
            Assert.True(((IModelMaintenance)lModel).GetAccessLayerObject().AddElement(lTool));
            lModel.SaveDataBase();
            lModel.CleanUp();

            clModel lReloaded = new clModel(lFolder, null);
            // The exact number finds the gauge; 999 does not occur in 424242, so that search must
            // come back empty.
            lReloaded.SearchFromString("424242");
            Assert.Equal(new long[] { 424242 }, lReloaded.GetCurrentSearchResult().Select(t => t.SerialNumber).ToArray());
            lReloaded.SearchFromString("999");
            Assert.Empty(lReloaded.GetCurrentSearchResult());
            lReloaded.CleanUp();
        }

        /// <summary>
        /// A save that fails keeps the last good file as the backup and leaves the records to be
        /// saved again.
        /// </summary>
        [Fact]
        public void AFailedSaveKeepsTheLastGoodFileAndIsTriedAgain()
        {
            string lFolder = clMainWindowHarness.NewFolder();
            clModel lModel = new clModel(lFolder, null);
            var lDal = ((IModelMaintenance)lModel).GetAccessLayerObject();
            lDal.AddElement(new clJobRecord { Idr = "A" });
            Assert.True(lDal.Save());
            // The bytes of the first good save, which the backup must still hold after the
            // failures below.
            byte[] lGood = File.ReadAllBytes(Path.Combine(lFolder, "Jobs.mtt"));

            // A job without an OID cannot be written.
            lDal.AddElement(new clJobRecord { Idr = "B", Oid = null });
            Assert.False(lDal.Save());
            // The second failure shows that job B is still waiting to be saved, and that a failed
            // save does not swap the backup for a broken file.
            Assert.False(lDal.Save());
            Assert.Equal(lGood, File.ReadAllBytes(Path.Combine(lFolder, "Jobs.~mtt")));
            lModel.CleanUp();
        }
    }
}
