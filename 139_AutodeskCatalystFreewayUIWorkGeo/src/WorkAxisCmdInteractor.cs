/*
 * Abstract base for work axis interactors: a HUD interactor that also supplies the plug-in and
 * context page names to display. Its constructor turns off IncrementPreviewWithUndo, and its
 * FillFeatureData does nothing, so subclasses override it to turn a selection into request inputs.
 */
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Graphics;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    internal abstract class WorkAxisCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
    {
        protected int mPrevSelCount;
 
        public WorkAxisCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            :
            base(app, doc, cmd)
        {
            IncrementPreviewWithUndo = false;
        }

        /// <summary>
        /// Empty by default; NormalToFaceFaceWorkAxisCmdInteractor overrides it and calls it from
        /// its event handler.
        /// </summary>
        public virtual void FillFeatureData(SelectionSet selSet)
        {
            //virtual function;
        }

        public string PluginName
        {
            get { return "FreewayWorkGeometryCommandPlugIn"; }
        }

        public string ContextPageName
        {
            get { return Properties.WorkGeometryCommandsRes.IDS_WORKAXIS_CONTEXTPAGE_NAME; }
        }
    }
}
