/*
 * Empty placeholder type with only a no-argument constructor; it holds no data.
 */
using System.Windows.Forms;

namespace TordaVik.DatabaseReader
{
    class clFileBlockHeader
    {
        public clFileBlockHeader()
        {

        }
    }
}
