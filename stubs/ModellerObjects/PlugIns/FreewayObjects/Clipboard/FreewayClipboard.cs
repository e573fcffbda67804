// Stand-in for the modeller's object model: the modeller's clipboard, which its application makes.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard
{
    public class FreewayClipboard : Autodesk.Catalyst.Components.Framework.Objects.Clipboard
    {
        public FreewayClipboard(Application application)
            : base(application)
        {
        }

        /// <summary>The document the objects are copied from.</summary>
        public Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument SourceDocument { get; set; }

        /// <summary>The paths of the objects copied.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject> SeedObjects { get; set; }

        public override void Clear()
        {
            SourceDocument = null;
            SeedObjects = null;
        }
    }
}
