/*
 * Lists the six Intel HEX record type codes, from data through start linear address.
 */
namespace TordaVik.Hex
{
    public enum DATA_TYPE
    {
        DATA_TYPE_RECORD = 0x00,
        DATA_TYPE_EOF = 0x01,
        DATA_TYPE_EXTENDED_SEGMENT_ADDRESS_RECORD = 0x02,
        DATA_TYPE_START_SEGMENT_ADDRESS_RECORD = 0x03,
        DATA_TYPE_EXTENDED_LINEAR_ADDRESS_RECORD = 0x04,
        DATA_TYPE_START_LINEAR_ADDRESS_RECORD = 0x05
    }

}
