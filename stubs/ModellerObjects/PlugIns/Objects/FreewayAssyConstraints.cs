// Stand-in for the modeller's object model: the assembly constraints of a component, in order; the
// browser shows them in a constraints folder under the component, told by the constraint events.
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Events;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyConstraints : IEnumerable<FreewayAssyConstraint>, IFreewayBrowserObject
    {
        private readonly List<FreewayAssyConstraint> mConstraints = new List<FreewayAssyConstraint>();

        public FreewayAssyConstraints(FreewayComponent owner)
        {
            Owner = owner;
        }

        /// <summary>The component the constraints belong to.</summary>
        public FreewayComponent Owner { get; private set; }

        /// <summary>Adds the constraint at the end (for a preview as well).</summary>
        public void AddAssyConstraint(FreewayAssyConstraint constraint, bool preview)
        {
            mConstraints.Add(constraint);
            if (!preview)
                AddedToBrowser(constraint);
        }

        public IEnumerator<FreewayAssyConstraint> GetEnumerator()
        {
            return mConstraints.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>Puts the constraint back at the index (for a preview as well); an index outside the list appends it.</summary>
        public void InsertAssyConstraint(FreewayAssyConstraint constraint, int index, bool preview)
        {
            if (index < 0 || index > mConstraints.Count)
                mConstraints.Add(constraint);
            else
                mConstraints.Insert(index, constraint);
            if (!preview)
                AddedToBrowser(constraint);
        }

        /// <summary>Removes the constraint (for a preview as well).</summary>
        public void RemoveAssyConstraint(FreewayAssyConstraint constraint, bool preview)
        {
            mConstraints.Remove(constraint);
            if (!preview && mConstraintsAddedToBrowser.Remove(constraint))
                Fire(constraint, false);
        }

        /// <summary>A kept constraint goes to the browser: the constraint events say it was added.</summary>
        private void AddedToBrowser(FreewayAssyConstraint constraint)
        {
            if (mConstraintsAddedToBrowser.Contains(constraint))
                return;
            mConstraintsAddedToBrowser.Add(constraint);
            Fire(constraint, true);
        }

        private void Fire(FreewayAssyConstraint constraint, bool added)
        {
            Autodesk.Catalyst.Components.Framework.Objects.Application application = Owner == null ? null : Owner.Application;
            AssyConstraintEvents events = application == null ? null : application.EventManager["Freeway-Events-AssyConstraints"] as AssyConstraintEvents;
            if (events != null)
                events.Fire(new AssyConstraintEventsContext(application) { Sender = this, Document = Owner.Document, AssyConstraint = constraint }, added);
        }

        /// <summary>Refreshes the constraints' nodes in the browser (they follow each add and remove; nothing more here).</summary>
        public void UpdateBrowser(bool expand)
        {
        }
        private readonly List<FreewayAssyConstraint> mConstraintsAddedToBrowser = new List<FreewayAssyConstraint>();

        /// <summary>The constraints the browser shows (not the previews).</summary>
        public List<FreewayAssyConstraint> ConstraintsAddedToBrowser
        {
            get { return mConstraintsAddedToBrowser; }
        }

        public bool Contains(FreewayAssyConstraint constraint)
        {
            return mConstraints.Contains(constraint);
        }

        #region browser: the constraints folder, holding the constraints the browser shows
        public string FreewayDisplayName { get; set; }

        public bool FreewayObjectVisible { get; set; } = true;

        public string FreewayEditableName
        {
            get { return FreewayDisplayName; }
            set { FreewayDisplayName = value; }
        }

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        public List<IFreewayBrowserObject> BrowseableObjects()
        {
            return mConstraintsAddedToBrowser.ConvertAll<IFreewayBrowserObject>(c => c);
        }

        public Autodesk.Catalyst.Components.Core.Utility.PathedObject GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath)
        {
            return new Autodesk.Catalyst.Components.Core.Utility.PathedObject(new List<object>(browserOccurencePath) { this });
        }

        public Dictionary<string, string> Info()
        {
            return new Dictionary<string, string>();
        }

        public BrowserNodeType BrowserNodeType()
        {
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.AssyConstraintsFolder;
        }

        public object BrowserParent()
        {
            return Owner;
        }

        public bool IsGroupNodeEmpty()
        {
            return mConstraintsAddedToBrowser.Count == 0;
        }
        #endregion
    }
}
