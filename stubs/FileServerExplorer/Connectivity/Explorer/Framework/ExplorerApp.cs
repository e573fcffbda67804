// Stand-in for the file server explorer: the running explorer and its preferences.
using System;
using System.IO;
using Connectivity.Common;

namespace Connectivity.Explorer.Framework
{
    public class ExplorerApp
    {
        public static readonly ExplorerApp Instance = new ExplorerApp();

        public static GlobalPreferences GlobalPreferences { get; } = new GlobalPreferences(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FileServerExplorer"));

        // The explorer's look for its third-party controls; the stand-in has none.
        public void InitializeGlobalDevExpressStyles()
        {
        }
    }
}
