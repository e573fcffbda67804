using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Core.GISCore
{
}
