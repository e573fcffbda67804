// Stand-in for the modelling framework's model layer: a dimension annotation of a component
// definition: its value, label and placement; a subclass measures and gives its graphics factory.
// The stand-in shows no document, so there is nothing to redraw when the graphics are updated.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Events;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public abstract class Dimension : StorageObject, IDisplayNode
    {
        private readonly DimensionText mText;

        protected Dimension(IRegisteredTypeActivationContext context)
            : base(context)
        {
            mText = new DimensionText(this);
        }

        /// <summary>A dimension of the definition (the stand-in's definitions keep no list of them).</summary>
        protected Dimension(ComponentDefinition componentDefinition, bool addToComponentDefinition)
            : base(componentDefinition._StorageProvider)
        {
            ComponentDefinition = componentDefinition;
            mText = new DimensionText(this);
        }

        public ComponentDefinition ComponentDefinition { get; private set; }

        public ModelDocument Document
        {
            get { return ComponentDefinition == null ? null : ComponentDefinition.Document; }
        }

        public abstract double Value { get; }

        public abstract Point3d ScreenPositioningPoint { get; }

        public abstract string Name { get; }

        public DimensionText Text
        {
            get { return mText; }
        }

        /// <summary>Where the label sits (the label's position).</summary>
        public Point3d PointOnDimension
        {
            get { return mText.Position; }
            set { mText.Position = value; }
        }

        public bool Visibility { get; set; } = true;

        public bool ShowDimensionText { get; set; } = true;

        /// <summary>Whether the label is placed on screen from ScreenPositioningPoint.</summary>
        public bool ScreenPositioning { get; set; }

        public double ScreenPositioningDistance { get; set; }

        public Vector3d ScreenPositioningDirection { get; set; }

        public IStorageObject GraphicsCache { get; set; }

        public abstract IDisplayNodeGraphicsFactory GraphicsFactory { get; }

        /// <summary>Asks for the graphics to be built again (no display here to build them in).</summary>
        public void UpdateGraphics()
        {
        }

        protected virtual void OnCameraChange(CameraEventContext context)
        {
        }
    }
}
