/*
 * Adds a dimension style to the dimension base class. The style is created for new dimensions,
 * persisted after the base Dimension data, and watched so that any style update triggers
 * UpdateGraphics. The event subscription has to follow the style object, so the property setter,
 * the component constructor and Load each attach the handler to whichever style instance is
 * current.
 */
using Autodesk.Catalyst.Components.Styles.Objects.CommonStyle;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Dimensions.Graphics;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Dimensions.Properties;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Attributes;

namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
    public abstract class DimensionBase : Dimension
    {
        /// <summary>
        /// Null after the activation-context constructor until Load reads it from storage.
        /// </summary>
        private DimensionStyle mStyle;
        public DimensionBase( IRegisteredTypeActivationContext context )
            : base( context )
        {
          
        }
        public DimensionBase( ComponentDefinition componentDefinition )
            : base( componentDefinition, false )
        {
            mStyle = new DimensionStyle( componentDefinition._StorageProvider );
            mStyle.OnStyleUpdated += DimensinBase_OnStyleChange;
        }

        /// <summary>
        /// Redraws on every style change; the context argument is not inspected.
        /// </summary>
        void DimensinBase_OnStyleChange( Autodesk.Catalyst.Components.Styles.Objects.CommonStyle.StyleUpdatedContext context )
        {
            UpdateGraphics();
        }


        public DimensionStyle DimensionStyle
        {
            get
            {
                return mStyle;
            }

            set
            {
                // Detaching from the old style first stops a replaced style from still triggering
                // redraws of this dimension; assigning null leaves no subscription at all.
                if ( mStyle != null )
                    mStyle.OnStyleUpdated -= DimensinBase_OnStyleChange;
                mStyle = value;
                if ( mStyle != null )
                    mStyle.OnStyleUpdated += DimensinBase_OnStyleChange;
            }
        }

        #region IStorageObject Members

        /// <summary>
        /// Base data is written inside the "Dimension" scope and the style after that scope is
        /// popped; Load reads them back in the same order.
        /// </summary>
        public override void Save( IStorageContext context )
        {
            context.CurrentStream.PushBase( "Dimension" );
            base.Save( context );
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveStorageObject( "mStyle", mStyle );
        }

        public override void Load( IStorageContext context )
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            // Only the Initial version is read; any other stored version leaves the style and the
            // base data as they were.
            if ( (ulong)PlugIn.Globals.RegisteredTypeVersions.DimensionBase.Initial == version )
            {
                context.CurrentStream.PushBase("Dimension");
                base.Load( context );
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadStorageObject( "mStyle", out mStyle );
                mStyle.OnStyleUpdated += DimensinBase_OnStyleChange;
            }
        }

        #endregion
    }
}
