namespace Autodesk.Catalyst.Components.Display.Scene
{
    using System;

    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;

    /// <summary>
    /// Represents a light instance within the scene graph
    /// </summary>
    public class LightInstance : Node
    {
        /// <summary>The attached light</summary>
        private StorageObjectHandle<Autodesk.Catalyst.Components.Display.Common.Light> mLight;

        /// <summary>Whether or not our light is in view space</summary>
        private bool mbViewSpace = false;

        /// <summary>The position of the light</summary>
        private Point3d mptPosition = new Point3d(0, 0, 0);

        /// <summary>The direction of the light</summary>
        private Vector3d mvecDirection = new Vector3d(0, 0, 1);

        /// <summary>
        /// Constructs a light instance
        /// </summary>
        /// <param name="light">The light object being instanced</param>
        /// <exception cref="ArgumentNullException">Light cannot be null</exception>
        public LightInstance(Autodesk.Catalyst.Components.Display.Common.Light light)
            : base(light._StorageProvider)
        {
            if (null == light)
            {
                // The check runs after base(light._StorageProvider), so a null light causes a
                // NullReferenceException before this ArgumentNullException can be thrown.
                throw new ArgumentNullException();
            }

            // The link goes both ways: the light records this instance, and the instance holds the
            // light through a storage handle.
            light.Instance = this;
            mLight = light;
        }

        /// <summary>
        /// Restores a light instance. No storage object version one matching
        /// since this will only get initialized during context deserialization.
        /// This object is not cloned since it has multiple direct parents and
        /// shared attributes.
        /// 
        /// Allows a registered type to be activated during deserialization.
        /// <param name="context">The current activation context</param>
        /// </summary>
        public LightInstance(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>Retrieves the corresponding light of the light instance</summary>
        /// <value>The corresponding light of the light instance, may not be null, use an ambient light instead</value>
        public Autodesk.Catalyst.Components.Display.Common.Light Light
        {
            get
            {
                return mLight;
            }

            set
            {
                if (null == value)
                {
                    throw new ArgumentNullException();
                }

                // Setting the same light again leaves the lighting state as it is.
                if (mLight.Target != value)
                {
                    if (null != mLight.Target && mLight.Target.Instance == this)
                    {
                        mLight.Target.Instance = null;
                    }

                    value.Instance = this;
                    mLight = value;
                    // A changed light marks the scene's lighting dirty; node bounds stay as they
                    // are because a light instance's bounds are always an empty default.
                    SetDirty();
                }
            }
        }

        /// <summary>Position of the light</summary>
        /// <value>The position of the light, effectively its offset from the local origin</value>
        public Point3d Position
        {
            get
            {
                return mptPosition;
            }

            set
            {
                // Changes within the default tolerance are ignored, so tiny changes do not mark
                // lighting dirty.
                if (!mptPosition.isEqualTo(value, Tol.defaultTol))
                {
                    mptPosition = value;
                    SetDirty();
                }
            }
        }

        /// <summary>Direction of the light</summary>
        /// <value>The direction of the light source</value>
        public Vector3d Direction
        {
            get
            {
                return mvecDirection;
            }

            set
            {
                if (!mvecDirection.isEqualTo(value, Tol.defaultTol))
                {
                    mvecDirection = value;
                    // The stored direction is always unit length; the tolerance check compares the
                    // new value before it is normalized.
                    mvecDirection.normalize();
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Returns whether the coordinates are in local coordinates
        /// </summary>
        public bool ViewSpace
        {
            get
            {
                return mbViewSpace;
            }

            set
            {
                if (mbViewSpace != value)
                {
                    mbViewSpace = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Helper method to set lighting as dirty
        /// </summary>
        internal void SetDirty()
        {
            // A light that is not in a scene, or whose scene has no lighting, is just ignored.
            if (null != Scene && null != Scene.Lighting)
            {
                Scene.Lighting.SetDirty();
            }
        }

        /// <summary>
        /// Retrieves the bounds of this node
        /// </summary>
        public override Bounds Bounds
        {
            get
            {
                // A light instance adds no geometry, so its bounds are a fresh default object that
                // is never cached.
                return new Bounds(_StorageProvider);
            }
        }

        /// <summary>
        /// Saves a light instance
        /// </summary>
        /// <param name="context">The current storage context</param>
        public override void Save(IStorageContext context)
        {
            // Save node content
            context.CurrentStream.PushBase("Node");
            // Node state is written inside a "Node" section, which Load reads in the same way for
            // version 0.
            base.Save(context);
            context.CurrentStream.PopBase();

            // Save light
            context.CurrentStream.SaveHandle<Autodesk.Catalyst.Components.Display.Common.Light>("Light", mLight);

            // Position
            context.CurrentStream.SavePoint3d("Position", mptPosition);

            // Direction
            context.CurrentStream.SaveVector3d("Direction", mvecDirection);

            // ViewSpace
            context.CurrentStream.SaveBoolean("ViewSpace", mbViewSpace);
        }

        /// <summary>
        /// Loads a light instance
        /// </summary>
        /// <param name="context">The current storage context</param>
        public override void Load(IStorageContext context)
        {
            // Load node content
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Node");
                base.Load(context);
                context.CurrentStream.PopBase();

                // Load light
                context.CurrentStream.LoadHandle<Autodesk.Catalyst.Components.Display.Common.Light>("Light", out mLight);

                // Position
                context.CurrentStream.LoadPoint3d("Position", out mptPosition);

                // Direction
                context.CurrentStream.LoadVector3d("Direction", out mvecDirection);

                // ViewSpace
                context.CurrentStream.LoadBoolean("ViewSpace", out mbViewSpace);
            }
        }
    }
}
