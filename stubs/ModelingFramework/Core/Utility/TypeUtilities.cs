// Stand-in for the modelling framework: type helpers.
namespace Autodesk.Catalyst.Components.Core.Utility
{
    public static class TypeUtilities
    {
        /// <summary>The object as T, or null when it is not one.</summary>
        public static T As<T>(object value) where T : class
        {
            return value as T;
        }
    }
}
