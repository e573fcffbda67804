using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Display;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Tagging;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Manipulation;
using Autodesk.Catalyst.Components.Display.Manipulation.ControlItems;
using Autodesk.Catalyst.Components.Display.Markers;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Components.Inferencing.InferItems;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIExternalInterface;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands.Properties;

namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    /// <summary>
    /// The MakeComponentIndependentCommand makes a component instance independent from its instance definition
    /// </summary>
    class MakeComponentIndependentCommand : ClipboardCommand
    {
        /// <summary>
        /// Constructor for this command.
        /// </summary>
        public MakeComponentIndependentCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// Gets the unique identifier for this command.
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.MakeComponentIndependentCommand; }
        }

        /// <summary>
        /// Executes the MakeComponentIndependentCommand
        /// </summary>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            List<PathedObject> partInstances = new List<PathedObject>();
            FreewayDocument fwdoc = null;

            //check context
            object[] o = ExecuteContext as object[];
            if(o != null)
            {               
                // The context array is read by position: element 0 is the document, element 1 the
                // pathed object; only a component instance is kept, anything else leaves the list
                // empty and the command aborts below.
                fwdoc = o[0] as FreewayDocument;                         
                
                PathedObject po = o[1] as PathedObject;
                if(po.Object is ComponentInstance)
                {
                    partInstances.Add(po);
                }              
            }
            else//no context
            {
                fwdoc = Application.ActiveDocument as FreewayDocument;
                SelectionSet ss = fwdoc.SelectionSet;

                //check if parts are selected to make them independent
                foreach(PathedObject pathObj in ss)
                {
                    object selectedObject = pathObj.Object;
                    
                    // Heads-up display items can sit in the selection without being model objects,
                    // so they are skipped rather than treated as an invalid choice.
                    if(selectedObject is HeadsUpDisplayItem)
                        continue;

                    // Every other selected object must be a component instance; a single mismatch
                    // aborts the whole command and nothing is made independent.
                    if(selectedObject is ComponentInstance)
                    {
                        partInstances.Add(pathObj);
                    }
                    else
                    {
                        //invalid selection, so return
                        status.AddStatusCode(new FreewayErrorCode(ClipboardCommandsRes.IDS_FWAY_UI_CLIPBOARD_INVALIDSEL_ERROR));
                        AbortCommand();
                        return;
                    }
                }
              
            }         

            //Invalid selection for this command, exit
            if(partInstances.Count == 0)
            {
                status.AddStatusCode(new FreewayErrorCode(ClipboardCommandsRes.IDS_FWAY_UI_CLIPBOARD_INVALIDSEL_ERROR));
                AbortCommand();
                return;
            }

            MakeInstancesIndependent(fwdoc, partInstances, ref status);
            
            // AbortCommand is called here but EndCommand still runs next, so both are reached on
            // the error path.
            if(status.IsError())
            {
                AbortCommand();
            } 

            //End command
            EndCommand();
        }

        /// <summary>
        /// Make components independent from their instance definition
        /// </summary>
        private void MakeInstancesIndependent(FreewayDocument fwdoc, List<PathedObject> cInstancesToMakeIndependent, ref FreewayStatus status)
        {     
                // The clipboard is reused as scratch storage, so any copy or cut the user made
                // before this command is lost.
                FreewayClipboard.Clear();
                FreewayClipboard.CutObjects = cInstancesToMakeIndependent;
                FreewayClipboard.SourceDocument = fwdoc;

                // Each instance is pasted back into its own parent definition as a deep copy,
                // which gives it a definition of its own instead of the shared one; the paste
                // copies every object on the clipboard, so it holds this instance alone.
                foreach(PathedObject po in FreewayClipboard.CutObjects)
                {
                    ComponentInstance ci = po.Object as ComponentInstance;
                    if(ci != null)
                    {
                        FreewayClipboard.CutObjects = new List<PathedObject> { po };
                        //Paste in the component instance's component definition
                        ComponentDefinition parentCD = ci.Parent;
                        PathedObject parentPo = new PathedObject(po);
                        parentPo.Pop();

                        DeepPasteComponentInstancesRequest request = new DeepPasteComponentInstancesRequest(fwdoc, parentPo,false);
                        request.Execute(ref status);

                        // A failed paste returns straight away, before the delete loop, so
                        // originals already pasted for earlier items remain next to their copies;
                        // the clipboard is cleared first.
                        if (status.IsError())
                        {
                            FreewayClipboard.Clear();
                            AbortCommand();
                            return;
                        }
                        List<IStorageObject> pastedObjs = request.PastedClonedObjects;

                        // Only the first pasted object is used, so the request is relied on to put
                        // the new instance at index 0.
                        ComponentInstance pastedInstance = pastedObjs[0] as ComponentInstance;
                       
                        //Update the blockTransform of the new component by getting parent occurrence in Freeway Document
                        UpdateNetTransformOfBlockHandle(pastedInstance, new PathedObject(parentCD), request);
                    }
                }

                //Delete the original cut objects
                foreach (PathedObject po in cInstancesToMakeIndependent)
                {
                    // Originals are deleted only after all pastes succeed; deleting inside the
                    // first loop would remove the source while later items still read from the
                    // clipboard.
                    if(po.Object is ComponentInstance)
                    {
                      fwdoc.ProcessChangeRequest(
                      new FIDeleteComponentInstanceRequest(FreewayClipboard.SourceDocument as FreewayDocument, ActiveComponent, po), ref status);
                    }
                }

                // Clearing again keeps later paste commands from reusing these instances as cut
                // objects.
                FreewayClipboard.Clear();

        }


        /// <summary>
        /// Update the net transform of the component instance's block handle
        /// </summary>
        private void UpdateNetTransformOfBlockHandle(ComponentInstance pastedInstance, PathedObject targetInstatePo, DeepPasteComponentInstancesRequest request)
        {
            FreewayOccurrencePath occPath = new FreewayOccurrencePath(targetInstatePo);
            // Starts from the pasted instance's own local transform, then multiplies in each
            // ancestor instance along the occurrence path; with path instances A then B the result
            // is local * A * B.
            Matrix3d parentToChild = pastedInstance.ChildToParentTransform;

            //Get the Net Transform
            foreach (object o in occPath.ToArray())
            {
                // Only component instances on the path add a transform; other path entries such as
                // definitions are skipped.
                if (o is ComponentInstance)
                {
                    Matrix3d partXform = (o as ComponentInstance).ChildToParentTransform;
                    parentToChild = parentToChild * partXform;
                }
            }
            

            request.UpdateBlockTransformOfPastedInstance(pastedInstance, parentToChild);
        }

        /// <summary>
        /// Gets the selection criteria for this command to execute when the command is executed from the Context Menu.
        /// </summary>
        /// <returns>The list of selection criteria.</returns>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> criteria = new List<SelectionStateInfo>(); 
            //Selected Instance           
            criteria.Add(new SelectionStateInfo(SelectionCommandState.SelectionCmdStateFilter.IsPartInstance, true));
            
            return criteria;            
        }      
    }
}
