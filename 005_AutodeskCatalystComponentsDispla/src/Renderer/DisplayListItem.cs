/*
 * Pairs a geometry, a world transform and an attribute set for drawing. The geometry and
 * attributes come either from explicit values or, when those are unset, from a TreeInstance.
 * Transparency is true when the appearance material, the attribute opacity or the geometry itself
 * says so.
 */
using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Scene.Resolve;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;

namespace Autodesk.Catalyst.Components.Display.Renderer
{
    public class DisplayListItem
    {
        /// <summary>
        /// A null value means the getter falls back to the tree node's Instance geometry.
        /// </summary>
        private Geometry.Geometry mGeometry;

        /// <summary>
        /// Starts as the identity matrix, so an item draws untransformed until WorldTransform is
        /// set.
        /// </summary>
        private Matrix3d mMatrix = Matrix3d.Identity;
        private Attributes.Attributes mAttributes;

        private TreeInstance mTreeNode;

        /// <summary>
        /// The geometry argument is dereferenced, so it must not be null. Attributes may be null,
        /// in which case only the geometry decides.
        /// </summary>
        static internal bool IsTransparent( Attributes.Attributes attributes, Geometry.Geometry geometry )
        {
            bool bTransparentByAppearance = false;
            if (attributes != null)
            {
                Attributes.AppearanceAttribute aa = attributes.AppearanceAttribute;
                if (aa != null)
                {
                    Common.StdMaterial mat = aa.Appearance as Common.StdMaterial;
                    if (mat != null)
                    {
                        // For example, a StdMaterial with Opacity 0.5 is transparent. So is one
                        // with Opacity 1.0 whose diffuse texture reports transparency.
                        bTransparentByAppearance = mat.Opacity < 1.0 || ( mat.DiffuseTexture != null && mat.DiffuseTexture.HasTransparency );
                    }
                }
            }
            
            return bTransparentByAppearance || 
                (attributes != null && attributes.Opacity < 1) || geometry.IsTransparent;
        }

        /// <summary>
        /// Constructor that is supposed to be used by renderer only
        /// </summary>
        /// <param name="instance">TreeInstance</param>
        internal DisplayListItem(TreeInstance instance)
        {
            if (instance == null)
                throw new System.ArgumentNullException();
            mTreeNode = instance;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DisplayListItem(Geometry.Geometry geom )
        {
            if (geom == null)
                throw new System.ArgumentNullException();
            mGeometry = geom;
        }

        public Geometry.Geometry Geometry
        {
            // For items built from a TreeInstance, the tree node's graph node must be an Instance.
            // Otherwise the as cast yields null and the property access throws.
            get { return mGeometry == null ? (mTreeNode.GraphNode as Instance).Geometry : mGeometry; }
            set { mGeometry = value; }
        }

        public Matrix3d WorldTransform
        {
            get { return mMatrix; }
            set { mMatrix = value; }
        }

        public Attributes.Attributes Attributes
        {
            // Items built from geometry have no tree node, so Attributes must be set, or TreeNode
            // assigned, before this getter is read.
            get { return mAttributes == null ? mTreeNode.Attributes : mAttributes; }
            set { mAttributes = value; }
        }

        internal TreeInstance TreeNode
        {
            get { return mTreeNode; }
            set { mTreeNode = value; }
        }

        public Node[] NodePath
        {
            // Returns null without a tree node, and otherwise builds a new array on each call.
            get { return mTreeNode == null ? null : mTreeNode.GetNodePath().ToArray(); }
        }

        public Node GraphNode
        {
            get { return mTreeNode == null ? null : mTreeNode.GraphNode; }
        }

        public bool IsTransparent()
        {
            // Goes through the property getters so that the tree-node fallbacks apply to both
            // values.
            return IsTransparent( this.Attributes, this.Geometry );
        }
    }
}
