namespace MetroToolBox.SmartTesterApplication
{
    /// <summary>
    /// Last battery information received from the smart tester.
    /// </summary>
    public class clBatteryInfo
    {
        public BATTERY_STATUS Status;
        public string BatteryName;
        public long RemainingCapacity;
        public ulong InitialCapacity;
        public string SerialNumber;

        public clBatteryInfo()
        {
            Reset();
        }

        /// <summary>
        /// Clears every value; the status goes back to OK.
        /// </summary>
        public void Reset()
        {
            Status = BATTERY_STATUS.BATTERY_STATUS_OK;
            BatteryName = string.Empty;
            RemainingCapacity = 0;
            InitialCapacity = 0;
            SerialNumber = string.Empty;
        }
    }
}
