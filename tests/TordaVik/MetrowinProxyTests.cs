using System.IO;
using TordaVik.MetrowinProxy;
using Xunit;

namespace Tests.TordaVik
{
    /// <summary>
    /// The measurement program's COM proxy where no COM server can be started (Mono): every call
    /// returns its failure value.
    /// </summary>
    public class MetrowinProxyTests
    {
        [Theory]
        [InlineData(OLE_SERVER.OLE_SERVER_METROWIN)]
        [InlineData(OLE_SERVER.OLE_SERVER_STLGWIN)]
        [InlineData(OLE_SERVER.OLE_SERVER_MTWUX)]
        public void NoServerIsAvailableOrLoaded(OLE_SERVER pServer)
        {
            Assert.False(clMetrowinProxy.GetInstance().IsOLEServerAvailable(pServer));
            Assert.False(clMetrowinProxy.GetInstance().LoadApplication(pServer));
        }

        [Fact]
        public void EveryCommandFailsWithoutTheServer()
        {
            clMetrowinProxy lProxy = clMetrowinProxy.GetInstance();
            Assert.False(lProxy.LoadApplication(OLE_SERVER.OLE_SERVER_METROWIN));
            string lFile = Path.GetTempFileName();

            Assert.Equal(INVOKE_STATUS.INVOKE_STATUS_NOK, lProxy.ExportDataToMetroTrack(lFile));
            Assert.Equal(0, lProxy.GetJobCount());
            Assert.Equal(-1, lProxy.GetToolSerialNumber());
            Assert.All(new[]
            {
                lProxy.LoadDumpFile(lFile), lProxy.ReadToolData(lFile), lProxy.UnloadDumpFile(), lProxy.LoadDataFile(lFile),
                lProxy.ReadFile(lFile), lProxy.UnLoadDataFile(lFile), lProxy.GetCalibrationTemperatures(), lProxy.ExportData(lFile),
                lProxy.ExportData2(lFile), lProxy.ExportWMF(lFile), lProxy.ReadJob(lFile), lProxy.ExportP3W(lFile, lFile),
                lProxy.InjectSettingsP3W("COM1", lFile, lFile), lProxy.UpdateSelectionP3W(lFile, lFile, lFile),
                lProxy.LoadSPACalibrationFile(lFile, "cal", true), lProxy.ChangeMWSerialPort("COM1"), lProxy.SelectCOMPort("COM1"),
                lProxy.ProgramGauge(10), lProxy.ComputeCalibrationMatrix(lFile, lFile, lFile, lFile),
                lProxy.AuditCalibration(lFile, lFile, lFile, lFile), lProxy.UpdateGaugeSettings(lFile), lProxy.StartTool(),
                lProxy.Test(), lProxy.QuitApplication()
            }, Assert.False);
            File.Delete(lFile);
        }
    }
}
