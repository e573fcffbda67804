using System.Runtime.CompilerServices;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Core.GISCore
{
    unsafe public partial class AttributeStorageImp: AttributeStorage
    {
    }
}
