// Stand-in for the modeller's shared resources (icons, images and texts the modeller's parts
// share). The images are blank placeholders of the sizes their controls use.
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.Properties
{
    public static class FreewayResource
    {
        private static Icon BlankIcon(int size)
        {
            return Icon.FromHandle(new Bitmap(size, size).GetHicon());
        }

        public static string AppCodeName
        {
            get { return "Freeway"; }
        }

        public static Icon IconApplication
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconNew
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconOpen
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconSave
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconSaveAs
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconPrint
        {
            get { return BlankIcon(32); }
        }

        public static Icon IconClose
        {
            get { return BlankIcon(32); }
        }

        public static Bitmap ApplicationButton_Large_Normal
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap ApplicationButton_Large_Hot
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap ApplicationButton_Large_Selected
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap ApplicationButton_Small_Normal
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap ApplicationButton_Small_Hot
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap ApplicationButton_Small_Selected
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>The texture of the faces that cap a sliced model.</summary>
        public static Bitmap CappingFaceTex
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
