/*
 * Pairs a root object with the moving object it adorns. OnBegin and OnEnd each resolve the scene
 * node and path for the root object and then for the moving object. Neither of them calls the
 * OpacityAdorner base implementation.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using Autodesk.Catalyst.Components.Adorners.Services;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Framework.Objects;

    public class MoveAdorner : OpacityAdorner
    {
        private PathedObject mRootObject;
        /// <summary>
        /// The moving object is passed to the base as the adorned object. The root object is kept
        /// separately and exposed read-only through RootObject.
        /// </summary>
        public MoveAdorner(PathedObject rootObject, PathedObject movingObject)
            : base(movingObject)
        {
            mRootObject = rootObject;
        }

        protected override void OnBegin(Framework.Objects.Adorners adorners)
        {
            //Find Node and Path for RootObject
            NodePath path;
            Scene.GetNodeAndPathForPathedObject(RootObject, out path);

            //Find Node and Path for adornedObject
            NodePath MovingPath;
            GetNodeAndPathForAdornedObject(out MovingPath);
        }

        protected override void OnEnd(Framework.Objects.Adorners adorners)
        {
            //Find Node and Path for RootObject
            NodePath path;
            Scene.GetNodeAndPathForPathedObject(RootObject, out path);

            //Find Node and Path for adornedObject
            NodePath MovingPath;
            GetNodeAndPathForAdornedObject(out MovingPath);
        }
        public PathedObject RootObject
        {
            get { return mRootObject; }
        }
    }
}
