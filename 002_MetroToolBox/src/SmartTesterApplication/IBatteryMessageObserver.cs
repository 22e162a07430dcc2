/*
 * Observer registered with IBatteryMessageSubject, exposing one NewBatteryInfo callback.
 */
namespace MetroToolBox.SmartTesterApplication
{
    public interface IBatteryMessageObserver
    {
        void NewBatteryInfo();
    }
}
