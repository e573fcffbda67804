/*
 * Holds the plug-in's identifier, taken from the simple name of the executing assembly. That name
 * is read once, when the static field is initialised. The three nested registration classes are
 * empty.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using CCAppFramework = Autodesk.Catalyst.Components.Framework;
using CCFramework = Autodesk.Catalyst.Components.Framework.Objects;
using CCControls = Autodesk.Catalyst.Components.Controls;
using CMModel = Autodesk.Catalyst.Components.Model;
using CCMath = Autodesk.Catalyst.Components.Core.Math;
using CCModel = Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin
{
    public class Globals
    {
        #region RegisteredTypes
        public class RegisteredTypes { }
        #endregion

        #region RegisteredTypeVersions
        public class RegisteredTypeVersions { }
        #endregion

        #region RegisteredTypeFactories
        public class RegisteredTypeFactories { }
        #endregion

        /// <summary>
        /// Computed once, from the assembly that contains this code, when the type is initialised.
        /// </summary>
        public static readonly string UniqueIdentifier = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
    }
}
