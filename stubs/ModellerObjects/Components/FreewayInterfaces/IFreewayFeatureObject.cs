// Stand-in for the modeller's interfaces: a feature, as the browser asks which faces it made.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayFeatureObject
    {
        bool ContainsFace(Face face);

        List<object> GetFeatureFaces();
    }
}
