/*
 * Holds one relative Uri to the help file, built once from a shared constant and exposed through a
 * read-only static property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using AcWindows = Autodesk.AutoCAD.Windows;
//Ribbon root namespace
using Autodesk.Windows;
using AceCommonWrapper;

namespace Autodesk.Electrical.Ribbon
{
    public class UIUtils
    {
        //help
        static private Uri mHelpSource = new Uri(Common.ACE_HELPFILENAME, UriKind.Relative);
        public static Uri AceHelpSource      { get { return mHelpSource; } }
    }
}
