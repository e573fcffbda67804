/*
 * Flips the visibility of selected component instances and bodies in two places: the DWG entities
 * behind them, by handle, and the browser objects. DWG undo recording is switched on around the
 * handle changes, and an FIRealDWGTransaction is created before recording is switched off. A
 * ToggleObjectVisibilityTransaction separately records the browser objects that were flipped. A
 * target can be given as a selection set (copied), a single object, or a list.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class ToggleVisibilityRequest : BaseComponentRequest
    {
        List<PathedObject> mTargetSet = new List<PathedObject>();
     
        public ToggleVisibilityRequest(FreewayDocument fwDoc,
                                 SelectionSet       targetSet)
            : base (fwDoc)
        {
            if (targetSet != null)
            {
                foreach (PathedObject pobj in targetSet)
                {
                    mTargetSet.Add(pobj);
                }
            }
        }

        public ToggleVisibilityRequest(FreewayDocument fwDoc,
                                 PathedObject       target)
            : base(fwDoc)
        {
            if (target != null)
            {
                mTargetSet.Add(target);
            }
        }

        public ToggleVisibilityRequest(FreewayDocument fwDoc,
                                       List<PathedObject> targetList)
            : base(fwDoc)
        {
            if (targetList != null && targetList.Count > 0)
            {
                // The caller's list is kept as is, not copied, so later changes to it by the
                // caller show up here.
                mTargetSet = targetList;
            }
        }

        public override void Execute(ref FreewayStatus status)
        {
            // With no targets nothing is changed and no transaction is created.
            if (mTargetSet != null && mTargetSet.Count > 0)
            {
                List<IFreewayBrowserObject> visibilityChangedBrowserObjectSet = new List<IFreewayBrowserObject>();

                FIDwgUtil.EnableUndoRecording(); // The DWG handles need undo for the validfor checks.

                foreach (PathedObject currentTarget in mTargetSet)
                {
                    FreewayComponentInstance targetInstance = currentTarget.Object as FreewayComponentInstance;
                    if (targetInstance != null)
                    {
                        ModelSheet3D ms3D = FreewayDocument.ActiveModelSheet as ModelSheet3D;
                        // Occurrence paths are searched from the root instance of the active 3D
                        // model sheet.
                        ComponentInstance parentInstance = ms3D.Model.ComponentInstance;

                        FreewayOccurrencePath emptyPath = new FreewayOccurrencePath();
                        List<FreewayOccurrencePath> resultsList = new List<FreewayOccurrencePath>();

                        // Try to find an occurrence path to target component instance .. if found ..
                        // use it to fetch the handle
                        ComponentUtil.RecursivelyFindInstance(targetInstance, parentInstance, emptyPath, resultsList);
                        // An instance reached by several paths gets each occurrence flipped, one
                        // handle per path.
                        foreach (FreewayOccurrencePath resOccPath in resultsList )
                        {
                            ulong occHandle = FreewayDocument.GetHandle(resOccPath);
                            // The new DWG state is the opposite of Visible read before
                            // ToggleVisibility runs below, so this call must come first for the
                            // DWG and the browser to agree.
                            FIDwgUtil.SetVisibility(occHandle, !targetInstance.Visible );
                        }
                    }
                    else
                    {
                        FreewayBody fwBody = currentTarget.Object as FreewayBody;
                        if (fwBody != null)
                        {
                            // A body without this provider information is not changed in the DWG,
                            // but its browser object is still toggled.
                            FreewayProviderInformationForBody providerInfo = fwBody.ProviderInformation as FreewayProviderInformationForBody;
                            if (providerInfo != null)
                            {
                                ulong solidHandle = providerInfo.SolidHandle;
                                FIDwgUtil.SetVisibility(solidHandle, !fwBody.Visible);
                            }
                        }
                    }

                    // Any target that is a browser object is toggled here, whether or not it was
                    // an instance or a body.
                    IFreewayBrowserObject browserObject = currentTarget.Object as IFreewayBrowserObject;
                    if (browserObject != null)
                    {
                        browserObject.ToggleVisibility();
                        visibilityChangedBrowserObjectSet.Add(browserObject);
                    }
                }
             
                // create a real dwg transaction to undo dwg visibility changes
                new FIRealDWGTransaction(this.FreewayDocument, false);
                // Recording stops only after the DWG transaction exists, so that transaction
                // covers the visibility changes.
                FIDwgUtil.DisableUndoRecording();

                // create a specalized transaction to undo browser visibility changes
                if (visibilityChangedBrowserObjectSet.Count > 0)
                {
                    // Created only if at least one browser object was toggled.
                    new ToggleObjectVisibilityTransaction(FreewayDocument, visibilityChangedBrowserObjectSet);
                }
            }
        }
    }
}
