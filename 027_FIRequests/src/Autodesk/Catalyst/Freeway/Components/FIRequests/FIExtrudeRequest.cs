/*
 * Collects the inputs for an extrude feature request: distances along and against the direction,
 * taper angle, direction, sketch transform, section curves, termination objects and the profile
 * faces picked on each body. Callers fill it through the setters and AddProfileFace. The base
 * class reads the faces back through GetProfileFaces, which flattens the per-body lists into one
 * pair of parallel lists. ResetAllParameters returns the scalar, termination and face state to
 * defaults and then lets the base class reset its own.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public partial class FIExtrudeRequest : FIToolCreatingFeatureModificationRequest
	{
		private double m_AlongDistance;
		private double m_AgainstDistance;
		private double m_TaperAngle;
		private Vector3d m_ExtrudeDir;
		private Matrix3d m_SketchProfileTransForm;

		/// <summary>
		/// Profile face IDs grouped by body ID, kept index-aligned with m_gcFaceTypeLists under the
		/// same key.
		/// </summary>
		private Dictionary<TagIdType, List<TagIdType>> m_gcFaceLists;
		/// <summary>
		/// Holds the face type for each face in m_gcFaceLists, at the same index under the same
		/// body key.
		/// </summary>
		private Dictionary<TagIdType, List<int>> m_gcFaceTypeLists;
		private List<Curve3d> m_SectionCurves;	// the ordered chain representing the section
		private ValueType m_SectionNormal;
		private ValueType m_OpenEdgeChainNormal;

		// Termination Variables
		private int m_TerminationType;
		private PathedObject m_FromObject;
		private PathedObject m_ToObject;
		private bool m_bExtentTermBoundary;

		private Matrix3d m_ToObjectTransform;
		private Matrix3d m_FromObjectTransform;

		private Point3d m_ProfileCenter;
		private Point3d m_ProfileStartPt;
		private double m_ProfileRadius;
		private Vector3d m_ProfileNormal;
		private List<List<Curve3d>> mProfileCurveSet;

		private FIBody m_pCachedToBody;

		public override void ResetAllParameters()
		{
			m_AlongDistance = 0.0;
			m_AgainstDistance = 0.0;
			m_TaperAngle = 0.0;
			m_TerminationType = 0;
			m_ToObject = null;
			m_FromObject = null;
			m_bExtentTermBoundary = false;
			m_pCachedToBody = null;
			// Both dictionaries are cleared together because AddProfileFace adds a key to both, so
			// they hold the same bodies.
			if (m_gcFaceLists.Count > 0)
			{
				m_gcFaceLists.Clear();
				m_gcFaceTypeLists.Clear();
			}
			m_SketchProfileTransForm = Matrix3d.Identity;
			m_SectionCurves = null;
			base.ResetAllParameters();
		}

		/// <summary>
		/// Appends the face ID and its type at the same position in the two per-body lists,
		/// creating both lists on a body's first face. For example, faces f1 and f2 on body A, then
		/// f3 on body B, give A: [f1, f2]/[t1, t2] and B: [f3]/[t3].
		/// </summary>
		public void AddProfileFace(TagIdType gcBodyId, FreewayBody gcFreewayBody, TagIdType faceID, int faceType)
		{
			List<int> faceTypeList = null;
			List<TagIdType> faceList = null;
			if (m_gcFaceLists.TryGetValue(gcBodyId, out faceList) == false)
			{
				faceList = new List<TagIdType>();
				m_gcFaceLists.Add(gcBodyId, faceList);
			}
			faceList.Add(faceID);
			faceTypeList = null;
			// Faces on Different Body are always mutually exclusive so you
			//   look up FaceTYpe list associated with this particular Body
			if (m_gcFaceTypeLists.TryGetValue(gcBodyId, out faceTypeList) == false)
			{
				faceTypeList = new List<int>();
				m_gcFaceTypeLists.Add(gcBodyId, faceTypeList);
			}
			faceTypeList.Add(faceType);
		}

		public void SetSectionCurves(List<Curve3d> sectionCurves)
		{
			m_SectionCurves = sectionCurves;
		}

		public void SetSectionNormal(ValueType sectionNormal)
		{
			m_SectionNormal = sectionNormal;
		}

		public void SetAlongDistance(double distance)
		{
			m_AlongDistance = distance;
		}

		public void SetAgainstDistance(double distance)
		{
			m_AgainstDistance = distance;
		}

		public void SetTaperAngle(double angle)
		{
			m_TaperAngle = angle;
		}

		public void SetExtrudeDirection(Vector3d dir)
		{
			m_ExtrudeDir = dir;
		}

		public void SetSketchTransform(Matrix3d transForm)
		{
			m_SketchProfileTransForm = transForm;
		}

		public void SetTerminationType(int termType)
		{
			m_TerminationType = termType;
		}

		public void SetFromToObject(PathedObject fromObject, PathedObject toObject)
		{
			m_FromObject = fromObject;
			m_ToObject = toObject;
		}

		public void SetExtentTermBound(bool bExtentBound)
		{
			m_bExtentTermBoundary = bExtentBound;
		}

		public void SetToObjectTransform(Matrix3d transf)
		{
			m_ToObjectTransform = transf;
		}

		public void SetFromObjectTransform(Matrix3d transf)
		{
			m_FromObjectTransform = transf;
		}

		public void SetProfileNormal(Vector3d profileNormal)
		{
			m_ProfileNormal = profileNormal;
		}

		public void SetOpenEdgeChainNormal(ValueType profileNormal)
		{
			m_OpenEdgeChainNormal = profileNormal;
		}

		public void SetProfileStartPosition(Point3d startPt)
		{
			m_ProfileStartPt = startPt;
		}

		public void SetCachedToBody(FIBody cachedBody)
		{
			m_pCachedToBody = cachedBody;
		}

		public double GetAlongDistance()
		{
			return m_AlongDistance;
		}

		public double GetAgainstDistance()
		{
			return m_AgainstDistance;
		}

		public void SetProfileCurveSet(List<List<Curve3d>> profileCurveSet)
		{
			mProfileCurveSet = profileCurveSet;
		}

		/// <summary>
		/// The ref arguments are replaced with new lists rather than filled, so the caller's
		/// incoming lists are left unchanged. Bodies are visited in dictionary order and each
		/// body's faces keep their insertion order, so the AddProfileFace example yields [f1, f2,
		/// f3] with types [t1, t2, t3].
		/// </summary>
		protected override void GetProfileFaces(ref List<TagIdType> faceList, ref List<int> faceTypeList)
		{
			faceList = new List<TagIdType>();
			faceTypeList = new List<int>();
			List<int> intList = null;

			foreach (var listPair in m_gcFaceLists)
			{
				TagIdType gcBodyId = listPair.Key;
				List<TagIdType> fIList = listPair.Value;

				intList = null;
				m_gcFaceTypeLists.TryGetValue(gcBodyId, out intList);
				// A body with no type list is skipped. Index i reads the type list by the face
				// list's index, which relies on both lists having grown together in
				// AddProfileFace.
				if (fIList != null && intList != null)
				{
					for (int i = 0; i < fIList.Count; i++)
					{
						var id = fIList[i];
						faceList.Add(id);
						faceTypeList.Add(intList[i]);
					}
				}
			}
		}

		/// <summary>
		/// The disposing path releases nothing specific to this class; the base class receives the
		/// same flag in both branches.
		/// </summary>
		protected override void Dispose(bool b)
		{
			if (b == true)
			{
				try
				{
					{
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
