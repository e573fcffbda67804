using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.SelectionModes;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;



namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls 
{
    /// <summary>
    /// Adds a fly-out menu that is built when the glyph is clicked, using the options registered
    /// through AddOption.
    /// </summary>
    public class FreewayEditableGlyphWithFoutMenu : FreewayEditableTextGlyph 
    {
        public event FreewayGlyphEventContextHandler OnFlyOutItemSelected;
        private FreewayGlyph mFoutGlyph = null;
        private List<String> mGlyphFOutMenus = new List<String>();

         public FreewayEditableGlyphWithFoutMenu(Application app, FreewayGlyphStruct glyphStruct, string captionText, bool createTextBox)
            : base(app, glyphStruct, captionText, createTextBox)
        {

        }



         private void FireFlyOutItemSelectedEvent(FreewayGlyphEventContext context)
         {
             if (OnFlyOutItemSelected != null)
                 OnFlyOutItemSelected(context);
         }

        /// <summary>
        /// -Summary-:
        /// currently used by the anchor scale glyph
        /// this is used to find the option selected in the flyout menu
        /// </summary>
        /// <param name="context"></param>
        void mFoutGlyph_OnGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            FreewayGlyphEventContext context1 = null;
            // Only registered options raise OnFlyOutItemSelected; a selection ID not in the list
            // is ignored.
            foreach (string s in mGlyphFOutMenus)
            {
                if (context.GlyphFlyoutID == s)
                {
                    // The option text is passed in the fourth context argument, while the text-box
                    // events pass their text in the fifth.
                    context1 = new FreewayEditableGlyphEventContext(mApplication, mApplication.ActiveDocument, this, "", s, "");
                    FireFlyOutItemSelectedEvent(context1);
                    break;
                }

            }
        }

        /// <summary>
        /// -Summary-:
        /// used to delete the flyout menu glyph
        /// </summary>
        private void DeleteFlyOutGlyph()
        {
            if (mFoutGlyph != null)
            {
                mFoutGlyph.OnGlyphSelectionEvent -= new FreewayGlyphEventContextHandler(mFoutGlyph_OnGlyphSelectionEvent);

                // Deactivating before hiding stops the dropped glyph from handling further input;
                // the reference is then released for a fresh menu on the next click.
                mFoutGlyph.Active = false;
                mFoutGlyph.Hide();
                mFoutGlyph = null;
            }

        }

        /// <summary>
        /// -Summary-:
        /// gets you the bounds of the glyph;
        /// </summary>
        public Rectangle FlyoutGlyphBounds
        {
            get
            {
                if (mFoutGlyph != null)
                    return mFoutGlyph.Bounds;
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// -Summary-:
        /// shift the flyout glyph by xshift and yshift from current position
        /// </summary>
        public void GlyphTemporaryShift(int xShift, int yShift)
        {
            if (mFoutGlyph != null)
                mFoutGlyph.SetGlyphTemporaryOffset(xShift, yShift);
        }

        protected override void CreateUIElementsOnGlyphClick()
        {
            base.CreateUIElementsOnGlyphClick();
            // Pop up the fout menu
            CreateFlyOutGlyph();
        }
        protected override void CleanUpUIElements()
        {
            base.CleanUpUIElements();
            DeleteFlyOutGlyph();
        }



        /// <summary>
        /// -Summary-:
        /// adds the string to the flyout menu to be created only when the glyph is clicked
        /// </summary>
        /// <param name="option"></param>
        public void AddOption(string option)
        {
            // Duplicate options are skipped, so each appears once; options added after the menu is
            // built show only when it is built again.
            if (!mGlyphFOutMenus.Contains(option))
                mGlyphFOutMenus.Add(option);
            return;
        }




        /// <summary>
        /// -Summary-:
        /// used to create a flyout glyph menu
        /// </summary>
        public void CreateFlyOutGlyph()
        {
            // Returns early while a menu exists, so repeated clicks never stack menus or subscribe
            // the handler twice.
            if (mFoutGlyph != null)
                return;
            FreewayGlyphStruct foutStruct = Statics.GlyphStruct(mApplication, "LoftProfileHandle", GlyphPositionEnum.eLeftInCapsule);

            // Set the glyph position.
            foutStruct.Position3d = new Point3d(Glyph3DPosition.x, Glyph3DPosition.y, Glyph3DPosition.z);

            foreach (string option in mGlyphFOutMenus)
            {
                foutStruct.AddMenuItem(Statics.GlyphMenuStruct(mApplication, option, GlyphPositionEnum.eLeftInCapsule), -1);
            }

            if (mFoutGlyph == null)
                mFoutGlyph = new FreewayGlyph(Application, foutStruct);

            // Copies any shift already applied to this glyph so the new menu starts in the same
            // place as the caption.
            mFoutGlyph.SetGlyphTemporaryOffset(mTemporaryShiftX, mTemporaryShiftY);
            // this next line takes care of showing just the arrow
            // we don't show the fout menu till after the glyph has been clicked on - this is not pin.
            mFoutGlyph.SetGlyphLevelShift(GlyphNewImageSize.Width, (int)(Statics.GlyphHdlDefault.Height *0.2));
            mFoutGlyph.Active = true;

            mFoutGlyph.Show();
            // Subscribed after Show, so only selections made while the menu is shown reach the
            // handler.
            mFoutGlyph.OnGlyphSelectionEvent += new FreewayGlyphEventContextHandler(mFoutGlyph_OnGlyphSelectionEvent);
        }
        public static Bitmap FlyOutGlyphBitmap
        {
            get
            {
                return Statics.GlyphProfileHdlDefault;
            }
        }
    }
}
