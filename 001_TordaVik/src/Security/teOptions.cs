namespace TordaVik.Security
{
    /// <summary>
    /// Licence options as bit masks in a long, so several can be OR-ed into one value.
    /// </summary>
    public enum teOptions : long
    {
        /// <summary>
        /// Not a bit flag: it is the number of option bits, and it overlaps the flag values
        /// 0x01|0x04|0x08, so keep it out of mask tests.
        /// </summary>
        xNbProgOption               = 13,
        opOilGradientEnabled        = 0x0001,
        opCalibrationEnabled        = 0x0002,
        opAvdReportingEnabled       = 0x0004,
        opNorm17665Enabled          = 0x0008,  // STERILOG Log : Calcul Norm : 17665
        opPseudoToolEnabled         = 0x0010,  // Create Pseudo Tool
        opLASImportEnabled          = 0x0020,  // Import LAS
        opNorm17665OleEnabled       = 0x0040,  // STERILOG Log : Calcul Norm : 17665 (Only in OLE Server mode)
        opPlcOleEnabled             = 0x0080,  // PLC Data export (Only in OLE Server mode)
        opQuabetroAutoExportEnabled = 0x0100,  // Automatic Export (Only in OLE Server mode)

        opExtractCoefficentsEnabled = 0x0200,
        opEztekImportEnabled        = 0x0400,  // STERILOG Log : Import XML
        opDalnoLiaExportEnabled       = 0x0800,  // (Only in OLE Server mode)

        /// <summary>
        /// Highest bit in use; a new option takes the next free power of two.
        /// </summary>
        opMetroTrackEnabled         = 0x1000   // Enable MetroTrack export feature.
    }
}
