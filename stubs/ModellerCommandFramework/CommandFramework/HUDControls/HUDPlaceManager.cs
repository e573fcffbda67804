// Stand-in for the modeller's command layer: places the heads-up fields of a document's running
// command so they do not overlap; one per document. A command that places its own fields switches it off.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.HUDControls
{
    public class HUDPlaceManager
    {
        private static readonly Dictionary<Document, HUDPlaceManager> sManagers = new Dictionary<Document, HUDPlaceManager>();

        public static HUDPlaceManager Instance(Document document)
        {
            HUDPlaceManager manager;
            if (!sManagers.TryGetValue(document, out manager))
                sManagers[document] = manager = new HUDPlaceManager();
            return manager;
        }

        /// <summary>Whether the manager places the fields.</summary>
        public bool Active { get; set; } = true;

        /// <summary>True while a fly-out menu glyph of the running command is open.</summary>
        public bool IsFlyOutMenuGlyphActive { get; set; }

        private readonly Dictionary<FreewayCommandState, Autodesk.Catalyst.Components.Core.Math.Point3d> mGlyphPositions = new Dictionary<FreewayCommandState, Autodesk.Catalyst.Components.Core.Math.Point3d>();

        /// <summary>Places the state's glyph at a point of the model.</summary>
        public void SetGlyphPosition(FreewayCommandState state, Autodesk.Catalyst.Components.Core.Math.Point3d position)
        {
            if (state != null)
                mGlyphPositions[state] = position;
        }
    }
}
