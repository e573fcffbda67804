using System.Diagnostics;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Display.Attributes;
using static Autodesk.Catalyst.Components.Display.PlugIn.Globals;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    /// <summary>Group constructed from the filtered attributes of a source group</summary>
    [DebuggerDisplay("{ToString()}")]
    public class ImposterGroup
        : Group
    {
        #region Construction

        /// <summary>
        /// Create an imposter group before the scene management system is initialized
        /// </summary>
        public ImposterGroup(IStorageProvider provider)
            : base(provider)
        {
        }

        /// <summary>
        /// Create an imposter group after the scene management system is initialized
        /// </summary>
        public ImposterGroup(Interfaces.Types.IRegisteredTypeActivationContext context)
            : base( context )
        {
        }

        /// <summary>
        /// Create an imposter tracking the specified source
        /// </summary>
        public ImposterGroup( Group source )
            : base( source._StorageProvider )
        {
            mSource = source;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Cull the node based on bounds and view prior rendering
        /// </summary>
        /// <remarks>Cullable nodes are limit by flag</remarks>
        public override bool CullingLimit
        {
            // These reads are passed on to the source group, and setting them has no effect.
            get { return mSource.CullingLimit; }
            set { }
        }

        /// <summary>
        /// Intended for documentation and diagnostics to forward the type hierarchy or
        /// describe specific document produce instances.
        /// </summary>
        public override ObjectId InstantiatableObjectId
        {
            get { return mSource.InstantiatableObjectId; }
            set { }
        }

        /// <summary>
        /// Convenient data field to attach user data to graph nodes
        /// </summary>
        public override object UserData
        {
            get { return mSource.UserData; }
            set { }
        }
        #endregion

        /// <summary>The node other nodes should rely on</summary>
        /// <remarks>Opportunity for genericity in our traverse library</remarks>
        internal override Node PathNode
        {
            // Paths record the source group in place of the imposter, so path lookups and matches
            // find the source.
            get { return this.mSource; }
        }

        /// <summary>
        /// The attributes prior filter are the source group and the source path prior to the source group
        /// </summary>
        /// <remarks>
        /// May be adapted to contain a common path stack object that is advance with each traverse call.
        /// </remarks>
        public DisabledAttribute AttributesFilter
        {
            get { return mAttributesFilter; }
            set { mAttributesFilter = value; }
        }

        #region Internals

        /// <summary>
        /// Obtain a node's attributes, candidates include the node itself and any parent node
        /// </summary>
        /// <param name="nodePath">Optional node path to affect the result</param>
        /// <param name="result">Optional preallocation of the attribute return</param>
        /// <returns>Final result - may empty, modified passed result or a new result</returns>
        internal override Attributes.Attributes GetAttributesByNodePath(NodePath nodePath, Attributes.Attributes result)
        {
            // The source's attributes are collected first, and only then are the ones this filter
            // disables removed.
            Attributes.Attributes resultUnfiltered = mSource.GetAttributesByNodePath( nodePath, result );
            if ( null != mAttributesFilter && null != resultUnfiltered )
            {
                // Filter while iterating in reverse order
                for ( int i = resultUnfiltered.Count - 1; i >= 0; i-- )
                {
                    if ( mAttributesFilter.Disables( resultUnfiltered[ i ] ) )
                    {
                        resultUnfiltered.Remove( resultUnfiltered[ i ] );
                    }
                }
            }

            // The filtered list is handed to the base, which can add the imposter's own attributes
            // after the filtering step.
            return base.GetAttributesByNodePath(nodePath, resultUnfiltered);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Serialize the instance to the storage object
        /// </summary>
        public override void Save(IStorageContext context)
        {
            IStorageStream data = context.CurrentStream;
            data.PushBase("Group");
            base.Save(context);
            data.PopBase();
            
            data.SaveUnknownObject("Source", mSource);
        }

        /// <summary>
        /// Revise the current object version with the specified context
        /// </summary>
        public override void Load(IStorageContext context)
        {
            RegisteredTypeVersions.ImposterGroup version = 
                (RegisteredTypeVersions.ImposterGroup)context.CurrentObject.StorageObjectVersion;

            switch (version)
            {
                case RegisteredTypeVersions.ImposterGroup.Initial:
                    {
                        IStorageStream data = context.CurrentStream;
                        data.PushBase("Group");
                        base.Load(context);
                        data.PopBase();
                         
                        object newObject;
                        context.CurrentStream.LoadUnknownObject("Source", out newObject);
                        // A stored object that is not a Group leaves the source null.
                        mSource = newObject as Group;
                        break;
                    }
                default:
                    break;
            }
        }

        #endregion

        #region Data Members

        /// <summary>The group whose path support the filtered attributes</summary>
        private Group mSource;

        /// <summary>Filter the attributes of the source prior occurrences</summary>
        private DisabledAttribute mAttributesFilter;

        #endregion
    }
}
