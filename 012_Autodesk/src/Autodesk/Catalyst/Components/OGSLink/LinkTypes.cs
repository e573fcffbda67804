namespace Autodesk.Catalyst.Components.OGSLink
{
    // The managed objects that the native agents and stages of this link keep in handles; the code
    // here only stores and reads them back.

    /// <summary>
    /// A visitor of a node's attributes.
    /// </summary>
    internal class AttributeVisitor
    {
    }

    /// <summary>
    /// A visitor of the scene background.
    /// </summary>
    internal class BackgroundVisitor
    {
    }

    /// <summary>
    /// A visitor of the shaders of the silhouette pass.
    /// </summary>
    internal class SilhouetteShaderVisitor
    {
    }

    /// <summary>
    /// A container of render nodes.
    /// </summary>
    internal interface INodeContainer
    {
    }

    /// <summary>
    /// The clipped target of a multi-pass effect.
    /// </summary>
    internal class MultiPassesClipped
    {
    }

    /// <summary>
    /// The hatching style of a draw.
    /// </summary>
    internal class HatchingStyleContext
    {
    }

    /// <summary>
    /// The environment of a scene, as the environment stage reads it.
    /// </summary>
    internal interface IEnvironmentInfo
    {
    }
}
