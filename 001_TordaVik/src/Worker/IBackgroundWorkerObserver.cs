/*
 * Receives a message string to display from background work.
 */
namespace TordaVik.Worker
{
    public interface IBackgroundWorkerObserver
    {
        void SetMessage (string pMessageToDisplay);
    }
}
