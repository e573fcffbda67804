/*
 * Supplies the fixed product identity for the running application. The constructor passes the base
 * class a display name, the executing assembly's four version numbers, a splash bitmap read from
 * disk, button and icon resources, several strings and a GUID. It then fills inherited fields with
 * registry names, release strings, an about image and a product id that depends on the platform.
 * Both images are read from PNG files in the executing assembly's folder, so those files must be
 * present whenever an instance is built, and the static splash loader must succeed before the base
 * constructor runs.
 */
using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.Application.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Properties;

namespace Autodesk.Catalyst.Freeway.Components.Application.Objects
{
    /// <summary>
    /// Freeway's implementation of the ApplicationInformation class.
    /// </summary>
    public class ApplicationInformation : Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation
    {
        /// <summary>
        /// Returns the Bitmap object that represents the application's splash screen.
        /// </summary>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetApplicationSplashScreen()
        {
            // Location is the full path of the loaded assembly file, and GetDirectoryName removes
            // the file name, so the image is looked up next to the assembly rather than in the
            // current working directory.
            String assemblyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // Image.FromFile throws if the file is missing or is not a valid image, and it keeps
            // the file locked while the bitmap is alive. The cast holds because a decoded PNG is a
            // Bitmap.
            return (System.Drawing.Bitmap)System.Drawing.Image.FromFile(System.IO.Path.Combine(assemblyPath, "SplashScreen.png"));
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicationInformation()
            : base("JalbeMex Fusion 2013",
                   System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major,
                   System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor,
                   System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build,
                   System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision,
                   GetApplicationSplashScreen(),
                   FreewayResource.ApplicationButton_Large_Normal, // normal state
                   FreewayResource.ApplicationButton_Large_Hot, // hot state
                   FreewayResource.ApplicationButton_Large_Selected, // selected state
                   FreewayResource.ApplicationButton_Small_Normal, // normal state
                   FreewayResource.ApplicationButton_Small_Hot, // hot state
                   FreewayResource.ApplicationButton_Small_Selected, // selected state
                   FreewayResource.AppCodeName,
                   FreewayResource.IconApplication,
                   "Autodesk® Inventor® Fusion",
                   Resources.Trademarks,
                   "{00000000-0000-0000-0000-000000000002}")
        {
            // These assignments to inherited fields run only after the base constructor has
            // finished with the arguments above.
            mInternalName = "Inventor Fusion 2013";
            mProductNameInRegistry = "InventorFusion";
            mProductVersionInRegistry = "2013";
            mProductReleaseVersion = "2013";

            string assemblyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The about image is loaded the same way as the splash screen, so a missing About.png
            // makes construction throw.
            mAboutImage = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(System.IO.Path.Combine(assemblyPath, "About.png"));

            mProductLine = "INVFUS";

            // Only the exact label "x64" selects the first id. Any other label, including null,
            // selects the second.
            if (Configuration.ExecutingPlatformLabel == "x64")
            {
                mProductId = "{FFF5619F-2013-0064-A85E-9994F70A9E5D}";
            }
            else
            {
                mProductId = "{FFF5619F-2013-0032-A85E-9994F70A9E5D}";
            }

            mShortName = "JalbeMex Fusion";
        }
    } // end class
} //end namespace
