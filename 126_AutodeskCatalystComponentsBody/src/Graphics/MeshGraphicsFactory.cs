namespace Autodesk.Catalyst.Components.Body.Graphics
{
    using System;
    using System.Collections.Generic;

    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Display = Autodesk.Catalyst.Components.Display;
    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Storage;

    /// <summary>
    /// Factory for Mesh in Body
    /// </summary>
    class MeshGraphicsFactory : BaseGraphicsFactory
    {
        #region Singleton

        private static MeshGraphicsFactory mInstance;

        public static MeshGraphicsFactory Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = new MeshGraphicsFactory();
                }

                return mInstance;
            }
        }

        #endregion Singleton

        #region Constructors
        /// <summary>
        /// Graphics factory for Mesh
        /// </summary>
        public MeshGraphicsFactory()
        {
        }

        #endregion Constructors

        #region Base differences

        protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            ProcessAttach(request);
        }

        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            // A display node whose object is not a Mesh gets no graphics; Result is left unset.
            Mesh mesh = request.DisplayNode.Object as Mesh;
            if (null == mesh)
            {
                return;
            }

            // Setup the geometry
            Display.Geometry.TrianglesExternal triangles = new Display.Geometry.TrianglesExternal(mesh._StorageProvider, mesh);
            Display.Scene.Instance newNode = new Display.Scene.Instance(triangles);
            newNode.UserData = mesh;

            // A protein material wins over a plain material; only one appearance attribute is
            // added.
            if (null != mesh.ProteinMaterial)
            {
                Display.Common.StdProteinMaterial m = GetProteinMaterial(mesh.ProteinMaterial);
                AppearanceAttribute app = new AppearanceAttribute(m);
                app.Priority = Application.ApplicationInstance.ServiceManager.ApplicationService.DefaultMeshAppearanceAttributePriority;
                app.ClientId = (byte)GraphicsClientIds.Entities;
                newNode.Attributes.Add(app);
            }
            else if (null != mesh.Material)
            {
                Display.Common.StdMaterial m = GetMaterial(mesh.Material);
                AppearanceAttribute app = new AppearanceAttribute(m);
                app.Priority = Application.ApplicationInstance.ServiceManager.ApplicationService.DefaultMeshAppearanceAttributePriority;
                app.ClientId = (byte)GraphicsClientIds.Entities;
                newNode.Attributes.Add(app);

                // With by-iteration resolution the appearance is added and then disabled for the
                // Entities client, so the material is kept but not used for drawing.
                if (mesh.MaterialResolution == MaterialResolution.ByIteration)
                {
                    DisabledAttribute dis = new DisabledAttribute(Display.Attributes.Attribute.AttributeTypes.Appearance);
                    dis.ClientId = (byte)GraphicsClientIds.Entities;
                    newNode.Attributes.Add(dis);
                }
            }

            float op;
            op = mesh.Opacity;
            newNode.Attributes.SetOpacity(op, (byte)GraphicsClientIds.Entities);

            bool visible;
            visible = mesh.Visible;
            // Visibility is only set when hidden, so a visible mesh keeps whatever visibility it
            // inherits.
            if (!visible)
            {
                newNode.Attributes.SetVisibility(visible, (byte)GraphicsClientIds.Entities);
            }

            // A copy of the texture maps is taken just to get a count; with no maps no decal
            // attribute is added.
            List<TextureMap> textureMaps = new List<TextureMap>(mesh.TextureMaps);
            if (textureMaps.Count > 0)
            {
                DecalAttribute decalAttribute = new DecalAttribute();
                CollectDecals(decalAttribute, mesh);
                newNode.Attributes.Add(decalAttribute);
            }

            request.Result = newNode;
        }

        protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
        {
            NodePath path = null;
            Display.Scene.Instance n = GetNodeAndPathFromRequest(request, out path) as Display.Scene.Instance;
            Mesh mesh = request.DisplayNode.Object as Mesh;
            if (null == n || null == mesh)
            {
                return;
            }

            switch (request.Flags)
            {
                case UpdateFlags.Material:
                {
                    // Wipe out whatever material was there before and add the new one.  No need to check if
                    // there is a material, because a valid size is expected for the AppearanceAttribute when
                    // a new geometry is created.
                    AppearanceAttribute att = n.Attributes.GetAttributeByAttributeTypeAndClientId(
                        Display.Attributes.Attribute.AttributeTypes.Appearance, (byte)GraphicsClientIds.Entities) as AppearanceAttribute;
                    if (null != att)
                    {
                        n.Attributes.Remove(att);
                    }

                    if (null != mesh.ProteinMaterial)
                    {
                        Display.Common.StdProteinMaterial m = GetProteinMaterial(mesh.ProteinMaterial);
                        AppearanceAttribute app = new AppearanceAttribute(m);
                        app.Priority = Application.ApplicationInstance.ServiceManager.ApplicationService.DefaultMeshAppearanceAttributePriority;
                        app.ClientId = (byte)GraphicsClientIds.Entities;
                        n.Attributes.Add(app);
                    }
                    else if (null != mesh.Material)
                    {
                        Display.Common.StdMaterial m = GetMaterial(mesh.Material);
                        AppearanceAttribute app = new AppearanceAttribute(m);
                        app.Priority = Application.ApplicationInstance.ServiceManager.ApplicationService.DefaultMeshAppearanceAttributePriority;
                        app.ClientId = (byte)GraphicsClientIds.Entities;
                        n.Attributes.Add(app);

                        if (mesh.MaterialResolution == MaterialResolution.ByIteration)
                        {
                            DisabledAttribute dis = new DisabledAttribute(Display.Attributes.Attribute.AttributeTypes.Appearance);
                            dis.ClientId = (byte)GraphicsClientIds.Entities;
                            n.Attributes.Add(dis);
                        }
                        else
                        {
                            // When resolution is no longer by iteration, any disable left by an
                            // earlier update is removed so the new material shows.
                            DisabledAttribute dis = n.Attributes.GetDisabledAttributeByAttribute(app);
                            if (null != dis)
                            {
                                n.Attributes.Remove(dis);
                            }
                        }
                    }

                    // The decal of an earlier create or update is dropped, and a new one is built
                    // from the mesh's texture maps.
                    n.Attributes.Remove(Display.Attributes.Attribute.AttributeTypes.Decal);
                    List<TextureMap> textureMaps = new List<TextureMap>(mesh.TextureMaps);
                    if (textureMaps.Count > 0)
                    {
                        DecalAttribute decalAttribute = new DecalAttribute();
                        CollectDecals(decalAttribute, mesh);
                        n.Attributes.Add(decalAttribute);
                    }

                    n.Attributes.SetOpacity(mesh.Opacity, (byte)GraphicsClientIds.Entities);
                    break;
                }
                // Only the spatial index is invalidated; the triangle data itself is read from the
                // mesh through the external geometry.
                case UpdateFlags.TriangulationData:
                    Display.Geometry.TrianglesExternal te = n.Geometry as Display.Geometry.TrianglesExternal;
                    if (null == te)
                    {
                        break;
                    }

                    // The triangles have become dirty because the entities have moved, or
                    // changed in some way.  There is effectively an open transaction at this
                    // time because we get an event as the shape is transacted.  To get the
                    // right spatial index for the BHVTree builder to use after the model
                    // has changed, recalculate it now.  Otherwise we will use stale data
                    // in the spatial index, which will be less than ideally performing at
                    // best, or simply wrong at worst, depending how good the BVHTree is at
                    // self healing.
                    te.InvalidateSpatialIndex();
                    break;
                case UpdateFlags.VisibilityData:
                    n.Attributes.SetVisibility(mesh.Visible, (byte)GraphicsClientIds.Entities);
                    break;
                case UpdateFlags.ShowAdornment:
                    DisplayNodeGraphicsFactoryUpdateAdornmentRequest showRequest = request as DisplayNodeGraphicsFactoryUpdateAdornmentRequest;
                    if (null == showRequest)
                    {
                        break;
                    }

                    // System and User flags are checked separately, so a request carrying both
                    // shows and then hides the coalesced child.
                    if ((showRequest.AdornmentFlags & AdornmentFlags.System) > 0)
                    {
                        // A fresh copy of the path is passed each time, so the callee cannot
                        // change the path used by the other branch.
                        NodePath nodePath = new NodePath(path);
                        // Pass in false for "isParameters, so that we always show these items, even if graphics params are turned off
                        CoalescedMeshesGraphicsFactory.Instance.ShowCoalescedChild(mesh.Payload.Body, nodePath, false);
                    }

                    if ((showRequest.AdornmentFlags & AdornmentFlags.User) > 0)
                    {
                        NodePath nodePath = new NodePath(path);
                        // Pass in false for "isParameters, so that we always hide these items when requested, even if graphics params are turned off
                        CoalescedMeshesGraphicsFactory.Instance.HideCoalescedChild(mesh.Payload.Body, nodePath, false);
                    }
                    break;
            }
        }

        protected override void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request)
        {
        }

        protected override void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request)
        {
            ProcessDetach(request);
        }

        protected override void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
        {
            ProcessDirty(request);
        }
        #endregion Base differences

        protected void CollectDecals(DecalAttribute decalAttribute, Mesh mesh)
        {
            TextureMaps tms = mesh.TextureMaps;
            foreach (TextureMap texMap in tms)
            {
                // In theory, the coordinates size should be at least equal to the number of actual vertices
                // in the mesh, but validity checking is being added here because projective maps or corrupt
                // data in earlier model files may intermittently cause texture coordinates that are too short
                // to have texel coordinates for each vertex, causing the renderer to crash.
                int mapCoordCount = texMap.Coordinates.Length;
                // Vertex count is taken as twice the payload index range length; for example a
                // range of 50 allows up to 100 coordinates.
                int actualVertexCount = mesh.PayloadIndicesRange.Length * 2;
                // Maps with fewer coordinates than this bound are skipped entirely, so they get no
                // decal at all.
                if (mapCoordCount >= actualVertexCount)
                {
                    Display.Common.Texture graphicsTexture = GetTexture(texMap.Texture);
                    graphicsTexture.TextureMatrix = texMap.TextureMatrix;
                    // Every decal texture mirrors at its edges and is flagged as a decal, whatever
                    // the source map says.
                    graphicsTexture.TextureAddress = Components.Interfaces.Display.TextureAddress.Mirror;
                    graphicsTexture.Decal = true;
                    Display.Common.TextureMapItem textureMapItem;

                    textureMapItem = new TextureMapItem(texMap._StorageProvider, graphicsTexture);
                    decalAttribute.AddTextureMapItem(textureMapItem);
                }
            }
        }
    }
}
