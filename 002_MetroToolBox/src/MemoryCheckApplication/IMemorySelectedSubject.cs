/*
 * Subject paired with IMemorySelectedObserver: it adds and removes observers, and Notify informs
 * them.
 */
namespace MetroToolBox.MemoryCheckApplication
{
    public interface IMemorySelectedSubject
    {
        void AddObserver(IMemorySelectedObserver pObserver);


        void RemoveObserver(IMemorySelectedObserver pObserver);

        void Notify();
    
    }
}
