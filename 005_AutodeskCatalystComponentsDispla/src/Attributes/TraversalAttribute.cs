/*
 * Carries a NodePath and traversal flags that steer a scene traversal toward a destination node.
 * It is classed as an Instruction attribute. It only marks attributes dirty and never resolves
 * with another attribute, so each instance stays separate. Only the path is stored; the flags are
 * not.
 */
using System;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
	/// <summary>
	/// A traversal attribute directs the traversal through a scene tree from one node to a destination node.
	/// 
	/// ----T(DAG)-----
	///     | \
	///     A  \
	///        (n)------
	///              |
	///              B
	///                \
	///                 ---tgt
	/// </summary>
	public class TraversalAttribute : Attribute
	{
		/// <summary>
		/// NodePath that the traversal tool will use to traverse a DAG.
		/// </summary>
		private NodePath mTraversalPath = null;

		/// <summary>
		/// A loaded instance is left with this default of All, because Load never reads the flags.
		/// </summary>
		private TraversalFlags mTraversalFlag = TraversalFlags.All;

		/// <summary>
		/// The flags default to All when the caller omits them.
		/// </summary>
		public TraversalAttribute(NodePath traversalPath, TraversalFlags traversalFlag = TraversalFlags.All)
		{
			this.mTraversalPath = traversalPath;
			this.mTraversalFlag = traversalFlag;
		}

		public TraversalAttribute(IRegisteredTypeActivationContext context)
			: base(context)
		{
		}

		public override AttributeClassifications AttributeClassification
		{
            // The Instruction classification separates this attribute from attributes that change
            // appearance.
            get { return AttributeClassifications.Instruction; }
		}

		public override AttributeTypes AttributeType
		{
			get { return AttributeTypes.Traversal; }
		}

		public NodePath TraversalPath
		{
            get { return mTraversalPath; }
            set { mTraversalPath = value; }
		}

		public TraversalFlags TraversalFlag
		{
            get { return mTraversalFlag; }
		}

        public override void Save(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");

            base.Save(context);

            context.CurrentStream.PopBase();

            // The path is written as a nested storage object under "Path", after the base state.
            context.CurrentStream.SaveStorageObject<NodePath>("Path", this.mTraversalPath);
        }
        public override void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");

                base.Load(context);

                context.CurrentStream.PopBase();

                // Only version 0 data is read; for other versions the path keeps its current
                // value, which is null for an activated instance.
                context.CurrentStream.LoadStorageObject<NodePath>("Path", out this.mTraversalPath);
            }
        }


		public override void Accept(IAttributeVisitor visitor) { }

		protected override Common.DirtyFlags DefaultDirtyFlags
		{
            // Unlike attributes built from NodeDirtyFlags, this one raises only AttributesDirty.
            get { return Common.DirtyFlags.AttributesDirty; }
		}

		public override bool ResolvesWith(Attribute other)
		{
			// Returning false for every other attribute keeps two traversal attributes from being
			// merged into one.
			return false;
		}
	}
}
