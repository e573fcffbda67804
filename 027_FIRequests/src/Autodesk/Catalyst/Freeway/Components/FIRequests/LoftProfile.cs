/*
 * Holds one loft profile's inputs in public fields: faces, edges and bodies with their tag IDs,
 * sketch curves, transforms, a point profile with its flag, take-off option, weight and angle, and
 * an occurrence path. One constructor takes edges and the other does not.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public class LoftProfile
	{
		public List<Face> mFaces;
		public List<TagIdType> mFaceIds;
		public List<Edge> mEdges;
		public List<TagIdType> mEdgeIds;
		public List<Body> mBodies;
		public List<TagIdType> mBodyIds;
		public Point3d mPointProfile;
		public List<SketchCurve> mSketchCurves;
		public List<Matrix3d> mTransforms;
		public int mTakeOffOption;
		public double mWeight;
		public double mTakeOffAngle;
		public bool mIsPointProfile;
		public FreewayOccurrencePath mOccPath;
		// Constructor to initialize the LoftProfile
		public LoftProfile(List<Face> faces, List<TagIdType> faceIds, List<Edge> edges, List<TagIdType> edgeIds, Point3d pointProfile,
			List<SketchCurve> sketchCurves, List<Body> bodies, List<TagIdType> bodyIds, List<Matrix3d> transforms,
			int takeOffOption, double weight, double takeOffAngle, bool isPointProfile, FreewayOccurrencePath occPath)
		{
			// The constructor does not check mIsPointProfile against pointProfile; both are stored
			// exactly as passed.
			mFaces = faces;
			mFaceIds = faceIds;
			mEdges = edges;
			mEdgeIds = edgeIds;
			mPointProfile = pointProfile;
			mSketchCurves = sketchCurves;
			mIsPointProfile = isPointProfile;
			mBodies = bodies;
			mBodyIds = bodyIds;
			mTransforms = transforms;
			mTakeOffOption = takeOffOption;
			mWeight = weight;
			mTakeOffAngle = takeOffAngle;
			mOccPath = occPath;
		}

		public LoftProfile(List<Face> faces, List<TagIdType> faceIds, Point3d pointProfile, List<SketchCurve> sketchCurves, List<Body> bodies,
			List<TagIdType> bodyIds, List<Matrix3d> transforms, int takeOffOption, double weight, double takeOffAngle, bool isPointProfile, FreewayOccurrencePath occPath)
		{
			// Every field this overload sets is assigned as in the first constructor, so the two
			// differ only in the edge lists.
			mFaces = faces;
			mFaceIds = faceIds;
			mPointProfile = pointProfile;
			mSketchCurves = sketchCurves;
			mIsPointProfile = isPointProfile;
			mBodies = bodies;
			mBodyIds = bodyIds;
			mTransforms = transforms;
			mTakeOffOption = takeOffOption;
			mWeight = weight;
			mTakeOffAngle = takeOffAngle;
			mOccPath = occPath;
		}

		/// <summary>
		/// Clears the caller's lists in place, since the profile keeps references rather than
		/// copies; the edge lists are skipped on a profile built with the overload without edges,
		/// where they are null.
		/// </summary>
		public void Clear()
		{
			// These six lists are not null-checked, so a profile built with a null face, face ID,
			// body, body ID, sketch-curve or transform list throws NullReferenceException here.
			mFaces.Clear();
			mFaceIds.Clear();
			mBodies.Clear();
			mBodyIds.Clear();
			mSketchCurves.Clear();
			mTransforms.Clear();
			mEdges?.Clear();
			mEdgeIds?.Clear();
		}
	}
}
