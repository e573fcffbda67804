// Stand-in for the modelling framework: the adornment of a component instance (its coordinate
// system shown at the instance); there is no display here, so beginning and ending draw nothing.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Model.Adorners
{
    public class ComponentInstanceAdorner : Adorner
    {
        public ComponentInstanceAdorner(PathedObject instance, ComponentInstanceAdornerStyles styles)
            : base(instance)
        {
            Styles = styles;
        }

        public ComponentInstanceAdornerStyles Styles { get; private set; }

        protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
        {
        }

        protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
        {
        }
    }
}
