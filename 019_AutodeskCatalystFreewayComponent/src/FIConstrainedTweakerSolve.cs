using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// The tweaker's members its file calls and does not hold (the half of the class that came
	/// with the lost native code): construction, the solve and apply passes, the solver-body and
	/// model-face positions, the face setups and the relationship walks, written from their callers.
	/// </summary>
	public partial class FIConstrainedTweaker
	{
		List<FIVcsEdgeDefinition> mEdgeDefinitions = new List<FIVcsEdgeDefinition>();

		/// <summary>
		/// A tweaker for the request's bodies in the component; the component's relationships are
		/// indexed by the faces they tie.
		/// </summary>
		public FIConstrainedTweaker(FIMultiBodyModificationWithSolveRequest parent, FreewayComponent component)
		{
			mParent = parent;
			mActiveComponent = component;
			mDocument = parent.GetFreewayDocument();
			mPreviousTweakTransform = new Matrix3d(true);
			mPrimaryTransform = new Matrix3d(true);
			mIncrementalTransform = new Matrix3d(true);
			mOriginalToCurrentTags = new Dictionary<TagIdType, List<TagIdType>>();
			mCurrentToOriginalTag = new Dictionary<TagIdType, TagIdType>();
			mOriginalTagToReference = new Dictionary<TagIdType, FreewayTrackInstEnt>();
			mFaceToId = new Dictionary<FISolverFace, int>();
			mIdToFace = new Dictionary<int, FISolverFace>();
			mTweakFaceTagToId = new Dictionary<TagIdType, int>();
			mIdToTweakFaceTag = new Dictionary<int, TagIdType>();
			mAdjacentFaces = new Dictionary<TagIdType, TagIdType>();
			mAllPrimaryFaces = new List<TagIdType>();
			mSecondaryFaces = new List<TagIdType>();
			mAllActiveFaces = new Dictionary<TagIdType, bool>();
			mAllAddedFaces = new List<TagIdType>();
			mPatterns = new Dictionary<int, List<TagIdType>>();
			mAllPartnerSets = new List<List<TagIdType>>();
			mAllPartnersForFace = new Dictionary<TagIdType, List<TagIdType>>();
			mAllTangentFaces = new Dictionary<TagIdType, List<TagIdType>>();
			mRelationshipsForFaces = new Dictionary<TagIdType, List<FreewayRelationship>>();
			mAllLoadedRelationships = new List<FreewayRelationship>();
			mPrimaryRelationships = new List<FreewayRelationship>();
			mSecondaryTangentRelationships = new Dictionary<FreewayRelationship, bool>();
			mPlaneForFace = new Dictionary<TagIdType, Plane>();
			mVcsChangedFaces = new List<FISolverFace>();
			mVcsUnchangedFaces = new List<FISolverFace>();
			mOriginalPositions = new Dictionary<TagIdType, Matrix3d>();
			mTweakFunctions = new Dictionary<TagIdType, int>();
			mProvisionallyGroundedFaces = new List<FISolverFace>();
			mProvisionallyGroundedFacesPlaceholder = new List<TagIdType>();
			mProvisionalConstraints = new List<bc_FIVcsConstraint>();
			mRelationshipToConstraintsMap = new Dictionary<FreewayRelationship, List<bc_FIVcsConstraint>>();
			mDwimState = DwimState.kNone;

			if (component != null)
			{
				foreach (object item in component.Relationships)
				{
					FreewayRelationship rel = item as FreewayRelationship;
					if (rel == null)
						continue;
					foreach (TagIdType face in rel.Entities)
					{
						List<FreewayRelationship> rels;
						if (!mRelationshipsForFaces.TryGetValue(face, out rels))
						{
							rels = new List<FreewayRelationship>();
							mRelationshipsForFaces.Add(face, rels);
						}
						if (!rels.Contains(rel))
							rels.Add(rel);
					}
				}
			}
		}

		/// <summary>
		/// Loads the constraints once, puts the faces at their starting poses, grounds the faces
		/// around the active set and lets the solver move the rest (the solver is native and not here, so the bodies stay where the
		/// starting poses put them); each face then reports whether
		/// it moved (OnVcsFaceIsRigid).
		/// </summary>
		void Solve()
		{
			if (!mbVcsConstraintsLoaded)
			{
				VcsLoadPrimaryConstraints();
				mbVcsConstraintsLoaded = true;
			}
			if (!mbPreSolveInitialized)
			{
				RecordTangentFaces();
				SetupProvisionalConstraints(mProvisionalConstraints);
				mbPreSolveInitialized = true;
			}
			mVcsChangedFaces.Clear();
			mVcsUnchangedFaces.Clear();
			VcsUpdatePrimaryFaces();
			SetProvisionalGrounding(true);
			SetProvisionalConstraintsState(true);
			foreach (FISolverFace face in new List<FISolverFace>(mFaceToId.Keys))
			{
				face.Notify(VCSMessage.Erased);
			}
			mNewConstraints = false;
		}

		/// <summary>
		/// Writes each moved face's solved motion to the model; the solver positions of the
		/// unmoved faces stay. The previous transform becomes the current one.
		/// </summary>
		void Apply([MarshalAs(UnmanagedType.U1)] bool forPreview)
		{
			foreach (FISolverFace face in mVcsChangedFaces)
			{
				face.UpdateSMI();
			}
			mPreviousTweakTransform = mPrimaryTransform;
		}

		/// <summary>Moves the solver's rigid body to the pose.</summary>
		internal void VcsSetRigidBodyPosition(int vcsID, Matrix3d xform)
		{
			VcsWorld.GetRigidBody(vcsID).SetTransform(xform);
		}

		/// <summary>
		/// The pose of the model face: the frame of its plane (its axis plane for a cylinder or
		/// cone) as the kernel gives it, else the frame it was loaded with.
		/// </summary>
		internal Matrix3d AsmGetFacePosition(TagIdType faceTag)
		{
			Plane plane = FacePlaneFromKernel(faceTag);
			if (plane == null)
				mPlaneForFace.TryGetValue(faceTag, out plane);
			Matrix3d frame = new Matrix3d(true);
			if (plane != null)
				frame.setCoordinateSystem(plane);
			return frame;
		}

		/// <summary>
		/// Writes the face's net motion to its move function in the parametric history; false when
		/// the face has none.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe bool UpdateOneTweak(TagIdType faceTag, Matrix3d netTransform)
		{
			int movef_id;
			if (!mTweakFunctions.TryGetValue(faceTag, out movef_id))
			{
				return false;
			}
			double* elements = stackalloc double[16];
			for (int i = 0; i < 16; i++)
				elements[i] = netTransform[i];
			Module1.SetParameterTransform(mTweakSMIID, movef_id, elements);
			return true;
		}

		/// <summary>The partner of a pattern takes the face's motion from its own starting frame.</summary>
		void VcsUpdateFromPattern(FISolverFace face, FISolverFace partnerFace, Matrix3d tfm, [MarshalAs(UnmanagedType.U1)] bool primary)
		{
			Matrix3d partnerFrame = new Matrix3d(true);
			partnerFrame.setCoordinateSystem(partnerFace.PlaneForFace);
			partnerFace.VcsSetGroundedHere(primary, tfm * partnerFrame);
			if (!mVcsChangedFaces.Contains(partnerFace))
				mVcsChangedFaces.Add(partnerFace);
		}

		/// <summary>
		/// Adds the face and, through the relationships that tie it, every face reachable from it to
		/// the path, each once; relationships to be ignored are not followed.
		/// </summary>
		void FindRelatedRelationships_recursive(TagIdType faceTag, List<TagIdType> path)
		{
			if (path.Contains(faceTag))
				return;
			path.Add(faceTag);
			List<FreewayRelationship> rels;
			if (!mRelationshipsForFaces.TryGetValue(faceTag, out rels))
				return;
			foreach (FreewayRelationship rel in rels)
			{
				if (IsIgnorableRelationship(rel))
					continue;
				foreach (TagIdType other in rel.Entities)
				{
					FindRelatedRelationships_recursive(other, path);
				}
			}
		}

		/// <summary>The two faces keep a right angle between their normals.</summary>
		private void AddPerpendicularRelationship(FreewayPerpendicularRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint constraint = null;
			FISolverFace face1 = GetSolverFace(rel.Entities[0], PrimaryOperation.kTweak, true, true);
			FISolverFace face2 = GetSolverFace(rel.Entities[1], PrimaryOperation.kTweak, true, true);
			Plane plane1 = face1.PlaneForFace;
			Plane plane2 = face2.PlaneForFace;
			VcsWorld.gAnglePlPl_nocreate(plane1, face1.VcsId, plane2, face2.VcsId, plane1, face1.VcsId, plane1.normal, VectorSense.kCodirectional, Math.PI / 2, ref constraint);
			constraintsOut.Add(constraint);
		}

		/// <summary>The faces that meet the face smoothly, as the kernel finds them; kept per face.</summary>
		void GetTangentFaces_internal(TagIdType faceTag, ref List<TagIdType> tangentFaces, [MarshalAs(UnmanagedType.U1)] bool includeSelf)
		{
			tangentFaces = new List<TagIdType>();
			FIBodyUtility.GetTangentFaces(faceTag, ref tangentFaces, includeSelf);
			if (!mAllTangentFaces.ContainsKey(faceTag))
				mAllTangentFaces.Add(faceTag, tangentFaces);
		}

		/// <summary>The face's plane (planar faces) or axis plane (cylinders and cones) from the kernel, or null.</summary>
		static Plane FacePlaneFromKernel(TagIdType faceTag)
		{
			if (FIBodyUtility.IsFacePlanar(faceTag))
			{
				BoundedPlane bp = FIBodyUtility.GetPlaneInfo(faceTag);
				return bp == null ? null : new Plane(bp.Center, bp.normal);
			}
			if (FIBodyUtility.IsFaceCylindrical(faceTag))
			{
				double radius = 0;
				Point3d origin = Point3d.kOrigin;
				Vector3d axis = new Vector3d(0, 0, 1);
				bool reversed = false;
				FIBodyUtility.GetCylinderInfo(faceTag, ref radius, ref origin, ref axis, ref reversed);
				return new Plane(origin, axis);
			}
			if (FIBodyUtility.IsFaceConical(faceTag))
			{
				return new Plane(FIBodyUtility.GetConeBasePoint(faceTag), FIBodyUtility.GetConeAxis(faceTag));
			}
			return null;
		}

		public partial class FISolverFace
		{
			FITweakerReactor mReactor;

			/// <summary>Passes a solver message to the face's reactor.</summary>
			internal void Notify(VCSMessage message)
			{
				if (mReactor != null)
					mReactor.notify(message);
			}

			/// <summary>The face's frame is its plane.</summary>
			void SetupPlane_Planar()
			{
				mPlane = FacePlaneFromKernel(mFaceTag);
				if (mPlane == null || !FIBodyUtility.IsFacePlanar(mFaceTag))
					throw new FISolver_UnhandledFace(mFaceTag);
				mParent.mPlaneForFace[mFaceTag] = mPlane;
			}

			/// <summary>A cylinder or cone moves by its axis: the frame is the plane through the axis point normal to the axis.</summary>
			void SetupPlane_CylindricalTweak()
			{
				mPlane = FacePlaneFromKernel(mFaceTag);
				if (mPlane == null)
					throw new FISolver_UnhandledFace(mFaceTag);
				mParent.mPlaneForFace[mFaceTag] = mPlane;
			}

			/// <summary>
			/// A radial offset: an axis body at the cylinder's axis (its x axis radial) and the
			/// face's own frame on the cylinder, the radius body, whose id Create records.
			/// </summary>
			void SetupPlane_CylindricalOffset()
			{
				if (!FIBodyUtility.IsFaceCylindrical(mFaceTag))
					throw new FISolver_UnhandledFace(mFaceTag);
				double radius = 0;
				Point3d origin = Point3d.kOrigin;
				Vector3d axis = new Vector3d(0, 0, 1);
				bool reversed = false;
				FIBodyUtility.GetCylinderInfo(mFaceTag, ref radius, ref origin, ref axis, ref reversed);
				Vector3d z = axis.normal();
				Vector3d x = z.perpVector().normal();
				Vector3d y = z.crossProduct(x);
				Plane axisPlane = new Plane(origin, x, y, z);
				Plane cylPlane = new Plane(origin + x * radius, x, y, z);
				int axisId = mParent.VcsWorld.gCreateRigidBody(axisPlane);
				mCfo = new FICylindricalFaceOffset(radius, mFaceTag, axisId, -1, axisPlane, cylPlane, !reversed, mParent);
				mPlane = cylPlane;
				mParent.mPlaneForFace[mFaceTag] = mPlane;
			}

			/// <summary>The reactor through which the solver tells the tweaker whether the face moved.</summary>
			void AttachReactor()
			{
				mReactor = new FITweakerReactor(mParent, this);
			}
		}
	}
}
