/*
 * Holds identifiers for this plug-in. UniqueIdentifier is the name of the executing assembly, read
 * once when the type is initialised. The nested classes hold constant identifiers for the ribbon,
 * application menu, progress bar and status bar event groups. The ribbon constant is the same
 * string that RibbonEvents returns.
 */
using System.Reflection;
namespace Autodesk.Catalyst.Components.Controls.PlugIn
{
    public class Globals
    {
        public Globals() { }

        /// <summary>
        /// Static readonly, so the assembly name is fetched once per application domain.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        public class RegisteredEvents
        {
            public RegisteredEvents() { }
            public class RibbonEvents
            {
                public RibbonEvents() { }
                public const string UniqueId = "Catalyst-Events-Ribbon";
            }
            public class ApplicationMenuEvents
            {
                public ApplicationMenuEvents() { }
                public const string UniqueId = "Catalyst-Events-ApplicationMenu";
            }
            public class ProgressBarEvents
            {
                public ProgressBarEvents() { }
                public const string UniqueId = "Catalyst-Events-ProgressBar";
            }
            public class StatusBarEvents
            {
                public StatusBarEvents() { }
                public const string UniqueId = "Catalyst-Events-StatusBar";
            }
        }
    }
}
