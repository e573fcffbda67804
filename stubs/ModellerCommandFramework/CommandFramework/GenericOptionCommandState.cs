// Stand-in for the modeller's command layer: a choice among named options whose ribbon, glyph and
// modifier presentation the three behaviour types name. Choosing an option tells the interactor
// once the state is one of the interactor's.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GenericOptionCommandState<TRibbonBehavior, TGlyphBehavior, TModifierBehavior> : FreewayCommandState, IGlyphable
    {
        private readonly List<string> mOptions = new List<string>();
        private string mActiveOption;

        public GenericOptionCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        public IList<string> Options
        {
            get { return mOptions; }
        }

        /// <summary>The chosen option; choosing another one tells the interactor.</summary>
        public string ActiveOption
        {
            get { return mActiveOption; }
            set
            {
                if (mActiveOption == value)
                    return;
                mActiveOption = value;
                if (Interactor.CommandStates.Contains(this))
                    Fire(new GenericOptionCommandStateEventArgs(value));
            }
        }

        /// <summary>Adds an option shown by an icon.</summary>
        public void AddOption(string option, System.Drawing.Icon image, string flipText, System.Drawing.Bitmap flipImage)
        {
            AddOption(option, image == null ? null : image.ToBitmap(), flipText, flipImage);
        }

        /// <summary>Adds an option: its text, the glyph's image, and the text and image of its
        /// second (flip) glyph.</summary>
        public void AddOption(string option, System.Drawing.Bitmap image, string flipText, System.Drawing.Bitmap flipImage)
        {
            mOptions.Add(option);
        }

        /// <summary>Where the glyph sits in its capsule.</summary>
        public Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.GlyphPositionEnum GlyphPositionEnum { get; set; }

        public Autodesk.Catalyst.Components.OverlayControls.Glyph.Glyph.GlyphPositionTypeEnum GlyphPositionType { get; set; }

        /// <summary>The glyph's slot (column, row) and offset in the row of glyphs.</summary>
        public void SetGlyphPlacementIndex(int u, int v, int offsetU, int offsetV)
        {
        }

        /// <summary>Whether the ribbon control goes away (not only greys out) when the state is deactivated.</summary>
        public bool RemoveRibbonRepresentationWhenDeactivated { get; set; }

        private Autodesk.Catalyst.Freeway.CommandFramework.Modifiers.DataForModifier mDataForModifier;

        public void SetDataForModifier(Autodesk.Catalyst.Freeway.CommandFramework.Modifiers.DataForModifier data)
        {
            mDataForModifier = data;
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d SetGlyph3DPosition { set { GlyphPosition = value; } }

        public Autodesk.Catalyst.Components.Core.Math.Point3d GlyphPosition { get; private set; }

        public bool GlyphVisible { get; private set; }

        public void ShowGlyph()
        {
            GlyphVisible = true;
        }

        public void HideGlyph()
        {
            GlyphVisible = false;
        }
    }
}
