// Stand-in for the modelling framework: base of an event source of the application (see
// Interfaces.Framework.Events.Events), made for the running application.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public abstract class Events : Interfaces.Framework.Events.Events
    {
        protected Events(Application application)
            : base(application)
        {
        }
    }
}
