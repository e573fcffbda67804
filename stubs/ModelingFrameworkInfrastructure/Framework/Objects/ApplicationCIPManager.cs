// Stand-in for the modelling framework: the application's usage-report (customer involvement) manager,
// part 009's CIPManager, made for the application's information when first asked for.
using System.Runtime.CompilerServices;
using Autodesk.Catalyst.Components.Infrastructure;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public static class ApplicationCIPManager
    {
        private static readonly ConditionalWeakTable<Application, CIPManager> sManagers = new ConditionalWeakTable<Application, CIPManager>();

        extension(Application application)
        {
            public CIPManager CIPManager
            {
                get { return sManagers.GetValue(application, a => new CIPManager(a.ApplicationInformation)); }
            }
        }
    }
}
