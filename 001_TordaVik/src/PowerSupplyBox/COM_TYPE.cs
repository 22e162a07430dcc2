/*
 * Names two link kinds: two-wire (0) and RS232 (1).
 */
namespace TordaVik.PowerSupplyBox
{
    public enum COM_TYPE
    {
        COM_TYPE_2_WIRES = 0x00,
        COM_TYPE_RS232,
    }
}
