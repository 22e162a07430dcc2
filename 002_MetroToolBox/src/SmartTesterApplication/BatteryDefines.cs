/*
 * Enums and delegate signatures for battery status, field enablement, interface refresh, raw byte
 * pushing and battery info updates.
 */
namespace MetroToolBox.SmartTesterApplication
{
    public enum FIELD_ENABLED
    {
        ENABLED = 0,
        DISABLED,
    }

    public enum BATTERY_STATUS
    {
        BATTERY_STATUS_OK = 0,
        BATTERY_STATUS_NOK, 
    }

    public delegate void delegateRefreshMMI(FIELD_ENABLED pStatus);
    public delegate void delegatePushLowLevelData(byte[] pData);
    internal delegate void delegateUpdateBatteryInfo();
}
