/*
 * Two-valued enabled or disabled state for use across the MetroToolBox namespace.
 */
namespace MetroToolBox
{
    public enum ENABLE_STATE { ENABLE_STATE_ENABLED, ENABLE_STATE_DISABLED };
}
