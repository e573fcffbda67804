// Stand-in for the modeller's object model: FreewayNamedView.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayNamedView
    {
        private readonly System.Collections.Generic.List<Freeway3DADimension> mVisibleDimensions = new System.Collections.Generic.List<Freeway3DADimension>();

        /// <summary>The 3-D dimensions the view shows.</summary>
        public System.Collections.Generic.List<Freeway3DADimension> VisibleDimensions
        {
            get { return mVisibleDimensions; }
        }
    }
}
