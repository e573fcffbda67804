// Stand-in for the modeller's command layer: the user-interface side of one selection filter (its
// ribbon check box): it keeps whether the current filter selection mode lets its types through.
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SelectionFilterUIProxy : Autodesk.Catalyst.Components.Interfaces.Controls.Handlers.IRibbonControlButtonHandler
    {
        private readonly List<Type> mSupportedTypes;

        private SelectionFilterUIProxy(Application application, string filterName, List<Type> supportedTypes)
        {
            Application = application;
            FilterName = filterName;
            mSupportedTypes = supportedTypes;
        }

        public static SelectionFilterUIProxy CreateSelectionFilterUIProxy(Application application, string filterName, List<Type> supportedTypes)
        {
            return new SelectionFilterUIProxy(application, filterName, supportedTypes);
        }

        public Application Application { get; private set; }

        public string FilterName { get; private set; }

        /// <summary>Whether the filter's check box shows checked.</summary>
        public bool Checked { get; private set; }

        /// <summary>The check box follows the mode: checked when the mode lets any of the filter's types through.</summary>
        public void SynchornizeUIWithCurrentSelModeFilters(FilterSelectionMode filterMode)
        {
            List<Type> selectable = filterMode.GetSupportedTypes(null);
            Checked = selectable != null && mSupportedTypes.Exists(selectable.Contains);
        }

        /// <summary>The filter's check box, while the proxy is its handler.</summary>
        public Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IControl Control { get; private set; }

        public void Advise(Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IControl control)
        {
            Control = control;
        }

        public void UnAdvise(Autodesk.Catalyst.Components.Interfaces.Controls.Objects.IControl control)
        {
            Control = null;
        }

        /// <summary>Brings the check box up to date (the stand-in shows no ribbon).</summary>
        public void UpdateUI()
        {
        }
    }
}
