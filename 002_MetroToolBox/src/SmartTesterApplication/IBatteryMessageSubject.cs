/*
 * Subject holding IBatteryMessageObserver registrations, with Notify as the entry point for
 * informing them.
 */
namespace MetroToolBox.SmartTesterApplication
{
    public interface IBatteryMessageSubject
    {
        void AddObserver(IBatteryMessageObserver pObserver);

        void RemoveObserver(IBatteryMessageObserver pObserver);

        void Notify();

    }
}
