/*
 * Lets callers have the main form clean up or disable its controls.
 */
namespace TordaVik.Managers
{
    public interface IMainForm
    {
        void Cleanup();
        void DisableControls();
    }
}
