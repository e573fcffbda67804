namespace StyleLibraryManager.My
{
    /// <summary>
    /// The VB "My" project object as the program calls it: one default instance per form, made on
    /// first use and made again once closed.
    /// </summary>
    internal static class MyProject
    {
        internal static class Forms
        {
            private static global::StyleLibraryManager.StyleLibraryManager _styleLibraryManager;

            public static global::StyleLibraryManager.StyleLibraryManager StyleLibraryManager
            {
                get
                {
                    if (_styleLibraryManager == null || _styleLibraryManager.IsDisposed)
                    {
                        _styleLibraryManager = new global::StyleLibraryManager.StyleLibraryManager();
                    }
                    return _styleLibraryManager;
                }
            }
        }
    }
}
