/*
 * Builds a hole feature from a placement point and vector, diameter, depth and tip angle, with
 * optional counterbore or countersink sizes. PopulateFeatureData visits each affected component
 * that has a feature transaction. For each one it updates the editing request's feature or creates
 * a new one, fills the faces, and records the change in that transaction. SetData must run before
 * PopulateFeatureData, because the placement values are unboxed there and ResetAllParameters
 * leaves them null.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public partial class FIHoleFeatureRequest : FIToolCreatingFeatureModificationRequest
	{
		private ValueType m_PlacementVector;
		private ValueType m_PlacementPoint;
		private double m_HoleDiameter;
		private double m_HoleDepth;
		private double m_TipAngle;
		private double m_CbDiameter;
		private double m_CbDepth;
		private double m_CsDiameter;
		private double m_CsAngle;
		private TagIdType mBodyId;
		private FreewayBody mBody;

		public FIHoleFeatureRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview) :
			base(gcDocument, gcComponent, bForPreview)
		{
			// Starts from cleared parameters, then sets boolean option 1 on the base class.
			ResetAllParameters();
			SetBooleanOption(1);
		}

		public void SetData(TagIdType bodyId, FreewayBody body, ValueType holePlacementVector, ValueType holePlacementPoint, double diameter, double depth, double tipAngle)
		{
			// The body-bound overload stores the geometry first, then records the body and
			// registers it through AddBody.
			SetData(holePlacementVector, holePlacementPoint, diameter, depth, tipAngle);
			mBodyId = bodyId;
			mBody = body;
			AddBody(bodyId, body);
		}

		public void SetData(ValueType holePlacementVector, ValueType holePlacementPoint, double diameter, double depth, double tipAngle)
		{
			m_PlacementPoint = holePlacementPoint;
			m_PlacementVector = holePlacementVector;
			m_HoleDiameter = diameter;
			m_HoleDepth = depth;
			m_TipAngle = tipAngle;
		}

		public void SetCounterBoreData(double cbDia, double cbDepth)
		{
			m_CbDiameter = cbDia;
			m_CbDepth = cbDepth;
		}

		public void SetCounterSunkData(double csDia, double csAngle)
		{
			m_CsDiameter = csDia;
			m_CsAngle = csAngle;
		}

		public override void ResetAllParameters()
		{
			m_PlacementPoint = null;
			m_PlacementVector = null;
			m_HoleDiameter = 0.0;
			m_HoleDepth = 0.0;
			m_TipAngle = 0.0;
			m_CbDiameter = 0.0;
			m_CbDepth = 0.0;
			m_CsDiameter = 0.0;
			mBodyId = null;
			mBody = null;
			base.ResetAllParameters();
		}

		public override void PopulateFeatureData()
		{
			FreewayHoleFeature feature = null;
			FreewayComponent gcComponent = null;
			FIFreewayFeatureTransaction gcFeatureTransaction = null;

			{
				FIPrepareForEditingRequest gcPrepareRequest;
				bool bFeatureAdded;
				List<TagIdType> gcBodyIds;
				List<TagIdType> gcFaceIds = null;
				gcBodyIds = null;
				foreach (FreewayComponent currentComponent in mgcAffectedComponentBodyIds.Keys)
				{
					gcComponent = currentComponent;
					gcFeatureTransaction = null;

					// Components that have no feature transaction are skipped entirely.
					if (mgcFreewayFeatureTransactions.TryGetValue(gcComponent, out gcFeatureTransaction))
					{
						bFeatureAdded = false;
						gcPrepareRequest = mEditingRequest;
						// Only the component that the editing request belongs to reuses its
						// feature. That feature's state is recorded as modified-before ahead of
						// any property change.
						if (gcPrepareRequest != null && gcPrepareRequest.GetFreewayComponent() == gcComponent)
						{
							feature = (FreewayHoleFeature)mEditingRequest.EditingFeature();
							gcFeatureTransaction.SetFeatureModifiedBefore(feature);
						}
						else
						{
							feature = new FreewayHoleFeature(gcComponent);
							feature.FeatureId = gcComponent.CurFeatureId;
							bFeatureAdded = true;
						}

						// Unboxing throws NullReferenceException if SetData was never called,
						// because ResetAllParameters leaves both values null.
						feature.Origin = (Point3d)m_PlacementPoint;
						feature.Zdir = (Vector3d)m_PlacementVector;
						feature.HoleType = 1;

						feature.HoleDiameter = m_HoleDiameter;
						feature.HoleDepth = m_HoleDepth;
						feature.TipAngle = m_TipAngle;
						
						// Counterbore takes precedence over countersink, and each needs both of
						// its values positive. For example, counterbore 10 by 0 with countersink
						// 12 at 90 gives type 3, while counterbore 10 by 5 gives type 2 whatever
						// the countersink values are.
						if ((m_CbDiameter > 0.0) && (m_CbDepth > 0.0))
						{
							feature.HoleType = 2;
							feature.CBDiameter = m_CbDiameter;
							feature.CBDepth = m_CbDepth;
						}
						else if ((m_CsDiameter > 0.0) && (m_CsAngle > 0.0))
						{
							feature.HoleType = 3;
							feature.CSDiameter = m_CsDiameter;
							feature.CSAngle = m_CsAngle;
						}

						// Populate Faces
						feature.Faces.Clear();
						gcFaceIds = null;
						gcBodyIds = null;

						if (mgcAffectedComponentBodyIds.TryGetValue(gcComponent, out gcBodyIds))
						{
							FIFeatureUtil.PopulateFeatureFaces(gcBodyIds, feature, ref gcFaceIds);
						}
						// A new feature is added to the component and transaction only if it
						// received faces; an edited feature is marked modified even when it has no
						// faces.
						if (bFeatureAdded)
						{
							if (feature.Faces.Count > 0)
							{
								gcComponent.AddFeature(feature);
								gcFeatureTransaction.SetFeatureAdded(feature);
							}
						}
						else
						{
							gcComponent.Features.SetModified(feature);
							gcFeatureTransaction.SetFeatureModifiedAfter(feature);
						}
					}
				}
			}
		}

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
