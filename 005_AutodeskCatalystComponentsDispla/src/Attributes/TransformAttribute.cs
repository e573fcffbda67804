using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.PlugIn;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;


namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// This class defines a transform which transforms the its children in the scene graph hierarchy.
    /// </summary>
    public class TransformAttribute : Attribute
    {
        /// <summary>
        /// The attributes that could affect this one, but not through an instruction.
        /// <br/>
        /// Unfortunately, the xml documentation tool must have an enclosed endpoint, so this completes the list.
        /// </summary>
        public const AttributeTypes AdditionalInfluences =
            AttributeTypes.Billboarding | AttributeTypes.PixelScaling | AttributeTypes.ScreenPositioning
            | AttributeTypes.ViewPlacement;

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public TransformAttribute(Matrix3d transform)
        {
            mTransform = transform;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">
        /// The context in which this object was created.
        /// </param>
        public TransformAttribute(IRegisteredTypeActivationContext context)
            : base(context)
        { }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method composes a transform with billboarding, pixel scaling or view placement attributes to arrive
        /// at the transformation that should be applied to geometry.
        /// </summary>
        /// <param name="view">
        /// The view(port) for which the transform is being calculated.
        /// </param>
        /// <param name="existingTransform">
        /// A transformation (if any) that is already specified by the attributes occurring before this transform.
        /// </param>
        /// <param name="billboardingAttribute"></param>
        /// <param name="pixelScalingAttribute"></param>
        /// <param name="screenPositioningAttribute"></param>
        /// <param name="viewPlacementAttribute"></param>
        /// <returns>
        /// The transformation to apply to the geometry in the specified view.
        /// </returns>
        public Matrix3d ComputeViewDependentTransform(View view,
            Matrix3d existingTransform,
            BillboardingAttribute billboardingAttribute, PixelScalingAttribute pixelScalingAttribute,
            ScreenPositioningAttribute screenPositioningAttribute, ViewPlacementAttribute viewPlacementAttribute)
        {
            // View placement takes priority over everything else: the existing transform and
            // billboarding are ignored, and the result starts from window space.
            if (null != viewPlacementAttribute)
            {
                var result = view.WindowToWorldMatrix;
                var offset = view.ViewPlacementOffset;

                // The offset is in points, so it is scaled into pixels; an offset of (10,5) at 2
                // pixels per point moves by (20,10).
                if (offset.x != 0 || offset.y != 0)
                {
                    var viewPlacementTransform = new Matrix3d(true);
                    viewPlacementTransform.setTranslation(
                        new Vector3d(view.PixelsPerPoint * offset.x, view.PixelsPerPoint * offset.y, 0));
                    result = result * viewPlacementTransform;
                }

                if (view.PixelsPerPoint != 1)
                {
                    var scaleMatrix = new Matrix3d(true);
                    scaleMatrix.scale(view.PixelsPerPoint, view.PixelsPerPoint, 1);
                    result = result * scaleMatrix;
                }

                // The attribute's own transform is applied last, in the scaled window space.
                return result * mTransform;
            }

            Matrix3d localTransform = mTransform;
            // Screen billboarding keeps only the translation, since the rotation is replaced below
            // by the view axes.
            if ((null != billboardingAttribute) && (BillboardingAttribute.BillboardingStyle.Screen == billboardingAttribute.Style))
            {
                // Zeroing out the rotation provides the required translation first transform for
                // screen billboarding.
                localTransform.makeIdentity();
                localTransform.setTranslation(mTransform.getTranslation());
            }
            Matrix3d combinedTransform = existingTransform * localTransform;

            if (null != billboardingAttribute)
            {
                switch (billboardingAttribute.Style)
                {
                    case BillboardingAttribute.BillboardingStyle.Screen:
                        {
                            var viewTransform = view.ViewToWorld;
                            // The axes are copied from the view as they are, so any scale in the
                            // existing transform is lost.
                            combinedTransform.setAxis(0, viewTransform.getAxis(0));
                            combinedTransform.setAxis(1, viewTransform.getAxis(1));
                            combinedTransform.setAxis(2, viewTransform.getAxis(2));
                        }
                        break;

                    case BillboardingAttribute.BillboardingStyle.Axial:
                        {
                            // The billboard axis is carried into the current frame, and the view
                            // vector runs from the object's origin to the eye.
                            Vector3d Axis = combinedTransform * billboardingAttribute.Axis;

                            Vector3d vY = new Vector3d();
                            Vector3d vZ = new Vector3d();

                            Vector3d ViewVector = view.Position - combinedTransform.getTranslation();

                            Vector3d.BuildBasis
                            (
                                Axis,
                                ViewVector,
                                ref Axis,
                                ref vZ,
                                ref vY
                            );

                            combinedTransform.setAxis(0, Axis);
                            combinedTransform.setAxis(1, vY);
                            combinedTransform.setAxis(2, vZ);
                        }
                        break;
                    default:
                        break;
                }
            }

            if (null != pixelScalingAttribute)
            {
                // Pixel scaling is applied after billboarding so that it rescales the axes
                // billboarding has set; each axis is normalized, so only pixelSize times scaling
                // times PixelsPerPoint remains, for example 0.01 * 2 * 1.5 = 0.03 units.
                double pixelSize = view.GetPixelSize(combinedTransform.getTranslation());

                pixelSize *= pixelScalingAttribute.PixelScaling;

                Vector3d axis0 = combinedTransform.getAxis(0);
                Vector3d axis1 = combinedTransform.getAxis(1);
                Vector3d axis2 = combinedTransform.getAxis(2);

                combinedTransform.setAxis(0, pixelSize * view.PixelsPerPoint * axis0.normal());
                combinedTransform.setAxis(1, pixelSize * view.PixelsPerPoint * axis1.normal());
                combinedTransform.setAxis(2, pixelSize * view.PixelsPerPoint * axis2.normal());
            }

            return combinedTransform;
        }

        #endregion

        #region Attribute Methods

        /// <summary>
        /// Gets value to identify the attribute type as TransformAttribute.
        /// </summary>
        public override AttributeTypes AttributeType
        {
            get
            {
                return AttributeTypes.Transform;
            }
        }

        /// <summary>
        /// Gets which attributes are affected by the transformation.
        /// </summary>
        /// <returns></returns>
        public override AttributeTypes InputTypes
        {
            get
            {
                return base.InputTypes |
                    AttributeTypes.Billboarding | AttributeTypes.PixelScaling |
                    AttributeTypes.ScreenPositioning | AttributeTypes.ViewPlacement;
            }
        }

        /// <summary>
        /// Gets or sets value to identify the transformation associated to this attribute.
        /// </summary>
        public Matrix3d Transform
        {
            get
            {
                return mTransform; 
            }
            
            set
            {
                mTransform = value;
            }
        }

        /// <summary>
        /// Accumulate the specified attributes into this one.  Instruction attributes
        /// affect the manner in which they are accumulated--some attributes will
        /// override similar attributes encountered earlier, other attributes will
        /// combine with similar attributes and yet others will contribute no change
        /// </summary>
        /// <param name="resolveContext"> Object from a traversal context which accumulated attribute to be added to. </param>
        public override void Accumulate(AttributeResolveContext resolveContext)
        {
            Attributes attributes = resolveContext.TargetAttributes;

            BillboardingAttribute b = attributes.BillboardingAttribute;
            PixelScalingAttribute p = attributes.PixelScalingAttribute;
            ScreenPositioningAttribute sp = attributes.ScreenPositioningAttribute;
            ViewPlacementAttribute vp = attributes.ViewPlacementAttribute;
            // When no view-dependent attribute is present the matrices can be combined directly,
            // with no view needed.
            bool onlyTransform = (null == b) && (null == p) && (null == sp) && (null == vp);

            // An existing transform is only chained when the path does not sit directly under a
            // viewport.
            TransformAttribute existingTransformAttr = attributes.TransformAttribute;

            // The viewport is the last path entry before the view's encapsulating node
            int viewPortIndex = resolveContext.TargetPath.Count;

            // When the leaf's parent (the second entry of the path's array, which runs leaf first)
            // is a Viewport, accumulation starts again from identity rather than from the outer
            // transform.
            if ((null == existingTransformAttr) ||
                (viewPortIndex > 1 &&
                resolveContext.TargetPath.ToArray()[1] is Viewport))
            {
                if (onlyTransform)
                {
                    attributes.Add(this);
                }
                else
                {
                    // A new attribute is added, so this attribute's own matrix is never changed.
                    Matrix3d resultMatrix = ComputeViewDependentTransform(resolveContext.View, Matrix3d.Identity, b, p, sp, vp);

                    TransformAttribute instance = new TransformAttribute(resultMatrix);

                    attributes.Add(instance);
                }
            }
            else
            {
                if (onlyTransform)
                {
                    // The existing transform is applied on the left, so the outer transform comes
                    // first: outer * local.
                    Matrix3d resultMatrix = existingTransformAttr.Transform * Transform;

                    TransformAttribute instance = new TransformAttribute(resultMatrix);

                    // The old accumulated transform is replaced, so only one transform is held in
                    // the list.
                    attributes.Remove(existingTransformAttr);

                    attributes.Add(instance);
                }
                else
                {
                    Matrix3d resultMatrix = ComputeViewDependentTransform(resolveContext.View, 
                        existingTransformAttr.Transform, b, p, sp, vp);

                    TransformAttribute instance = new TransformAttribute(resultMatrix);

                    attributes.Remove(existingTransformAttr);
                    attributes.Add(instance);
                }
            }
        }

        #endregion

        #region Dirty Flags & Staleness Propagation

        /// <summary>
        /// The flags with which this object is created.
        /// </summary>
        protected override Common.DirtyFlags DefaultDirtyFlags
        {
            get
            {
                // NodeDirtyFlags reads the field that the base constructor is assigning here, so
                // it is still at its default value at this point.
                return (DirtyFlags)((ushort)(NodeDirtyFlags | Common.DirtyFlags.AttributesLocallyDirty |
                    Common.DirtyFlags.AttributesPushedInto) | (ushort)Common.DirtyFlags.AttributesDirty);
            }
        }

        #endregion

        #region IStorageObject Functions

        /// <summary>
        /// Store the TransformAttribute to the specified stream.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveMatrix3d("Matrix", mTransform);
        }

        /// <summary>
        /// Load the TransformAttribute from the specified stream.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadMatrix3d("Matrix", out mTransform);
            }
        }
        #endregion

        #region Visitor handling code
        /// <summary>
        /// Transforms are not visited, so attribute visitors never see them.
        /// </summary>
        public override void Accept(IAttributeVisitor visitor)
        {
        }
        #endregion

        #region Member Variables
        Matrix3d mTransform = Matrix3d.Identity;

        #endregion
    }
}
