/*
 * Specialises the highlight adorner for lines. A LineAdornerStyles value is translated to a
 * HighlightAdornerStyles value when it is passed to the base constructor, and the original value
 * is kept for the LineStyle getter. When ApplicationService.OldHighlight is set, this class
 * chooses the attribute group for each style and adds a line appearance when a group is
 * initialised. Otherwise both steps defer to the base adorner.
 */
namespace Autodesk.Catalyst.Components.Body.Adorners
{
    using System;
    using Attributes = Display.Attributes;
    using Common = Display.Common;
    using Scene = Display.Scene;
    using Framework = Autodesk.Catalyst.Components.Framework;
    using Adorners = Autodesk.Catalyst.Components.Adorners.Adorners;
    using Storage = Autodesk.Catalyst.Components.Interfaces.Storage;

    public class LineAdorner : Adorners.HighlightAdorner
    {
        #region Private Data

        /// <summary>
        /// Holds the style exactly as the caller passed it, before any mapping, so LineStyle can
        /// report it.
        /// </summary>
        private LineAdornerStyles mLineStyle;

        /// <summary>
        /// Static because it runs inside the constructor's base-call argument, before the instance
        /// exists.
        /// </summary>
        private static Adorners.HighlightAdornerStyles MapToHighlightStyle(LineAdornerStyles style)
        {
            // Any LineAdornerStyles value other than Selection or SelectionPreview falls through
            // the switch and maps to the highlight enum's zero value.
            Adorners.HighlightAdornerStyles mappedStyle = 0;
            switch (style)
            {
                case LineAdornerStyles.Selection:
                    mappedStyle = Adorners.HighlightAdornerStyles.Selection;
                    break;
                case LineAdornerStyles.SelectionPreview:
                    mappedStyle = Adorners.HighlightAdornerStyles.SelectionPreview;
                    break;
            }

            return mappedStyle;
        }

        #endregion

        #region Advanced Graphics 

        /// <summary>
        /// Id for attribute groups used for the Highlight adorner.
        /// Guids for Selection and Highlight style adorners.
        /// Line adornments, per-node attribute sets
        /// </summary>
        private Guid _kLineStylesHighlightGroup = new Guid("8AEF3F1E-6EE0-460B-80C9-A69D70E9A7AB");
        /// <summary>
        /// Fixed literals, so every instance returns the same two groups from MapToAttributeGroup.
        /// </summary>
        private Guid _kLineStylesSelectGroup = new Guid("5B2E7877-66DF-4DFA-98D4-F23830120D81");

        /// <summary>
        /// Example: with OldHighlight set, Selection returns the select group and SelectionPreview
        /// returns the highlight group. Any other style returns Guid.Empty.
        /// </summary>
        protected override Guid MapToAttributeGroup(Adorners.HighlightAdornerStyles style)
        {
            Guid group = Guid.Empty;

            if (Framework.Services.ApplicationService.OldHighlight)
            {
                switch (style)
                {
                    case Adorners.HighlightAdornerStyles.Selection:
                        group = _kLineStylesSelectGroup;
                        break;
                    case Adorners.HighlightAdornerStyles.SelectionPreview:
                        group = _kLineStylesHighlightGroup;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Without OldHighlight, the two groups above are never used and the base adorner
                // picks the group.
                group = base.MapToAttributeGroup(style);
            }

            return group;
        }

        protected override void InitializeAttributeGroup(Scene.AttributeGroup g)
        {
            // The base initialisation runs first in both modes, and the line appearance is only
            // added on top of it.
            base.InitializeAttributeGroup(g);

            if (Framework.Services.ApplicationService.OldHighlight)
            {
                // The appearance is yellow, weighted, measured in view space and has a weight of
                // 2.
                Common.LineAppearance appearance = new Common.LineAppearance(Storage.GlobalStorageProvider.Instance);

                appearance.Color = System.Drawing.Color.Yellow;
                appearance.Style = Common.LineAppearance.LineStyle.Weighted;
                appearance.Space = Common.LineAppearance.WeightSpace.ViewSpace;
                appearance.Weight = 2.0f;

                Attributes.LineAppearanceAttribute appearanceAttr = new Attributes.LineAppearanceAttribute(appearance);
                appearanceAttr.Priority = 32;

                // The attribute is added through the adorner's own AddAttribute, not through the
                // group g that was passed in.
                this.AddAttribute(appearanceAttr);
            }
        }
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Autodesk.Catalyst.Components.Body.Adorners.LineAdorner"/>.
        /// </summary>
        /// <param name="adornedObject">The object that the line adorner will highlight or select.</param>
        /// <param name="style">The particular style of line adorner, <see cref="LineAdornerStyles"/>. 
        /// Selection and SelectionPreview for selection and mouse over highlighting, respectively.</param>
        public LineAdorner(Core.Utility.PathedObject adornedObject, LineAdornerStyles style)
            : base(adornedObject, MapToHighlightStyle(style))
        {
            // Because only the mapped value reaches the base, this field is the only place the
            // line-specific style survives.
            mLineStyle = style;
        }

        public LineAdornerStyles LineStyle
        {
            get { return mLineStyle; }
        }
    }
}
