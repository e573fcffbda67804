// Stand-in for the modeller's command layer: an options state shown as a glyph with a fly-out menu
// of its options in the view; choosing an option tells the interactor. The glyph is placed in a
// row of glyphs (its placement index) and may stay hidden until the interactor shows it.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GlyphableOptionCommandState : OptionsCommandState, IGlyphable
    {
        private readonly List<FreewayOptionGlyphMenuStruct> mGlyphOptions = new List<FreewayOptionGlyphMenuStruct>();

        public GlyphableOptionCommandState(Application application, FreewayCmdInteractor interactor, bool notify)
            : base(application, interactor, notify)
        {
        }

        public GlyphableOptionCommandState(Application application, FreewayCmdInteractor interactor)
            : this(application, interactor, true)
        {
        }

        /// <summary>Where the options sit in the glyph's capsule.</summary>
        public GlyphPositionEnum GlyphPositionEnum { get; set; }

        public Glyph.GlyphPositionTypeEnum GlyphPositionType { get; set; }

        /// <summary>Whether the glyph stays hidden when the state is activated.</summary>
        public bool HideAtStart { get; set; }

        /// <summary>The glyph's slot (column, row) and offset in the row of glyphs.</summary>
        public void SetGlyphPlacementIndex(int u, int v, int offsetU, int offsetV)
        {
            PlacementU = u;
            PlacementV = v;
        }

        public int PlacementU { get; private set; }

        public int PlacementV { get; private set; }

        /// <summary>Adds a fly-out option (its option text becomes an option of the state).</summary>
        public void AddCommandStateOption(FreewayOptionGlyphMenuStruct option)
        {
            if (option == null)
                return;
            mGlyphOptions.Add(option);
            AddCommandStateOption(option.mUniqueId);
        }

        /// <summary>Removes every option.</summary>
        public new void ClearCommandStateOptions()
        {
            mGlyphOptions.Clear();
            base.ClearCommandStateOptions();
        }

        /// <summary>Whether the option is one of the state's.</summary>
        public bool Contains(string option)
        {
            return Options.Contains(option);
        }

        /// <summary>Builds the glyph from the options added (this stand-in draws no glyph).</summary>
        public void CreateGlyph()
        {
            GlyphVisible = !HideAtStart;
        }

        public bool GlyphVisible { get; private set; }

        public Point3d SetGlyph3DPosition { set { GlyphPosition = value; } }

        /// <summary>Places the glyph at a window point (pixels); the window point it sits at.</summary>
        public System.Drawing.Point SetGlyph2DPosition { set { Glyph2DPosition = value; } }

        public System.Drawing.Point Glyph2DPosition { get; private set; }

        public Point3d GlyphPosition { get; private set; }

        public void ShowGlyph()
        {
            GlyphVisible = true;
        }

        public void HideGlyph()
        {
            GlyphVisible = false;
        }

        /// <summary>What the state's glyphs are made from: the glyph handle's images.</summary>
        public GlyphStruct GlyphStruct
        {
            get
            {
                return mGlyphStruct ?? (mGlyphStruct = new GlyphStruct(UniqueIdentifier,
                    Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin.Statics.GlyphHdlDefault,
                    Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin.Statics.GlyphHdlHighlight, null, GlyphPosition));
            }
        }

        /// <summary>Whether the options also show on the command's ribbon context page.</summary>
        public bool ShowRibbon { get; set; }

        /// <summary>Whether the state shows a glyph.</summary>
        public bool IsGlyphNeeded { get; set; }

        /// <summary>The least width of the options' control (pixels).</summary>
        public int MinWidth { get; set; }

        /// <summary>Adds a fly-out option; select: whether it becomes the chosen option.</summary>
        public void AddCommandStateOption(FreewayOptionGlyphMenuStruct option, bool select)
        {
            AddCommandStateOption(option);
            if (select && option != null)
                SelectedOption = option.mUniqueId;
        }

        /// <summary>Activates the state (beside the active one).</summary>
        public void ActivateThis()
        {
            ActivateCommandState();
        }

        /// <summary>Deactivates the state; hide: whether its glyph is hidden too.</summary>
        public void DeactivateCommandState(bool notify, bool hide)
        {
            DeactivateCommandState(notify);
            if (hide)
                HideGlyph();
        }

        private GlyphStruct mGlyphStruct;
    }
}
