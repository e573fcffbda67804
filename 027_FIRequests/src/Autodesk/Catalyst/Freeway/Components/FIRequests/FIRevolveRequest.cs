using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This is the class that will handles Revolve requests
    /// </summary>
    public partial class FIRevolveRequest : FIToolCreatingFeatureModificationRequest
	{
		private double m_AlongAngle;
		private double m_AgainstAngle;

		private Point3d m_RevolutionAxisOrigin;
		private Vector3d m_RevolutionAxis;

		private Matrix3d m_SketchProfileTransForm;

        private Dictionary<TagIdType, List<TagIdType>> m_gcFaceLists;
		/// <summary>
		/// Keyed by body, in step with m_gcFaceLists: the type at a given index belongs to the face
		/// at the same index.
		/// </summary>
		private Dictionary<TagIdType, List<int>> m_gcFaceTypeLists;
		
		private List<Curve3d> m_SectionCurves;
        private List<List<Curve3d>> mProfileCurves;

		private int m_TerminationType;
		private PathedObject m_ToObject;
		private Matrix3d m_ToObjectTransform;


		// cached center, radius & starting point on profile
		private Point3d m_profileCenter;
		private double m_profileRadius;
		private Point3d m_profileStartPt;

		private FIBody m_pCachedToBody;

		/// <summary>
		/// This is the class constructor, it initializes the Revolve request to its default values
		/// </summary>
		/// <param name="gcDocument"> The handle to the currently open document</param>
		/// <param name="gcComponent"> The handle to the component associated with this component</param>
		/// <param name="bForPreview"> Specifies whether its for preview or not.</param>
		public FIRevolveRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
		{
			bool needDestroyInCatch = true;
			try
			{
                // Both maps compare keys with TagIdTypeComparer, so equal tags from different
                // instances land on the same body entry.
                m_gcFaceLists = new Dictionary<TagIdType, List<TagIdType>>(5, new TagIdTypeComparer());
                m_gcFaceTypeLists = new Dictionary<TagIdType, List<int>>(5, new TagIdTypeComparer());

				m_AlongAngle = 0.0;
				m_AgainstAngle = 0.0;

				m_SketchProfileTransForm = Matrix3d.Identity;

                mProfileCurves = new List<List<Curve3d>>();

                m_pCachedToBody = null;
				m_SectionCurves = null;

				needDestroyInCatch = false;
			}
			finally
			{
				if (needDestroyInCatch)						// Constructor failed, make sure we cleanup.
				{
					base.Dispose(true);
				}
			}
		}

		private void FreeManagedStuff()
		{
		}

		/// <summary>
		/// This function will reset all data to its default values
		/// </summary>
		public override void ResetAllParameters()
		{
			m_AlongAngle = 0.0;
			m_AgainstAngle = 0.0;

			m_pCachedToBody = null;
			m_ToObject = null;

			// The two maps are always filled together, so checking one count is enough to clear
			// both.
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
		/// This function populates the profile for this request, and its objects
		/// </summary>
        /// <param name="gcBodyId"> The id for the body we will be adding the face to</param>
		/// <param name="gcFreewayBody"> The freeway body we will be adding the face to</param>
		/// <param name="faceID"> The taged face we will be adding to our sketch profile</param>
		/// <param name="faceType"> the type of face we will be adding.</param>
		public void AddProfileFace(TagIdType gcBodyId, FreewayBody gcFreewayBody,
			TagIdType faceID, int faceType)
		{
            List<int> other_faceTypeList = null;
            List<TagIdType> other_faceList = null;
            // A body's face list and its type list are created on first use and grown together,
            // one entry each per call, keeping their indexes aligned.
            if (!m_gcFaceLists.TryGetValue(gcBodyId, out other_faceList))
            {
                other_faceList = new List<TagIdType>();
                m_gcFaceLists.Add(gcBodyId, other_faceList);
            }				

            other_faceList.Add(faceID);

            other_faceTypeList = null;
            if (!m_gcFaceTypeLists.TryGetValue(gcBodyId, out other_faceTypeList))
            {
                other_faceTypeList = new List<int>();
                m_gcFaceTypeLists.Add(gcBodyId, other_faceTypeList);
            }
            
            other_faceTypeList.Add(faceType);
		}

        public void SetSectionCurves(List<Curve3d> sectionCurves)
        {
            m_SectionCurves = sectionCurves;
        }
		
		/// <summary>
		/// This function will set the Sketch Profile Transformation Matrix
		/// </summary>
        /// <param name="transForm"> The transformation matrix of the sketch profile</param>
        public void SetSketchTransform(Matrix3d transForm)
		{
			m_SketchProfileTransForm = transForm;
		}

        public void SetAlongAngle(double angle)
        {
            m_AlongAngle = angle;
        }
        public void SetAgainstAngle(double angle)
        {
            m_AgainstAngle = angle;
        }
        public void SetRevolutionAxisOrigin(Point3d point)
        {
            m_RevolutionAxisOrigin = point;
        }
        public void SetRevolutionAxis(Vector3d vector)
        {
            m_RevolutionAxis = vector;
        }

        public void SetProfileCurves(List<List<Curve3d>> profileCurves)
        {
            mProfileCurves = profileCurves;
        }

        public void SetTerminationType(int terminationType)
        {
            m_TerminationType = terminationType;
        }

        public void SetTerminationObject(PathedObject toObject, Matrix3d toObjectXfrm)
        {
            m_ToObject = toObject;
            m_ToObjectTransform = toObjectXfrm;
        }
		
		/// <summary>
		/// Caches the starting position of the profile
		/// </summary>
		/// <param name="startPt"> the starting point we will be use to cache the position.</param>
		public void SetProfileStartPosition(Point3d startPt)
		{
			m_profileStartPt = startPt;			
		}

		public void SetCachedToBody( FIBody cachedBody )
		{
			m_pCachedToBody = cachedBody;
		}

		/// <summary>
		/// This function will get the new feature id for the revolve request, populate the necessary data,
		/// then add the feature to the appropriate data structures
		/// </summary>
		public override void PopulateFeatureData()
		{
            FreewayRevolveFeature createFeature;
            FreewayComponent component;
            FIFreewayFeatureTransaction retrievedIni;

            List<TagIdType> affectedFaces = null;
            List<TagIdType> affectingFaces = null;

            // Only components that also have a feature transaction get a feature; components
            // without one are skipped.
            foreach (KeyValuePair<FreewayComponent, List<TagIdType>> pairKey in mgcAffectedComponentBodyIds)
            {
                component = pairKey.Key;
                retrievedIni = null;
                if (mgcFreewayFeatureTransactions.TryGetValue(component, out retrievedIni))
                {
                    createFeature = new FreewayRevolveFeature(component);
                    createFeature.FeatureId = component.CurFeatureId;

                    affectedFaces = null;
                    affectingFaces = null;
                    // The faces passed in here are the affected component's body ids taken from
                    // the same map, and they fill affectedFaces through the ref argument.
                    if (mgcAffectedComponentBodyIds.TryGetValue(component, out affectingFaces))
                    {
                        FIFeatureUtil.PopulateFeatureFaces(affectingFaces, createFeature, ref affectedFaces);
                    }

                    // When no faces are affected, no feature is added to the component.
                    if (affectedFaces != null && affectedFaces.Count > 0)
                    {
                        // Boolean options map to 1 for a new body, 2 for join and 3 for cut; any
                        // other value leaves OperationType at its default.
                        switch (m_BooleanOption)
                        {
                            case Autodesk.Catalyst.Freeway.Components.UCModelingInterface.BooleanEnum.kBooleanNewSolid:
                                createFeature.OperationType = 1;
                                break;
                            case Autodesk.Catalyst.Freeway.Components.UCModelingInterface.BooleanEnum.kBooleanJoin:
                                createFeature.OperationType = 2;								
								break;
                            case Autodesk.Catalyst.Freeway.Components.UCModelingInterface.BooleanEnum.kBooleanCut:
                                createFeature.OperationType = 3;
								break;
                        }

                        // A set termination object turns this into a to-object revolve rather than
                        // an angle revolve.
                        createFeature.IsAngleRevolve = m_ToObject == null;
                        // The stored angle is the sum of both sides, for example 30 along plus 45
                        // against gives 75.
                        createFeature.RevolveAngle = m_AgainstAngle + m_AlongAngle;

                        createFeature.Axis = m_RevolutionAxis;
                        createFeature.AxisRootPoint = m_RevolutionAxisOrigin;

                        component.AddFeature(createFeature);
                        retrievedIni.SetFeatureAdded(createFeature);

                    }
                }
            }
		}

		public double GetAlongAngle()
		{
			return m_AlongAngle;
		}

		protected override void GetProfileFaces(ref List<TagIdType> faceList, ref List<int> faceTypeList)
		{
			int index;
            List<TagIdType> pFaceList;
			List<int> pFaceTypeList = null;
			
			faceList = new List<TagIdType>();
			faceTypeList = new List<int>();
						
			foreach ( KeyValuePair<TagIdType, List<TagIdType>> kvpFace in m_gcFaceLists )
			{					
				TagIdType tagKey = kvpFace.Key;
				pFaceList = kvpFace.Value;
				pFaceTypeList = null;
				// A body whose type list is missing is skipped whole. A type list shorter than its
				// face list would make the indexing below throw.
				m_gcFaceTypeLists.TryGetValue(tagKey, out pFaceTypeList);
				
				if ( pFaceList != null && pFaceTypeList != null )
				{
					for ( index = 0; index < pFaceList.Count; index++ )
					{
						TagIdType faceId = pFaceList[index];

						faceList.Add(faceId);	
						faceTypeList.Add(pFaceTypeList[index]);
					}
				}
			}
		}

		/// <summary>
		/// Implements the Dispose method.
		/// </summary>        
		protected override void Dispose(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool b)
		{
			if (b)
			{
				try
				{
					FreeManagedStuff();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// The false path goes straight to the base, because this class holds no native
				// resources of its own.
				base.Dispose(false);
			}
		}
	}
}
