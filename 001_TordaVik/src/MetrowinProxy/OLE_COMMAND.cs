/*
 * Assigns the numeric codes for commands to an OLE server. Every value is explicit, and the codes
 * fall into four ranges: 1 to 18, 100 to 117, 197 to 210 and 300 to 303. Because of this,
 * reordering or adding members leaves existing codes unchanged. Two names given the same number
 * would compare equal, so a new command needs an unused code.
 */
namespace TordaVik.MetrowinProxy
{
    internal enum OLE_COMMAND
    {
        oleCmdEraseTool = 1,
        oleCmdReadTool = 2,
        oleCmdPrintPlot = 3,
        oleCmdStartTool = 4,
        oleCmdStopTool = 5,
        oleCmdLoadFile = 6,
        oleCmdUnloadFile = 7,
        oleCmdCloseAllFiles = 8,
        oleCmdCreatePseudoTool = 9,
        oleCmdGetJobCount = 10,
        oleCmdGetDataPointCountInJob = 11,
        oleCmdGetDataPointValues = 12,
        oleCmdGetReadingCurrentValues = 13,
        oleCmdSetAnswerMode = 14,
        oleCmdSetCurrentJob = 15,
        oleCmdGetCurrentJob = 16,
        oleCmdQuit = 17,
        oleCmdExportPlotToWMF = 18,
        /// <summary>
        /// Codes 19 to 99 go unused; this range runs from 100 to 117 without gaps.
        /// </summary>
        oleCmdMitEraseTools = 100,
        oleCmdMitExitModeCom = 101,
        oleCmdMitGetStatus = 102,
        oleCmdMitGetToolSensors = 103,
        oleCmdMitReadTools = 104,
        oleCmdMitSendMessageToUser = 105,
        oleCmdMitSetChannelLedColor = 106,
        oleCmdPretreatmentAnalysis = 107,
        oleCmdSterilisationAnalysis = 108,
        oleCmdVacuumAnalysis = 109,
        oleCmd285Analysis = 110,
        oleCmdGetABsteCycleNameList = 111,
        oleCmdGetABsteSterilizerNameList = 112,
        oleCmdGetABsteOperatorNameList = 113,
        oleCmdGetABsteSterilizerNameFromID = 114,
        oleCmdGetABsteSterilizerValidCycles = 115,
        oleCmdGetABsteCycleValidSterilizers = 116,
        oleCmdSterilisation17665Analysis = 117,
        oleCmdExportPlotReportToFile = 197,
        oleCmdExportDataToFile = 198,
        oleCmdGetCalibrationTemperatures = 199,
        oleCmdNoneForTheTimeBeing = 200,
        oleCmdExportToMetroTrack = 201,
        oleCmdGaugeProgramming = 202,
        oleCmdExportCount = 203,
        oleCmdComputeCalibrationMatrix = 204,
        oleCmdControlCalibration = 205,
        oleCmdUpdateGaugeSettings = 206,
        oleCmdSelectSerialPort = 207,
        oleCmdGetSerialNumber = 208,
        oleCmdInjectSettings = 209,
        oleCmdUpdateP3W = 210,
        /// <summary>
        /// A fourth range starts at 300. The enum is internal, so these numbers are visible only
        /// within this assembly.
        /// </summary>
        oleCmdLoadDumpFile = 300,
        oleCmdUnLoadDumpFile = 301,
        oleCmdCalibrationSPA = 302,
        oleCmdExportSoftDrift = 303
    }
}
