// Stand-in for the modeller's object model: a sketch holds its points and curves.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Sketch
    {
        /// <summary>Whether the sketch only serves a command for a while (not edited as a sketch).</summary>
        public bool WorkAsTransient { get; set; }

        private readonly List<SketchPoint> mPoints = new List<SketchPoint>();
        private readonly List<SketchCurve> mCurves = new List<SketchCurve>();

        public Sketch(Sketches sketches, int index)
        {
            Sketches = sketches;
            Index = index;
        }

        // Application setting: sketch constraints are kept by the sketch itself rather than inferred
        // by the solver.
        public static bool UseNewSketchConstraint { get; set; }

        public Sketches Sketches { get; private set; }

        public int Index { get; private set; }

        public List<SketchPoint> Points
        {
            get { return mPoints; }
        }

        public List<SketchCurve> Curves
        {
            get { return mCurves; }
        }

        /// <summary>The profile bodies the sketch's closed curves make.</summary>
        public Bodies Bodies
        {
            get { return mBodies ?? (mBodies = new Bodies(new SketchBodiesOwner())); }
        }

        public bool FreewayObjectVisible { get; set; } = true;

        private Bodies mBodies;

        // The sketch is in no storage here; its bodies are owned by this placeholder.
        private class SketchBodiesOwner : StorageObject
        {
            public SketchBodiesOwner() : base((IStorageProvider)null) { }
        }
    
        /// <summary>The sketch's frame in its component: x and y axes in the sketch plane, z its normal.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Matrix3d Transform { get; set; } = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;
}
}
