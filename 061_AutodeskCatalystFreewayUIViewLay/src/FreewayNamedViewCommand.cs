using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIViewLayoutRequests;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using FreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.UI.Common;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Utility;
using Components = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Appframework = Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class FreewayNamedViewCommand : FreewayCommand
    {

        public FreewayNamedViewCommand(Appframework.Application application) : base(application) { }

        ~FreewayNamedViewCommand()
        {
        }

        public override String UniqueIdentifier
        {
            get { return Names.Commands.NamedViewCommand; }
        }

        /// <summary>
        /// Creates the Command Interactor for this command that will control the response to and from the command
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new FreewayNamedViewCmdInteractor(this.Application, (this.Application.ActiveDocument as FreewayDocument), this);
        }

        /// Set the CommandType
        protected override void SetCommandType()
        {
            this.mCommandType = CommandType.Display;
        }

        // This is here so that the name view command will not be enabled if a sketch is active
        // which would mean the SketchNamedViewRequest would need a non-model sketch context which
        // is not what we want until we have a way to name views in sketches.
        public override bool Enabled
        {
            get
            {
                // Returns false whenever a sketch is being edited. In every other case, including
                // a document that is not a FreewayDocument, the base rule decides.
                if (this.Application.ActiveDocument != null)
                {
                    FreewayDocument freewayDocument = (this.Application.ActiveDocument as FreewayDocument);
                    if ((freewayDocument != null) &&
                       (freewayDocument.Sheet3D != null) &&
                       (freewayDocument.Sheet3D.Freeway3DCreationContext != null) &&
                       (freewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch != null))
                    {
                        return false;
                    }
                }

                return base.Enabled;
            }
        }

    }

    class FreewayNamedViewCmdInteractor : FreewayCmdInteractor, IContextPageDisplayer
    {
        private FreewayNamedView mRedefineNamedView;
        /// <summary>
        /// The standard names are lowered once when the interactor is built, so that lookups only
        /// have to lower the typed text.
        /// </summary>
        private List<String> mStandardNamedViewname = new List<string>()
        {
          FreewayObjects.Properties.Resources.NamedViewTop.ToLower() , 
          FreewayObjects.Properties.Resources.NamedViewFront.ToLower(), 
          FreewayObjects.Properties.Resources.NamedViewRight.ToLower(),
          FreewayObjects.Properties.Resources.NamedViewISO.ToLower()
        };

        public FreewayNamedViewCmdInteractor(Appframework.Application application
                                            , FreewayDocument document,
                                            Appframework.Command command)
            : 
            base(application, document, command)
        {     
        }


        public override void OnBegin()
        {
            base.OnBegin();
            // The command takes a single text entry and has no other inputs to collect, so it
            // reports itself ready to apply straight away.
            ReadyForApply(true);
        }

        public override void OnEnd(Appframework.Interactor.ReasonsForEnding reason)
        {
            base.OnEnd(reason);
            // The redefine command runs only after this interactor has ended, so it does not start
            // while this command is still active. The chosen view is put into the selection set
            // first because the redefine command is started with no arguments.
            if (mRedefineNamedView != null)
            {
                PathedObject objectToAdd = new PathedObject(mRedefineNamedView);
                FreewayDocument fwDoc = Application.ActiveDocument as FreewayDocument;
                SelectionSet set = fwDoc.SelectionSet;
                set.Add(objectToAdd);
                Command redefineNamedViewCommand = Application.CommandManager.Commands[Names.Commands.RedefineNamedViewCommand];
                redefineNamedViewCommand.Execute();
            }
        }

        /// <summary>
        /// Gathers any needed information from the Command State that has been updated when it fires an event.
        /// </summary>
        /// <param name="sender">Command State that fired the event</param>
        /// <param name="cmdEventArgs">Event Args to be passed.  This should be Command State specific.</param>
        public override void CommandStateEventSink(Object sender, CommandStateEventArgs cmdEventArgs)
        {
            StringValueCommandEventArgs svcsCmdStateArgs = cmdEventArgs as StringValueCommandEventArgs;

            // Currently there is no need to implement this function until 
            // there is a need to alter the command states based on events from the
            // command states
        }

        private StringValueCommandState GetStringValueCommandState()
        {
            foreach (FreewayCommandState cmdState in mCommandStates)
            {
                if (cmdState is StringValueCommandState)
                {
                    return cmdState as StringValueCommandState;
                }                
            }

            return null;
        }

        protected override void CreateCommandStates()
        {

            StringValueCommandState stringValueCommandState = new StringValueCommandState(Application, this);
            AddCommandState(stringValueCommandState);

        }

        /// <summary>
        /// Returns false for previews, so a live preview never creates a view or shows the redefine
        /// dialog. Only a real apply gets through.
        /// </summary>
        protected override Boolean ValidateInputsForRequest(bool preview)
        {
            // no preview in this command
            return !preview;
        }

        protected override void ExecuteRequest(Boolean preview, ref FreewayStatus stat)
        {
            // Assumes CreateCommandStates has already added the string state; if it is missing, a
            // null is returned here and the next line throws.
            StringValueCommandState theStringCmdState = GetStringValueCommandState();
            String nameview = theStringCmdState.TextBoxText;
            // A null or empty entry sends no request and leaves stat untouched.
            if (nameview != null && !nameview.Equals(String.Empty))
            {
                FreewayDocument fwDocument = (this.Application.ActiveDocument as FreewayDocument);
                FreewayComponent component = fwDocument.ActiveComponent as FreewayComponent;
                // Standard names are compared in lower case against the lowered resource strings,
                // so "Top" and "TOP" are both skipped and no request is sent for them.
                if (mStandardNamedViewname.Contains(nameview.ToLower()))
                {
                    return; // Naming one of the standard view. exit as no need to do anything except change the screenview
                }

                foreach (FreewayNamedView namedview in fwDocument.NamedViews)
                {
                    // Names are matched ignoring case, so typing a different capitalisation of an
                    // existing name counts as the same view and raises the redefine prompt instead
                    // of adding a second view.
                    if (namedview.NamedViewName.ToLower().Equals(nameview.ToLower()))
                    {
                        String promptmsg = Properties.ViewLayoutCommandsRes.IDS_PROMPT_REDEFINE_NAMEDVIEW;
                        promptmsg = String.Format(promptmsg, nameview);
                        String prompttitle = Properties.ViewLayoutCommandsRes.IDS_PROMPT_REDEFINE_NAMEDVIEW_TITLE;
                        DialogResult result = MessageBox.Show(promptmsg, prompttitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            mRedefineNamedView = namedview;
                        }
                        // Every answer ends the request here, so an existing name never gets a new
                        // view added; Yes only records the view, No and Cancel drop the input.
                        return;
                    }
                }
                // Reached only when the name is neither a standard view nor an existing named
                // view.
                FINamedViewRequest namedViewRequest = new FINamedViewRequest(fwDocument, component, nameview, false);
                fwDocument.ProcessChangeRequest(namedViewRequest, ref stat);
            }
          
        }

        #region IContextPageDisplayer Members

        public string PluginName
        {
            get { return "FreewayViewLayoutCommandPlugIn"; }
        }
        public string ContextPageName
        {
            get { return Properties.ViewLayoutCommandsRes.IDS_NAMEDVIEW_CONTEXTPAGE_NAME; }
        }

        #endregion

        protected override int GetMMenuType()
        {
            return 2;
        }

    }

}
