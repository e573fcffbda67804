// Stand-in for the modelling framework: a storyboard entry showing a snapshot.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class SnapshotSequenceEntry
    {
        public Snapshot Snapshot { get; set; }
    }
}
