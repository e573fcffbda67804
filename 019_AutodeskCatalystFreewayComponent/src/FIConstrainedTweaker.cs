using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public partial class FIConstrainedTweaker : IDisposable
	{
		#region fields

		/// <summary>
		/// Owning request. AddFaceToParent registers every face created here with it, together with
		/// mActiveComponent. Its SMIManagedHistory flag decides whether SmiReblendCommit selects
		/// and resets the parameter.
		/// </summary>
		public FIMultiBodyModificationWithSolveRequest mParent;
		/// <summary>
		/// Component passed along with each face to the parent's AddFace.
		/// </summary>
		public FreewayComponent mActiveComponent;
		public FreewayDocument mDocument;
		/// <summary>
		/// Transform the primary tweak started from. SetPrimaryTweakTransform inverts it to derive
		/// mIncrementalTransform, and VcsClear sets it back to identity.
		/// </summary>
		public Matrix3d mPreviousTweakTransform;
		/// <summary>
		/// Last absolute offset distance given to SetPrimaryOffsetDistance. Reset and
		/// OffsetTransform treat it as the full distance from the original face plane, while
		/// mOffsetDistance holds only the step since the previous call.
		/// </summary>
		public double mPreviousAbsoluteDistance;
		/// <summary>
		/// Maps an original tag to every tag its tracker currently resolves to. GetCurrentTag
		/// returns the first entry, and UpdateTagMaps rebuilds the whole map from
		/// mOriginalTagToReference.
		/// </summary>
		public readonly Dictionary<TagIdType, List<TagIdType>> mOriginalToCurrentTags;
		/// <summary>
		/// Inverse of mOriginalToCurrentTags. GetSolverFace passes every incoming tag through it,
		/// so a face keeps one solver body under its original tag even after modeling gives it a
		/// new current tag.
		/// </summary>
		public readonly Dictionary<TagIdType, TagIdType> mCurrentToOriginalTag;
		/// <summary>
		/// One tracker per original tag, filled by AddTagAndReference. It is the only data
		/// UpdateTagMaps reads, so a tag missing here disappears from both tag maps after the next
		/// TagCleanup.
		/// </summary>
		public readonly Dictionary<TagIdType, FreewayTrackInstEnt> mOriginalTagToReference;
		/// <summary>
		/// Maps solver faces to their rigid body ids. Lookups rely on FISolverFace equality: a
		/// throwaway key with the same original tag and operation finds the stored face, and planar
		/// and cylindrical offsets of one tag count as the same key.
		/// </summary>
		public readonly Dictionary<FISolverFace, int> mFaceToId;
		/// <summary>
		/// Reverse of mFaceToId. GetSolverFace adds to both maps together, and VcsClear empties
		/// both.
		/// </summary>
		public readonly Dictionary<int, FISolverFace> mIdToFace;
		/// <summary>
		/// Maps a tweak face tag to its rigid body id. Read by the tag-based grounding helpers,
		/// VcsMakeSuperbody and AnyRelevantFaces.
		/// </summary>
		public readonly Dictionary<TagIdType, int> mTweakFaceTagToId;
		public readonly Dictionary<int, TagIdType> mIdToTweakFaceTag;
		/// <summary>
		/// Used as a set (key and value are the same tag) so SetupProvisionalConstraints visits
		/// each neighbouring face once per call. It is cleared at the start of that call.
		/// </summary>
		public readonly Dictionary<TagIdType, TagIdType> mAdjacentFaces;
		/// <summary>
		/// Solve context, created on the first read of VcsWorld while mbVcsInitialized is false.
		/// VcsClear disposes it and drops the flag, so the next read builds a new one.
		/// </summary>
		public bc_FIVcsAssySolveContext mVCSWorld;
		public bool mbVcsInitialized;
		public bool mbVcsConstraintsLoaded;
		public bool mbPreSolveInitialized;
		public bool mbPreSolveInitializationInProgress;
		public bool mbPreSolveInitializationFailed;
		/// <summary>
		/// Primary faces, kept by the FISolverFace.IsPrimary setter, which appends on true and
		/// removes on false. VcsLoadPrimaryConstraints walks this list by index, so faces made
		/// primary while relationships load are visited too.
		/// </summary>
		public List<TagIdType> mAllPrimaryFaces;
		/// <summary>
		/// Secondary faces. The IsSecondary setter checks membership first, so a tag appears at
		/// most once through that path.
		/// </summary>
		public List<TagIdType> mSecondaryFaces;
		/// <summary>
		/// Faces of the primary and secondary set. The adjacency and tangency code uses only the
		/// keys; the bool value is what isPatternFace returns.
		/// </summary>
		public Dictionary<TagIdType, bool> mAllActiveFaces;
		public List<TagIdType> mAllAddedFaces;
		public Dictionary<int, List<TagIdType>> mPatterns;
		public List<List<TagIdType>> mAllPartnerSets;
		/// <summary>
		/// Partner faces for a face. OnVcsFaceIsRigid moves every ungrounded partner along with a
		/// changed face. The list may contain the face itself, which that loop skips.
		/// </summary>
		public Dictionary<TagIdType, List<TagIdType>> mAllPartnersForFace;
		/// <summary>
		/// Cache of tangent faces, rebuilt from scratch by RecordTangentFaces and keeping only
		/// active faces. The GetTangentFaces helpers fall back to GetTangentFaces_internal for
		/// faces missing from it.
		/// </summary>
		public Dictionary<TagIdType, List<TagIdType>> mAllTangentFaces;
		/// <summary>
		/// Relationships touching each face. GetAllRelationshipsFor merges the lists for a set of
		/// faces without duplicates.
		/// </summary>
		public Dictionary<TagIdType, List<FreewayRelationship>> mRelationshipsForFaces;
		/// <summary>
		/// Relationships whose constraints currently sit in the solver. AddRelationship does
		/// nothing for one already listed, and UnloadRelationship and ReInitialize remove a
		/// relationship from here before deleting its constraints.
		/// </summary>
		public List<FreewayRelationship> mAllLoadedRelationships;
		/// <summary>
		/// Relationships that VcsLoadPrimaryConstraints loads first. IsIgnorableRelationship never
		/// ignores one of these.
		/// </summary>
		public List<FreewayRelationship> mPrimaryRelationships;
		/// <summary>
		/// Used as a set of tangent relationships. ReInitialize unloads every listed one that is
		/// loaded and then clears the set.
		/// </summary>
		public readonly Dictionary<FreewayRelationship, bool> mSecondaryTangentRelationships;
		public Dictionary<TagIdType, Plane> mPlaneForFace;
		/// <summary>
		/// Set to true by AddRelationship each time a relationship's constraints are added.
		/// </summary>
		public bool mNewConstraints;
		/// <summary>
		/// Faces OnVcsFaceIsRigid reports as moved, including the partners it drags along.
		/// </summary>
		public readonly List<FISolverFace> mVcsChangedFaces;
		/// <summary>
		/// Non-primary faces OnVcsFaceIsRigid found unmoved.
		/// </summary>
		public readonly List<FISolverFace> mVcsUnchangedFaces;
		/// <summary>
		/// Cleared by VcsClear along with the face maps.
		/// </summary>
		public Dictionary<TagIdType, Matrix3d> mOriginalPositions;
		/// <summary>
		/// Total primary tweak transform from the original position. Reset applies it to primary
		/// tweak faces, and OnVcsFaceIsRigid applies it to their partners.
		/// </summary>
		public Matrix3d mPrimaryTransform;
		/// <summary>
		/// Step from the previous tweak transform to the current one: the new transform times the
		/// inverse of mPreviousTweakTransform.
		/// </summary>
		public Matrix3d mIncrementalTransform;
		/// <summary>
		/// Offset change since the previous SetPrimaryOffsetDistance call; for example, distances 2
		/// then 5 leave 3 here.
		/// </summary>
		public double mOffsetDistance;
		/// <summary>
		/// Stored by SetPrimaryReblendRadius.
		/// </summary>
		public double mReblendRadius;
		/// <summary>
		/// Id passed as the first argument to Module1.SetParameterValue by UpdateOneOffset and
		/// UpdateCylinderOffset.
		/// </summary>
		public int mTweakSMIID;
		/// <summary>
		/// Maps a face tag to its function id for Module1.SetParameterValue. A face without an
		/// entry makes those update methods return false.
		/// </summary>
		public Dictionary<TagIdType, int> mTweakFunctions;
		public PreSolveCallback mPreSolveCallback;
		public PostSolveCallback mPostSolveCallback;
		public PreLoadConstraintsCallback mPreLoadConstraintsCallback;
		public PostLoadConstraintsCallback mPostLoadConstraintsCallback;
		/// <summary>
		/// Holds the caller's status only while SolveAndApply runs, and is null otherwise.
		/// ConvertSolverErrorToFreewayStatus adds codes to it and throws it, and OnVcsFaceIsRigid
		/// reads it, so that callback needs a solve in progress.
		/// </summary>
		public FreewayStatus mFreewayStatus;
		/// <summary>
		/// Compared only against kNone. Any other value makes the Add...Relationship methods add
		/// the parallel and perpendicular constraints from VcsAddPlanarDwimConstraints.
		/// </summary>
		public DwimState mDwimState;
		/// <summary>
		/// Solver faces that SetProvisionalGrounding grounds or releases together.
		/// </summary>
		public readonly List<FISolverFace> mProvisionallyGroundedFaces;
		/// <summary>
		/// Tags collected by AddProvisionallyGroundedFace.
		/// </summary>
		public readonly List<TagIdType> mProvisionallyGroundedFacesPlaceholder;
		/// <summary>
		/// Every constraint made by VcsAddPlanarDwimConstraints. SetProvisionalConstraintsState
		/// switches all of them at once, and unloading a relationship removes its constraints from
		/// here before deleting them.
		/// </summary>
		public readonly List<bc_FIVcsConstraint> mProvisionalConstraints;
		/// <summary>
		/// Constraints created for each loaded relationship, so UnloadRelationship and ReInitialize
		/// can delete exactly those. An entry is written even when the list is empty.
		/// </summary>
		public readonly Dictionary<FreewayRelationship, List<bc_FIVcsConstraint>> mRelationshipToConstraintsMap;
		/// <summary>
		/// When true, IsIgnorableRelationship reports dimension relationships that are not primary
		/// as ignorable.
		/// </summary>
		public bool m3dConstraintChangePrototype;

		#endregion fields

		#region classes

		// Class to represent the vertices/ridges/edges you can create by intersecting faces
		// for partial definition of constructed lines and points
		class FIVcsEdgeDefinition
		{
			/// <summary>
			/// Rigid body ids of the two face bodies whose planes define the edge.
			/// </summary>
			int mFaceID1;
			int mFaceID2;
			/// <summary>
			/// Id of this edge's own rigid body, created in the constructor.
			/// </summary>
			int mMyID;
			FIConstrainedTweaker mParent;

			public FIVcsEdgeDefinition(FIConstrainedTweaker twkr,
				int f1, int f2)
			{
				mParent = twkr;
				mFaceID1 = f1;
				mFaceID2 = f2;

				// Create the rigid body that stands for the edge
				Plane workingPlane = new Plane();
				// The body starts from a default plane. UpdatePosition, or the caller of
				// VcsAddEdge, places it from the two face bodies afterwards.
				mMyID = mParent.VcsWorld.gCreateRigidBody(workingPlane);
			}

			public int ID
			{ get { return mMyID; } }

			// Given mFaceID1 and mFaceID2, determine where the two planes form an edge.
			public void UpdatePosition()
			{
				// Rebuilds each face plane from its body's current frame, using the frame origin
				// as the point and the transformed z axis as the normal. It intersects the two
				// planes and places the edge body on the intersection line. The face bodies must
				// be updated first, which is why VcsUpdatePrimaryFaces resets faces before calling
				// VcsUpdateEdgePositions.
				Point3d ptOfIntersection;
				Vector3d edgeVector;

				// A face body's frame maps its local origin to the plane point and its local z
				// axis to the plane normal.
				Matrix3d scf = mParent.VcsGetRigidBodyPosition(mFaceID1); // Face coordinate frame
				Point3d origin = new Point3d(0, 0, 0);
				Vector3d edgeVecTemp;
				Vector3d zVector = new Vector3d(0, 0, 1);
				origin = scf * origin;
				edgeVecTemp = scf * zVector;
				zVector = edgeVecTemp;
				Plane plane1 = new Plane(origin, edgeVecTemp);

				scf = mParent.VcsGetRigidBodyPosition(mFaceID2); // Same as plane1
				origin = new Point3d(0, 0, 0);
				origin = scf * origin;
				zVector = new Vector3d(0, 0, 1);
				edgeVecTemp = scf * zVector;
				zVector = edgeVecTemp;
				Plane plane2 = new Plane(origin, edgeVecTemp);

				Ray3d r = plane1.Intersection(plane2); // Not parallel, since only edge-forming faces are used

				ptOfIntersection = r.pointOnLine;
				Vector3d rayDirection = r.direction;
				// The frame has x along the edge and z along plane1's unit normal. y = z × x
				// completes a right-handed frame, because the edge lies in plane1 and so is
				// perpendicular to that normal. For example, z = (0,0,1) and x = (1,0,0) give y =
				// (0,1,0).
				edgeVector = rayDirection.normal();
				Vector3d yVector;
				Vector3d planeNormal = plane1.normal;
				Vector3d zVector2 = planeNormal.normal();
				yVector = zVector2.crossProduct(edgeVector);

				Matrix3d xform = new Matrix3d(true);
				xform.setCoordinateSystem(ptOfIntersection,
					edgeVector,
					yVector, zVector2);
				mParent.VcsSetRigidBodyPosition(mMyID, xform);
			}
		}

		// This class represents a cylindrical face offset: an axis body and a radius body in VCS.
		// The difference between OriginalRadius and the VcsAxis - VcsRadius gap is the difference in radius.
		internal class FICylindricalFaceOffset
		{
			/// <summary>
			/// Radius when the offset was set up. DeltaRadius measures against it, and
			/// VcsSetDeltaRadius adds to it.
			/// </summary>
			double mOriginalRadius;
			FITag.TagIdType mFaceID;
			int mVcsAxisID; // Axis is the center, points along axis direction
			int mVcsRadiusID; // Radius is the radius offset
			Plane mOriginalOnAxisPlane;
			Plane mOriginalOnCylPlane;
			Plane mTangentPlane;
			Plane mThruAxisPlane;
			FIConstrainedTweaker mParent;
			/// <summary>
			/// False for a concave face. Reset and UpdateCylinderOffset flip the sign of the offset
			/// for such faces.
			/// </summary>
			bool mIsConvex;

			public FICylindricalFaceOffset(double radius,
				FITag.TagIdType faceId, int vcsAxisId, int vcsRadiusId,
				Plane ap, Plane tp, [MarshalAs(UnmanagedType.U1)]bool isConvex,
				FIConstrainedTweaker parent)
			{
				mOriginalRadius = radius;
				mFaceID = faceId;
				mVcsAxisID = vcsAxisId;
				mVcsRadiusID = vcsRadiusId;
				mOriginalOnAxisPlane = ap;
				mOriginalOnCylPlane = tp;
				mIsConvex = isConvex;
				mParent = parent;

				Point3d pt1, pt2;
				Vector3d dir;

				// The normal is the vector from the on-axis plane's point to the on-cylinder
				// plane's point, so the tangent plane passes through the cylinder point
				// perpendicular to that direction.
				pt1 = ap.pointOnPlane;
				dir = mOriginalOnCylPlane.pointOnPlane - pt1;
				pt2 = mOriginalOnCylPlane.pointOnPlane;
				mTangentPlane = new Plane(pt2, dir);

				// Same normal as the tangent plane but through the on-axis point. The two planes
				// are therefore parallel, with a gap equal to the distance between the two points.
				pt1 = mOriginalOnAxisPlane.pointOnPlane;
				pt2 = mOriginalOnAxisPlane.pointOnPlane;
				dir = mOriginalOnCylPlane.pointOnPlane - pt1;
				mThruAxisPlane = new Plane(pt2, dir);
			}

			public double OriginalRadius
			{
				get { return mOriginalRadius; }
				set { mOriginalRadius = value; }
			}
			public FITag.TagIdType FaceID
			{
				get { return mFaceID; }
				set { mFaceID = value; }
			}
			public int VcsAxisID
			{
				get { return mVcsAxisID; }
				set { mVcsAxisID = value; }
			}
			public int VcsRadiusID
			{
				get { return mVcsRadiusID; }
				set { mVcsRadiusID = value; }
			}
			public Plane AxisNormalPlaneOnAxis
			{
				get { return mOriginalOnAxisPlane; }
				set { mOriginalOnAxisPlane = value; }
			}
			public Plane AxisNormalPlaneOnCyl
			{
				get { return mOriginalOnCylPlane; }
				set { mOriginalOnCylPlane = value; }
			}
			public Plane TangentPlane
			{
				get { return mTangentPlane; }
			}
			public Plane ThruAxisPlane
			{
				get { return mThruAxisPlane; }
			}
			public bool IsConvex
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return mIsConvex; }
				[param: MarshalAs(UnmanagedType.U1)]
				set { mIsConvex = value; }
			}
			public FIConstrainedTweaker Parent
			{
				get { return mParent; }
			}

			/// <summary>
			/// Example: an original radius of 10 with body origins now 12 apart gives 2; 9 apart
			/// gives -1.
			/// </summary>
			public double DeltaRadius()
			{
				// The radius is the distance between the origins of the axis body and the radius body
				Point3d br, br0;
				double radius;

				br0 = new Point3d(0, 0, 0);
				br = mParent.VcsGetRigidBodyPosition(mVcsAxisID) * br0;
				Vector3d v1 = mParent.VcsGetRigidBodyPosition(mVcsRadiusID) * br0 - br;
				radius = v1.length();

				// How much have we deviated from the original radius?
				return (radius - mOriginalRadius);
			}
		}

		/// <summary>
		/// Any value other than kNone turns on the parallel and perpendicular constraints that the
		/// relationship loaders add.
		/// </summary>
		public enum DwimState
		{
			kAll = 0x0001,
			kNone = 0x0000,
		};

		// This class represents a face in the solver
		public partial class FISolverFace : IEquatable<FISolverFace>
		{
			FIConstrainedTweaker mParent;
			FITag.TagIdType mFaceTag;
			/// <summary>
			/// Rigid body id; -1 until Initialize creates the body.
			/// </summary>
			int mVcsId;
			PrimaryOperation mOperation;
			/// <summary>
			/// Treated as the face's original placement: Reset returns the body to the frame built
			/// from it, and NetTransform measures motion relative to that frame.
			/// </summary>
			Plane mPlane;
			bool mbPrimary;
			bool mbIsPatterned;
			/// <summary>
			/// Cylinder offset data, used only by cylindrical offset faces (DeltaRadius,
			/// VcsSetDeltaRadius, Reset, UpdateSMI).
			/// </summary>
			FICylindricalFaceOffset mCfo;
			/// <summary>
			/// Set by SyncVcsFromAsm and cleared by Reset. While it is set, UpdateSMI returns true
			/// without pushing anything.
			/// </summary>
			bool mbSyncedFromAsm;

			// Warning: Incomplete constructor -- the object is not valid until you call Initialize()
			public FISolverFace(
				FIConstrainedTweaker parent,
				FITag.TagIdType faceTag,
				PrimaryOperation op)
			{
				mParent = parent;
				mFaceTag = faceTag;
				// -1 marks that no body exists yet. GetSolverFace builds such incomplete instances
				// purely as lookup keys, which works because equality and hashing read only the
				// tag and operation.
				mVcsId = -1;
				mOperation = op;
				mPlane = null;
				mbPrimary = false;
				mbIsPatterned = false;
				mCfo = null;
				mbSyncedFromAsm = false;

			}

			/// <summary>
			/// Builds and initializes a face, which creates its body and registers the tag with the
			/// parent. It does not enter the face into mFaceToId or mIdToFace; GetSolverFace does
			/// that.
			/// </summary>
			public static FISolverFace Create(FIConstrainedTweaker parent,
				FITag.TagIdType faceTag, PrimaryOperation op)
			{
				FISolverFace aNewFISolverFace = new FISolverFace(parent, faceTag, op);
				aNewFISolverFace.Initialize();

				if (aNewFISolverFace.mOperation == PrimaryOperation.kCylindricalOffset)
				{
					// The axis is set in the parent; set the radius body now
					aNewFISolverFace.mCfo.VcsRadiusID = aNewFISolverFace.mVcsId;
				}

				return aNewFISolverFace;
			}

			#region standard comparison

			/// <summary>
			/// Faces match on tag plus operation, and any two offset faces of one tag also match,
			/// so a planar offset key finds a stored cylindrical offset of the same tag. Two nulls
			/// compare equal through ReferenceEquals.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			public static bool operator ==(FISolverFace obj1, FISolverFace obj2)
			{
				if (Object.ReferenceEquals(obj1, obj2))
				{
					return true;
				}

				// Casting to object keeps these null checks from calling this operator again.
				if ((object)obj1 != null && (object)obj2 != null)
				{
					return (obj1.mFaceTag == obj2.mFaceTag) &&
						(obj1.mOperation == obj2.mOperation
						|| (obj1.IsOffset && obj2.IsOffset)); // This case occurs when you switch between radial and normal offset
				}
				return false;
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public static bool operator !=(FISolverFace obj1, FISolverFace obj2)
			{
				return !(obj1 == obj2);
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool Equals(FISolverFace other)
			{
				return (this == other);
			}

			/// <summary>
			/// Hashing on the tag alone agrees with ==, since faces that compare equal always share
			/// a tag.
			/// </summary>
			public override int GetHashCode()
			{
				return mFaceTag.GetHashCode(); // Only unique on faces too
			}
			#endregion standard comparison

			public FIConstrainedTweaker Parent
			{
				get { return mParent; }
			}

			public FITag.TagIdType FaceTag
			{
				get { return mFaceTag; }
			}

			public int VcsId
			{
				get { return mVcsId; }
			}

			public PrimaryOperation Operation
			{
				get { return mOperation; }
			}

			public Plane PlaneForFace
			{
				get { return mPlane; }
			}

			internal FICylindricalFaceOffset CFO
			{
				get { return mCfo; }
			}

			/// <summary>
			/// The setter also edits the parent's mAllPrimaryFaces, so flipping this property is
			/// how the relationship loaders promote or demote faces.
			/// </summary>
			public bool IsPrimary
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return mbPrimary; }
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					mbPrimary = value;
					if (value)
					{
						mParent.mAllPrimaryFaces.Add(mFaceTag);
					}
					else
					{
						mParent.mAllPrimaryFaces.Remove(mFaceTag);
					}
				}
			}

			/// <summary>
			/// Write-only: keeps the parent's mSecondaryFaces in step without duplicates.
			/// </summary>
			public bool IsSecondary
			{
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					if (value)
					{
						if (!mParent.mSecondaryFaces.Contains(mFaceTag))
						{
							mParent.mSecondaryFaces.Add(mFaceTag);
						}
					}
					else
					{
						if (mParent.mSecondaryFaces.Contains(mFaceTag))
						{
							mParent.mSecondaryFaces.Remove(mFaceTag);
						}
					}
				}
			}

			/// <summary>
			/// True for both offset kinds. Operator == relies on this to let radial and normal
			/// offsets of one face match.
			/// </summary>
			public bool IsOffset
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					switch (mOperation)
					{
						case PrimaryOperation.kCylindricalOffset:
						case PrimaryOperation.kPlanarOffset:
							return true;
						default:
							return false;
					}
				}
			}

			public bool IsTweak
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return mOperation == PrimaryOperation.kTweak; }
			}

			public bool IsReblend
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return mOperation == PrimaryOperation.kReblend; }
			}

			public bool IsPatterned
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return mbIsPatterned; }
			}

			/// <summary>
			/// Motion of the body from its original frame: the body's current frame times the
			/// inverse of the frame built from mPlane. An unmoved face yields identity, which
			/// OnVcsFaceIsRigid tests with isNearIdentity.
			/// </summary>
			public Matrix3d NetTransform
			{
				get
				{
					Matrix3d notMasterTransform, inv;
					Point3d temp = new Point3d(0, 0, 0);
					Matrix3d netTransform = mParent.VcsGetRigidBodyPosition(mVcsId);
					notMasterTransform = new Matrix3d(true);
					notMasterTransform.setCoordinateSystem(mPlane);
					temp = notMasterTransform * temp;
					inv = notMasterTransform;
					inv.invert();
					return netTransform * inv;
				}
			}

			public void VcsSetGrounded([MarshalAs(UnmanagedType.U1)]bool state)
			{
				int vcsID = mVcsId;
				mParent.VcsWorld.gSetRigidBodyGrounded(vcsID, state);
			}

			/// <summary>
			/// Grounds or releases the body, then moves it to xform. Reset uses this to pin primary
			/// faces at their target.
			/// </summary>
			public void VcsSetGroundedHere([MarshalAs(UnmanagedType.U1)]bool state, Matrix3d xform)
			{
				int vcsID = mVcsId;
				mParent.VcsWorld.gSetRigidBodyGrounded(vcsID, state);
				mParent.VcsSetRigidBodyPosition(mVcsId, xform);
			}

			/// <summary>
			/// Moves the radius body so its origin lies newRadius along the axis body's x axis,
			/// keeping the axis body's orientation. Example: an original radius of 10 and a delta
			/// of -1.5 put the radius body 8.5 from the axis origin, so a later DeltaRadius on this
			/// face returns -1.5.
			/// </summary>
			public void VcsSetDeltaRadius(double delta)
			{
				Point3d center, radiusCoordinate, origin;
				origin = new Point3d(0, 0, 0);
				Matrix3d theAxis = mParent.VcsGetRigidBodyPosition(mCfo.VcsAxisID);
				center = theAxis * origin;
				Matrix3d afterMove;

				double newRadius = mCfo.OriginalRadius + delta;

				radiusCoordinate = new Point3d(newRadius, 0, 0);
				radiusCoordinate = theAxis * radiusCoordinate;

				afterMove = new Matrix3d(true);

				Vector3d normZ = theAxis.getAxis(2);
				Vector3d normY = theAxis.getAxis(1);
				Vector3d normX = theAxis.getAxis(0);
				afterMove.setCoordinateSystem(radiusCoordinate, normX, normY, normZ);

				mParent.VcsSetRigidBodyPosition(mCfo.VcsRadiusID, afterMove);
			}

			// This must be called from the context of the parent tweaker
			public void Initialize()
			{
				// Chooses the plane setup by operation. Tweak and grounded faces must be valid and
				// planar, cylindrical or conical; otherwise FISolver_UnhandledFace is thrown
				// before any body exists. Cones use the cylindrical setup.
				switch (mOperation)
				{
					case PrimaryOperation.kCylindricalOffset:
						SetupPlane_CylindricalOffset();
						break;
					case PrimaryOperation.kPlanarOffset:
						SetupPlane_Planar();
						break;
					case PrimaryOperation.kTweak:
					case PrimaryOperation.kGrounded:
						if (!FIBodyUtility.IsFaceValid(mFaceTag))
							throw new FISolver_UnhandledFace(mFaceTag);

						if (FIBodyUtility.IsFacePlanar(mFaceTag))
						{
							SetupPlane_Planar();
						}
						else if (FIBodyUtility.IsFaceCylindrical(mFaceTag))
						{
							SetupPlane_CylindricalTweak();
						}
						else if (FIBodyUtility.IsFaceConical(mFaceTag))
						{
							SetupPlane_CylindricalTweak();
						}
						else
						{
							throw new FISolver_UnhandledFace(mFaceTag);
						}
						break;
					default:
						break;
				}

				// Need to do this after making it valid, which we just did
				mVcsId = mParent.VcsWorld.gCreateRigidBody(mPlane);

				AttachReactor();
				// AddFaceToParent also calls AddTagAndReference, creating the tracker that later
				// lets GetSolverFace map a renamed face back to this one.
				mParent.AddFaceToParent(mFaceTag);
			}

			// This must be performed after all Face pairs have been initialized
			public void PostInitialize()
			{
				// Repeats the radius body assignment that Create performs.
				if (mOperation == PrimaryOperation.kCylindricalOffset)
					mCfo.VcsRadiusID = mVcsId;
			}

			/// <summary>
			/// Returns the face to its start-of-drag state and clears the sync flag. Primary faces
			/// are grounded at a target derived from mPlane. Other faces, except kGrounded ones,
			/// are released and put back on their original frame; kGrounded faces keep whatever
			/// grounding and position they have.
			/// </summary>
			public void Reset()
			{
				mbSyncedFromAsm = false;

				// Update our position back to our grounded position or our master's position
				Matrix3d ourGroundedPos = new Matrix3d(true);
				ourGroundedPos.setCoordinateSystem(mPlane);

				if (mbPrimary)
				{
					Matrix3d masterXForm = new Matrix3d(true);
					switch (mOperation)
					{
						case PrimaryOperation.kTweak:
							// Tweak target: the full primary transform applied on top of the
							// original frame.
							masterXForm = mParent.mPrimaryTransform * ourGroundedPos;
							break;
						case PrimaryOperation.kPlanarOffset:
							{
								// Planar offset: translate along the frame's z axis (the plane
								// normal) by the absolute offset, applied in world space after the
								// frame. Example: normal (0,0,1) and distance 3 move the face by
								// (0,0,3).
								Vector3d ptTree = ourGroundedPos.getAxis(2) * mParent.mPreviousAbsoluteDistance;
								masterXForm.setTranslation(ptTree);
								masterXForm = masterXForm * ourGroundedPos;

								break;
							}

						case PrimaryOperation.kCylindricalOffset:
							{
								double offsetDistance;
								offsetDistance = mParent.mPreviousAbsoluteDistance;

								// A cylinder offset moves along the frame's x axis. Concave faces
								// take the negated distance, the same sign rule
								// UpdateCylinderOffset uses.
								if (!mCfo.IsConvex)
									offsetDistance = -offsetDistance;

								Vector3d faceNormalTranslation = ourGroundedPos.getAxis(0) * offsetDistance;
								masterXForm.setTranslation(faceNormalTranslation);
								masterXForm = masterXForm * ourGroundedPos;
							}
							break;
					} // Switch

					this.VcsSetGroundedHere(true, masterXForm);
				}
				else
				{
					if (mOperation != PrimaryOperation.kGrounded)
						VcsSetGroundedHere(false, ourGroundedPos);
				}
			}	// Reset

			/// <summary>
			/// Writes a solved face back to the model. Tweak and planar offset faces send their
			/// NetTransform to UpdateOneTweak, cylindrical offsets send DeltaRadius to
			/// UpdateCylinderOffset, and any other operation returns false.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			public bool UpdateSMI()
			{
				if (mbSyncedFromAsm) // Avoid creating circular dependencies in updates from ASM etc
					return true;

				switch (mOperation)
				{
					case PrimaryOperation.kTweak:
					case PrimaryOperation.kPlanarOffset:
						{
							Matrix3d newNetTrans = NetTransform;
							FITag.TagIdType theTag = mFaceTag;

							return mParent.UpdateOneTweak(theTag, newNetTrans);
						}
					case PrimaryOperation.kCylindricalOffset:
						{
							double q = mCfo.DeltaRadius();
							FICylindricalFaceOffset refToCfo = mCfo;

							return mParent.UpdateCylinderOffset(refToCfo, q);
						}
				}
				return false; // Unhandled Operation
			}

			/// <summary>
			/// Compares the model's face position with the body position. Returns true when one
			/// times the inverse of the other is near identity.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			public bool VcsAndAsmAreInSync()
			{
				Matrix3d vcsPos = mParent.AsmGetFacePosition(mFaceTag);
				Matrix3d asmPos = mParent.VcsGetRigidBodyPosition(mVcsId);
				Matrix3d inv = vcsPos;
				inv.invert();
				Matrix3d delta = inv * asmPos;
				return (delta.isNearIdentity());
			}

			/// <summary>
			/// Moves the body onto the model's position and sets the sync flag, so UpdateSMI will
			/// not push this face back until Reset clears the flag.
			/// </summary>
			public void SyncVcsFromAsm()
			{
				Matrix3d newMat = mParent.AsmGetFacePosition(mFaceTag);
				mParent.VcsSetRigidBodyPosition(mVcsId, newMat);
				mbSyncedFromAsm = true;
			}

			Matrix3d VcsGetRigidBodyPosition()
			{
				return mParent.VcsGetRigidBodyPosition(mVcsId);
			}

			Matrix3d AsmGetFacePosition()
			{
				return mParent.AsmGetFacePosition(mFaceTag);
			}

			void VcsSetRigidBodyPosition(Matrix3d m)
			{
				mParent.VcsSetRigidBodyPosition(mVcsId, m);
			}

		} // Class FISolverFace


		#endregion classes

		#region methods
		/// <summary>
		/// Finds or creates the tweak face (accepting an existing planar offset of the tag) and
		/// marks it primary, which also adds it to mAllPrimaryFaces.
		/// </summary>
		public void AddPrimaryTweakFace(TagIdType faceID)
		{
			FISolverFace fsf = GetSolverFace(faceID, PrimaryOperation.kTweak, true, true);
			fsf.IsPrimary = true;
		}

		/// <summary>
		/// xform must box a Matrix3d, or the cast fails. Example: previous transform T1 and new T2
		/// give mIncrementalTransform = T2 × T1⁻¹, while mPrimaryTransform becomes T2.
		/// </summary>
		public void SetPrimaryTweakTransform(ValueType xform)
		{
			// Delta transform
			Matrix3d inversePrevious = mPreviousTweakTransform;
			inversePrevious.invert();
			Matrix3d dxform = (Matrix3d)xform * inversePrevious;
			mIncrementalTransform = dxform;

			// Record total transform
			mPrimaryTransform = (Matrix3d)xform;
		}

		/// <summary>
		/// Cylindrical faces get a radial offset. Every other face is treated as a planar offset,
		/// which Initialize then sets up as a plane.
		/// </summary>
		public void AddPrimaryOffsetFace(TagIdType faceID)
		{
			PrimaryOperation operation;
			if (FIBodyUtility.IsFaceCylindrical(faceID))
				operation = PrimaryOperation.kCylindricalOffset;
			else
				operation = PrimaryOperation.kPlanarOffset;

			FISolverFace fsf = GetSolverFace(faceID, operation, true, true);
			fsf.IsPrimary = true;
		}

		/// <summary>
		/// Example: a previous absolute distance of 2 and a new distance of 5 set mOffsetDistance
		/// to 3 and store 5 for the next call.
		/// </summary>
		public void SetPrimaryOffsetDistance(double distance)
		{
			mOffsetDistance = distance - mPreviousAbsoluteDistance;
			mPreviousAbsoluteDistance = distance;
		}

		public void AddPrimaryReblendFace(TagIdType faceID)
		{
		}

		public void SetPrimaryReblendRadius(double radius)
		{
			mReblendRadius = radius;
		}

		public List<TagIdType> PrimaryFaces
		{
			get { return mAllPrimaryFaces; }
		}

		public List<TagIdType> SecondaryFaces
		{
			get { return mSecondaryFaces; }
		}

		/// <summary>
		/// Returns null for an id with no face.
		/// </summary>
		public FISolverFace GetSolverFace(int vcsId)
		{
			FISolverFace fsf = null;
			if (mIdToFace.TryGetValue(vcsId, out fsf))
			{
				return fsf;
			}
			return null;
		}

		/// <summary>
		/// Lookup order: normalize the tag to its original, look for an exact match, then (if
		/// allowed) look for the tweak/planar offset counterpart, and only then create. Example:
		/// asking for kTweak on a tag that already has a kPlanarOffset face returns that offset
		/// face, so one plane gets one body.
		/// </summary>
		public FISolverFace GetSolverFace(TagIdType faceTag, PrimaryOperation op, [MarshalAs(UnmanagedType.U1)] bool bAcceptTweakForPlanarOffset, [MarshalAs(UnmanagedType.U1)] bool bCreate)
		{
			FISolverFace fsf = null;
			TagIdType origTag = null;
			bool ret = mCurrentToOriginalTag.TryGetValue(faceTag, out origTag);
			TagIdType faceTagOrig = (ret ? origTag : null);
			if (null == faceTagOrig)
			{
				faceTagOrig = faceTag;
			}

			// Incomplete key instance; its constructor creates no body and registers nothing.
			FISolverFace fsfKey = new FISolverFace(this, faceTagOrig, op);

			int id;
			if (mFaceToId.TryGetValue(fsfKey, out id))
			{
				mIdToFace.TryGetValue(id, out fsf);
				return fsf;
			}

			// We can grab a planar face in either offset or tweak state
			if (bAcceptTweakForPlanarOffset)
			{
				PrimaryOperation inverseOp;
				bool hasInverse = true;

				switch (op)
				{
					case PrimaryOperation.kTweak:
						inverseOp = PrimaryOperation.kPlanarOffset;
						break;
					case PrimaryOperation.kPlanarOffset:
						inverseOp = PrimaryOperation.kTweak;
						break;
					default:
						inverseOp = op;
						hasInverse = false;
						break;
				} // Switch

				if (hasInverse)
				{
					// Both flags are false, so the counterpart search cannot recurse again or
					// create a face.
					FISolverFace inverseFsf = GetSolverFace(faceTagOrig, inverseOp, false, false);
					if (null != inverseFsf)
					{
						return inverseFsf;
					}
				}
			}

			// At this point, no existing solver face matches the request

			if (bCreate)
			{
				// Create may throw FISolver_UnhandledFace for an unsupported face;
				// SetupProvisionalConstraints catches that to skip such faces.
				fsf = FISolverFace.Create(this, faceTagOrig, op);

				// These guards stop a duplicate key from throwing when the new body's id or an
				// equal face is already recorded.
				if (!mIdToFace.ContainsKey(fsf.VcsId))
				{
					mIdToFace.Add(fsf.VcsId, fsf);
				}

				if (!mFaceToId.ContainsKey(fsf))
				{
					mFaceToId.Add(fsf, fsf.VcsId);
				}
				return fsf;
			}

			return null;
		}

		public FISolverFace GetSolverFace(TagIdType faceTag, PrimaryOperation op)
		{
			return GetSolverFace(faceTag, op, true, true);
		}

		public void VcsSetGrounded(int vcsID, [MarshalAs(UnmanagedType.U1)] bool state)
		{
			VcsWorld.gSetRigidBodyGrounded(vcsID, state);
		}

		/// <summary>
		/// An unknown tag leaves vcsID at 0, the default TryGetValue writes to an out int, and that
		/// id is passed to the solver.
		/// </summary>
		public void VcsSetGrounded(TagIdType face, [MarshalAs(UnmanagedType.U1)] bool state)
		{
			int vcsID;
			bool ret = mTweakFaceTagToId.TryGetValue(face, out vcsID);
			VcsWorld.gSetRigidBodyGrounded(vcsID, state);
		}

		public void VcsSetGroundedHere(TagIdType face, [MarshalAs(UnmanagedType.U1)] bool state, Matrix3d xform)
		{
			int vcsID2;
			int vcsID;
			mTweakFaceTagToId.TryGetValue(face, out vcsID2);
			mTweakFaceTagToId.TryGetValue(face, out vcsID);
			VcsWorld.gSetRigidBodyGrounded(vcsID, state);
			VcsSetRigidBodyPosition(vcsID2, xform);
		}

		public DwimState ActiveDwimState
		{
			get { return mDwimState; }
			set { mDwimState = value; }
		}

		/// <summary>
		/// Creates the context for mDocument on first read. Every body and constraint call in this
		/// class goes through here, except VcsInitialize, which assigns the field directly.
		/// </summary>
		public bc_FIVcsAssySolveContext VcsWorld
		{
			get
			{
				if (!mbVcsInitialized)
				{
					mVCSWorld = new bc_FIVcsAssySolveContext(mDocument);
					mbVcsInitialized = true;
				}
				return mVCSWorld;
			}
		}

		public PreLoadConstraintsCallback OnPreLoadConstraints
		{
			get { return mPreLoadConstraintsCallback; }
			set { mPreLoadConstraintsCallback = value; }
		}

		public PostLoadConstraintsCallback OnPostLoadConstraints
		{
			get { return mPostLoadConstraintsCallback; }
			set { mPostLoadConstraintsCallback = value; }
		}

		public PreSolveCallback OnPreSolve
		{
			get { return mPreSolveCallback; }
			set { mPreSolveCallback = value; }
		}

		public PostSolveCallback OnPostSolve
		{
			get { return mPostSolveCallback; }
			set { mPostSolveCallback = value; }
		}

		/// <summary>
		/// Runs the pre-solve callback, the solve, the post-solve callback and apply, in that
		/// order. ConvertSolverErrorToFreewayStatus throws mFreewayStatus, which the outer catch
		/// swallows, so an FISolverError in any phase skips every later phase. With no post-solve
		/// callback, Apply runs only when stat reports a good solve. A callback receives
		/// bShouldApply and makes the decision itself.
		/// </summary>
		public void SolveAndApply([MarshalAs(UnmanagedType.U1)] bool forPreview, ref FreewayStatus stat)
		{
			// FreewayStatus is thrown, so it is an exception class. mFreewayStatus and stat are
			// therefore the same object, and codes added during the phases appear in the caller's
			// stat.
			mFreewayStatus = stat;
			try
			{
				// Pre-solve callback
				if (null != mPreSolveCallback)
				{
					try
					{
						mPreSolveCallback();
					}
					catch (FISolverError fe)
					{
						ConvertSolverErrorToFreewayStatus("PreSolve", fe);
					}
				}

				bool bShouldApply = false;

				// Main Solve
				try
				{
					Solve();
				}
				catch (FISolverError mainSolveError)
				{
					ConvertSolverErrorToFreewayStatus("Main Solve", mainSolveError);
				}

				// Reached only when no FISolverError escaped Solve. stat can still report failure
				// from codes it already carried.
				if (stat.IsOK())
				{
					bShouldApply = true;
				}
				else
				{
					System.Diagnostics.Debug.Print("Solve failed!!!");
				}

				// Post-solve callback
				bool shouldApply = bShouldApply;
				if (null != mPostSolveCallback)
				{
					try
					{
						// The callback's answer replaces the solve result, so it can apply a
						// failed solve or skip a good one.
						shouldApply = mPostSolveCallback(bShouldApply);
					}
					catch (FISolverError postSolveError)
					{
						ConvertSolverErrorToFreewayStatus("PostSolve", postSolveError);
					}
				}

				if (shouldApply)
				{
					try
					{
						Apply(forPreview);
					}
					catch (FISolverError applyError)
					{
						ConvertSolverErrorToFreewayStatus("Apply", applyError);
					}
				}
			}
			catch (FreewayStatus)
			{
				// The status has already been recorded
			}
			// Runs after normal completion or a swallowed FreewayStatus; any other exception
			// leaves the field set.
			mFreewayStatus = null;
		}

		/// <summary>
		/// Always throws. It logs the phase, adds the error's code to mFreewayStatus as a status
		/// code, and throws that status so SolveAndApply's outer catch ends the run. It needs a
		/// non-null mFreewayStatus, which holds only inside SolveAndApply.
		/// </summary>
		public void ConvertSolverErrorToFreewayStatus(string phase, FISolverError e)
		{
			Debug.Print("Solver error: (Phase: {0}) {1}", phase, e.ToString());

			FreewayErrorCode c = e.ErrorCode();
			mFreewayStatus.AddStatusCode((FreewayStatusCode)c);
			throw mFreewayStatus;
		}

		public FIMultiBodyModificationWithSolveRequest Parent
		{
			get { return mParent; }
		}

		public FreewayComponent ActiveComponent
		{
			get { return mActiveComponent; }
		}

		public void AddProvisionallyGroundedFace(TagIdType face)
		{
			mProvisionallyGroundedFacesPlaceholder.Add(face);
		}

		/// <summary>
		/// Decides whether a solved face moved and spreads the motion to its partners. A tweak or
		/// planar offset face counts as changed when its NetTransform is not near identity, even if
		/// bChanged came in false. Unchanged non-primary faces go to mVcsUnchangedFaces; everything
		/// else goes to mVcsChangedFaces.
		/// </summary>
		public void OnVcsFaceIsRigid(FISolverFace face, [MarshalAs(UnmanagedType.U1)]bool bChanged)
		{
			if (mFreewayStatus.IsOK())
			{
				TagIdType faceTag = face.FaceTag;
				bool primary = face.IsPrimary;

				if (!bChanged)
				{
					if ((face.Operation == PrimaryOperation.kTweak) ||
						(face.Operation == PrimaryOperation.kPlanarOffset))
					{
						Matrix3d tmpMatrix = face.NetTransform;
						bChanged = !tmpMatrix.isNearIdentity();
					}
				}

				if (!primary && !bChanged) // For offsets this means radius didn't change
				{
					mVcsUnchangedFaces.Add(face);
				}
				else
				{
					mVcsChangedFaces.Add(face);

					List<TagIdType> partners = null;
					bool hasPartners = mAllPartnersForFace.TryGetValue(faceTag, out partners);
					if (hasPartners)
					{
						Matrix3d tfm = new Matrix3d();
						foreach (TagIdType partner in partners)
						{
							if (partner == faceTag)
								continue;

							// No create: a partner without an existing face of the same operation
							// (or its tweak/planar offset counterpart) gives null.
							FISolverFace partnerFace = GetSolverFace(partner, face.Operation, true, false);
							mVcsChangedFaces.Add(partnerFace);

							// Partner can be null if face type is not allowed in Face.Operation
							if (null != partnerFace)
							{
								int partnerId = partnerFace.VcsId;

								if (VcsWorld.gIsRigidBodyGrounded(partnerId))
									continue;	// Grounded partners are not moved

								if (primary) // We are the one being directly manipulated, rather than just being dragged along
								{
									if (face.Operation == PrimaryOperation.kTweak)
									{
										// Primary tweak: partners take the same total transform
										// the user dragged.
										tfm = mPrimaryTransform;
									}
									else if (face.Operation == PrimaryOperation.kPlanarOffset)
									{
										// Primary planar offset: partners translate along this
										// face's normal by the absolute offset.
										tfm = OffsetTransform(face);
									}
									else if (face.Operation == PrimaryOperation.kCylindricalOffset)
									{
										// Partners take the new radius
										VcsUpdateWithNewRadius(face, partnerFace);
										continue;
									}
									else
									{
										continue;
									}
								}
								else
								{
									// Non-primary: partners copy this face's solved motion from
									// its original frame.
									tfm = VcsNetTransform(face);
								}

								// if the tfm is large enough, tell our face to move there
								if (tfm.isNearIdentity())
									continue;

								// Near-identity motions were skipped above, so
								// VcsUpdateFromPattern only sees real moves.
								VcsUpdateFromPattern(face, partnerFace, tfm, primary);
							}
						} // foreach partner
					} // has partners
				} // else (if !primary && !changed)
			} // mFreewayStatus isOK
		}

		private Matrix3d TweakTransform // The total move from the original place
		{
			get { return mPrimaryTransform; }
		}

		// Translation along the face normal by the current offset distance
		Matrix3d OffsetTransform(FISolverFace af)
		{
			// Builds only a translation: this face's normal scaled by the absolute offset.
			// Example: normal (0,0,1) and distance -2 give a move of (0,0,-2), with identity
			// rotation.
			Matrix3d faceFrame = new Matrix3d(true);
			faceFrame.setCoordinateSystem(af.PlaneForFace);

			Matrix3d offsetWorld = new Matrix3d(true);

			Vector3d offsetPlaneNormal = faceFrame.getAxis(2) * mPreviousAbsoluteDistance;
			offsetWorld.setTranslation(offsetPlaneNormal);

			return offsetWorld;
		}

		double OffsetDistance
		{
			get { return mPreviousAbsoluteDistance; }
		}


		// Changing Solver Context Handling
		void VcsInitialize()
		{
			// Assigns the context directly and leaves mbVcsInitialized as it is; the VcsWorld
			// getter decides by that flag alone.
			mVCSWorld = new bc_FIVcsAssySolveContext(mDocument);
		}
		// Changing Solver Context Handling
		void VcsLoadPrimaryConstraints()
		{
			// Loads in a fixed order: pre-load callback, primary relationships, relationships
			// reachable from each primary face, the same for secondary faces, then the post-load
			// callback. AddRelationship skips anything already loaded, so overlap between the
			// passes adds no duplicate constraints.
			if (null != mPreLoadConstraintsCallback)
				mPreLoadConstraintsCallback();

			// Add relationships first
			foreach(FreewayRelationship rel in mPrimaryRelationships)
			{
				AddRelationship(rel);
			}

			// Count is read on every pass, so faces made primary by a loader during this loop are
			// walked too.
			for (int i = 0; i < mAllPrimaryFaces.Count; i++)
			{
				TagIdType faceOne = mAllPrimaryFaces[i];
				int numPrimary = mAllPrimaryFaces.Count;
				List<TagIdType> nth_Path = new List<TagIdType>();
				// nth_Path receives the faces related to this one, and their relationships are
				// then loaded.
				FindRelatedRelationships_recursive(faceOne, nth_Path);

				foreach (FreewayRelationship rel in GetAllRelationshipsFor(nth_Path))
				{
					AddRelationship(rel);
				}
			}

			#region secondaries
			// Same walk for secondary faces, again reading Count on each pass.
			for (int i = 0; i < mSecondaryFaces.Count; i++)
			{
				TagIdType faceTwo = mSecondaryFaces[i];
				int numSecondary = mSecondaryFaces.Count;
				List<TagIdType> nth_Path = new List<TagIdType>();
				FindRelatedRelationships_recursive(faceTwo, nth_Path);

				foreach (FreewayRelationship rel in GetAllRelationshipsFor(nth_Path))
				{
					AddRelationship(rel);
				}
			}
			#endregion secondaries

			if (null != mPostLoadConstraintsCallback)
				mPostLoadConstraintsCallback();
		}

		// Changing Solver Context Handling
		void VcsClear()
		{
			// Empties the face and relationship bookkeeping, then clears and disposes the context
			// and drops the flag, so the next VcsWorld read builds a fresh one. Calling Clear
			// through the getter guarantees a context exists to dispose.
			mAllLoadedRelationships.Clear();
			mFaceToId.Clear();
			mIdToFace.Clear();
			mOriginalPositions.Clear();
			VcsWorld.Clear(); // Release per-instance face data
			mVCSWorld.Dispose();
			mVCSWorld = null;
			mbVcsInitialized = false;
			mPreviousTweakTransform = new Matrix3d(true);
		}

		/// <summary>
		/// Returns through relatedFaces the list of faces reached from faceTag, along with the
		/// deduplicated relationships on those faces.
		/// </summary>
		List<FreewayRelationship> FindRelatedRelationships(TagIdType faceTag, ref List<TagIdType> relatedFaces)
		{
			List<TagIdType> facesForRelationships = new List<TagIdType>();
			relatedFaces = facesForRelationships;
			FindRelatedRelationships_recursive(faceTag, facesForRelationships);

			return GetAllRelationshipsFor(relatedFaces);
		}

		/// <summary>
		/// Faces without an entry add nothing, and an empty face list gives an empty result. The
		/// dictionary serves only as a set, so a relationship on several faces appears once.
		/// </summary>
		List<FreewayRelationship> GetAllRelationshipsFor(List<TagIdType> relatedFaces)
		{
			Dictionary<FreewayRelationship, int> returnRels = new Dictionary<FreewayRelationship, int>();

			List<FreewayRelationship> rels = null;
			foreach (TagIdType faceTag in relatedFaces)
			{
				if (mRelationshipsForFaces.TryGetValue(faceTag, out rels))
				{
					foreach (FreewayRelationship r in rels)
					{
						// Add each value individually, so we don't add duplicates
						if (!returnRels.ContainsKey(r))
						{
							returnRels.Add(r, 0);
						}
					}
				}
			}

			// Convert our Dictionary key collection to a List and return it...
			List<FreewayRelationship> theRels = new List<FreewayRelationship>();
			var rit = returnRels.Keys.GetEnumerator();
			while (rit.MoveNext())
			{
				FreewayRelationship r = rit.Current;
				theRels.Add(r);
			}

			return theRels;
		}

		// Unload the secondary tangent relationships we currently know about
		void ReInitialize()
		{
			// For each tangent relationship still loaded: drop it from the loaded list, delete its
			// constraints (also removing them from the provisional list), forget the mapping, and
			// reset every solver face. Relationships that are not loaded are simply forgotten when
			// the set is cleared.
			foreach (FreewayRelationship rel in mSecondaryTangentRelationships.Keys)
			{
				if (mAllLoadedRelationships.Contains(rel))
				{
					mAllLoadedRelationships.Remove(rel);

					List<bc_FIVcsConstraint> cnstrtList = null;
					mRelationshipToConstraintsMap.TryGetValue(rel, out cnstrtList);
					foreach (bc_FIVcsConstraint anyCnstrt in cnstrtList)
					{
						mProvisionalConstraints.Remove(anyCnstrt);
						anyCnstrt.DeleteConstraint();
					}
					mRelationshipToConstraintsMap.Remove(rel);

					foreach (FISolverFace fsf in mFaceToId.Keys)
					{
						fsf.Reset();
					}
				}
			}

			mSecondaryTangentRelationships.Clear();
		}

		void SetProvisionalGrounding([MarshalAs(UnmanagedType.U1)] bool state)
		{
			foreach (FISolverFace aFISolverFace in mProvisionallyGroundedFaces)
			{
				aFISolverFace.VcsSetGrounded(state);
			}
		}

		/// <summary>
		/// For each active face, visits every neighbouring face outside the active set, once per
		/// call thanks to mAdjacentFaces. It turns that neighbour into a grounded solver face and
		/// ties it to its active neighbours. Faces the solver cannot model throw
		/// FISolver_UnhandledFace and are skipped.
		/// </summary>
		void SetupProvisionalConstraints(List<bc_FIVcsConstraint> constraintsOut)
		{
			TagIdType addTag = null;
			List<TagIdType> adjacentTagList;
			bool inActive;
			bool inAdjacent;
			FISolverFace adjSF = null;
			TagIdType ignore = null;
			bool bNotDown = false;

			mAdjacentFaces.Clear();

			var enumerator = mAllActiveFaces.Keys.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TagIdType activeTag = enumerator.Current;

				adjacentTagList = new List<TagIdType>();
				FIBodyUtility.GetFacesFromFace(activeTag, ref adjacentTagList);
				var enumeratorTag = adjacentTagList.GetEnumerator();
				while (enumeratorTag.MoveNext())
				{
					addTag = enumeratorTag.Current;
					inActive = mAllActiveFaces.TryGetValue(addTag, out bNotDown);
					inAdjacent = mAdjacentFaces.TryGetValue(addTag, out ignore);

					if (!inActive && !inAdjacent)
					{

						// Marked as visited before creation, so an unhandled face is not tried
						// again in this call.
						mAdjacentFaces.Add(addTag, addTag);
						
						try
						{
							// kGrounded has no tweak counterpart, so this finds or creates a
							// grounded face for exactly this tag.
							adjSF = GetSolverFace(addTag, PrimaryOperation.kGrounded);
						}
						catch (FISolver_UnhandledFace) // Not a modifiable face
						{
							continue;
						}

						SetupProvisionalConstraints_OneFace(adjSF, constraintsOut);
					}
				}
			}
		}

		// Ground an adjacent face and add planar constraints to the active faces next to it
		void SetupProvisionalConstraints_OneFace(FISolverFace adjSF, List<bc_FIVcsConstraint> constraintsOut)
		{
			// Grounds the neighbour. Then, for each of its neighbours that is active and already
			// has a tweak (or planar offset) face, adds DWIM constraints between the two; no face
			// is created here.
			adjSF.VcsSetGrounded(true);

			TagIdType faceTag;
			FISolverFace primaryOrGrounded;
			List<TagIdType> tangentFaces = new List<TagIdType>();
			FIBodyUtility.GetFacesFromFace(adjSF.FaceTag, ref tangentFaces);

			bool isActive,
				activeValue;
			foreach (TagIdType tangentFaceTag in tangentFaces)
			{
				faceTag = tangentFaceTag;

				isActive = mAllActiveFaces.TryGetValue(faceTag, out activeValue);
				if (!isActive)
					continue; // Only faces of our Primary/Secondary set are of interest

				primaryOrGrounded = GetSolverFace(faceTag, PrimaryOperation.kTweak, true, false);
				if (null != primaryOrGrounded)
				{
					VcsAddPlanarDwimConstraints(primaryOrGrounded.PlaneForFace, primaryOrGrounded.VcsId,
												adjSF.PlaneForFace, adjSF.VcsId, constraintsOut);
				}
			}
		}

		// Putting all Provisional constraints on or off together might be a bit extreme...
		void SetProvisionalConstraintsState([MarshalAs(UnmanagedType.U1)] bool state)
		{
			foreach (bc_FIVcsConstraint aFIVcsConstraint in mProvisionalConstraints)
			{
				aFIVcsConstraint.IsActive = state;
			}
		}

		void VcsResetFacesToOriginalPosition()
		{
			// Resets every face recorded in mFaceToId; see FISolverFace.Reset for what each
			// operation returns to.
			foreach (FISolverFace aFISolverFace in mFaceToId.Keys)
			{
				aFISolverFace.Reset();
			}
		}

		public void AddPrimaryRelationship(FreewayRelationship rel)
		{
			if (!mPrimaryRelationships.Contains(rel))
			{
				mPrimaryRelationships.Add(rel);
			}
		}

		/// <summary>
		/// Dispatch is on the exact runtime type, so a subclass of a listed relationship falls to
		/// the unknown branch; it is still marked loaded, with an empty constraint list. Each
		/// handler appends every constraint it makes to constraintsOut, which is then recorded for
		/// unloading.
		/// </summary>
		public void AddRelationship(FreewayRelationship rel)
		{
			if (!mAllLoadedRelationships.Contains(rel))
			{
				List<bc_FIVcsConstraint> constraintsOut = new List<bc_FIVcsConstraint>();

				System.Type relType = rel.GetType();

				if (typeof(FreewayCoplanarRelationship) == relType)
					AddCoplanarRelationship(rel as FreewayCoplanarRelationship, constraintsOut);
				else if (typeof(FreewayPerpendicularRelationship) == relType)
					AddPerpendicularRelationship(rel as FreewayPerpendicularRelationship, constraintsOut);
				else if (typeof(FreewayCylCylDistanceRelationship) == relType)
					AddCylCylDistanceRelationship(rel as FreewayCylCylDistanceRelationship, constraintsOut);
				else if (typeof(FreewayLinearEdgeCylDistanceRelationship) == relType)
					AddLinearEdgeCylDistanceRelationship(rel as FreewayLinearEdgeCylDistanceRelationship, constraintsOut);
				else if (typeof(FreewayLinearEdgeEdgeAngleRelationship) == relType)
					AddLinearEdgeEdgeAngleRelationship(rel as FreewayLinearEdgeEdgeAngleRelationship, constraintsOut);
				else if (typeof(FreewayLinearEdgeLengthRelationship) == relType)
					AddLinearEdgeLengthRelationship(rel as FreewayLinearEdgeLengthRelationship, constraintsOut);
				else if (typeof(FreewayParallelRelationship) == relType)
					AddParallelRelationship(rel as FreewayParallelRelationship, constraintsOut);
				else if (typeof(FreewayConcentricRelationship) == relType)
					AddConcentricRelationship(rel as FreewayConcentricRelationship, constraintsOut);
				else if (typeof(FreewayTwoLinearEdgesParallelDistanceRelationship) == relType)
					AddTwoLinearEdgesParallelDistanceRelationship(rel as FreewayTwoLinearEdgesParallelDistanceRelationship,
																constraintsOut);
				else if (typeof(FreewayCylRadiusRelationship) == relType)
					AddCylRadiusRelationship(rel as FreewayCylRadiusRelationship, constraintsOut);
				else if (typeof(FreewayCylCylHeightRelationship) == relType)
					AddCylCylHeightRelationship(rel as FreewayCylCylHeightRelationship, constraintsOut);
				else if (typeof(FreewayCylCylRadialDistanceRelationship) == relType)
					AddCylCylRadialDistanceRelationship(rel as FreewayCylCylRadialDistanceRelationship, constraintsOut);
				else
					Debug.Print("Unknown relationship type");

				mAllLoadedRelationships.Add(rel);
				// Indexer assignment, so any earlier entry for the relationship is replaced.
				mRelationshipToConstraintsMap[rel] = constraintsOut;

				mNewConstraints = true;
			}
		}

		/// <summary>
		/// Reverses AddRelationship for a loaded relationship, then resets every face to its start
		/// state. Relationships not loaded are ignored.
		/// </summary>
		public void UnloadRelationship(FreewayRelationship rel)
		{
			List<bc_FIVcsConstraint> constraintList = null;

			if (mAllLoadedRelationships.Contains(rel))
			{

				mAllLoadedRelationships.Remove(rel);

				mRelationshipToConstraintsMap.TryGetValue(rel, out constraintList);
				foreach (bc_FIVcsConstraint c in constraintList)
				{
					mProvisionalConstraints.Remove(c);
					c.DeleteConstraint();
				}

				mRelationshipToConstraintsMap.Remove(rel);

				VcsResetFacesToOriginalPosition();
			}
		}


		#region one face release
		/// <summary>
		/// Returns false when the face has no function id; otherwise the distance goes to
		/// Module1.SetParameterValue unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool UpdateOneOffset(TagIdType faceTag, double distance)
		{
			int movef_id;
			if (!mTweakFunctions.TryGetValue(faceTag, out movef_id))
			{
				return false;
			}

			Module1.SetParameterValue(mTweakSMIID, movef_id, distance);

			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool UpdateCylinderOffset(FICylindricalFaceOffset cfo, double deltaRadius)
		{
			// A delta within the default tolerance counts as success, with nothing sent.
			if (Tol.defaultTol.isZero(deltaRadius))
				return true;

			double useDelta;
			int movef_id;
			TagIdType faceTag;

			faceTag = cfo.FaceID;

			if (!mTweakFunctions.TryGetValue(faceTag, out movef_id))
			{
				return false;
			}

			// Concave faces send the negated delta: a radius growth of 0.5 becomes -0.5.
			if (cfo.IsConvex)
				useDelta = deltaRadius;
			else
				useDelta = -deltaRadius;

			Module1.SetParameterValue(mTweakSMIID, movef_id, useDelta);

			return true;

		}
		#endregion one face release

		/// <summary>
		/// Returns the first current tag for an original, and throws FISolver_FaceNotFound for an
		/// unknown original. A tracker that resolved to no tags leaves an empty list, and indexing
		/// that list throws ArgumentOutOfRangeException.
		/// </summary>
		public FITag.TagIdType GetCurrentTag(FITag.TagIdType orig)
		{
			List<FITag.TagIdType> currentTagList = null;
			bool ret = mOriginalToCurrentTags.TryGetValue(orig, out currentTagList);

			if (ret)
			{
				return currentTagList[0];
			}

			throw new FISolver_FaceNotFound(orig);
		}

		/// <summary>
		/// Throwing variant; the overload below lets the caller choose between throwing and
		/// returning null.
		/// </summary>
		public FITag.TagIdType GetOriginalTag(FITag.TagIdType curr)
		{
			bool ret;
			FITag.TagIdType original = null;
			ret = mCurrentToOriginalTag.TryGetValue(curr, out original);

			if (!ret)
				throw new FISolver_FaceNotFound(curr);

			return original;
		}

		public FITag.TagIdType GetOriginalTag(FITag.TagIdType curr, [MarshalAs(UnmanagedType.U1)] bool raiseError)
		{
			bool ret;
			FITag.TagIdType original = null;
			ret = mCurrentToOriginalTag.TryGetValue(curr, out original);
			if (ret)
				return original;

			if (raiseError)
				throw new FISolver_FaceNotFound(curr);

			return null;
		}

		/// <summary>
		/// Same lookup as GetOriginalTag(curr, false).
		/// </summary>
		public FITag.TagIdType GetOriginalTagOrNull(FITag.TagIdType curr)
		{
			bool b;
			FITag.TagIdType original = null;
			b = mCurrentToOriginalTag.TryGetValue(curr, out original);
			return b ? original : null;
		}

		#region relationships

		/// <summary>
		/// Both faces are fetched as tweak faces (accepting planar offset counterparts) and tied by
		/// a plane-plane distance equal to rel.Offset.
		/// </summary>
		private void AddCoplanarRelationship(FreewayCoplanarRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint constraint = null;

			TagIdType faceTag1 = rel.Entities[0];
			FISolverFace face1 = GetSolverFace(faceTag1, PrimaryOperation.kTweak, true, true);
			int vcsId1 = face1.VcsId;
			Plane plane1 = face1.PlaneForFace;

			TagIdType faceTag2 = rel.Entities[1];
			FISolverFace face2 = GetSolverFace(faceTag2, PrimaryOperation.kTweak, true, true);
			int vcsId2 = face2.VcsId;
			Plane plane2 = face2.PlaneForFace;

			VcsWorld.gDistPlPl_nocreate(plane1, vcsId1, plane2, vcsId2, false, rel.Offset, ref constraint);
			constraintsOut.Add(constraint);
		}

		/// <summary>
		/// Builds each cylinder axis from its face frame's origin and z axis, and constrains the
		/// two axes to be rel.Distance apart.
		/// </summary>
		private void AddCylCylDistanceRelationship(FreewayCylCylDistanceRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint constraint = null;
			List<TagIdType> edgeFaces = null;

			List<TagIdType> faces = rel.Faces;
			TagIdType faceTag1 = faces[0];
			FISolverFace face1 = GetSolverFace(faceTag1, PrimaryOperation.kTweak, true, true);
			int vcsId1 = face1.VcsId;
			Plane plane1 = face1.PlaneForFace;

			TagIdType faceTag2 = faces[1];
			FISolverFace face2 = GetSolverFace(faceTag2, PrimaryOperation.kTweak, true, true);
			int vcsId2 = face2.VcsId;
			Plane plane2 = face2.PlaneForFace;

			// Axis of the first cylinder
			Matrix3d frame1 = new Matrix3d(true);
			frame1.setCoordinateSystem(plane1);
			Point3d origin1 = new Point3d(0, 0, 0);
			origin1 = frame1 * origin1;
			Point3d axisPoint1 = new Point3d(0, 0, 1);
			axisPoint1 = frame1 * axisPoint1;
			Line3d axis1 = new Line3d(origin1, axisPoint1);

			// Axis of the second cylinder
			Matrix3d frame2 = new Matrix3d(true);
			frame2.setCoordinateSystem(plane2);
			Point3d origin2 = new Point3d(0, 0, 0);
			origin2 = frame2 * origin2;
			Point3d axisPoint2 = new Point3d(0, 0, 1);
			axisPoint2 = frame2 * axisPoint2;
			Line3d axis2 = new Line3d(origin2, axisPoint2);

			VcsWorld.gDistLnLn_nocreate(axis1, vcsId1, axis2, vcsId2, rel.Distance, origin1, origin2, true, ref constraint);
			constraintsOut.Add(constraint);

			Freeway3DADimension dimension = rel.Dimension;
			// While the dimension is being edited, face1 becomes primary when the grounded edge's
			// faces include faces[0]; otherwise face2 does.
			if (null != (object)dimension && dimension.IsBeingEdited)
			{
				TagIdType groundedEdge = dimension.GetGroundedEntity();
				edgeFaces = new List<TagIdType>(2);
				FIBodyUtility.GetFacesFromEdge(groundedEdge, ref edgeFaces);
				if (edgeFaces.Count > 0 && edgeFaces.Contains(faces[0]))
				{
					face1.IsPrimary = true;
					face2.IsPrimary = false;
				}
				else
				{
					face1.IsPrimary = false;
					face2.IsPrimary = true;
				}
			}

			if (mDwimState != DwimState.kNone)
			{
				VcsAddPlanarDwimConstraints(plane1, vcsId1, plane2, vcsId2, constraintsOut);
			}
		}

		private void AddLinearEdgeCylDistanceRelationship(FreewayLinearEdgeCylDistanceRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint edgeOnSharedConstraint = null;
			bc_FIVcsConstraint edgeOnLinearConstraint = null;
			bc_FIVcsConstraint axisOnSharedConstraint = null;
			bc_FIVcsConstraint distanceConstraint = null;
			bc_FIVcsConstraint axisOnCylConstraint = null;
			bc_FIVcsConstraint angleConstraint = null;

			List<TagIdType> linearFaces = rel.FacesOnLinearRef;
			List<TagIdType> circularFaces = rel.FacesOnCircularRef;
			// Assumes linearFaces[0] is the face shared with the circular edge; if instead
			// linearFaces[1] is shared, the two are swapped. Example: linear faces [A,B] and
			// circular faces [B,C] make B the shared face, A the linear face and C the cylinder.
			// With no shared face the method returns without adding constraints.
			TagIdType sharedFaceTag = linearFaces[0];
			TagIdType linearFaceTag = linearFaces[1];
			TagIdType cylFaceTag;

			// Find the face shared by the linear edge and the circular edge
			if (sharedFaceTag == circularFaces[0])
			{
				cylFaceTag = circularFaces[1];
			}
			else if (sharedFaceTag == circularFaces[1])
			{
				cylFaceTag = circularFaces[0];
			}
			else if (linearFaceTag == circularFaces[0])
			{
				linearFaceTag = sharedFaceTag;
				sharedFaceTag = circularFaces[0];
				cylFaceTag = circularFaces[1];
			}
			else if (linearFaceTag == circularFaces[1])
			{
				linearFaceTag = sharedFaceTag;
				sharedFaceTag = circularFaces[1];
				cylFaceTag = circularFaces[0];
			}
			else
			{
				return;
			}

			FISolverFace sharedFace = GetSolverFace(sharedFaceTag, PrimaryOperation.kTweak, true, true);
			int sharedId = sharedFace.VcsId;
			Plane sharedPlane = sharedFace.PlaneForFace;
			FISolverFace linearFace = GetSolverFace(linearFaceTag, PrimaryOperation.kTweak, true, true);
			int linearId = linearFace.VcsId;
			Plane linearPlane = linearFace.PlaneForFace;
			FISolverFace cylFace = GetSolverFace(cylFaceTag, PrimaryOperation.kTweak, true, true);
			int cylId = cylFace.VcsId;
			Plane cylPlane = cylFace.PlaneForFace;

			// Two helper bodies: an edge body tracked by VcsAddEdge, and a line body meant to sit
			// rel.Distance from the edge.
			int edgeId = VcsAddEdge(sharedId, linearId);
			Plane offsetBodyPlane = new Plane();
			int offsetLineId = VcsWorld.gCreateRigidBody(offsetBodyPlane);

			// The linear edge
			Ray3d edgeRay = sharedPlane.Intersection(linearPlane);
			Point3d edgePoint = edgeRay.pointOnLine;
			Vector3d edgeRayDirection = edgeRay.direction;
			Vector3d edgeDir = edgeRayDirection.normal();
			Line3d edgeLine = new Line3d(edgePoint, edgeDir);
			Vector3d sharedPlaneNormal = sharedPlane.normal;
			Vector3d sharedNormal = sharedPlaneNormal.normal();
			Vector3d sideDir = sharedNormal.crossProduct(edgeDir);

			// The cylinder axis
			Matrix3d cylFrame = new Matrix3d(true);
			cylFrame.setCoordinateSystem(cylPlane);
			Point3d cylOrigin = new Point3d(0, 0, 0);
			cylOrigin = cylFrame * cylOrigin;
			Point3d cylAxisPoint = new Point3d(0, 0, 1);
			cylAxisPoint = cylFrame * cylAxisPoint;
			Line3d cylAxis = new Line3d(cylOrigin, cylAxisPoint);

			// Point where the axis meets the shared face, and the line at the given distance from the edge
			Point3d axisOnShared = default(Point3d);
			cylAxis.intersectWith((PlanarEnt)sharedPlane, ref axisOnShared, Tol.defaultTol);
			Point3d closestOnEdge = edgeLine.closestPointTo(axisOnShared, Tol.defaultTol);
			// The offset line runs parallel to the edge, rel.Distance from it, toward the point
			// where the cylinder axis meets the shared face.
			Vector3d towardsAxis = axisOnShared - closestOnEdge;
			towardsAxis.normalize();
			Vector3d offsetVector = towardsAxis * rel.Distance;
			Point3d offsetPoint = closestOnEdge + offsetVector;
			Point3d offsetPoint2 = offsetPoint + edgeDir;
			Line3d offsetLine = new Line3d(offsetPoint, offsetPoint2);

			Matrix3d bodyFrame = new Matrix3d(true);
			bodyFrame.setCoordinateSystem(edgePoint, edgeDir, sideDir, sharedNormal);
			VcsSetRigidBodyPosition(edgeId, bodyFrame);
			bodyFrame.setCoordinateSystem(offsetPoint, edgeDir, sideDir, sharedNormal);
			VcsSetRigidBodyPosition(offsetLineId, bodyFrame);

			Point3d sharedPlanePoint = sharedPlane.pointOnPlane;
			// These constraints keep the edge on both of its faces, keep the offset line on the
			// shared face and rel.Distance from the edge, and keep that line on the cylinder axis,
			// so the distance drives the axis.
			VcsWorld.gDistLnPl_nocreate(edgeLine, edgeId, sharedPlane, sharedId, 0, false, edgePoint, sharedPlanePoint, ref edgeOnSharedConstraint);
			constraintsOut.Add(edgeOnSharedConstraint);
			Point3d linearPlanePoint = linearPlane.pointOnPlane;
			VcsWorld.gDistLnPl_nocreate(edgeLine, edgeId, linearPlane, linearId, 0, false, edgePoint, linearPlanePoint, ref edgeOnLinearConstraint);
			constraintsOut.Add(edgeOnLinearConstraint);
			VcsWorld.gDistLnPl_nocreate(offsetLine, offsetLineId, sharedPlane, sharedId, 0, false, offsetPoint, offsetPoint, ref axisOnSharedConstraint);
			constraintsOut.Add(axisOnSharedConstraint);
			VcsWorld.gDistLnLn_nocreate(offsetLine, offsetLineId, edgeLine, edgeId, rel.Distance, offsetPoint, edgePoint, true, ref distanceConstraint);
			constraintsOut.Add(distanceConstraint);
			VcsWorld.gDistLnLn_nocreate(offsetLine, offsetLineId, cylAxis, cylId, 0, offsetPoint, cylOrigin, false, ref axisOnCylConstraint);
			constraintsOut.Add(axisOnCylConstraint);

			Vector3d sharedNormalForAngle = sharedPlane.normal;
			Vector3d sharedUnitNormal = sharedNormalForAngle.normal();
			Vector3d cylPlaneNormal = cylPlane.normal;
			Vector3d cylUnitNormal = cylPlaneNormal.normal();
			double angle;
			// Keeps the present orientation: normals more than 90 degrees apart are held opposite
			// (π), otherwise aligned (0). Example: 170 degrees gives π, 10 degrees gives 0.
			if (sharedUnitNormal.angleTo(cylUnitNormal) > Math.PI / 2)
				angle = Math.PI;
			else
				angle = 0;
			VcsWorld.gAnglePlPl_nocreate(sharedPlane, sharedId, cylPlane, cylId, sharedPlane, sharedId, edgeDir, VectorSense.kDirected, angle, ref angleConstraint);
			constraintsOut.Add(angleConstraint);

			Freeway3DADimension dimension = rel.Dimension;
			// While editing, a fixed mark lying on the edge makes the linear face primary and the
			// cylinder secondary; otherwise the roles swap.
			if (null != (object)dimension && dimension.IsBeingEdited)
			{
				Point3d fixedPosition = dimension.MarkFixedPosition;
				Point3d fixedOnEdge = edgeLine.closestPointTo(fixedPosition, Tol.defaultTol);
				if (Tol.defaultTol.isEqual(fixedPosition.distanceTo(fixedOnEdge), 0))
				{
					linearFace.IsPrimary = true;
					cylFace.IsPrimary = false;
					linearFace.IsSecondary = false;
					cylFace.IsSecondary = true;
				}
				else
				{
					linearFace.IsPrimary = false;
					cylFace.IsPrimary = true;
					linearFace.IsSecondary = true;
					cylFace.IsSecondary = false;
				}
			}

			if (mDwimState != DwimState.kNone)
			{
				VcsAddPlanarDwimConstraints(sharedPlane, sharedId, linearPlane, linearId, constraintsOut);
			}
		}

		private void AddLinearEdgeEdgeAngleRelationship(FreewayLinearEdgeEdgeAngleRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint line1OnFace1Constraint = null;
			bc_FIVcsConstraint line1OnFace2Constraint = null;
			bc_FIVcsConstraint line2OnFace1Constraint = null;
			bc_FIVcsConstraint line2OnFace2Constraint = null;
			bc_FIVcsConstraint angleConstraint = null;

			TagIdType edge1 = rel.Entities[0];
			TagIdType edge2 = rel.Entities[1];
			List<TagIdType> edge1Faces = new List<TagIdType>(2);
			FIBodyUtility.GetFacesFromEdge(edge1, ref edge1Faces);
			List<TagIdType> edge2Faces = new List<TagIdType>(2);
			FIBodyUtility.GetFacesFromEdge(edge2, ref edge2Faces);

			// Looks for a face common to both edges and moves it into sharedFaceTag. When there is
			// none, edge 2 keeps both its faces as otherFaceTag2 and extraFaceTag, and four
			// different faces are used.
			TagIdType sharedFaceTag = edge1Faces[0];
			TagIdType otherFaceTag1 = edge1Faces[1];
			TagIdType otherFaceTag2;
			TagIdType extraFaceTag = null;

			// Find the face shared by both edges, if any
			if (sharedFaceTag == edge2Faces[0])
			{
				otherFaceTag2 = edge2Faces[1];
			}
			else if (sharedFaceTag == edge2Faces[1])
			{
				otherFaceTag2 = edge2Faces[0];
			}
			else if (otherFaceTag1 == edge2Faces[0])
			{
				otherFaceTag1 = sharedFaceTag;
				sharedFaceTag = edge2Faces[0];
				otherFaceTag2 = edge2Faces[1];
			}
			else if (otherFaceTag1 == edge2Faces[1])
			{
				otherFaceTag1 = sharedFaceTag;
				sharedFaceTag = edge2Faces[1];
				otherFaceTag2 = edge2Faces[0];
			}
			else
			{
				otherFaceTag2 = edge2Faces[0];
				extraFaceTag = edge2Faces[1];
			}

			FISolverFace face1A = GetSolverFace(sharedFaceTag, PrimaryOperation.kTweak, true, true);
			int id1A = face1A.VcsId;
			Plane plane1A = face1A.PlaneForFace;
			FISolverFace face1B = GetSolverFace(otherFaceTag1, PrimaryOperation.kTweak, true, true);
			int id1B = face1B.VcsId;
			Plane plane1B = face1B.PlaneForFace;

			// With a shared face, edge 2 is formed by that face and otherFaceTag2; otherwise it is
			// formed by its own two faces.
			TagIdType faceTag2A;
			if (null == extraFaceTag)
				faceTag2A = sharedFaceTag;
			else
				faceTag2A = otherFaceTag2;
			FISolverFace face2A = GetSolverFace(faceTag2A, PrimaryOperation.kTweak);
			int id2A = face2A.VcsId;
			Plane plane2A = face2A.PlaneForFace;

			TagIdType faceTag2B;
			if (null == extraFaceTag)
				faceTag2B = otherFaceTag2;
			else
				faceTag2B = extraFaceTag;
			FISolverFace face2B = GetSolverFace(faceTag2B, PrimaryOperation.kTweak);
			int id2B = face2B.VcsId;
			Plane plane2B = face2B.PlaneForFace;

			// Both edge bodies are tracked by VcsAddEdge and are placed right away, with x along
			// the edge and z along plane1A's or plane2B's normal.
			int edgeId1 = VcsAddEdge(id1A, id1B);
			int edgeId2 = VcsAddEdge(id2A, id2B);

			Ray3d ray1 = plane1A.Intersection(plane1B);
			Line3d line1 = new Line3d(ray1.pointOnLine, ray1.direction);
			Ray3d ray2 = plane2B.Intersection(plane2A);
			Line3d line2 = new Line3d(ray2.pointOnLine, ray2.direction);

			Matrix3d edgeFrame = new Matrix3d(true);
			Vector3d line1Direction = line1.direction;
			Vector3d line1Dir = line1Direction.normal();
			Vector3d plane1ANormal = plane1A.normal;
			Vector3d plane1AUnitNormal = plane1ANormal.normal();
			Vector3d line1Side = plane1AUnitNormal.crossProduct(line1Dir);
			edgeFrame.setCoordinateSystem(line1.pointOnLine, line1Dir, line1Side, plane1AUnitNormal);
			VcsSetRigidBodyPosition(edgeId1, edgeFrame);

			Vector3d line2Direction = line2.direction;
			Vector3d line2Dir = line2Direction.normal();
			Vector3d plane2BNormal = plane2B.normal;
			Vector3d plane2BUnitNormal = plane2BNormal.normal();
			Vector3d line2Side = plane2BUnitNormal.crossProduct(line2Dir);
			edgeFrame.setCoordinateSystem(line2.pointOnLine, line2Dir, line2Side, plane2BUnitNormal);
			VcsSetRigidBodyPosition(edgeId2, edgeFrame);

			Point3d vertex = default(Point3d);
			// vertex is where the two edge lines meet; it anchors all four on-face constraints and
			// the angle.
			line1.intersectWith((LinearEnt3d)line2, ref vertex, Tol.defaultTol);

			VcsWorld.gDistLnPl_nocreate(line1, edgeId1, plane1A, id1A, 0, true, vertex, vertex, ref line1OnFace1Constraint);
			constraintsOut.Add(line1OnFace1Constraint);
			VcsWorld.gDistLnPl_nocreate(line1, edgeId1, plane1B, id1B, 0, true, vertex, vertex, ref line1OnFace2Constraint);
			constraintsOut.Add(line1OnFace2Constraint);
			VcsWorld.gDistLnPl_nocreate(line2, edgeId2, plane2A, id2A, 0, true, vertex, vertex, ref line2OnFace1Constraint);
			constraintsOut.Add(line2OnFace1Constraint);
			VcsWorld.gDistLnPl_nocreate(line2, edgeId2, plane2B, id2B, 0, true, vertex, vertex, ref line2OnFace2Constraint);
			constraintsOut.Add(line2OnFace2Constraint);

			// Choose the reference normal for the angle
			Vector3d lineCross = line1.direction.crossProduct(line2.direction);
			Vector3d refNormal = plane1A.normal.normal();
			int refId = id1A;
			// With four faces, the reference normal is the first face normal colinear with the
			// cross product of the edge directions, checked in the order 1A, 1B, 2A, falling back
			// to 2B. With a shared face it stays plane1A's normal.
			if (null != extraFaceTag)
			{
				if (lineCross.isColinearTo(plane1A.normal.normal(), Tol.defaultTol))
				{
					refNormal = plane1A.normal.normal();
					refId = id1A;
				}
				else if (lineCross.isColinearTo(plane1B.normal.normal(), Tol.defaultTol))
				{
					refNormal = plane1B.normal.normal();
					refId = id1B;
				}
				else if (lineCross.isColinearTo(plane2A.normal.normal(), Tol.defaultTol))
				{
					refNormal = plane2A.normal.normal();
					refId = id2A;
				}
				else
				{
					refNormal = plane2B.normal.normal();
					refId = id2B;
				}
			}

			// Use the dimension text position to tell which side of the angle is measured
			Point3d textPosition = default(Point3d);
			Freeway3DATwoLineAngularDim angularDim = rel.Dimension as Freeway3DATwoLineAngularDim;
			if (null != (object)angularDim)
			{
				textPosition = angularDim.TextPositionBeforeEditing;
			}
			Line3d textLine = new Line3d(vertex, textPosition);
			// Tests on which side of each edge the dimension text lies, relative to the reference
			// normal.
			bool firstSide = line1.direction.crossProduct(textLine.direction).isCodirectionalTo(refNormal, Tol.defaultTol);
			bool secondSide = textLine.direction.crossProduct(line2.direction).isCodirectionalTo(refNormal, Tol.defaultTol);

			Vector3d refUnitNormal = refNormal.normal();
			Vector3d crossUnit = lineCross.normal();
			// Line order decides which angle is measured. line1 goes first exactly when "cross
			// product along the reference normal" and "text on the same side of both lines" are
			// both true or both false; otherwise line2 goes first.
			if (crossUnit.isCodirectionalTo(refUnitNormal, Tol.defaultTol))
			{
				if (secondSide == firstSide)
					VcsWorld.gAngleLnLn_nocreate(line1, edgeId1, line2, edgeId2, refNormal, refId, rel.Angle, true, vertex, vertex, ref angleConstraint);
				else
					VcsWorld.gAngleLnLn_nocreate(line2, edgeId2, line1, edgeId1, refNormal, refId, rel.Angle, true, vertex, vertex, ref angleConstraint);
			}
			else if (secondSide == firstSide)
			{
				VcsWorld.gAngleLnLn_nocreate(line2, edgeId2, line1, edgeId1, refNormal, refId, rel.Angle, true, vertex, vertex, ref angleConstraint);
			}
			else
			{
				VcsWorld.gAngleLnLn_nocreate(line1, edgeId1, line2, edgeId2, refNormal, refId, rel.Angle, true, vertex, vertex, ref angleConstraint);
			}
			constraintsOut.Add(angleConstraint);

			Freeway3DADimension dimension = rel.Dimension;
			if (null != (object)dimension && dimension.IsBeingEdited)
			{
				Point3d fixedPosition = dimension.MarkFixedPosition;
				Point3d corner = default(Point3d);
				line1.intersectWith((LinearEnt3d)line2, ref corner, Tol.defaultTol);
				Line3d fixedLine = new Line3d(fixedPosition, corner);
				double angleToLine1 = fixedLine.direction.angleTo(line1.direction);
				double angleToLine2 = fixedLine.direction.angleTo(line2.direction);
				// An angle of π means the line from the mark runs the other way along an edge, so
				// it counts as 0.
				if (Tol.defaultTol.isEqual(angleToLine1, Math.PI))
					angleToLine1 = 0;
				if (Tol.defaultTol.isEqual(angleToLine2, Math.PI))
					angleToLine2 = 0;

				// The edge nearer in direction to the line from the fixed mark to the corner has
				// its second face made primary, and the other edge's second face made secondary.
				if (angleToLine1 < angleToLine2)
				{
					face1B.IsPrimary = true;
					face2B.IsPrimary = false;
					face1B.IsSecondary = false;
					face2B.IsSecondary = true;
				}
				else
				{
					face1B.IsPrimary = false;
					face2B.IsPrimary = true;
					face1B.IsSecondary = true;
					face2B.IsSecondary = false;
				}
			}

			if (mDwimState != DwimState.kNone)
			{
				VcsAddPlanarDwimConstraints(plane1A, id1A, plane1B, id1B, constraintsOut);
				VcsAddPlanarDwimConstraints(plane2A, id2A, plane2B, id2B, constraintsOut);
			}
		}

		/// <summary>
		/// faces[0] and faces[1] form the edge; faces[2] and faces[3] are its end faces. A point
		/// rel.Length along the edge from the start is tied to the first end face, so the solver
		/// moves an end face to realise the length.
		/// </summary>
		private void AddLinearEdgeLengthRelationship(FreewayLinearEdgeLengthRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint edgeOnFace1Constraint = null;
			bc_FIVcsConstraint edgeOnFace2Constraint = null;
			bc_FIVcsConstraint endOnFace1Constraint = null;
			bc_FIVcsConstraint startOnFace2Constraint = null;

			List<TagIdType> faces = rel.Faces;
			FISolverFace face1 = GetSolverFace(faces[0], PrimaryOperation.kTweak, true, true);
			int id1 = face1.VcsId;
			Plane plane1 = face1.PlaneForFace;
			FISolverFace face2 = GetSolverFace(faces[1], PrimaryOperation.kTweak, true, true);
			int id2 = face2.VcsId;
			Plane plane2 = face2.PlaneForFace;
			FISolverFace endFace1 = GetSolverFace(faces[2], PrimaryOperation.kTweak);
			int endId1 = endFace1.VcsId;
			Plane endPlane1 = endFace1.PlaneForFace;
			FISolverFace endFace2 = GetSolverFace(faces[3], PrimaryOperation.kTweak);
			int endId2 = endFace2.VcsId;
			Plane endPlane2 = endFace2.PlaneForFace;

			int edgeId = VcsAddEdge(id1, id2);

			Ray3d edgeRay = plane1.Intersection(plane2);
			Line3d edgeLine = new Line3d(edgeRay.pointOnLine, edgeRay.direction);
			Point3d startPoint = default(Point3d);
			edgeLine.intersectWith((PlanarEnt)endPlane2, ref startPoint, Tol.defaultTol);
			Point3d endPoint = default(Point3d);
			edgeLine.intersectWith((PlanarEnt)endPlane1, ref endPoint, Tol.defaultTol);

			Vector3d edgeVector = endPoint - startPoint;
			Vector3d edgeDir = edgeVector.normal();
			double edgeLength = edgeVector.length();
			Vector3d halfEdge = edgeDir * (edgeLength * 0.5);
			Point3d midPoint = startPoint + halfEdge;
			// Example: start (0,0,0), end (8,0,0) and rel.Length 10 give edgeDir (1,0,0), midPoint
			// (4,0,0) and lengthPoint (10,0,0), so the constraints need the end faces 10 apart
			// instead of 8.
			Point3d lengthPoint = edgeDir * rel.Length + startPoint;
			Line3d lengthLine = new Line3d(lengthPoint, startPoint);

			Vector3d side1 = plane1.normal.crossProduct(lengthLine.direction);
			Point3d side1Point = startPoint + side1;
			Vector3d side2 = lengthLine.direction.crossProduct(plane2.normal);
			Point3d side2Point = startPoint + side2;

			Matrix3d edgeFrame = new Matrix3d(true);
			Vector3d zAxis = plane1.normal.normal();
			Vector3d yAxis = -side1.normal();
			Vector3d xAxis = edgeVector.normal();
			edgeFrame.setCoordinateSystem(startPoint, xAxis, yAxis, zAxis);
			VcsSetRigidBodyPosition(edgeId, edgeFrame);

			VcsWorld.gDistLnPl_nocreate(lengthLine, edgeId, plane1, id1, 0, false, midPoint, side1Point, ref edgeOnFace1Constraint);
			constraintsOut.Add(edgeOnFace1Constraint);
			VcsWorld.gDistLnPl_nocreate(lengthLine, edgeId, plane2, id2, 0, false, midPoint, side2Point, ref edgeOnFace2Constraint);
			constraintsOut.Add(edgeOnFace2Constraint);
			VcsWorld.gDistPtPl_nocreate(lengthPoint, edgeId, endPlane1, endId1, 0, endPoint, ref endOnFace1Constraint);
			constraintsOut.Add(endOnFace1Constraint);
			VcsWorld.gDistPtPl_nocreate(startPoint, edgeId, endPlane2, endId2, 0, startPoint, ref startOnFace2Constraint);
			constraintsOut.Add(startOnFace2Constraint);

			Freeway3DADimension dimension = rel.Dimension;
			if (null != (object)dimension && dimension.IsBeingEdited)
			{
				// If the grounded entity is faces[2], endFace2 becomes primary; otherwise endFace1
				// does.
				if (dimension.GetGroundedEntity().Equals(faces[2]))
				{
					endFace1.IsPrimary = false;
					endFace2.IsPrimary = true;
					endFace1.IsSecondary = true;
					endFace2.IsSecondary = false;
				}
				else
				{
					endFace1.IsPrimary = true;
					endFace2.IsPrimary = false;
					endFace1.IsSecondary = false;
					endFace2.IsSecondary = true;
				}
			}

			if (mDwimState != DwimState.kNone)
			{
				// All six pairs among the four faces get DWIM constraints.
				VcsAddPlanarDwimConstraints(plane1, id1, plane2, id2, constraintsOut);
				VcsAddPlanarDwimConstraints(plane1, id1, endPlane1, endId1, constraintsOut);
				VcsAddPlanarDwimConstraints(plane1, id1, endPlane2, endId2, constraintsOut);
				VcsAddPlanarDwimConstraints(plane2, id2, endPlane1, endId1, constraintsOut);
				VcsAddPlanarDwimConstraints(plane2, id2, endPlane2, endId2, constraintsOut);
				VcsAddPlanarDwimConstraints(endPlane1, endId1, endPlane2, endId2, constraintsOut);
			}
		}

		/// <summary>
		/// Holds the two planes parallel with the sense they have now: normals less than 90 degrees
		/// apart stay codirectional, otherwise opposite.
		/// </summary>
		private void AddParallelRelationship(FreewayParallelRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint constraint = null;
			VectorSense sense;

			TagIdType faceTag1 = rel.Entities[0];
			TagIdType faceTag2 = rel.Entities[1];
			FISolverFace face1 = GetSolverFace(faceTag1, PrimaryOperation.kTweak, true, true);
			int id1 = face1.VcsId;
			Plane plane1 = face1.PlaneForFace;
			FISolverFace face2 = GetSolverFace(faceTag2, PrimaryOperation.kTweak, true, true);
			int id2 = face2.VcsId;
			Plane plane2 = face2.PlaneForFace;

			if (plane1.normal.angleTo(plane2.normal) < Math.PI / 2)
				sense = VectorSense.kCodirectional;
			else
				sense = VectorSense.kOpposite;

			VcsWorld.gAnglePlPl_nocreate(plane1, id1, plane2, id2, plane1, id1, plane1.normal, sense, 0, ref constraint);
			constraintsOut.Add(constraint);
		}

		/// <summary>
		/// Two blends throw FISolverError; one blend uses the blend-center construction; with no
		/// blend the axes are tied directly.
		/// </summary>
		private void AddConcentricRelationship(FreewayConcentricRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			TagIdType faceTag1 = rel.Entities[0];
			TagIdType faceTag2 = rel.Entities[1];
			bool firstIsBlend = FIBodyUtility.IsReblendFilletFace(faceTag1);
			bool secondIsBlend = FIBodyUtility.IsReblendFilletFace(faceTag2);

			if (firstIsBlend && secondIsBlend)
				throw new FISolverError("Internal error: Cannot make two blend faces concentric (yet)");

			if (firstIsBlend || secondIsBlend)
				AddConcentricRelationship_oneblend(rel, constraintsOut);
			else
				AddConcentricRelationship_noblends(rel, constraintsOut);
		}

		private void AddConcentricRelationship_noblends(FreewayConcentricRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint angleConstraint = null;
			bc_FIVcsConstraint distanceConstraint = null;

			TagIdType faceTag1 = rel.Entities[0];
			TagIdType faceTag2 = rel.Entities[1];
			FISolverFace face1 = GetSolverFace(faceTag1, PrimaryOperation.kTweak, true, true);
			int id1 = face1.VcsId;
			Plane plane1 = face1.PlaneForFace;
			FISolverFace face2 = GetSolverFace(faceTag2, PrimaryOperation.kTweak, true, true);
			int id2 = face2.VcsId;
			Plane plane2 = face2.PlaneForFace;

			Vector3d refDirection = default(Vector3d);
			// Angle reference: plane1's U direction when the planes are parallel, otherwise their
			// intersection line.
			if (plane1.isParallelTo((PlanarEnt)plane2, Tol.defaultTol))
				refDirection = plane1.directionU;
			else
				refDirection = plane1.Intersection(plane2).direction;

			Point3d origin = new Point3d(0, 0, 0);
			// Each axis is the line through a plane point along that plane's normal. The
			// undirected zero angle and zero axis distance make the two axes coincide.
			Line3d axis1 = new Line3d(plane1.pointOnPlane, plane1.normal);
			Line3d axis2 = new Line3d(plane2.pointOnPlane, plane2.normal);

			VcsWorld.gAnglePlPl_nocreate(plane1, id1, plane2, id2, plane1, id1, refDirection, VectorSense.kUndirected, 0, ref angleConstraint);
			constraintsOut.Add(angleConstraint);
			VcsWorld.gDistLnLn_nocreate(axis1, id1, axis2, id2, 0, origin, origin, true, ref distanceConstraint);
			constraintsOut.Add(distanceConstraint);
		}

		private void AddConcentricRelationship_oneblend(FreewayConcentricRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint constraint = null;
			List<TagIdType> tangentFaces = null;

			TagIdType faceTag1 = rel.Entities[0];
			TagIdType faceTag2 = rel.Entities[1];
			TagIdType blendFaceTag;
			TagIdType otherFaceTag;
			if (FIBodyUtility.IsReblendFilletFace(faceTag1))
			{
				blendFaceTag = faceTag1;
				otherFaceTag = faceTag2;
			}
			else
			{
				blendFaceTag = faceTag2;
				otherFaceTag = faceTag1;
			}

			FISolverFace otherFace = GetSolverFace(otherFaceTag, PrimaryOperation.kTweak, true, true);
			int otherId = otherFace.VcsId;
			Plane otherPlane = otherFace.PlaneForFace;

			// The blend must sit between exactly two planar faces
			tangentFaces = new List<TagIdType>(2);
			FIBodyUtility.GetTangentFaces(blendFaceTag, ref tangentFaces, false);
			List<TagIdType> planarFaces = new List<TagIdType>(2);
			foreach (TagIdType tangentFace in tangentFaces)
			{
				if (FIBodyUtility.IsFacePlanar(tangentFace))
					planarFaces.Add(tangentFace);
			}
			if (planarFaces.Count != 2)
				throw new FISolver_UnhandledFace(blendFaceTag);

			FISolverFace planarFace1 = GetSolverFace(planarFaces[0], PrimaryOperation.kTweak, true, true);
			int planarId1 = planarFace1.VcsId;
			Plane planarPlane1 = planarFace1.PlaneForFace;
			FISolverFace planarFace2 = GetSolverFace(planarFaces[1], PrimaryOperation.kTweak, true, true);
			int planarId2 = planarFace2.VcsId;
			Plane planarPlane2 = planarFace2.PlaneForFace;

			int convexity = FIBodyUtility.GetReblendFaceConvexity(blendFaceTag);
			if (0 == convexity)
				throw new FISolver_UnhandledFace(blendFaceTag);
			double radius = FIBodyUtility.GetReblendFilletFaceRadius(blendFaceTag);

			// Planes through the blend center, parallel to the tangent faces
			Vector3d normal1 = planarPlane1.normal;
			normal1.normalize();
			Vector3d normal2 = planarPlane2.normal;
			normal2.normalize();
			// Each center plane is its tangent face plane shifted by radius × convexity against
			// the normal. Example: radius 2, convexity 1 and normal (0,0,1) through (0,0,5) give a
			// center plane through (0,0,3).
			double sign = convexity;
			Vector3d shift1 = normal1 * radius * sign * -1.0;
			Point3d centerPoint1 = planarPlane1.pointOnPlane + shift1;
			Vector3d shift2 = normal2 * radius * sign * -1.0;
			Point3d centerPoint2 = planarPlane2.pointOnPlane + shift2;
			Plane centerPlane1 = new Plane(centerPoint1, planarPlane1.normal);
			Plane centerPlane2 = new Plane(centerPoint2, planarPlane2.normal);

			Line3d otherAxis = new Line3d(otherPlane.pointOnPlane, otherPlane.normal);
			Point3d otherPoint = otherPlane.pointOnPlane;

			// Putting the other face's axis in both center planes places it on their intersection,
			// the blend's center line.
			VcsWorld.gDistLnPl_nocreate(otherAxis, otherId, centerPlane1, planarId1, 0, false, otherPoint, otherPoint, ref constraint);
			constraintsOut.Add(constraint);
			VcsWorld.gDistLnPl_nocreate(otherAxis, otherId, centerPlane2, planarId2, 0, false, otherPoint, otherPoint, ref constraint);
			constraintsOut.Add(constraint);
		}

		/// <summary>
		/// Uses the same face matching as the angle relationship, but creates the two edge bodies
		/// directly rather than through VcsAddEdge, so VcsUpdateEdgePositions does not move them.
		/// Each edge line is kept on its two faces, and the lines are held rel.Distance apart.
		/// </summary>
		private void AddTwoLinearEdgesParallelDistanceRelationship(FreewayTwoLinearEdgesParallelDistanceRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint line1OnFace1Constraint = null;
			bc_FIVcsConstraint line1OnFace2Constraint = null;
			bc_FIVcsConstraint line2OnFace1Constraint = null;
			bc_FIVcsConstraint line2OnFace2Constraint = null;
			bc_FIVcsConstraint distanceConstraint = null;

			TagIdType edge1 = rel.Entities[0];
			TagIdType edge2 = rel.Entities[1];
			List<TagIdType> edge1Faces = new List<TagIdType>(2);
			FIBodyUtility.GetFacesFromEdge(edge1, ref edge1Faces);
			List<TagIdType> edge2Faces = new List<TagIdType>(2);
			FIBodyUtility.GetFacesFromEdge(edge2, ref edge2Faces);

			TagIdType sharedFaceTag = edge1Faces[0];
			TagIdType otherFaceTag1 = edge1Faces[1];
			TagIdType otherFaceTag2;
			TagIdType extraFaceTag = null;

			// Find the face shared by both edges, if any
			if (sharedFaceTag == edge2Faces[0])
			{
				otherFaceTag2 = edge2Faces[1];
			}
			else if (sharedFaceTag == edge2Faces[1])
			{
				otherFaceTag2 = edge2Faces[0];
			}
			else if (otherFaceTag1 == edge2Faces[0])
			{
				otherFaceTag1 = sharedFaceTag;
				sharedFaceTag = edge2Faces[0];
				otherFaceTag2 = edge2Faces[1];
			}
			else if (otherFaceTag1 == edge2Faces[1])
			{
				otherFaceTag1 = sharedFaceTag;
				sharedFaceTag = edge2Faces[1];
				otherFaceTag2 = edge2Faces[0];
			}
			else
			{
				otherFaceTag2 = edge2Faces[0];
				extraFaceTag = edge2Faces[1];
			}

			FISolverFace face1A = GetSolverFace(sharedFaceTag, PrimaryOperation.kTweak, true, true);
			int id1A = face1A.VcsId;
			Plane plane1A = face1A.PlaneForFace;
			FISolverFace face1B = GetSolverFace(otherFaceTag1, PrimaryOperation.kTweak);
			int id1B = face1B.VcsId;
			Plane plane1B = face1B.PlaneForFace;

			bool sharesFace = null == extraFaceTag;
			TagIdType faceTag2A;
			if (sharesFace)
				faceTag2A = sharedFaceTag;
			else
				faceTag2A = otherFaceTag2;
			FISolverFace face2A = GetSolverFace(faceTag2A, PrimaryOperation.kTweak);
			int id2A = face2A.VcsId;
			Plane plane2A = face2A.PlaneForFace;

			TagIdType faceTag2B;
			if (sharesFace)
				faceTag2B = otherFaceTag2;
			else
				faceTag2B = extraFaceTag;
			FISolverFace face2B = GetSolverFace(faceTag2B, PrimaryOperation.kTweak);
			int id2B = face2B.VcsId;
			Plane plane2B = face2B.PlaneForFace;

			Plane edgeBodyPlane1 = new Plane();
			int edgeId1 = VcsWorld.gCreateRigidBody(edgeBodyPlane1);
			Plane edgeBodyPlane2 = new Plane();
			int edgeId2 = VcsWorld.gCreateRigidBody(edgeBodyPlane2);

			Ray3d ray1 = plane1A.Intersection(plane1B);
			Point3d line1Point = ray1.pointOnLine;
			Line3d line1 = new Line3d(line1Point, ray1.direction);
			Ray3d ray2 = plane2B.Intersection(plane2A);
			Point3d line2Point = ray2.pointOnLine;
			Line3d line2 = new Line3d(line2Point, ray2.direction);

			Matrix3d edgeFrame = new Matrix3d(true);
			Vector3d side1 = plane1A.normal.crossProduct(line1.direction);
			Vector3d zAxis1 = plane1A.normal.normal();
			Vector3d yAxis1 = side1.normal();
			Vector3d xAxis1 = line1.direction.normal();
			edgeFrame.setCoordinateSystem(line1.pointOnLine, xAxis1, yAxis1, zAxis1);
			VcsSetRigidBodyPosition(edgeId1, edgeFrame);

			Vector3d side2 = plane2B.normal.crossProduct(line2.direction);
			Vector3d zAxis2 = plane2B.normal.normal();
			Vector3d yAxis2 = side2.normal();
			Vector3d xAxis2 = line2.direction.normal();
			edgeFrame.setCoordinateSystem(line2.pointOnLine, xAxis2, yAxis2, zAxis2);
			VcsSetRigidBodyPosition(edgeId2, edgeFrame);

			Point3d origin = new Point3d(0, 0, 0);
			VcsWorld.gDistLnPl_nocreate(line1, edgeId1, plane1A, id1A, 0, false, origin, origin, ref line1OnFace1Constraint);
			constraintsOut.Add(line1OnFace1Constraint);
			VcsWorld.gDistLnPl_nocreate(line1, edgeId1, plane1B, id1B, 0, false, origin, origin, ref line1OnFace2Constraint);
			constraintsOut.Add(line1OnFace2Constraint);
			VcsWorld.gDistLnPl_nocreate(line2, edgeId2, plane2A, id2A, 0, false, origin, origin, ref line2OnFace1Constraint);
			constraintsOut.Add(line2OnFace1Constraint);
			VcsWorld.gDistLnPl_nocreate(line2, edgeId2, plane2B, id2B, 0, false, origin, origin, ref line2OnFace2Constraint);
			constraintsOut.Add(line2OnFace2Constraint);
			VcsWorld.gDistLnLn_nocreate(line1, edgeId1, line2, edgeId2, rel.Distance, origin, origin, true, ref distanceConstraint);
			constraintsOut.Add(distanceConstraint);

			Freeway3DADimension dimension = rel.Dimension;
			if (null != (object)dimension && dimension.IsBeingEdited)
			{
				FISolverFace firstFace = face1B;
				FISolverFace secondFace = face2B;
				// With four faces and coplanar 1B and 2B, the roles go to 1A and 2A instead.
				if (!sharesFace && plane1B.isCoplanarTo((PlanarEnt)plane2B, Tol.defaultTol))
				{
					firstFace = face1A;
					secondFace = face2A;
				}

				Point3d fixedPosition = dimension.MarkFixedPosition;
				// The face belonging to the edge whose line point is nearer the fixed mark becomes
				// primary.
				if (fixedPosition.distanceTo(line1Point) < fixedPosition.distanceTo(line2Point))
				{
					firstFace.IsPrimary = true;
					secondFace.IsPrimary = false;
					firstFace.IsSecondary = false;
					secondFace.IsSecondary = true;
				}
				else
				{
					firstFace.IsPrimary = false;
					secondFace.IsPrimary = true;
					firstFace.IsSecondary = true;
					secondFace.IsSecondary = false;
				}
			}

			if (mDwimState != DwimState.kNone)
			{
				VcsAddPlanarDwimConstraints(plane1A, id1A, plane1B, id1B, constraintsOut);
				VcsAddPlanarDwimConstraints(plane2B, id2B, plane2A, id2A, constraintsOut);
				VcsAddPlanarDwimConstraints(plane1B, id1B, plane2A, id2A, constraintsOut);
			}
		}

		/// <summary>
		/// One cylinder tag gets two bodies, a tweak face and a cylindrical offset face, which
		/// never compare equal. Their axes are held rel.Radius apart, and editing the dimension
		/// makes the offset face primary.
		/// </summary>
		private void AddCylRadiusRelationship(FreewayCylRadiusRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint constraint = null;

			List<TagIdType> faces = rel.Faces;
			FISolverFace tweakFace = GetSolverFace(faces[0], PrimaryOperation.kTweak, true, true);
			int tweakId = tweakFace.VcsId;
			Plane tweakPlane = tweakFace.PlaneForFace;
			FISolverFace offsetFace = GetSolverFace(faces[0], PrimaryOperation.kCylindricalOffset, true, true);
			int offsetId = offsetFace.VcsId;
			Plane offsetPlane = offsetFace.PlaneForFace;

			Point3d localOrigin = new Point3d(0, 0, 0);
			Point3d localZ = new Point3d(0, 0, 1);
			Matrix3d frame = new Matrix3d(true);
			frame.setCoordinateSystem(tweakPlane);
			Line3d tweakAxis = new Line3d(frame * localOrigin, frame * localZ);
			frame.setCoordinateSystem(offsetPlane);
			Line3d offsetAxis = new Line3d(frame * localOrigin, frame * localZ);

			Point3d origin = new Point3d(0, 0, 0);
			VcsWorld.gDistLnLn_nocreate(tweakAxis, tweakId, offsetAxis, offsetId, rel.Radius, origin, origin, true, ref constraint);
			constraintsOut.Add(constraint);

			Freeway3DADimension dimension = rel.Dimension;
			if (null != (object)dimension && dimension.IsBeingEdited)
			{
				offsetFace.IsPrimary = true;
			}
		}

		/// <summary>
		/// Splits each edge into its planar face and the other face. The two planar faces are held
		/// rel.Height apart; the other faces take part only in DWIM constraints.
		/// </summary>
		private void AddCylCylHeightRelationship(FreewayCylCylHeightRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint constraint = null;
			TagIdType planarTag1 = null;
			TagIdType cylTag1 = null;
			TagIdType planarTag2 = null;
			TagIdType cylTag2 = null;

			TagIdType edge1 = rel.Entities[0];
			TagIdType edge2 = rel.Entities[1];

			List<TagIdType> edge1Faces = new List<TagIdType>(2);
			FIBodyUtility.GetFacesFromEdge(edge1, ref edge1Faces);
			if (FIBodyUtility.IsFacePlanar(edge1Faces[0]))
			{
				planarTag1 = edge1Faces[0];
				cylTag1 = edge1Faces[1];
			}
			else if (FIBodyUtility.IsFacePlanar(edge1Faces[1]))
			{
				planarTag1 = edge1Faces[1];
				cylTag1 = edge1Faces[0];
			}

			List<TagIdType> edge2Faces = new List<TagIdType>(2);
			FIBodyUtility.GetFacesFromEdge(edge2, ref edge2Faces);
			if (FIBodyUtility.IsFacePlanar(edge2Faces[0]))
			{
				planarTag2 = edge2Faces[0];
				cylTag2 = edge2Faces[1];
			}
			else if (FIBodyUtility.IsFacePlanar(edge2Faces[1]))
			{
				planarTag2 = edge2Faces[1];
				cylTag2 = edge2Faces[0];
			}

			FISolverFace planarFace1 = GetSolverFace(planarTag1, PrimaryOperation.kTweak, true, true);
			int planarId1 = planarFace1.VcsId;
			Plane planarPlane1 = planarFace1.PlaneForFace;
			FISolverFace planarFace2 = GetSolverFace(planarTag2, PrimaryOperation.kTweak, true, true);
			int planarId2 = planarFace2.VcsId;
			Plane planarPlane2 = planarFace2.PlaneForFace;

			VcsWorld.gDistPlPl_nocreate(planarPlane1, planarId1, planarPlane2, planarId2, false, rel.Height, ref constraint);
			constraintsOut.Add(constraint);

			Freeway3DADimension dimension = rel.Dimension;
			if (null != (object)dimension && dimension.IsBeingEdited)
			{
				// The planar face closer to the fixed mark becomes primary.
				Point3d fixedPosition = dimension.MarkFixedPosition;
				Point3d onPlane1 = planarPlane1.closestPointTo(fixedPosition, Tol.defaultTol);
				Point3d onPlane2 = planarPlane2.closestPointTo(fixedPosition, Tol.defaultTol);
				if (fixedPosition.distanceTo(onPlane1) < fixedPosition.distanceTo(onPlane2))
				{
					planarFace1.IsPrimary = true;
					planarFace2.IsPrimary = false;
					planarFace1.IsSecondary = false;
					planarFace2.IsSecondary = true;
				}
				else
				{
					planarFace1.IsPrimary = false;
					planarFace2.IsPrimary = true;
					planarFace1.IsSecondary = true;
					planarFace2.IsSecondary = false;
				}
			}

			if (mDwimState != DwimState.kNone)
			{
				// The cylinder faces are fetched, and created if needed, only when DWIM
				// constraints are on.
				FISolverFace cylFace1 = GetSolverFace(cylTag1, PrimaryOperation.kTweak, true, true);
				int cylId1 = cylFace1.VcsId;
				Plane cylPlane1 = cylFace1.PlaneForFace;
				FISolverFace cylFace2 = GetSolverFace(cylTag2, PrimaryOperation.kTweak, true, true);
				int cylId2 = cylFace2.VcsId;
				Plane cylPlane2 = cylFace2.PlaneForFace;
				VcsAddPlanarDwimConstraints(planarPlane1, planarId1, cylPlane1, cylId1, constraintsOut);
				VcsAddPlanarDwimConstraints(planarPlane2, planarId2, cylPlane2, cylId2, constraintsOut);
			}
		}

		/// <summary>
		/// Uses tweak and cylindrical offset bodies for both cylinders plus their end faces. The
		/// axes coincide, distinct end faces stay coplanar, the offset tangent planes are
		/// rel.Distance apart, and each radial line stays at right angles to its tangent line.
		/// </summary>
		private void AddCylCylRadialDistanceRelationship(FreewayCylCylRadialDistanceRelationship rel, List<bc_FIVcsConstraint> constraintsOut)
		{
			bc_FIVcsConstraint constraint = null;
			TagIdType cylTag1 = null;
			TagIdType endTag1 = null;
			TagIdType cylTag2 = null;
			TagIdType endTag2 = null;

			TagIdType edge1 = rel.Entities[0];
			TagIdType edge2 = rel.Entities[1];

			List<TagIdType> edge1Faces = new List<TagIdType>(2);
			FIBodyUtility.GetFacesFromEdge(edge1, ref edge1Faces);
			if (FIBodyUtility.IsFaceCylindrical(edge1Faces[0]))
			{
				cylTag1 = edge1Faces[0];
				endTag1 = edge1Faces[1];
			}
			else if (FIBodyUtility.IsFaceCylindrical(edge1Faces[1]))
			{
				cylTag1 = edge1Faces[1];
				endTag1 = edge1Faces[0];
			}

			List<TagIdType> edge2Faces = new List<TagIdType>(2);
			FIBodyUtility.GetFacesFromEdge(edge2, ref edge2Faces);
			if (FIBodyUtility.IsFaceCylindrical(edge2Faces[0]))
			{
				cylTag2 = edge2Faces[0];
				endTag2 = edge2Faces[1];
			}
			else if (FIBodyUtility.IsFaceCylindrical(edge2Faces[1]))
			{
				cylTag2 = edge2Faces[1];
				endTag2 = edge2Faces[0];
			}

			FISolverFace cylTweak1 = GetSolverFace(cylTag1, PrimaryOperation.kTweak, true, true);
			int cylTweakId1 = cylTweak1.VcsId;
			Plane cylTweakPlane1 = cylTweak1.PlaneForFace;
			FISolverFace cylTweak2 = GetSolverFace(cylTag2, PrimaryOperation.kTweak);
			int cylTweakId2 = cylTweak2.VcsId;
			Plane cylTweakPlane2 = cylTweak2.PlaneForFace;
			FISolverFace cylOffset1 = GetSolverFace(cylTag1, PrimaryOperation.kCylindricalOffset);
			int cylOffsetId1 = cylOffset1.VcsId;
			Plane cylOffsetPlane1 = cylOffset1.PlaneForFace;
			FISolverFace cylOffset2 = GetSolverFace(cylTag2, PrimaryOperation.kCylindricalOffset);
			int cylOffsetId2 = cylOffset2.VcsId;
			Plane cylOffsetPlane2 = cylOffset2.PlaneForFace;
			FISolverFace endFace1 = GetSolverFace(endTag1, PrimaryOperation.kTweak);
			int endId1 = endFace1.VcsId;
			Plane endPlane1 = endFace1.PlaneForFace;
			FISolverFace endFace2 = GetSolverFace(endTag2, PrimaryOperation.kTweak);
			int endId2 = endFace2.VcsId;
			Plane endPlane2 = endFace2.PlaneForFace;

			Line3d axis1 = new Line3d(cylTweakPlane1.pointOnPlane, cylTweakPlane1.normal);
			Line3d axis2 = new Line3d(cylTweakPlane2.pointOnPlane, cylTweakPlane2.normal);
			// Each radial line runs from a tweak plane point to the matching offset plane point.
			Line3d radial1 = new Line3d(cylTweakPlane1.pointOnPlane, cylOffsetPlane1.pointOnPlane);
			Line3d radial2 = new Line3d(cylTweakPlane2.pointOnPlane, cylOffsetPlane2.pointOnPlane);

			Point3d localZ = new Point3d(0, 0, 1);
			Matrix3d frame = new Matrix3d(true);
			frame.setCoordinateSystem(cylOffsetPlane1);
			Point3d tangentPoint = frame * localZ;
			Line3d tangentLine = new Line3d(cylOffsetPlane1.pointOnPlane, tangentPoint);
			frame.setCoordinateSystem(cylOffsetPlane2);
			Point3d tangentPoint2 = frame * localZ;
			Line3d tangentLine2 = new Line3d(cylOffsetPlane2.pointOnPlane, tangentPoint2);

			Point3d origin = new Point3d(0, 0, 0);
			// Zero distance between the tweak axes keeps the cylinders coaxial.
			VcsWorld.gDistLnLn_nocreate(axis1, cylTweakId1, axis2, cylTweakId2, 0, origin, origin, true, ref constraint);
			constraintsOut.Add(constraint);

			// Compared with FISolverFace equality, so two edges ending on one face add no end-face
			// constraint.
			if (endFace1 != endFace2)
			{
				bool opposite = !endPlane1.normal.isCodirectionalTo(endPlane2.normal, Tol.defaultTol);
				VcsWorld.gDistPlPl_nocreate(endPlane1, endId1, endPlane2, endId2, opposite, 0, ref constraint);
				constraintsOut.Add(constraint);
			}

			// The tangent planes come from each offset face's CFO.
			VcsWorld.gDistPlPl_nocreate(cylOffset1.CFO.TangentPlane, cylOffsetId1, cylOffset2.CFO.TangentPlane, cylOffsetId2, false, rel.Distance, ref constraint);
			constraintsOut.Add(constraint);

			VcsWorld.gAngleLnLn_nocreate(radial1, cylOffsetId1, tangentLine, cylTweakId1, axis1.direction, cylTweakId1, Math.PI / 2, false, origin, origin, ref constraint);
			constraintsOut.Add(constraint);
			VcsWorld.gAngleLnLn_nocreate(radial2, cylOffsetId2, tangentLine2, cylTweakId2, axis2.direction, cylTweakId2, Math.PI / 2, false, origin, origin, ref constraint);
			constraintsOut.Add(constraint);

			// When a tweak body is primary, each offset body's axis is also pinned to its tweak
			// axis.
			if (cylTweak1.IsPrimary || cylTweak2.IsPrimary)
			{
				VcsWorld.gDistLnLn_nocreate(axis1, cylOffsetId1, axis1, cylTweakId1, 0, origin, origin, true, ref constraint);
				constraintsOut.Add(constraint);
				VcsWorld.gDistLnLn_nocreate(axis2, cylOffsetId2, axis2, cylTweakId2, 0, origin, origin, true, ref constraint);
				constraintsOut.Add(constraint);
			}

			Freeway3DADimension dimension = rel.Dimension;
			if (null != (object)dimension && dimension.IsBeingEdited)
			{
				// GroundStart makes cylOffset1 primary; otherwise cylOffset2 is primary.
				if (dimension.GroundStart)
				{
					cylOffset1.IsPrimary = true;
					cylOffset2.IsPrimary = false;
				}
				else
				{
					cylOffset1.IsPrimary = false;
					cylOffset2.IsPrimary = true;
				}
			}
		}

		// Keep neighbouring planes parallel or perpendicular as they were
		private void VcsAddPlanarDwimConstraints(Plane plane1, int vcsId1, Plane plane2, int vcsId2, List<bc_FIVcsConstraint> constraintsOut)
		{
			// Parallel planes keep their present sense, and perpendicular planes keep 90 degrees
			// about their intersection line; any other pair gets no constraint. Example: normals
			// 180 degrees apart give an opposite-sense parallel constraint.
			bc_FIVcsConstraint constraint = null;
			VectorSense sense;

			if (plane1.isParallelTo((PlanarEnt)plane2, Tol.defaultTol))
			{
				if (plane1.normal.angleTo(plane2.normal) < Math.PI / 2)
					sense = VectorSense.kCodirectional;
				else
					sense = VectorSense.kOpposite;

				VcsWorld.gAnglePlPl_nocreate(plane1, vcsId1, plane2, vcsId2, plane1, vcsId1, plane1.normal, sense, 0, ref constraint);
			}
			else if (plane1.normal.isPerpendicularTo(plane2.normal, Tol.defaultTol))
			{
				Vector3d intersectionDir = plane1.Intersection(plane2).direction;
				VcsWorld.gAnglePlPl_nocreate(plane1, vcsId1, plane2, vcsId2, plane1, vcsId1, intersectionDir, VectorSense.kUndirected, Math.PI / 2, ref constraint);
			}

			// Each created constraint goes both to the relationship's list and to
			// mProvisionalConstraints, so SetProvisionalConstraintsState can switch it.
			if (null != (object)constraint)
			{
				mProvisionalConstraints.Add(constraint);
				constraintsOut.Add(constraint);
			}
		}

		#endregion relationships

		/// <summary>
		/// Returns the body id for the tag and operation, creating the face if needed.
		/// </summary>
		private int RecordRigidBody(Plane plane, TagIdType faceTag, PrimaryOperation op)
		{
			return GetSolverFace(faceTag, op, true, true).VcsId;
		}

		/// <summary>
		/// Starts a new cache, then stores for each active face those of its tangent faces that are
		/// themselves active.
		/// </summary>
		private void RecordTangentFaces()
		{
			List<TagIdType> tangentFaces = null;
			mAllTangentFaces = new Dictionary<TagIdType, List<TagIdType>>();

			foreach (TagIdType activeFace in mAllActiveFaces.Keys)
			{
				if (!mAllTangentFaces.TryGetValue(activeFace, out tangentFaces))
				{
					GetTangentFaces_internal(activeFace, ref tangentFaces, false);
				}

				// Only keep the tangent faces that are active
				List<TagIdType> activeTangentFaces = new List<TagIdType>();
				foreach (TagIdType tangentFace in tangentFaces)
				{
					if (mAllActiveFaces.ContainsKey(tangentFace))
						activeTangentFaces.Add(tangentFace);
				}

				if (!mAllTangentFaces.ContainsKey(activeFace))
				{
					mAllTangentFaces.Add(activeFace, activeTangentFaces);
				}
			}
		}

		/// <summary>
		/// Union of the faces tangent to any listed face, without duplicates or the listed faces
		/// themselves. Example: with A tangent to B and C, and B tangent to A and D, input [A,B]
		/// gives [C,D].
		/// </summary>
		private List<TagIdType> GetTangentFaces(List<TagIdType> faces)
		{
			List<TagIdType> tangentFaces = null;
			List<TagIdType> result = new List<TagIdType>();

			foreach (TagIdType face in faces)
			{
				if (!mAllTangentFaces.TryGetValue(face, out tangentFaces))
				{
					GetTangentFaces_internal(face, ref tangentFaces, false);
				}

				foreach (TagIdType tangentFace in tangentFaces)
				{
					if (!result.Contains(tangentFace) && !faces.Contains(tangentFace))
						result.Add(tangentFace);
				}
			}

			return result;
		}

		private List<TagIdType> GetTangentFaces(TagIdType faceTag)
		{
			List<TagIdType> tangentFaces = null;
			if (!mAllTangentFaces.TryGetValue(faceTag, out tangentFaces))
			{
				GetTangentFaces_internal(faceTag, ref tangentFaces, false);
			}
			return tangentFaces;
		}

		/// <summary>
		/// Registers the edge so VcsUpdateEdgePositions re-places it from its two faces.
		/// </summary>
		private int VcsAddEdge(int vcsFaceID1, int vcsFaceID2)
		{
			FIVcsEdgeDefinition edge = new FIVcsEdgeDefinition(this, vcsFaceID1, vcsFaceID2);
			mEdgeDefinitions.Add(edge);
			return edge.ID;
		}

		/// <summary>
		/// Faces first, edges second, since each edge is recomputed from its faces' body frames.
		/// </summary>
		private void VcsUpdatePrimaryFaces()
		{
			VcsResetFacesToOriginalPosition();
			VcsUpdateEdgePositions();
		}

		private void VcsUpdateEdgePositions()
		{
			foreach (FIVcsEdgeDefinition edge in mEdgeDefinitions)
			{
				edge.UpdatePosition();
			}
		}

		/// <summary>
		/// Exact comparison with 0.0; no tolerance is used here, unlike UpdateCylinderOffset.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool VcsRadiusEqualsAsmRadius(FICylindricalFaceOffset cfo)
		{
			return cfo.DeltaRadius() == 0.0;
		}

		/// <summary>
		/// Fewer than two faces does nothing; faces with no tweak body id are left out of the rigid
		/// set.
		/// </summary>
		private void VcsMakeSuperbody(List<TagIdType> faces)
		{
			int count = faces.Count;
			if (count >= 2)
			{
				List<int> vcsIds = new List<int>(count);
				int vcsId;
				foreach (TagIdType face in faces)
				{
					if (mTweakFaceTagToId.TryGetValue(face, out vcsId))
						vcsIds.Add(vcsId);
				}
				VcsWorld.gFormRigidSet(vcsIds);
			}
		}

		/// <summary>
		/// Like FISolverFace.NetTransform, but reads the solver's solution transform for the body
		/// instead of its current position.
		/// </summary>
		private Matrix3d VcsNetTransform(FISolverFace af)
		{
			Matrix3d faceFrame = new Matrix3d(true);
			faceFrame.setCoordinateSystem(af.PlaneForFace);
			Matrix3d inverseFrame = faceFrame;
			inverseFrame.invert();
			Matrix3d netTransform = VcsWorld.gGetSolutionTransform_(af.VcsId) * inverseFrame;
			return netTransform;
		}

		/// <summary>
		/// The partner takes the master's radius change; when the master is primary, the partner is
		/// grounded too.
		/// </summary>
		private void VcsUpdateWithNewRadius(FISolverFace masterAF, FISolverFace partnerAF)
		{
			double deltaRadius = masterAF.CFO.DeltaRadius();
			partnerAF.VcsSetDeltaRadius(deltaRadius);
			if (masterAF.IsPrimary)
			{
				partnerAF.VcsSetGrounded(true);
			}
		}

		private Matrix3d VcsGetRigidBodyPosition(int vcsID)
		{
			return VcsWorld.GetRigidBody(vcsID).GetTransform();
		}

		/// <summary>
		/// The parameter is selected and its error state reset only when the parent does not manage
		/// history; the tag maps are always refreshed.
		/// </summary>
		private void SmiReblendCommit(int smiid)
		{
			if (!mParent.SMIManagedHistory)
			{
				Module1.SelectParameter(smiid);
				Module1.ResetErrorState(smiid);
			}
			TagCleanup();
		}

		private void AddFaceToParent(TagIdType faceID)
		{
			mParent.AddFace(faceID, mActiveComponent);
			AddTagAndReference(faceID);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool AnyRelevantFaces()
		{
			return mAllPrimaryFaces.Count > 0 || mTweakFaceTagToId.Count > 0;
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// The tag manager tags the body change, and UpdateTagMaps runs inside the using block,
		/// before the manager is disposed.
		/// </summary>
		private unsafe void TagCleanup()
		{
			using (FINameTagManager tagManager = new FINameTagManager())
			{
				tagManager.Initialize(mDocument.FINameTagDatabase, null, null);
				tagManager.TagBodyModifyRequest();
				UpdateTagMaps();
			}
		}

		/// <summary>
		/// Edges get curve trackers and faces get surface trackers; any other tag throws
		/// ArgumentException.
		/// </summary>
		private void AddTagAndReference(TagIdType tag)
		{
			FreewayTrackInstEnt track;
			FreewayOccurrencePath occurrencePath = new FreewayOccurrencePath();
			if (FIBodyUtility.IsEdge(tag))
			{
				track = FreewayTrackInstEnt.CreateCurveTracker(tag, mDocument, occurrencePath);
			}
			else if (FIBodyUtility.IsFace(tag))
			{
				track = FreewayTrackInstEnt.CreateSurfaceTracker(tag, mDocument, occurrencePath);
			}
			else
			{
				throw new ArgumentException("One of the entities for a body constraint was neither an edge nor a face, or perhaps has been deleted");
			}
			AddTagAndReference(tag, track);
		}

		/// <summary>
		/// The first tracker registered for a tag is kept. Both tag maps start with the tag mapping
		/// to itself until UpdateTagMaps refreshes them.
		/// </summary>
		private void AddTagAndReference(TagIdType tag, FreewayTrackInstEnt track)
		{
			if (!mOriginalTagToReference.ContainsKey(tag))
			{
				mOriginalTagToReference.Add(tag, track);
				List<TagIdType> currentTags = new List<TagIdType>(1);
				currentTags.Add(tag);
				if (!mOriginalToCurrentTags.ContainsKey(tag))
				{
					mOriginalToCurrentTags.Add(tag, currentTags);
				}
				if (!mCurrentToOriginalTag.ContainsKey(tag))
				{
					mCurrentToOriginalTag.Add(tag, tag);
				}
			}
		}

		/// <summary>
		/// Rebuilds both maps from the trackers. A tracker that now resolves to several tags maps
		/// all of them back to its original; a current tag claimed by two originals stays with the
		/// first one enumerated.
		/// </summary>
		private void UpdateTagMaps()
		{
			FIMatchFilter filter = new FIMatchFilter();
			mOriginalToCurrentTags.Clear();
			mCurrentToOriginalTag.Clear();

			foreach (KeyValuePair<TagIdType, FreewayTrackInstEnt> pair in mOriginalTagToReference)
			{
				TagIdType originalTag = pair.Key;
				FreewayTrackInstEnt track = pair.Value;
				List<TagIdType> currentTags = new List<TagIdType>();
				track.GetEntities(filter, currentTags);
				if (!mOriginalToCurrentTags.ContainsKey(originalTag))
				{
					mOriginalToCurrentTags.Add(originalTag, currentTags);
				}

				foreach (TagIdType currentTag in currentTags)
				{
					if (!mCurrentToOriginalTag.ContainsKey(currentTag))
					{
						mCurrentToOriginalTag.Add(currentTag, originalTag);
					}
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool isPatternFace(TagIdType faceTag)
		{
			bool bPattern;
			// An unknown face prints a message, calls Debugger.Break, and returns false, the value
			// TryGetValue leaves in bPattern.
			if (!mAllActiveFaces.TryGetValue(faceTag, out bPattern))
			{
				Debug.Print("*** pattern face not found");
				Debugger.Break();
			}
			return bPattern;
		}

		private List<TagIdType> GetAllPartnerFaces(TagIdType anyFaceOfPattern)
		{
			List<TagIdType> allPartnerFaces = null;
			// Returns the stored list itself, so edits by the caller change the map; unknown faces
			// get a new empty list.
			if (mAllPartnersForFace.TryGetValue(anyFaceOfPattern, out allPartnerFaces))
				return allPartnerFaces;

			// Else if we didn't have this face in the system yet
			return (new List<TagIdType>()); // Return an "empty" list... to avoid any errors
		}

		/// <summary>
		/// Example: str "faces: " with tags A, B, C prints "faces: A, B, C".
		/// </summary>
		private void PrintTagList(string str, ICollection<TagIdType> tl)
		{
			string printStr = str;
			int across = tl.Count;
			int i = 0;

			foreach (TagIdType anyTag in tl)
			{
				printStr += anyTag;
				if (i != (across - 1))
					printStr += ", ";
				i++;
			}

			Debug.Print(printStr);
		}

		// When prototyping 3D constraint changes, dimension relationships that are not primary are ignored
		[return: MarshalAs(UnmanagedType.U1)]
		private bool IsIgnorableRelationship(FreewayRelationship rel)
		{
			// A relationship is ignorable only when prototyping is on, it is not primary, and it
			// is a FreewayDimensionRelationship.
			if (!m3dConstraintChangePrototype)
				return false;

			if (mPrimaryRelationships.Contains(rel))
				return false;

			// Let other relationships other than dimension ones through
			if (null == (rel as FreewayDimensionRelationship))
				return false;

			// Is a dim rel, and we're prototyping, so ignore
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool Is3dConstraintChangePrototype()
		{
			return m3dConstraintChangePrototype;
		}

		#region IDisposable Members

		virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		/// <summary>
		/// Standard dispose pattern: the virtual overload does the work, and finalization is
		/// suppressed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion

		#endregion methods
	}
}
