/*
 * Reports a checksum signature for every body of a picked component instance, and compares it with
 * the previous report when the same instance is picked again. CreateCommandStates sets up one
 * single-pick selection state filtered to components, and its events reach CommandStateEventSink.
 * On each selection change the sink builds a text signature from the bodies of the instance's
 * child and shows it. If the instance is the stored one, it compares the new signature with the
 * stored one. It then stores the new signature and instance in static fields and clears the
 * selection set.
 */
using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Interfaces;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System;
using System.Runtime.CompilerServices;
using Autodesk.Catalyst.Freeway.PlugIns.TestCommands.Properties;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    public class BodyChecksumCommandInteractor : FreewayCmdInteractor
    {
        public BodyChecksumCommandInteractor(
            Application app, 
            FreewayDocument doc, 
            Command cmd) 
            : base(app, doc, cmd) { }

        /// <summary>
        /// Returns the first SelectionCommandState in mCommandStates, or null if none has been
        /// added yet; CreateCommandStates adds one.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState() {
            foreach (FreewayCommandState cmdState in mCommandStates) {
                if (cmdState is SelectionCommandState) { 
                    return (cmdState as SelectionCommandState); 
                }
            }
            return null;
        }

        protected override void CreateCommandStates() {
            //select components
            SelectionCommandState selectionCmdState = new SelectionCommandState(
                this.Application, 
                this, 
                "FaceSelSet", 
                true);
            // With MultiSelection off, one component is picked at a time, and the sink reads only
            // mLastSelection from each event.
            selectionCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.CMDSTATE_FILTER_COMPONENT_RECURSIVE);
            selectionCmdState.MultiSelection = false;
            AddCommandState(selectionCmdState);
        }

        /// <summary>
        /// Left empty: all work happens in CommandStateEventSink as picks arrive, and validation
        /// accepts every input.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat) {
        }

        protected override bool ValidateInputsForRequest(bool preview) {
            return true;
        }

        /// <summary>
        /// These fields are static, so the last signature and its component persist between runs of
        /// the command and are shared by every interactor instance. bLastChecksumSet stays false
        /// until the first component has been reported, which keeps the first pick from being
        /// compared against the empty initial string.
        /// </summary>
        private static bool bLastChecksumSet = false;
        private static string lastChecksum = "";
        private static ComponentInstance lastChecksumComponent = null;


        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs) {
            SelectionCommandStateEventArgs selArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selArgs != null) {
                // On abort the selection set is emptied, so no component stays selected after the
                // command ends.
                if (selArgs.mSelectionStateContext == SelectionCommandStateEventArgs.SelectionStateContext.COMMAND_ABORTED) {
                    base.Application.ActiveDocument.SelectionSet.Clear();
                } else if (selArgs.mSelectionStateContext == SelectionCommandStateEventArgs.SelectionStateContext.SELECTION_CHANGED) {
                    Selection lastSelection = selArgs.mLastSelection;
                    PathedObject pathedObject = lastSelection.PathedObject;
                    object scenePathObject = pathedObject.Object;
                    // A pick that is not a component instance only gets the selection cleared
                    // below, and the stored signature stays as it was.
                    if (scenePathObject is ComponentInstance) {
                        ComponentInstance compInst = scenePathObject as ComponentInstance;
                        FreewayBodies bods = compInst.Child.Bodies as FreewayBodies;
                        string body_sig = "";
                        // Each body appends a newline, its checksum and a sidedness line. Two
                        // bodies with checksums A (single-sided) and B (double-sided) give "\nA\n
                        // Sided:1\n\nB\n Sided:2\n", so body order also shapes the signature.
                        foreach (FreewayBody bod in bods) {
                            FreewayProviderInformationForBody fbProvInfo = bod.ProviderInformation as FreewayProviderInformationForBody;
                            TagIdType bodyTagId = fbProvInfo.mBodyID;
                            string ret_checksum_str = "";
                            FIBodyUtility.GetChecksumFromBody(bodyTagId, out ret_checksum_str);
                            body_sig += "\n" + ret_checksum_str;
                            if (FIBodyUtility.IsBodyDoubleSided(bodyTagId)) {
                                body_sig += "\n Sided:2\n";
                            }
                            else {
                                body_sig += "\n Sided:1\n";
                            }
                        }
                        System.Windows.Forms.MessageBox.Show(body_sig);

                        //check if we have a last selected source body to compare against
                        if (bLastChecksumSet && System.Object.ReferenceEquals(lastChecksumComponent,compInst)) {
                            string comparison_result = "";
                            // The boolean result chooses the message; on a mismatch, the out text
                            // from CompareChecksum is appended to the resource string.
                            if (FIBodyUtility.CompareChecksum(body_sig, lastChecksum, out comparison_result)) {
                                System.Windows.Forms.MessageBox.Show(TestCommandRes.IDS_CHECKSUM_SAME_MESSAGE);
                            } else {
                                System.Windows.Forms.MessageBox.Show(TestCommandRes.IDS_CHECKSUM_DIFFERENT_MESSAGE + comparison_result);
                            }
                            
                        }
                        

                        // The signature is stored after the comparison, so the check above sees
                        // the previous pick rather than this one.
                        lastChecksum = body_sig;
                        lastChecksumComponent = compInst;
                        bLastChecksumSet = true;
                        
                    }
                    // The selection set is cleared after every handled pick, component or not, so
                    // nothing stays selected between picks.
                    base.Application.ActiveDocument.SelectionSet.Clear();
                }
            }
        }

    };
}
