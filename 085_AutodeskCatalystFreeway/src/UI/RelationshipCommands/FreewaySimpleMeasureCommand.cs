using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Framework.Objects;
using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Measure;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.UI.CommandFramework.Measure;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.RelationshipCommands
{
    /// <summary>
    /// The simple measure command; the actual measuring is done by MeasureInteractor through
    /// FreewaySimpleMeasureMode.
    /// </summary>
    public class FreewaySimpleMeasureCommand : FreewayCommand
    {
        /// <summary>
        /// Contstructor 
        /// </summary>
        public FreewaySimpleMeasureCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application) 
            : base(application)
        {
            base.UserName = MeasureResources.IDS_GLYPH_TEXT_HUD_FOUT_MEASURE;
        }

        ~FreewaySimpleMeasureCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.SimpleMeasureCommand; }
        }

        /// <summary>
        /// Left empty because all the work happens in the interactor.
        /// </summary>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
        }

        /// <summary>
        /// This was defined as an abstract method in the base CommandFramework class.
        /// This must be defined in your derived class/command.
        /// This method will create an instance of the command's Interactor.
        /// FreewayCommandInteractor objects must be created.by this method.
        /// Do not define the interactor as a global variable and use it any other place in this command/class.
        /// Doing so may cause unpredictable behavior.
        /// </summary>
        protected override Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor
            CreateCommandInteractor()
        {
            return new MeasureInteractor(base.Application,
                           base.Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// Define the Command Type.
        /// eNormal:                A normal freeway command that calls DoCommandControl() etc.
        /// ePropertyToolCommand:   A property tool command has a UI present all the time. 
        ///                         Selection does not start a command.                                                          
        /// </summary>
        protected override void SetCommandType()
        {
            // As a property tool command its UI stays up, and making a selection does not start
            // the command.
            mCommandType =  Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.e_PropertyToolCommand ;
        }


        /// <summary>
        /// Context invocation is offered for one selection state that accepts assembly parts, dots,
        /// edges, faces, feature faces, feature planes and loops.
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> _States = new List<SelectionStateInfo>();

            // The flags are OR-combined, so a selection of any one of these kinds qualifies;
            // ekFILTER_NO_SWITCH is added to the same mask.
            SelectionCommandState.SelectionCmdStateFilter _SignalCreateFilter =
                SelectionCommandState.SelectionCmdStateFilter.ekFILTER_ASMPART
                | SelectionCommandState.SelectionCmdStateFilter.ekFILTER_DOT
                | SelectionCommandState.SelectionCmdStateFilter.ekFILTER_EDGE
                | SelectionCommandState.SelectionCmdStateFilter.ekFILTER_FACE
                | SelectionCommandState.SelectionCmdStateFilter.ekFILTER_FEATURE_FACE
                | SelectionCommandState.SelectionCmdStateFilter.ekFILTER_FEATURE_PLANE
                | SelectionCommandState.SelectionCmdStateFilter.ekFILTER_LOOP
                | SelectionCommandState.SelectionCmdStateFilter.ekFILTER_NO_SWITCH;

            _States.Add(new SelectionStateInfo(_SignalCreateFilter, true));

            return _States;
        }
    }
}
