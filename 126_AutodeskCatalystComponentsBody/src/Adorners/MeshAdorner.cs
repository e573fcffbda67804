/*
 * Wraps a highlight adorner for a pathed object and keeps the mesh style it was built with, while
 * giving the base class only the highlight style that mesh style maps to. The static mapping runs
 * inside the base initializer, before the field is set.
 */
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Adorners.Adorners;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;


namespace Autodesk.Catalyst.Components.Body.Adorners
{
    ////////////////////////////////////////////////////////////////////////////////
    // Class: Autodesk.Catalyst.Components.Body.Adorners.MeshAdorner
    //
    public class MeshAdorner : HighlightAdorner
    {
        /// <summary>
        /// The original mesh style, kept even when it maps to no highlight style.
        /// </summary>
        private MeshAdornerStyles mMeshStyle;

        private static HighlightAdornerStyles MapToHighlightStyle(MeshAdornerStyles style)
        {
            HighlightAdornerStyles hStyle = HighlightAdornerStyles.None;
            switch (style)
            {
                case MeshAdornerStyles.Selection:
                    hStyle = HighlightAdornerStyles.Selection;
                    break;
                case MeshAdornerStyles.SelectionPreview:
                    hStyle = HighlightAdornerStyles.SelectionPreview;
                    break;
                // Any mesh style other than Selection or SelectionPreview becomes
                // HighlightAdornerStyles.None for the base, while MeshStyle still reports the
                // value passed in.
                default:
                    break;
            }

            return hStyle;
        }

        public MeshAdorner(PathedObject adornedObject, MeshAdornerStyles style)
            : base(adornedObject, MapToHighlightStyle(style))
        {
            this.mMeshStyle = style;
        }

        /// <summary>
        /// Begin and end pass straight to the base adorner; nothing mesh-specific happens at either
        /// step.
        /// </summary>
        protected override void OnBegin(Components.Framework.Objects.Adorners adorners)
        {
            base.OnBegin(adorners);
        }

        protected override void OnEnd(Components.Framework.Objects.Adorners adorners)
        {
            base.OnEnd(adorners);
        }

        //Accessor functions for Private Data
        public MeshAdornerStyles MeshStyle
        {
            get { return this.mMeshStyle; }
        }
    }
}
