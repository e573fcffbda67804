using System;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Resolve context to be used when resolving attribtues against other attributes.
    /// </summary>
    public class AttributeResolveContext
    {
        #region Construction

        /// <summary>
        /// ctor.
        /// </summary>
        public AttributeResolveContext()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        internal AttributeResolveContext(Scene.Context parent)
        {
            mParent = parent;
        }

        #endregion

        #region Properties
        /// <summary>
        /// The TargetPath that will be resolved against.
        /// This is used to avoid node-specific variants of SemanticAttribute objects.
        /// </summary>
        public NodePath TargetPath
        {
            get { return mTargetPath; }
            set { mTargetPath = value; }
        }

        /// <summary>
        /// The Attributes to be resolved onto the TargetAttributes.
        /// </summary>
        public Attributes SourceAttributes
        {
            get { return mSourceAttributes; }
            set { mSourceAttributes = value; }
        }

        /// <summary>
        /// The Attributes that will receive the SourceAttributes.
        /// </summary>
        public Attributes TargetAttributes
        {
            get { return mTargetAttributes; }
            set { mTargetAttributes = value; }
        }

        /// <summary>
        /// The qualification of the attributes being resolved.
        /// </summary>
        public ushort AttributeQualifications
        {
            get { return mAttributeQualifications; }
            set { mAttributeQualifications = value; }
        }

        /// <summary>
        /// The View that the resolve is taking place on.
        /// This can affect the evaluation of attributes at resolve time.
        /// </summary>
        public View View
        {
            get { return mView; }
            set { mView = value; }
        }

        /// <summary>
        /// Helper to retrieve the iterator used for resolving attributes.
        /// </summary>
        public Attributes.Iterator GetIteratorForResolve(Attribute attribute)
        {
            // The iterator is borrowed from the parent context once and cached. The parent and
            // this context then share one instance, whose ResolveAttribute is overwritten on every
            // call.
            if (mResolvedWithIterator == null)
            {
                if (mParent != null)
                {
                    mResolvedWithIterator = mParent.GetIteratorForResolve(attribute);
                }
                if (mResolvedWithIterator == null)
                {
                    mResolvedWithIterator = new Attributes.ResolvedWithIterator();
                }
            }
            mResolvedWithIterator.ResolveAttribute = attribute;
            return mResolvedWithIterator;
        }

        public bool ResolveQulification
        {
            get { return mResolveQualification; }
            set { mResolveQualification = value; }
        }

        #endregion

        #region Fields

        private View mView;
        private NodePath mTargetPath;
        private Attributes mSourceAttributes;
        private Attributes mTargetAttributes;
        /// <summary>
        /// Defaults to 4 unless it is set.
        /// </summary>
        private ushort mAttributeQualifications = 4;
        private Scene.Context mParent;
        private Attributes.ResolvedWithIterator mResolvedWithIterator;
        private bool mResolveQualification;

        #endregion
    }// end-of-class

}// end-of-namespace
