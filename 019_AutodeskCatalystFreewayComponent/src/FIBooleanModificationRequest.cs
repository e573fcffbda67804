/*
 * Collects the inputs for a boolean operation between one target body and any number of tool
 * bodies. The inputs are the operation kind, the target body with its matrix and component, and
 * three parallel lists of tool IDs, bodies and matrices. SetTargetBody also replaces the body set
 * inherited from the multi-body base request with the target alone, so later calls replace the
 * earlier target. ResetAllParameters restores the defaults (union, identity matrix, no target, no
 * tools) so the same request can be reused.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using BooleanEnum = Autodesk.Catalyst.Freeway.Components.UCModelingInterface.BooleanEnum;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIBooleanModificationRequest : FIMultiBodyModificationRequest
    {
        private BooleanEnum m_BooleanOption;
        /// <summary>
        /// This list, m_ToolBodies and m_ToolTransofrmationMatrices stay index-aligned: entry i in
        /// each describes the same tool, and AddToolBody is the only method that appends to them.
        /// </summary>
        private List<TagIdType> m_ToolBodyIds;
        private List<FreewayBody> m_ToolBodies;
        private List<Matrix3d> m_ToolTransofrmationMatrices;
        private FreewayBody m_TargetBody;
        private Matrix3d m_TargetTransformationMatrix;
        private FreewayComponent m_TargetComponent;

        public FIBooleanModificationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview) : 
            base(gcDocument, gcComponent, bForPreview)
        {
            m_ToolBodyIds = new List<TagIdType>();
            m_ToolBodies = new List<FreewayBody>();
            m_ToolTransofrmationMatrices = new List<Matrix3d>();
            m_TargetBody = null;
            m_TargetComponent = null;
            // The target matrix starts as identity, which is the same value ResetAllParameters
            // assigns later.
            m_TargetTransformationMatrix.makeIdentity();
        }

        public void ResetAllParameters()
        {
            // Testing only the ID list is enough, because AddToolBody grows all three lists
            // together.
            if (m_ToolBodyIds.Count > 0)
            {
                m_ToolBodyIds.Clear();
                m_ToolBodies.Clear();
                m_ToolTransofrmationMatrices.Clear();
            }
            m_TargetBody = null;
            m_TargetComponent = null;
            m_TargetTransformationMatrix = Matrix3d.Identity;
            m_BooleanOption = BooleanEnum.FWY_BOOL_UNION;
        }

        /// <summary>
        /// Maps 0 to union, 1 to subtract and 2 to intersection. Any other value returns without
        /// changing the current option.
        /// </summary>
        public void SetBooleanOption(int option)
        {
            if (option == 0)
            {
                m_BooleanOption = BooleanEnum.FWY_BOOL_UNION;
                return;
            }
            if (option == 1)
            {
                m_BooleanOption = BooleanEnum.FWY_BOOL_SUBTRACT;
                return;
            }
            if (option == 2)
            {
                m_BooleanOption = BooleanEnum.FWY_BOOL_INTERSECTION;
            }
        }

        public void SetTargetBody(FreewayBody body, Matrix3d mat)
        {
            m_TargetBody = body;
            m_TargetTransformationMatrix = mat;
            // The body is viewed as its Body base type to read ProviderInformation. If that is not
            // FreewayProviderInformationForBody, the `as` yields null and reading mBodyID throws.
            TagIdType bodyID = (((Autodesk.Catalyst.Components.Body.Objects.Body)body).ProviderInformation as FreewayProviderInformationForBody).mBodyID;
            // Clear runs before AddBody, so the target ends up as the only body in the base
            // request's set.
            Clear();
            AddBody(bodyID, body);
        }

        public void SetTargetComponent(FreewayComponent comp)
        {
            m_TargetComponent = comp;
        }

        /// <summary>
        /// Unlike the target, tool bodies are not added to the base request's body set. They are
        /// only appended to the parallel lists.
        /// </summary>
        public void AddToolBody(TagIdType bodyId, FreewayBody body, Matrix3d mat)
        {
            m_ToolBodyIds.Add(bodyId);
            m_ToolBodies.Add(body);
            m_ToolTransofrmationMatrices.Add(mat);
        }

        /// <summary>
        /// The override is empty, so this request contributes no feature data.
        /// </summary>
        public override void PopulateFeatureData()
        {
        }
    }
}
