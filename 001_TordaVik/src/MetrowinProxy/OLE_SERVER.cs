/*
 * Identifies one of three OLE servers, numbered 0 to 2.
 */
namespace TordaVik.MetrowinProxy
{
    public enum OLE_SERVER
    {
        OLE_SERVER_METROWIN = 0,
        OLE_SERVER_STLGWIN,
        OLE_SERVER_MTWUX
    }
}
