/*
 * Declares a ribbon application menu item type in this namespace that adds nothing to the library
 * base class it extends.
 */
using System.Windows;
using System.Windows.Controls;

using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Internal.InfoCenter;

namespace JalbeMex.InvAIRLookResources
{
    public class InvApplicationMenuItem
        : FlowRibbonApplicationMenuItem
    {
        public InvApplicationMenuItem()
        {
        }
    }
}
