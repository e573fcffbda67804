/*
 * Adds a set of pathed objects to a select-other list item. Alongside the single pathed object,
 * index and name passed to SelectOtherListMenuItem, it keeps the given list and returns that same
 * reference.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using System.Collections.Generic;
using PathedObject = Autodesk.Catalyst.Components.Core.Utility.PathedObject;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    public class SelectOtherSetMenuItem : SelectOtherListMenuItem
    {
        private List<PathedObject> mPoList;

        public SelectOtherSetMenuItem(HeadsUpDisplay headsUpDisplay, PathedObject pathedObject, int itemIndex, List<PathedObject> poList, string name)
            : base(headsUpDisplay, pathedObject, itemIndex, name)
        {
            mPoList = poList;
        }

        public List<PathedObject> PathedObjectList
        {
            get { return mPoList; }
        }
    }
}
