/*
 * Declares the operations a client can request from an OLE server chosen by OLE_SERVER: loading
 * it, loading dump and data files, reading tool data, exporting, calibration and gauge
 * programming. Every method except ExportDataToMetroTrack reports its outcome as a bool.
 * ExportDataToMetroTrack returns a three-way INVOKE_STATUS that keeps a separate value for the
 * server case.
 */
namespace TordaVik.MetrowinProxy
{
    public interface IMetrowinProxy
    {
        bool QuitApplication();
        bool LoadApplication(OLE_SERVER pServer);
        bool IsOLEServerAvailable(OLE_SERVER pServer);
        bool LoadDumpFile(string pDumpFileFullPath);
        bool ReadToolData(string pDataFileFullPath);
        bool UnloadDumpFile();
        bool LoadDataFile(string pFileFullPath);
        bool GetCalibrationTemperatures();
        bool ExportData(string pDestinationFile);
        bool UnLoadDataFile(string pFileFullPath);
        INVOKE_STATUS ExportDataToMetroTrack(string pFileName);
        bool ProgramGauge(int pScanningRate);
        bool ComputeCalibrationMatrix(string pInputDataFile, string pInputCalibrationData, string pOutputCalibrationError, string pOutputDataFile);
        bool AuditCalibration(string pInputDataFile, string pInputControlData, string pOutputControlError, string pOutputDataFile);
        bool UpdateGaugeSettings(string pDataFile);
        bool StartTool();
    }

    /// <summary>
    /// INVOKE_STATUS_OK is zero, so a default-initialised INVOKE_STATUS reads as OK.
    /// </summary>
    public enum INVOKE_STATUS
    {
        INVOKE_STATUS_OK = 0,
        INVOKE_STATUS_NOK = 1,
        INVOKE_STATUS_SERVER_KO = 2
    }
}
