using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Core.GISCore
{
    /// <summary>
    /// The base that AttributeStorageImp implements.
    /// </summary>
    public abstract unsafe class AttributeStorage
    {
    }
}
