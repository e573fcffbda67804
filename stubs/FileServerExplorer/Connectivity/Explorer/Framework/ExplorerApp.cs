// Stand-in for the file server explorer: the running explorer and its preferences.
using System;
using System.IO;
using System.Windows.Forms;
using Connectivity.Common;

namespace Connectivity.Explorer.Framework
{
    public class ExplorerApp
    {
        public static readonly ExplorerApp Instance = new ExplorerApp();
        private Form m_explorerForm;

        public static ExplorerApp Application
        {
            get { return Instance; }
        }

        // The explorer's main window, made on first use on the thread that asks for it.
        public Form ExplorerForm
        {
            get { return m_explorerForm ?? (m_explorerForm = new Form()); }
        }

        public static GlobalPreferences GlobalPreferences { get; } = new GlobalPreferences(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FileServerExplorer"));

        // The explorer's look for its third-party controls; the stand-in has none.
        public void InitializeGlobalDevExpressStyles()
        {
        }
    }
}
