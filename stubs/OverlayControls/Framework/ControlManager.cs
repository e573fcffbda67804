// Stand-in for the framework: the application's control manager, which keeps the control contexts
// (the ribbon controls of each context) of the controls part.
using System.Runtime.CompilerServices;
using Autodesk.Catalyst.Components.Controls.Objects;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class ControlManager
    {
        private static readonly ConditionalWeakTable<Application, ControlManager> sManagers = new ConditionalWeakTable<Application, ControlManager>();
        private readonly ControlContexts mControlContexts = new ControlContexts();

        public ControlContexts ControlContexts
        {
            get { return mControlContexts; }
        }

        /// <summary>The control manager of the application (one an application).</summary>
        public static ControlManager Of(Application application)
        {
            return sManagers.GetValue(application, a => new ControlManager());
        }
    }
}
