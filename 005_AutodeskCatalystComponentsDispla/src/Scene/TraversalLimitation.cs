/*
 * Holds the scope, limitation and traversal paths plus the traversal flags for a scene traversal
 * limit, together with a Valid flag that is the only member that can change. The copy constructor
 * builds a new NodePath from each path that is not null, leaves null paths null, and copies the
 * flags and Valid as they are.
 */
using Autodesk.Catalyst.Components.Display.Attributes;

namespace Autodesk.Catalyst.Components.Display.Scene
{
	internal class TraversalLimitation
	{
		private NodePath mLimitationScope;
		private NodePath mLimitationPath;
		private NodePath mTraversalPath;
		private TraversalFlags mTraversalFlags;
		private bool mValid;

		/// <summary>
		/// Paths are stored as given, without building new NodePath objects, and a newly built
		/// limitation is always valid.
		/// </summary>
		public TraversalLimitation(NodePath limitationScope, NodePath limitationPath, NodePath traversalPath, TraversalFlags traversalFlags)
		{
			mLimitationScope = limitationScope;
			mLimitationPath = limitationPath;
			mTraversalPath = traversalPath;
			mTraversalFlags = traversalFlags;
			mValid = true;
		}

		public TraversalLimitation(TraversalLimitation traversalLimitation)
		{
			if (traversalLimitation.mLimitationScope != null)
				mLimitationScope = new NodePath(traversalLimitation.mLimitationScope);
			if (traversalLimitation.mLimitationPath != null)
				mLimitationPath = new NodePath(traversalLimitation.mLimitationPath);
			if (traversalLimitation.mTraversalPath != null)
				mTraversalPath = new NodePath(traversalLimitation.mTraversalPath);
			mTraversalFlags = traversalLimitation.mTraversalFlags;
			mValid = traversalLimitation.mValid;
		}

		public NodePath LimitationScope
		{
			get { return mLimitationScope; }
		}

		public NodePath LimitationPath
		{
			get { return mLimitationPath; }
		}

		public NodePath TraversalPath
		{
			get { return mTraversalPath; }
		}

		/// <summary>
		/// The only setter, so copies made with the copy constructor can be marked invalid on their
		/// own.
		/// </summary>
		public bool Valid
		{
			get { return mValid; }
			set { mValid = value; }
		}

		public TraversalFlags TraversalFlags
		{
			get { return mTraversalFlags; }
		}
	}
}
