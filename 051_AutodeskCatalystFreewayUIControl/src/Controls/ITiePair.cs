namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    /// <summary>
    /// An interface to allow linking of two elements in a project dialog.
    /// When both elements are placed in the control together this interface 
    /// knows how to keep their values in sync while move between them is allowed.
    /// Dependencies like those in cut-fill display screen are honored.
    /// </summary>
    public interface ITiePair
    {
        // update the other control in the pair as a result of a modification on this object or fields
        void UpdatePair(ITiePair pairObjChanged);
        // respond to modifications on it's pairObjChanged parameter by internally triggers synchronization
        void Update(ITiePair pairObjChanged);

        /// <summary>
        /// Request registration of pair object with the user interface.
        /// This call should be made when the user interface for the object is loaded.
        /// </summary>
        /// <param name="pairObj"></param>
        void RegisterPair(ITiePair pairObj);
    }

}
