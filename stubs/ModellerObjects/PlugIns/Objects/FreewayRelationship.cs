// Stand-in for the modeller's object model: FreewayRelationship.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayRelationship
    {
        /// <summary>The relationships of the component it belongs to; kept after removal.</summary>
        public FreewayRelationships Parent { get; set; }
    
        private readonly System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> mEntities = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();

        /// <summary>The tagged entities the relationship ties together.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Entities
        {
            get { return mEntities; }
        }

        /// <summary>Marked to be solved again.</summary>
        public bool IsDirty { get; set; }

        /// <summary>The component whose relationships hold this one.</summary>
        public FreewayComponent Component { get; set; }

        /// <summary>Records trackers of its entities before the bodies change (the tracking is the kernel's; none here).</summary>
        public void RecordTrackingReferences()
        {
        }

        public bool BrowserVisible { get; set; } = true;

        /// <summary>The faces among the entities (face relationships hold faces only).</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Faces
        {
            get { return mEntities; }
        }

        /// <summary>False once an entity the relationship holds is gone from the model.</summary>
        public bool AllEntitiesValid { get; set; } = true;
    }
}
