using System.Runtime.CompilerServices;

namespace PriveRo.Syvotro.Core.GISCore
{
}
