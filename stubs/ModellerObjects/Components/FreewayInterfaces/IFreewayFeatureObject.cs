// Stand-in for the modeller's interfaces: a feature, as the browser asks which faces it made.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public interface IFreewayFeatureObject
    {
        bool ContainsFace(Face face);

        List<object> GetFeatureFaces();

        /// <summary>The number of faces the feature made.</summary>
        int GetFaceCount();

        /// <summary>Whether the feature can be edited with its command; gives the command's id.</summary>
        bool IsSmartEditableFeature(out string commandId);

        /// <summary>Whether the feature can be copied; gives the command that copies it.</summary>
        bool IsCopyable(out string commandId);

        /// <summary>Whether the feature only records surfaces (it keeps no editable definition).</summary>
        bool IsWeak { get; }

        /// <summary>Opens the feature's command to edit it.</summary>
        void Edit();
    }
}
