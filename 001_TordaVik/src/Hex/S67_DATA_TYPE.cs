/*
 * Marks a record as file start, middle, end, or none (0xFF).
 */
namespace TordaVik.Hex
{
    public enum S67_DATA_TYPE
    {
        S67_DATA_TYPE_START_FILE = 0x00,
        S67_DATA_TYPE_MID_FILE = 0x06,
        S67_DATA_TYPE_END_FILE = 0x07,
        S67_DATA_TYPE_NONE = 0xFF
    }

}
