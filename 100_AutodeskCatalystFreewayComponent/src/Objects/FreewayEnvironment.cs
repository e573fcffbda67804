/*
 * Environment kinds: 3D, 2D, or unknown.
 */
namespace Autodesk.Catalyst.Freeway.Components.Application.Objects
{
    public enum FreewayEnvironment
    {
      ENVIRONMENT_3D,
      ENVIRONMENT_2D,
      /// <summary>
      /// Fixed at 65535, so a default value (0) means 3D.
      /// </summary>
      ENVIRONMENT_UNKNOWN=ushort.MaxValue
    }
}
