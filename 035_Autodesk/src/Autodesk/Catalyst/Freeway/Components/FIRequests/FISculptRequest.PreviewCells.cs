using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The preview step 133's sculpt command calls: the tools cut space into
    // cells, each shown as a preview body. The cells are the kernel's (the lost native half), held under
    // the boolean SMI id until ResetSMI.
    public partial class FISculptRequest
    {
        /// <summary>
        /// Makes the cells of the tools and adds a faceted preview body for each to gcBodies;
        /// mPreviewBodies keeps each preview body's cell solid, mToolCells the cells inside each tool.
        /// With no tools there are no cells.
        /// </summary>
        public unsafe void CreatePreviewCells(FreewayPreviewBodies gcBodies)
        {
            this.mPreviewBodies.Clear();
            this.mToolCells.Clear();
            if (this.mTools.Count == 0)
            {
                return;
            }
            this.mBooleanSMIID = Module1.NewSculptCells();
            foreach (PathedObject tool in this.mTools)
            {
                FreewayBody body = ((TypedPathedObject<object, object>)tool).Object as FreewayBody;
                if (body != null)
                {
                    Module1.AddSculptCellsTool(this.mBooleanSMIID, (BODY*)FITagUtil.FIGetBodyFromTag(body.Tag));
                }
                else if (this.mWorkplaneSheets.ContainsKey(tool))
                {
                    Module1.AddSculptCellsTool(this.mBooleanSMIID, (BODY*)this.mWorkplaneSheets[tool].GetBody());
                }
            }
            int cellCount = Module1.GetSculptCellCount(this.mBooleanSMIID);
            for (int cell = 0; cell < cellCount; cell++)
            {
                BODY* cellBody = Module1.GetSculptCell(this.mBooleanSMIID, cell);
                FreewayPreviewBody previewBody = FIModelingUtil.CreateFacetedBodyForPreview(GetFreewayDocument(), cellBody, gcBodies, false) as FreewayPreviewBody;
                if (previewBody == null)
                {
                    continue;
                }
                gcBodies.Add(previewBody);
                this.mPreviewBodies[previewBody] = new FIBody(cellBody);
                for (int toolIndex = 0; toolIndex < this.mTools.Count; toolIndex++)
                {
                    if (Module1.IsSculptCellInsideTool(this.mBooleanSMIID, cell, toolIndex))
                    {
                        PathedObject tool = this.mTools[toolIndex];
                        if (!this.mToolCells.ContainsKey(tool))
                        {
                            this.mToolCells[tool] = new List<int>();
                        }
                        this.mToolCells[tool].Add(cell);
                    }
                }
            }
            this.mbPrepared = true;
        }
    }
}
