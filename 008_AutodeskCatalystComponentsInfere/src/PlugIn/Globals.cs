/*
 * Holds the plug-in's registered identifiers: the assembly name, a GUID for the default type
 * factory, and the event-group id that InferenceEvaluatorEvents.UniqueIdentifier returns.
 */
using System;
using System.Reflection;

namespace Autodesk.Catalyst.Components.Inferencing.PlugIn
{
    public class Globals
    {
        /// <summary>
        /// Read from the executing assembly once, when the class is first used.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        public class RegisteredTypeFactories
        {
            public static Guid Default = new Guid("{CFC5303C-A77F-4d2f-8973-38077F96C380}");
        }

        public class RegisteredTypes
        {
        }

        public class RegisteredTypeVersions
        {
        }

        public class RegisteredEvents
        {
            public class InferenceEvaluatorEvents
            {
                public const string UniqueId = "Catalyst-Events-InferenceEvaluator";
            }
        }
    }
}
