// Stand-in for the modelling framework: application object.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IMostRecentlyUsed
    {
        IMRUList ReadMRUList();

        /// <summary>Puts the file at the top of the most recently used files.</summary>
        void AddMRUEntry(string fileName);
    }
}
