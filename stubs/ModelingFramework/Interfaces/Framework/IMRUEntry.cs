// Stand-in for the modelling framework: application object.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IMRUEntry
    {
        string FullFilePath { get; }
        bool Pinned { get; }
        /// <summary>Seconds since 1 January 1900.</summary>
        long AccessTime { get; }
        string LastSavedBy { get; set; }
    }
}
