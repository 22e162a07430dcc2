using TordaVik.Utils;

namespace TordaVik.Utils
{
}
