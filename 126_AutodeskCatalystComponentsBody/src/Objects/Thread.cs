/*
 * Stores a screw thread attached to a face: cylindrical or conical geometry, optional
 * partial-depth bounds, a textured material and a handle to its cached graphics. For a
 * partial-depth thread, Start and Direction define two clipping planes at its ends. A full-depth
 * thread has no planes. GenerateThread builds the Material from a bundled image, so Material stays
 * null until it runs. Save and Load handle the fields in the same order and include the optional
 * groups only when their flag asks, so the two methods must change together.
 */
using System;

using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Body.Objects
{
	public class Thread : StorageObjectIdentified, IDisplayNode,
			IStorageObjectCloneable
	{
		public enum ThreadType { Cylindrical = 1, Conical = 2 };
		/// <summary>
		/// Shares the face's storage provider and records the face as its parent. The other
		/// constructors leave Face null until Load sets it.
		/// </summary>
		public Thread(Face face) : base( face._StorageProvider ) { mParent = face; }
		public Thread(IStorageProvider provider) : base(provider) { }
		public Thread(IRegisteredTypeActivationContext context) : base(context) { }
		public Face Face { get { return mParent; } }
		public double Radius { get { return mRadius; } set { mRadius = value; } }
		public double Pitch { get { return mPitch; } set { mPitch = value; } }
		public bool FullDepth { get { return mbFullDepth; }
								set { mbFullDepth = value; } }
		public Vector3d Direction { get { return mThreadDirection; }
									set { mThreadDirection = value; } }
		public Point3d Start { get { return mStartPoint; } set { mStartPoint = value; } }
		
		public Plane ClippingPlaneFront 
		{
			get
			{
				// A full-depth thread has no bounds, so callers must handle null.
				if (mbFullDepth)
					return null;

				Vector3d w = mThreadDirection;
				w.normalize();
				Plane p = new Plane( mStartPoint, w );
				return p;
			}
		}

		public Plane ClippingPlaneBack 
		{
			get
			{
				if (mbFullDepth)
					return null;

				Vector3d w = mThreadDirection;
				w.normalize();
				// The back plane sits at Start + Direction with the negated unit normal, so the
				// front and back normals point toward each other across the thread's span.
				Plane p = new Plane( mStartPoint + mThreadDirection, -w );
				return p;
			}
		}
		
		public Material Material { get { return mMaterial; } }
		public void GenerateThread(Document doc)
		{
			Bitmap image = Properties.Resources.Thread;
			ResourceImage img = doc.Resources.ObtainImage( image );

			mMaterial = new Material( doc.Materials );
			mMaterial.DiffuseColor = Color.White;
			mMaterial.DiffuseTexture = img;
			mMaterial.BumpTexture = img;
			mMaterial.BumpAmount = 5;
			mMaterial.Opacity = 0.59;	
			// m00 makes the texture repeat once per pitch, and m01 makes it repeat once around the
			// circumference. For example, Radius 2 and Pitch 0.5 give m00 = 2 and m01 = 1/(4π) ≈
			// 0.0796. A zero Pitch or Radius gives infinity, because these are double divisions.
			Matrix3d textureScale = new Matrix3d( true );
			textureScale.m00 = 1 / Pitch;
			textureScale.m01 = 1 / (2 * Math.PI * Radius);
			mMaterial.TextureMatrix = textureScale;
		}
		/// <summary>
		/// The offset is 1.5% of the radius for cylindrical threads and 0.5% otherwise. For
		/// example, radius 10 gives 0.15 or 0.05.
		/// </summary>
		public double Offset{ get { return mType == ThreadType.Cylindrical ? 0.015 * mRadius : 0.005 * mRadius; } }
		public ThreadType Type { get { return mType; } set { mType = value; } }
		public double HalfAngle { get { return mHalfAngle; } set { mHalfAngle = value; } }
		public bool Expanding { get { return mIsExpanding; } set { mIsExpanding = value; } }
		public Vector3d AxisVector { get { return mAxisVector; } set { mAxisVector = value; } }
		public Point3d BasePoint { get { return mBasePoint; } set { mBasePoint = value; } }
		public override void Save(IStorageContext context)
		{
			context.CurrentStream.PushBase("StorageObjectIdentified");
			base.Save(context);
			context.CurrentStream.PopBase();
			context.CurrentStream.SaveStorageObject<Face>("Face", mParent);
			context.CurrentStream.SaveDouble("Radius", mRadius);
			context.CurrentStream.SaveDouble("Pitch", mPitch);
			// Stored under the key "FullLength", and Load reads the same key. The flag is written
			// before Direction and Start because Load uses it to decide whether to read them.
			context.CurrentStream.SaveBoolean("FullLength", mbFullDepth);
			if (!mbFullDepth)
			{
				context.CurrentStream.SaveVector3d("Direction", mThreadDirection);
				context.CurrentStream.SavePoint3d("Start", mStartPoint);
			}
			// The graphics cache is written as a handle to another stored object, not saved
			// inline.
			context.CurrentStream.SaveHandle<IStorageObject>("GraphicsCache", mGraphicsCache);
			context.CurrentStream.SaveStorageObject<Material>("Material", mMaterial);
			context.CurrentStream.SaveByte("Type", (byte)mType);
			// The conical fields follow the type byte only for Conical, and Load mirrors this
			// check.
			if (mType == ThreadType.Conical)
			{
				context.CurrentStream.SavePoint3d("BasePoint", mBasePoint);
				context.CurrentStream.SaveVector3d("AxisVector", mAxisVector);
				context.CurrentStream.SaveDouble("HalfAngle", mHalfAngle);
				context.CurrentStream.SaveBoolean("Expanding", mIsExpanding);
			}
		}
		public override void Load(IStorageContext context)
		{
			// Only version 0 is read, and any other version leaves the fields at their defaults.
			switch (context.CurrentObject.StorageObjectVersion)
			{
				case 0:
					{
						context.CurrentStream.PushBase("StorageObjectIdentified");
						base.Load(context);
						context.CurrentStream.PopBase();
						context.CurrentStream.LoadStorageObject<Face>("Face", out mParent);
						context.CurrentStream.LoadDouble("Radius", out mRadius);
						context.CurrentStream.LoadDouble("Pitch", out mPitch);
						context.CurrentStream.LoadBoolean("FullLength", out mbFullDepth);
						if (!mbFullDepth)
						{
							context.CurrentStream.LoadVector3d("Direction", out mThreadDirection);
							context.CurrentStream.LoadPoint3d("Start", out mStartPoint);
						}
						context.CurrentStream.LoadHandle<IStorageObject>("GraphicsCache", out mGraphicsCache);
						context.CurrentStream.LoadStorageObject<Material>("Material", out mMaterial);
						byte type;
						context.CurrentStream.LoadByte("Type", out type);
						mType = (ThreadType)type;
						if (mType == ThreadType.Conical)
						{
							context.CurrentStream.LoadPoint3d("BasePoint", out mBasePoint);
							context.CurrentStream.LoadVector3d("AxisVector", out mAxisVector);
							context.CurrentStream.LoadDouble("HalfAngle", out mHalfAngle);
							context.CurrentStream.LoadBoolean("Expanding", out mIsExpanding);
						}
					}
					break;
			}
		}
		public virtual IStorageObject GraphicsCache
		{
			get { return (mGraphicsCache != null) ? mGraphicsCache.Target : null; }
			set
			{
				// Setting null drops the handle. A new handle is made only when the target
				// changes, so assigning the same object again keeps the existing handle.
				if (value == null)
				{
					if (mGraphicsCache != null)
						mGraphicsCache = null;
				}
				else if (mGraphicsCache == null || mGraphicsCache.Target != value)
					mGraphicsCache = new StorageObjectHandle<IStorageObject>(value);
			}
		}
		public IDisplayNodeGraphicsFactory GraphicsFactory
		{
			get { return Autodesk.Catalyst.Components.Body.Graphics.ThreadGraphicsFactory.Instance; }
		}
		private Face mParent;
		/// <summary>
		/// The defaults give a full-depth cylindrical thread with no clipping planes and finite
		/// texture scales.
		/// </summary>
		private double mRadius = 1.0, mPitch = 1.0;
		private bool mbFullDepth = true;
		private Vector3d mThreadDirection;
		private Point3d mStartPoint;
		private StorageObjectHandle<IStorageObject> mGraphicsCache;
		private Material mMaterial;
		private ThreadType mType = ThreadType.Cylindrical;
		//Conical Thread Members
		private Point3d mBasePoint;
		private Vector3d mAxisVector;
		private double mHalfAngle;
		private bool mIsExpanding;
		
		public override void PrepareForCloning(ClonePreparationContext context)
		{
			// The graphics cache handle is marked as a cut-off for cloning, and the material is
			// prepared to be cloned along with the thread.
			context.SetCutOff<IStorageObject>(mGraphicsCache);
			context.PrepareForCloning(mMaterial);
			base.PrepareForCloning(context);
		}
		public override void PostPasteFixup(PasteContainerContext context)
		{
			// The material is fixed up after a paste, before the base fixup runs.
			context.PostPasteFixup(mMaterial);
			base.PostPasteFixup(context);
		}
	}
}
