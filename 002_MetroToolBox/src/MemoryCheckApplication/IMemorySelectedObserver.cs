/*
 * Observer that is handed a sub-memory number together with a boolean state.
 */
namespace MetroToolBox.MemoryCheckApplication
{
    public interface IMemorySelectedObserver
    {
        void Update(int pSubMemoryNumber, bool pState);
    }
}
