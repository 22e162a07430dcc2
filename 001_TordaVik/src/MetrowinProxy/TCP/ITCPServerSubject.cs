namespace TordaVik.MetrowinProxy.TCP
{
    /// <summary>
    /// Registers and removes observers, and hands them data for a byte result.
    /// </summary>
    public interface ITCPServerSubject
    {
        void AddObserver(ITCPServerObserver pObserver);
        void RemoveObserver(ITCPServerObserver pObserver);
        byte[] Notify(byte[] pData);
    }
}
