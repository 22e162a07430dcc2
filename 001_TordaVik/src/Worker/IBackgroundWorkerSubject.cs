/*
 * Registers and removes message observers, and sends a string to them.
 */
using System;

namespace TordaVik.Worker
{
    public interface IBackgroundWorkerSubject
    {
        void AddObserver(IBackgroundWorkerObserver pObserver);
        void RemoveObserver(IBackgroundWorkerObserver pObserver);
        void Notify(String pMessageToSend);
    }
}
