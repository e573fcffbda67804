// Stand-in for the modeller's command layer: a drag in the sheet's plane (a 2-D move handle); the
// distance dragged goes to the interactor.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class Transformation2DCommandState : FreewayCommandState
    {
        public Transformation2DCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        public double DraggedDistance_X { get; private set; }

        public double DraggedDistance_Y { get; private set; }

        public DataForDiadModifier DataForModifier { get; private set; }

        /// <summary>Where the handle starts; the dragged distances start at its offsets.</summary>
        public void SetDataForModifier(DataForDiadModifier data)
        {
            DataForModifier = data;
            DraggedDistance_X = data.m_xOffset;
            DraggedDistance_Y = data.m_yOffset;
        }

        /// <summary>The user drags the handle to the given distances.</summary>
        public void Drag(double x, double y)
        {
            DraggedDistance_X = x;
            DraggedDistance_Y = y;
            Fire(new CommandStateEventArgs());
        }
    }
}
