/*
 * An ordered collection of toolbox panels tied to one application. The left and bottom panels are
 * created lazily on their first lookup, with orders 0 and 1 and matching dock styles. The string
 * indexer recognises only those two identifiers. Dispose disposes every panel, then clears the
 * inner storage and sets it to null.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using System;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    #region IToolbarPanels
    public class ToolboxPanels : OrderedControls<ToolboxPanel>, IDisposable
    {
        #region Fields
        Autodesk.Catalyst.Components.Interfaces.Framework.IApplication mApplication;
        #endregion

        #region Constructors
        public ToolboxPanels(Autodesk.Catalyst.Components.Interfaces.Framework.IApplication application)
        {
            mApplication = application;
        }
        #endregion

        #region Properties
        public Autodesk.Catalyst.Components.Interfaces.Framework.IApplication Application
        {
            get { return mApplication; }
        }


        #endregion

        #region Methods
        /// <summary>
        /// Passes this collection and the stored application into the new panel, then appends it.
        /// No check is made here for an identifier that is already present.
        /// </summary>
        public ToolboxPanel Add(string identifier, uint order, DockStyle dockStyle)
        {
            var tool = new ToolboxPanel(identifier, this, order, dockStyle, mApplication);
            Add(tool);
            return tool;
        }
        /// <summary>
        /// This indexer hides the base string lookup. Any identifier other than the two built-in
        /// ones returns null, even one added through Add, and a built-in panel is created on its
        /// first lookup.
        /// </summary>
        public ToolboxPanel this[string identifier]
        {
            get
            {
                switch (identifier)
                {
                    case "Catalyst-ToolboxPanel-Left":
                        return GetLeftToolboxPanel();
                    case "Catalyst-ToolboxPanel-Bottom":
                        return GetBottomToolboxPanel();
                }
                return null;
            }
        }
        /// <summary>
        /// Looks up the left panel and creates it only on a miss, so repeated calls return the same
        /// panel. The bottom getter works the same way.
        /// </summary>
        public ToolboxPanel GetLeftToolboxPanel()
        {
            ToolboxPanel panel = base["Catalyst-ToolboxPanel-Left"];
            if (panel == null)
            {
                panel = Add("Catalyst-ToolboxPanel-Left", 0, DockStyle.Left);
            }
            return panel;
        }
        public ToolboxPanel GetBottomToolboxPanel()
        {
            ToolboxPanel panel = base["Catalyst-ToolboxPanel-Bottom"];
            if (panel == null)
            {
                panel = Add("Catalyst-ToolboxPanel-Bottom", 1, DockStyle.Bottom);
            }
            return panel;
        }
        #endregion
        #region IDisposable
        /// <summary>
        /// Each panel is disposed before the storage is cleared and released.
        /// </summary>
        public void Dispose()
        {
            //Clean up
            foreach(ToolboxPanel panel in this)
            {
                panel.Dispose();
            }
            mControls.Clear();
            mControls = null;
        }
        #endregion
        #region Enumerators
        public enum DockStyle
        {
            Float,
            Top,
            Bottom,
            Left,
            Right,
            Fill
        }
        #endregion
    }
    #endregion
}
