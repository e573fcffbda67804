/*
 * Publishes three fixed identifier strings, for the symbol builder tab set, tab and name, through
 * read-only static properties, so every caller gets the same value for each.
 */
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
//Ribbon root namespace
using Autodesk.Windows;
using AcWinMedia = Autodesk.AutoCAD.Windows.Media;

namespace Autodesk.Electrical.Ribbon
{
    public static class SymbolBuilderTabService
    {
        public static string SymbolBuilderTabSetID
        {
            get
            {
                return sSymbolBuilderTabSetID;
            }
        }

        public static string SymbolBuilderTabID
        {
            get
            {
                return sSymbolBuilderTabID;
            }
        }

        public static string SymbolBuilderNameID
        {
            get
            {
                return sSymbolBuilderNameID;
            }
        }

        /// <summary>
        /// Static readonly fields are set once, on first use of the class, and the getters above
        /// return them unchanged; they cannot be reassigned afterwards.
        /// </summary>
        private static readonly string sSymbolBuilderTabSetID = "ID_SymbolBuilderTabSet";
        private static readonly string sSymbolBuilderTabID = "ID_SymbolBuilderTab";
        private static readonly string sSymbolBuilderNameID = "ID_SymbolBuilderName";
    }
}
