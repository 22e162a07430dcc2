/*
 * Numbers three software targets, 0 to 2, within this assembly.
 */
namespace TordaVik.Security.OptionGenerator
{
    internal enum teSoftWare
    {
        teSoftWare_MetroToolBox = 0,
        teSoftWare_MetroTrack,
        teSoftWare_Dongle
    }
}
