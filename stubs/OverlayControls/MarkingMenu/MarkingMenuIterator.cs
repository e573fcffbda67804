// Stand-in for the framework's overlay controls: walks one marking menu of the menu structure
// configuration (XML) in document order. Each element is a step; an element holding child elements
// is also closed by an end step, so IsDone(name) tells when the walk has passed that element.
using System.Collections.Generic;
using System.Xml;

namespace Autodesk.Catalyst.Components.OverlayControls.MarkingMenu
{
    public class MarkingMenuIterator
    {
        private readonly List<KeyValuePair<XmlElement, bool>> mSteps = new List<KeyValuePair<XmlElement, bool>>();
        private int mIndex;

        /// <summary>Starts on the menu's own element.</summary>
        public MarkingMenuIterator(XmlElement menu)
        {
            AddSteps(menu);
        }

        private void AddSteps(XmlElement element)
        {
            mSteps.Add(new KeyValuePair<XmlElement, bool>(element, false));
            bool hasChildren = false;
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    hasChildren = true;
                    AddSteps((XmlElement)child);
                }
            }
            if (hasChildren)
                mSteps.Add(new KeyValuePair<XmlElement, bool>(element, true));
        }

        /// <summary>The element of the current step, or null past the end or on an end step.</summary>
        public XmlElement Current
        {
            get { return mIndex < mSteps.Count && !mSteps[mIndex].Value ? mSteps[mIndex].Key : null; }
        }

        /// <summary>Moves one step on.</summary>
        public void Next()
        {
            if (mIndex < mSteps.Count)
                mIndex++;
        }

        /// <summary>Moves on to the next element of this name (past the end when there is none).</summary>
        public void Next(string name)
        {
            do
            {
                Next();
            }
            while (mIndex < mSteps.Count && (mSteps[mIndex].Value || mSteps[mIndex].Key.Name != name));
        }

        /// <summary>Whether the walk is past the end or on the end step of an element of this name.</summary>
        public bool IsDone(string name)
        {
            return mIndex >= mSteps.Count || (mSteps[mIndex].Value && mSteps[mIndex].Key.Name == name);
        }

        public string CurrentName()
        {
            return Attribute("Name");
        }

        public string CurrentType()
        {
            return Attribute("Type");
        }

        /// <summary>The attribute of the current element, or null.</summary>
        public string Attribute(string name)
        {
            XmlElement current = Current;
            return current != null && current.HasAttribute(name) ? current.GetAttribute(name) : null;
        }
    }
}
