// Stand-in for the modeller's command layer: a command interactor whose states show in the
// heads-up display; the HUD controller holds the menus it shows. While it runs it shows the command
// marking menu, whose chosen items it takes (OK applies, Cancel cancels, each ending the command).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public abstract class FreewayHUDCmdInteractor : FreewayCmdInteractor, ISupportMarkingMenu
    {
        private readonly HUDController mHUDController;

        /// <summary>The next free slot (columns U, rows V) for a state's glyph around the HUD, and the first slot's offset in pixels.</summary>
        protected int mGlyphPlacementIndexU;
        protected int mGlyphPlacementIndexV;
        protected int mGlyphInitOffsetU;
        protected int mGlyphInitOffsetV;

        protected FreewayHUDCmdInteractor(Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        {
            mHUDController = new HUDController(this);
        }

        public HUDController HUDController
        {
            get { return mHUDController; }
        }

        /// <summary>The entities under the point of the model (a pick through the view at the
        /// point), at most numHits; hitSelf tells whether the running command's own preview was hit.
        /// The view keeps no pick buffer here, so nothing is hit.</summary>
        protected List<PickItem> SelectEntitiesByPoint(Point3d point, int numHits, ref bool hitSelf)
        {
            hitSelf = false;
            return new List<PickItem>();
        }

        /// <summary>Takes the marking-menu items chosen while the command runs.</summary>
        public override void OnBegin()
        {
            base.OnBegin();
            AirMenuEvents events = Application == null ? null : Application.EventManager[AirMenuEvents.EventsUniqueIdentifier] as AirMenuEvents;
            if (events != null)
                events.OnItemSelected += OnMarkingMenuEvent;
        }

        public override void OnEnd(ReasonsForEnding reason)
        {
            AirMenuEvents events = Application == null ? null : Application.EventManager[AirMenuEvents.EventsUniqueIdentifier] as AirMenuEvents;
            if (events != null)
                events.OnItemSelected -= OnMarkingMenuEvent;
            base.OnEnd(reason);
        }

        /// <summary>An item of the command's marking (or context) menu was chosen; sender is the menu item.
        /// The menu's OK applies and ends the command, its Cancel cancels and ends it.</summary>
        protected virtual void OnMarkingMenuEvent(object sender)
        {
            AirMenuItem item = sender as AirMenuItem;
            if (item == null)
                return;
            if (item.Id == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect)
                ApplyAndEndCommand();
            else if (item.Id == Components.FreewayInterfaces.Names.MarkingMenuNames.CancelItem)
                CancelAndEndCommand();
        }

        private readonly SelectionPill mSelectionPill = new SelectionPill();

        /// <summary>The selection pill of the command's selection states.</summary>
        public SelectionPill SelectionPill
        {
            get { return mSelectionPill; }
        }

        /// <summary>The scene node the interactor's temporary graphics hang under (none here: the renderer is the host's).</summary>
        public Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject GraphicsCache { get; set; }
    }
}
