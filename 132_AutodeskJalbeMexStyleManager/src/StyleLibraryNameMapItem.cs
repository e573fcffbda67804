namespace Autodesk.JalbeMex.StyleManager
{
    /// <summary>
    /// One entry of the style library name map: the name a library is listed under (a project name
    /// or the user-library literal) and the library's path.
    /// </summary>
    public class StyleLibraryNameMapItem
    {
        private string _name;
        private string _styleLibraryPath;

        public StyleLibraryNameMapItem(ref string theName, ref string theStyleLibraryPath)
        {
            _name = theName;
            _styleLibraryPath = theStyleLibraryPath;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }
        public string StyleLibraryPath
        {
            get
            {
                return _styleLibraryPath;
            }
            set
            {
                _styleLibraryPath = value;
            }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", _name, _styleLibraryPath);
        }
    }
}
