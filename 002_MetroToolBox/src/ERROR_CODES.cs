using System;
using System.Windows.Forms;

namespace MetroToolBox
{
    /// <summary>
    /// The upload model uses only RUNNING and IDLE; it starts idle.
    /// </summary>
    public enum MODEL_STATE                 { MODEL_STATE_NO_DATA, MODEL_STATE_DATA_LOADED, MODEL_STATE_RUNNING, MODEL_STATE_IDLE};
    public enum UNITS                       { UNIT_SI, UNIT_IMPERIAL, UNIT_UNKNOWN }
    public enum DATABASE                    { DATABASE_CALIBRATION, DATABASE_PLCLOG }

    public enum MEMORY_TYPE                 { MEMORY_TYPE_PARAMETERS, MEMORY_TYPE_DATA }
    /// <summary>
    /// Zero means success and every failure is negative, so callers may test for less than zero.
    /// </summary>
    public enum ERROR_CODE                  : Int32
    {
        //No error
        ERROR_NO_ERROR              = 0,
        //Escape button from the user
        ERROR_CANCEL                = -1,
        //Cannot open COM port
        ERROR_OPEN_PORT             = -2,
        //lecture des parametres gauge
        ERROR_INVALID_FILE          = -3,
        //unknown error
        ERROR_UNKNOWN               = -4,
        //action not allowed
        ERROR_NOT_ALLOWED           = -5
    }

    public enum SAMPLING_TYPE               { SINGLE_SHOT, MULTI_SHOT }
    public enum RESOLUTION                  { RESOLUTION_LOW, RESOLUTION_HIGH }

}
