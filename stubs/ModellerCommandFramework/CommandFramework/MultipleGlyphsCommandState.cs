// Stand-in for the modeller's command layer: a state that shows one glyph per object (a glyph per
// constraint made) and knows which glyph belongs to which object.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class MultipleGlyphsCommandState : FreewayCommandState
    {
        private readonly Dictionary<object, Glyph> mGlyphs = new Dictionary<object, Glyph>();
        private readonly Dictionary<object, Point3d> mPositions = new Dictionary<object, Point3d>();

        public MultipleGlyphsCommandState(Application application, FreewayCmdInteractor interactor, bool notify)
            : base(application, interactor)
        {
        }

        /// <summary>Shows the glyph for the object.</summary>
        public void AddGlyph(object relatedObject, Glyph glyph)
        {
            mGlyphs[relatedObject] = glyph;
        }

        public void RemoveGlyph(object relatedObject)
        {
            mGlyphs.Remove(relatedObject);
            mPositions.Remove(relatedObject);
        }

        /// <summary>Removes the glyph (given itself rather than its object).</summary>
        public void RemoveGlyph(Glyph glyph)
        {
            object related = GetRelatedObject(glyph);
            if (related != null)
                RemoveGlyph(related);
        }

        public Glyph GetRelatedGlyph(object relatedObject)
        {
            Glyph glyph;
            return relatedObject != null && mGlyphs.TryGetValue(relatedObject, out glyph) ? glyph : null;
        }

        public object GetRelatedObject(Glyph glyph)
        {
            foreach (KeyValuePair<object, Glyph> pair in mGlyphs)
                if (pair.Value == glyph)
                    return pair.Key;
            return null;
        }

        public void ActivateGlyph(object relatedObject)
        {
            Glyph glyph = GetRelatedGlyph(relatedObject);
            if (glyph != null)
                glyph.Active = true;
        }

        public void DeactivateGlyph(object relatedObject)
        {
            Glyph glyph = GetRelatedGlyph(relatedObject);
            if (glyph != null)
                glyph.Active = false;
        }

        public void SetGlyphPosition(object relatedObject, Point3d position)
        {
            mPositions[relatedObject] = position;
        }

        public Point3d GetGlyphPosition(object relatedObject)
        {
            Point3d position;
            return mPositions.TryGetValue(relatedObject, out position) ? position : Point3d.kOrigin;
        }

        /// <summary>Shows the object's glyph with the images of the chosen option.</summary>
        public void RefreshGlyphIconImages(object relatedObject, string selectedOption)
        {
            Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayGlyph glyph = GetRelatedGlyph(relatedObject) as Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayGlyph;
            if (glyph != null)
                glyph.RefreshGlyphIconImages(selectedOption);
        }
    }
}
