using System;
using System.Reflection;

using static Autodesk.Catalyst.Components.Core.Utility.Configuration;
using Autodesk.Catalyst.Components.Core.Utility.Localization;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Core.Utility.OS;

namespace Autodesk.Catalyst.Freeway.Translators.Inventor.Plugin
{
    /// <summary>
    /// Globals for translator's plug-in
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Gets the global unique identifier for the FIInventorTranslator plug-in
        /// </summary>
        public static readonly String UniqueIdentifier = (Assembly.GetExecutingAssembly().GetName().Name);

        /// <summary>
        /// This class holds the single instance of every available type factory.
        /// Type factories are used to create instances at runtime
        /// </summary> 
        public class RegisteredTypeFactories
        {
        }

        /// <summary>
        /// This class holds convenience members to retrieve an instance of every registered type
        /// </summary>
        public class RegisteredTypes
        {
        }

        /// <summary>
        /// This class holds the current version number for all available types
        /// </summary>
        public class RegisteredTypeVersions
        {
        }
    }
}
