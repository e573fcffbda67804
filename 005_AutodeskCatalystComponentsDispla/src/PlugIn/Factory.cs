/*
 * Registers the display component's types in a RegisteredTypes table and builds instances of them
 * on request. It also forwards renderer creation and memory queries to another renderer factory
 * found among the application's plug-ins. The constructor pairs each CLR type with a global
 * identifier from Globals.RegisteredTypes and a local number from the constants below. Create
 * later receives a RegisteredType, switches on that local number and constructs the matching class
 * with the activation context it was given. The renderer members share one cached reference,
 * filled on first use by scanning plug-in factories. A static Instance is built when the class is
 * first initialized, so the full registration runs then.
 */
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Graph;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using System;

namespace Autodesk.Catalyst.Components.Display.PlugIn
{
	/// <summary>
	/// Factory for registering and creating all of the component's types
	/// </summary>
	public partial class Factory : RegisteredTypeFactory, IRendererFactory
	{
		#region Type Identifiers

		/// <summary>
		/// Local identifiers, each passed as the last argument to Register and matched again by the
		/// case labels in Create. Values must stay distinct, because two equal constants used as
		/// case labels in one switch do not compile.
		/// </summary>
		private const uint kAppearance = 1;
		private const uint kBounds = 2;
		private const uint kClipPlane = 3;
		private const uint kClipPlaneList = 4;
		private const uint kLight = 5;
		private const uint kLighting = 6;
		private const uint kLineAppearance = 7;
		private const uint kReferenced = 8;
		private const uint kStdMaterial = 9;
		private const uint kTexture = 10;
		private const uint kView = 11;
		private const uint kGeometry = 12;
		private const uint kLines = 13;
		private const uint kPoints = 14;
		private const uint kText = 15;
		private const uint kTriangles = 16;
		private const uint kNode = 17;
		private const uint kGroup = 18;
		private const uint kInstance = 19;
		private const uint kScene = 20;
		private const uint kBackground = 21;
		private const uint kGradientBackground = 22;
		private const uint kGroundSkyBackground = 23;
		private const uint kImageBackground = 24;
		private const uint kSolidBackground = 25;
		private const uint kNodePath = 26;
		private const uint kLightInstance = 27;
		private const uint kLightList = 28;
		private const uint kTrianglesExternal = 29;
		private const uint kLinesExternal = 30;
		private const uint kDisplayNodeGraphicsCache = 31;
		private const uint kAppearanceAttribute = 32;
		private const uint kAttribute = 33;
		private const uint kAttributes = 34;
		private const uint kBillboardingAttribute = 35;
		private const uint kClipabilityAttribute = 36;
		private const uint kClippingPlaneAttribute = 37;
		private const uint kColorBlendAttribute = 38;
		private const uint kDepthLayerAttribute = 39;
		private const uint kDepthPriorityAttribute = 40;
		private const uint kDepthRangeAttribute = 41;
		private const uint kDisabledAttribute = 42;
		private const uint kLineAppearanceAttribute = 43;
		private const uint kOpacityAttribute = 44;
		private const uint kPixelScalingAttribute = 45;
		private const uint kScreenPositioningAttribute = 46;
		private const uint kSelectabilityAttribute = 47;
		private const uint kShadowCastAttribute = 48;
		private const uint kShadowReceiveAttribute = 49;
		private const uint kTransformAttribute = 50;
		private const uint kTraversalAttribute = 51;
		private const uint kViewPlacementAttribute = 52;
		private const uint kVisibilityAttribute = 53;
		private const uint kShaderAttribute = 54;
		private const uint kLongevityAttribute = 55;
		/// <summary>
		/// Numbering skips some values (56, 57, 59, 63, 67, 78, 79) and nothing in this class
		/// refers to them, so a new type can take any value not already listed here.
		/// </summary>
		private const uint kImageSprite = 58;
		private const uint kClippingRectangleAttribute = 60;
		private const uint kKnockOutAttribute = 61;
		private const uint kViewport = 62;
		private const uint kClippingAttribute = 64;
		private const uint kBaseMesh = 65;
		private const uint kBaseMeshExternal = 66;
		private const uint kDisabledAttributeRule = 68;
		private const uint kDisabledAttributeInstanceRule = 69;
		private const uint kDisabledAttributeFromClientRule = 70;
		private const uint kDisabledAttributeTypeRule = 71;
		private const uint kAntiAliasingAttribute = 72;
		private const uint kOcclusionGroupAttribute = 73;
		private const uint kQualificationAttribute = 74;
		private const uint kStdProteinMaterial = 75;
		private const uint kEnvironmentBackground = 76;
		private const uint kDisabledAttributeTypeAndClientRule = 77;
		private const uint kDecalAttribute = 80;
		private const uint kTextureMapItem = 81;
		private const uint kObjectIdAttribute = 82;
		private const uint kObjectId = 83;
		private const uint kImposterGroup = 84;
		private const uint kCurve = 85;
		/// <summary>
		/// ClipPlanes has a late value (86) yet is registered next to ClipPlane. Create matches by
		/// identifier, so neither the Register calls nor the case labels need to follow numeric
		/// order.
		/// </summary>
		private const uint kClipPlanes = 86;
		/// <summary>
		/// Used under this exact name with RealisticOptions both in the constructor and in Create,
		/// so a rename has to change both places together.
		/// </summary>
		private const uint kRealisticOptons = 87;
		
		#endregion

		#region RegisteredTypes Members

		/// <summary>
		/// Builds a new registry and registers the supported types. Each call passes this factory
		/// as owner, the CLR type, a per-type number that Register interprets, the global
		/// identifier, and the local constant that Create sees again as FactoryTypeIdentifier.
		/// </summary>
		public Factory()
		{
			// The table has to exist before the first Register call below, since every call adds
			// to it; the RegisteredTypes property later returns this same object.
			this.mRegisteredTypes = new RegisteredTypes();

			this.mRegisteredTypes.Register(this, typeof(Appearance), 0u, Globals.RegisteredTypes.Appearance, kAppearance);

			this.mRegisteredTypes.Register(this, typeof(Bounds), 2u, Globals.RegisteredTypes.Bounds, kBounds);

			this.mRegisteredTypes.Register(this, typeof(ClipPlane), 0u, Globals.RegisteredTypes.ClipPlane, kClipPlane);
			
			this.mRegisteredTypes.Register(this, typeof(ClipPlanes), 0u, Globals.RegisteredTypes.ClipPlanes, kClipPlanes);

			this.mRegisteredTypes.Register(this, typeof(ClipPlaneList), 0u, Globals.RegisteredTypes.ClipPlaneList, kClipPlaneList);

			this.mRegisteredTypes.Register(this, typeof(Light), 0u, Globals.RegisteredTypes.Light, kLight);

			this.mRegisteredTypes.Register(this, typeof(Lighting), 0u, Globals.RegisteredTypes.Lighting, kLighting);

			this.mRegisteredTypes.Register(this, typeof(LineAppearance), 1u, Globals.RegisteredTypes.LineAppearance, kLineAppearance);

			// Referenced is registered but has no case in Create, so a Create call for it falls
			// through to the null return.
			this.mRegisteredTypes.Register(this, typeof(Referenced), 0u, Globals.RegisteredTypes.Referenced, kReferenced);

			this.mRegisteredTypes.Register(this, typeof(StdMaterial), 1u, Globals.RegisteredTypes.StdMaterial, kStdMaterial);
			
			this.mRegisteredTypes.Register(this, typeof(StdProteinMaterial), 3u, Globals.RegisteredTypes.StdProteinMaterial, kStdProteinMaterial);

			this.mRegisteredTypes.Register(this, typeof(Texture), 4u, Globals.RegisteredTypes.Texture, kTexture);

			this.mRegisteredTypes.Register(this, typeof(View), 0u, Globals.RegisteredTypes.View, kView);

			// Geometry.Geometry names the class inside the Geometry namespace whose name it
			// shares. Like Referenced, it has no case in Create.
			this.mRegisteredTypes.Register(this, typeof(Geometry.Geometry), 0u, Globals.RegisteredTypes.Geometry, kGeometry);

			this.mRegisteredTypes.Register(this, typeof(Lines), 0u, Globals.RegisteredTypes.Lines, kLines);

			this.mRegisteredTypes.Register(this, typeof(Points), 0u, Globals.RegisteredTypes.Points, kPoints);

			this.mRegisteredTypes.Register(this, typeof(Text), 2u, Globals.RegisteredTypes.Text, kText);

			this.mRegisteredTypes.Register(this, typeof(Triangles), 0u, Globals.RegisteredTypes.Triangles, kTriangles);

			this.mRegisteredTypes.Register(this, typeof(ImageSprite), 0u, Globals.RegisteredTypes.ImageSprite, kImageSprite);

			this.mRegisteredTypes.Register(this, typeof(Group), 0u, Globals.RegisteredTypes.Group, kGroup);

			this.mRegisteredTypes.Register(this, typeof(Scene.Instance), 0u, Globals.RegisteredTypes.Instance, kInstance);

			// Node is registered, yet Create has no kNode case, so only the registration exists
			// for it here.
			this.mRegisteredTypes.Register(this, typeof(Node), 4u, Globals.RegisteredTypes.Node, kNode);

			// Scene.Scene likewise selects the class Scene inside the namespace Scene; Create
			// builds it under kScene.
			this.mRegisteredTypes.Register(this, typeof(Scene.Scene), 3u, Globals.RegisteredTypes.Scene, kScene);

			this.mRegisteredTypes.Register(this, typeof(Viewport), 0u, Globals.RegisteredTypes.Viewport, kViewport);

			this.mRegisteredTypes.Register(this, typeof(GradientBackground), 0u, Globals.RegisteredTypes.GradientBackground, kGradientBackground);

			this.mRegisteredTypes.Register(this, typeof(GroundSkyBackground), 0u, Globals.RegisteredTypes.GroundSkyBackground, kGroundSkyBackground);

			this.mRegisteredTypes.Register(this, typeof(ImageBackground), 0u, Globals.RegisteredTypes.ImageBackground, kImageBackground);

			this.mRegisteredTypes.Register(this, typeof(SolidBackground), 0u, Globals.RegisteredTypes.SolidBackground, kSolidBackground);

			this.mRegisteredTypes.Register(this, typeof(NodePath), 1u, Globals.RegisteredTypes.NodePath, kNodePath);

			this.mRegisteredTypes.Register(this, typeof(LightInstance), 0u, Globals.RegisteredTypes.LightInstance, kLightInstance);

			this.mRegisteredTypes.Register(this, typeof(LightList), 1u, Globals.RegisteredTypes.LightList, kLightList);

			this.mRegisteredTypes.Register(this, typeof(TrianglesExternal), 0u, Globals.RegisteredTypes.TrianglesExternal, kTrianglesExternal);

			this.mRegisteredTypes.Register(this, typeof(LinesExternal), 0u, Globals.RegisteredTypes.LinesExternal, kLinesExternal);

			this.mRegisteredTypes.Register(this, typeof(DisplayNodeGraphicsCache), 1u, Globals.RegisteredTypes.DisplayNodeGraphicsCache, kDisplayNodeGraphicsCache);

			this.mRegisteredTypes.Register(this, typeof(Attributes.Attributes), 0u, Globals.RegisteredTypes.Attributes, kAttributes);

			// The single Attribute type is registered beside the Attributes collection, but only
			// Attributes has a case in Create.
			this.mRegisteredTypes.Register(this, typeof(Attributes.Attribute), 1u, Globals.RegisteredTypes.Attribute, kAttribute);

			this.mRegisteredTypes.Register(this, typeof(AppearanceAttribute), 0u, Globals.RegisteredTypes.AppearanceAttribute, kAppearanceAttribute);

			this.mRegisteredTypes.Register(this, typeof(BillboardingAttribute), 0u, Globals.RegisteredTypes.BillboardingAttribute, kBillboardingAttribute);

			this.mRegisteredTypes.Register(this, typeof(ClipabilityAttribute), 1u, Globals.RegisteredTypes.ClipabilityAttribute, kClipabilityAttribute);

			this.mRegisteredTypes.Register(this, typeof(ClippingPlaneAttribute), 5u, Globals.RegisteredTypes.ClippingPlaneAttribute, kClippingPlaneAttribute);

            this.mRegisteredTypes.Register(this, typeof(ClippingRectangleAttribute), 0, Globals.RegisteredTypes.ClippingRectangleAttribute, kClippingRectangleAttribute);

			this.mRegisteredTypes.Register(this, typeof(ColorBlendAttribute), 1u, Globals.RegisteredTypes.ColorBlendAttribute, kColorBlendAttribute);

			this.mRegisteredTypes.Register(this, typeof(DepthLayerAttribute), 0u, Globals.RegisteredTypes.DepthLayerAttribute, kDepthLayerAttribute);

			this.mRegisteredTypes.Register(this, typeof(DepthPriorityAttribute), 0u, Globals.RegisteredTypes.DepthPriorityAttribute, kDepthPriorityAttribute);

			this.mRegisteredTypes.Register(this, typeof(DepthRangeAttribute), 0u, Globals.RegisteredTypes.DepthRangeAttribute, kDepthRangeAttribute);

			this.mRegisteredTypes.Register(this, typeof(DisabledAttribute), 1u, Globals.RegisteredTypes.DisabledAttribute, kDisabledAttribute);

			this.mRegisteredTypes.Register(this, typeof(LineAppearanceAttribute), 0u, Globals.RegisteredTypes.LineAppearanceAttribute, kLineAppearanceAttribute);

			this.mRegisteredTypes.Register(this, typeof(OpacityAttribute), 0u, Globals.RegisteredTypes.OpacityAttribute, kOpacityAttribute);

			this.mRegisteredTypes.Register(this, typeof(PixelScalingAttribute), 0u, Globals.RegisteredTypes.PixelScalingAttribute, kPixelScalingAttribute);

			this.mRegisteredTypes.Register(this, typeof(ScreenPositioningAttribute), 0u, Globals.RegisteredTypes.ScreenPositioningAttribute, kScreenPositioningAttribute);

			this.mRegisteredTypes.Register(this, typeof(SelectabilityAttribute), 1u, Globals.RegisteredTypes.SelectabilityAttribute, kSelectabilityAttribute);

			this.mRegisteredTypes.Register(this, typeof(ShadowCastAttribute), 0u, Globals.RegisteredTypes.ShadowCastAttribute, kShadowCastAttribute);

			this.mRegisteredTypes.Register(this, typeof(ShadowReceiveAttribute), 0u, Globals.RegisteredTypes.ShadowReceiveAttribute, kShadowReceiveAttribute);

			this.mRegisteredTypes.Register(this, typeof(TransformAttribute), 0u, Globals.RegisteredTypes.TransformAttribute, kTransformAttribute);

			this.mRegisteredTypes.Register(this, typeof(TraversalAttribute), 0u, Globals.RegisteredTypes.TraversalAttribute, kTraversalAttribute);

			this.mRegisteredTypes.Register(this, typeof(ViewPlacementAttribute), 0u, Globals.RegisteredTypes.ViewPlacementAttribute, kViewPlacementAttribute);

			this.mRegisteredTypes.Register(this, typeof(VisibilityAttribute), 0u, Globals.RegisteredTypes.VisibilityAttribute, kVisibilityAttribute);

			this.mRegisteredTypes.Register(this, typeof(ShaderAttribute), 0u, Globals.RegisteredTypes.ShaderAttribute, kShaderAttribute);

            this.mRegisteredTypes.Register(this, typeof(LongevityAttribute), 0, Globals.RegisteredTypes.LongevityAttribute, kLongevityAttribute);

            this.mRegisteredTypes.Register(this, typeof(KnockOutAttribute), 0, Globals.RegisteredTypes.KnockOutAttribute, kKnockOutAttribute);

			this.mRegisteredTypes.Register(this, typeof(QualificationAttribute), 0, Globals.RegisteredTypes.QualificationsAttribute, kQualificationAttribute);

			this.mRegisteredTypes.Register(this, typeof(AntiAliasingAttribute), 0, Globals.RegisteredTypes.AntiAliasingAttribute, kAntiAliasingAttribute);

			this.mRegisteredTypes.Register(this, typeof(OcclusionGroupAttribute), 0, Globals.RegisteredTypes.OcclusionGroupAttribute, kOcclusionGroupAttribute);

			this.mRegisteredTypes.Register(this, typeof(ObjectIdAttribute), 1, Globals.RegisteredTypes.ObjectIdAttribute, kObjectIdAttribute);

			// ClippingAttribute, BaseMesh, BaseMeshExternal and DisabledAttributeRule below are
			// registered without a matching case in Create.
			this.mRegisteredTypes.Register(this, typeof(ClippingAttribute), 0, Globals.RegisteredTypes.ClippingAttribute, kClippingAttribute);

			this.mRegisteredTypes.Register(this, typeof(BaseMesh), 0, Globals.RegisteredTypes.BaseMesh, kBaseMesh);

			this.mRegisteredTypes.Register(this, typeof(BaseMeshExternal), 0, Globals.RegisteredTypes.BaseMeshExternal, kBaseMeshExternal);

			this.mRegisteredTypes.Register(this, typeof(DisabledAttributeRule), 0, Globals.RegisteredTypes.DisabledAttributeRule, kDisabledAttributeRule);

			this.mRegisteredTypes.Register(this, typeof(DisabledAttributeInstanceRule), 0, Globals.RegisteredTypes.DisabledAttributeInstanceRule, kDisabledAttributeInstanceRule);

			this.mRegisteredTypes.Register(this, typeof(DisabledAttributeFromClientRule), 0, Globals.RegisteredTypes.DisabledAttributeFromClientRule, kDisabledAttributeFromClientRule);

			this.mRegisteredTypes.Register(this, typeof(DisabledAttributeTypeRule), 0, Globals.RegisteredTypes.DisabledAttributeTypeRule, kDisabledAttributeTypeRule);

			this.mRegisteredTypes.Register(this, typeof(EnvironmentBackground), 0, Globals.RegisteredTypes.EnvironmentBackground, kEnvironmentBackground);

			this.mRegisteredTypes.Register(this, typeof(DisabledAttributeTypeAndClientRule), 0, Globals.RegisteredTypes.DisabledAttributeTypeAndClientRule, kDisabledAttributeTypeAndClientRule);

			this.mRegisteredTypes.Register(this, typeof(DecalAttribute), 0, Globals.RegisteredTypes.DecalAttribute, kDecalAttribute);

			this.mRegisteredTypes.Register(this, typeof(TextureMapItem), 0, Globals.RegisteredTypes.TextureMapItem, kTextureMapItem);

			// Common.ObjectId is registered under kObjectId, which differs from
			// kObjectIdAttribute; only the attribute has a case in Create.
			this.mRegisteredTypes.Register(this, typeof(Common.ObjectId), 0, Globals.RegisteredTypes.ObjectId, kObjectId);

			this.mRegisteredTypes.Register(this, typeof(ImposterGroup), 0, Globals.RegisteredTypes.ImposterGroup, kImposterGroup);

			this.mRegisteredTypes.Register(this, typeof(Geometry.Curve), 0, Globals.RegisteredTypes.Curve, kCurve);

			this.mRegisteredTypes.Register(this, typeof(RealisticOptions), 1u, Globals.RegisteredTypes.RealisticOptions, kRealisticOptons);

		}

		/// <summary>
		/// Identifies this factory to the framework by the Default GUID from
		/// Globals.RegisteredTypeFactories, so every Factory instance reports the same value.
		/// </summary>
		public override Guid UniqueIdentifier
		{
			get
			{
				return Globals.RegisteredTypeFactories.Default;
			}
		}

		/// <summary>
		/// Returns the table built in the constructor, so it holds every registration made there
		/// once construction finishes.
		/// </summary>
		public override RegisteredTypes RegisteredTypes
		{
			get
			{
				return this.mRegisteredTypes;
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="registeredType">RegisteredType</param>
		/// <param name="context">IRegisteredTypeActivationContext</param>
		/// <returns>The actual instance</returns>
		public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
		{
			// Dispatch uses the local identifier, not the global one. For example, a
			// RegisteredType carrying 9 matches kStdMaterial and yields a new Common.StdMaterial
			// built with the caller's context. Each case passes the context through unchanged and
			// returns at once, so no case falls into the next.
			switch (registeredType.FactoryTypeIdentifier)
			{
				case kAppearance:
					{
						return new Common.Appearance(context);
					}
				case kBounds:
				{
					return new Common.Bounds(context);
				}
				case kClipPlane:
				{
					return new Common.ClipPlane(context);
				}
				case kClipPlanes:
				{
					return new Common.ClipPlanes(context);
				}
				case kClipPlaneList:
				{
					return new Common.ClipPlaneList(context);
				}
				case kLight:
				{
					return new Common.Light(context);
				}
				case kLighting:
				{
					return new Common.Lighting(context);
				}
				case kLineAppearance:
				{
					return new Common.LineAppearance(context);
				}
				case kStdMaterial:
				{
					return new Common.StdMaterial(context);
				}
				case kStdProteinMaterial:
				{
					return new Common.StdProteinMaterial(context);
				}
				case kTexture:
				{
					return new Common.Texture(context);
				}
				case kView:
				{
					return new Common.View(context);
				}
				case kLines:
				{
					return new Lines(context);
				}
				case kPoints:
				{
					return new Points(context);
				}
				case kText:
				{
					return new Text(context);
				}
				case kTriangles:
				{
					return new Triangles(context);
				}
				case kImageSprite:
				{
					return new ImageSprite(context);
				}
				case kGroup:
				{
					// Scene types are written with their namespace prefix here while geometry
					// types such as Lines or Triangles resolve through the using directives
					// without one.
					return new Scene.Group(context);
				}
				case kInstance:
				{
					return new Scene.Instance(context);
				}
				case kScene:
				{
					return new Scene.Scene(context);
				}
				case kViewport:
				{
					return new Scene.Viewport(context);
				}
				case kGradientBackground:
				{
					return new GradientBackground(context);
				}
				case kGroundSkyBackground:
				{
					return new GroundSkyBackground(context);
				}
				case kImageBackground:
				{
					return new ImageBackground(context);
				}
				case kSolidBackground:
				{
					return new SolidBackground(context);
				}
				case kNodePath:
				{
					return new Scene.NodePath(context);
				}
				case kLightInstance:
				{
					return new Scene.LightInstance(context);
				}
				case kLightList:
				{
					return new LightList(context);
				}
				case kTrianglesExternal:
				{
					return new TrianglesExternal(context);
				}
				case kLinesExternal:
				{
					return new LinesExternal(context);
				}
				case kDisplayNodeGraphicsCache:
				{
					return new DisplayNodeGraphicsCache(context);
				}
				// Only the Attributes collection is built here; kAttribute has no case and reaches
				// the null return.
				case kAttributes:
				{
					return new Attributes.Attributes(context);
				}
				case kAppearanceAttribute:
				{
					return new AppearanceAttribute(context);
				}
				case kBillboardingAttribute:
				{
					return new BillboardingAttribute(context);
				}
				case kClipabilityAttribute:
				{
					return new ClipabilityAttribute(context);
				}
				case kClippingPlaneAttribute:
				{
					return new ClippingPlaneAttribute(context);
				}
                case kClippingRectangleAttribute:
                {
                    return new ClippingRectangleAttribute(context);
                }
				case kColorBlendAttribute:
				{
					return new ColorBlendAttribute(context);
				}
				case kDepthLayerAttribute:
				{
					return new DepthLayerAttribute(context);
				}
				case kDepthPriorityAttribute:
				{
					return new DepthPriorityAttribute(context);
				}
				case kDepthRangeAttribute:
				{
					return new DepthRangeAttribute(context);
				}
				case kDisabledAttribute:
				{
					return new DisabledAttribute(context);
				}
				case kLineAppearanceAttribute:
				{
					return new LineAppearanceAttribute(context);
				}
				case kOpacityAttribute:
				{
					return new OpacityAttribute(context);
				}
				case kPixelScalingAttribute:
				{
					return new PixelScalingAttribute(context);
				}
				case kScreenPositioningAttribute:
				{
					return new ScreenPositioningAttribute(context);
				}
				case kSelectabilityAttribute:
				{
					return new SelectabilityAttribute(context);
				}
				case kShadowCastAttribute:
				{
					return new ShadowCastAttribute(context);
				}
				case kShadowReceiveAttribute:
				{
					return new ShadowReceiveAttribute(context);
				}
				case kTransformAttribute:
				{
					return new TransformAttribute(context);
				}
				case kTraversalAttribute:
				{
					return new TraversalAttribute(context);
				}
				case kViewPlacementAttribute:
				{
					return new ViewPlacementAttribute(context);
				}
				case kVisibilityAttribute:
				{
					return new VisibilityAttribute(context);
				}
				case kShaderAttribute:
				{
					return new ShaderAttribute(context);
				}
                case kLongevityAttribute:
                {
                    return new LongevityAttribute(context);
                }
                case kKnockOutAttribute:
                {
                    return new KnockOutAttribute(context);
                }
				case kQualificationAttribute:
				{
					return new QualificationAttribute(context);
				}
				case kAntiAliasingAttribute:
				{
					return new AntiAliasingAttribute(context);
				}
				case kOcclusionGroupAttribute:
				{
					return new OcclusionGroupAttribute(context);
				}
				case kObjectIdAttribute:
				{
					return new ObjectIdAttribute(context);
				}
				// Four of the five disabled-attribute rule types have a case;
				// kDisabledAttributeRule has none, although it is registered.
				case kDisabledAttributeInstanceRule:
				{
					return new DisabledAttributeInstanceRule(context);
				}
				case kDisabledAttributeFromClientRule:
				{
					return new DisabledAttributeFromClientRule(context);
				}
				case kDisabledAttributeTypeRule:
				{
					return new DisabledAttributeTypeRule(context);
				}
				case kEnvironmentBackground:
				{
					return new EnvironmentBackground(context);
				}
				case kDisabledAttributeTypeAndClientRule:
				{
					return new DisabledAttributeTypeAndClientRule(context);
				}
				case kDecalAttribute:
				{
					return new DecalAttribute(context);
				}
				case kTextureMapItem:
				{
					return new TextureMapItem(context);
				}
				case kImposterGroup:
				{
					return new ImposterGroup(context);
				}
				case kCurve:
				{
					return new Geometry.Curve(context);
				}
				// Last case; any identifier not listed above, from this class or not, leaves the
				// switch.
				case kRealisticOptons:
				{
					return new RealisticOptions(context);
				}
			}

			// Reached by unknown identifiers and by the nine registered ones without a case:
			// kReferenced, kGeometry, kNode, kAttribute, kClippingAttribute, kBaseMesh,
			// kBaseMeshExternal, kDisabledAttributeRule and kObjectId. Callers get null, not an
			// exception.
			return null;
		}

		#endregion RegisteredTypes Members

		#region IRendererFactory Members

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IRendererFactory
		/// reference. It hands both arguments unchanged to the factory found by
		/// ActiveRenderFactory.
		/// </summary>
		IRenderer IRendererFactory.CreateRenderer(int iType, IWindow window)
		{
			RendererType eRendererType = (RendererType)iType;
			// Null when no other renderer factory exists or when that factory itself returns null
			// for these arguments.
			IRenderer sRenderer = null != ActiveRenderFactory ? ActiveRenderFactory.CreateRenderer(iType, window) : null;
			if (sRenderer == null)
			{
				// Both null cases end here with a message-less ArgumentException, so a caller
				// never receives a null renderer from this method.
				throw new ArgumentException();
			}
			return sRenderer;
		}

		/// <summary>
		/// Gives the active factory's figure, or IntPtr.Zero when no other renderer factory has
		/// been found, so a zero result can mean either case.
		/// </summary>
		public IntPtr GetUsedDeviceMemory()
		{
			return null != ActiveRenderFactory ? ActiveRenderFactory.GetUsedDeviceMemory() : IntPtr.Zero;
		}

		/// <summary>
		/// Same fallback as the device-memory query: IntPtr.Zero when no renderer factory is
		/// available.
		/// </summary>
		public IntPtr GetUsedSystemMemory()
		{
			return null != ActiveRenderFactory ? ActiveRenderFactory.GetUsedSystemMemory() : IntPtr.Zero;
		}

		public void ShutDown()
		{
		}

		public string ActiveSystemUID
		{
			get
			{
				// Returns a fixed string literal, not null, when no other renderer factory is
				// available, so callers detect that state by comparing against that literal.
				return null != ActiveRenderFactory ? ActiveRenderFactory.ActiveSystemUID : "UNITIALIZED";
			}
		}

		/// <summary>
		/// Finds the factory to delegate to. It walks every plug-in of the application singleton
		/// and every object in that plug-in's RegisteredTypeFactories. It skips null plug-ins, null
		/// collections, objects that are not IRendererFactory, and this instance. A found factory
		/// is cached and never searched for again. While none is found the field stays null, so
		/// each access repeats the whole scan.
		/// </summary>
		private IRendererFactory ActiveRenderFactory
		{
			get
			{
				if (null == mActiveRenderFactory)
				{
					IApplication sApplication = Singletons.Application;
					foreach (IPlugIn sPlugIn in sApplication.PlugIns)
					{
						// A plug-in with no factory collection is skipped rather than enumerated,
						// which would throw on null.
						if (null != sPlugIn && null != sPlugIn.RegisteredTypeFactories)
						{
							foreach (object obj in sPlugIn.RegisteredTypeFactories)
							{
								var pFactory = obj as IRendererFactory;
								// Factory itself implements IRendererFactory. Without the self
								// test it could pick itself, and CreateRenderer would then call
								// itself until the stack overflows.
								if (null != pFactory && this != pFactory)
								{
									// No break follows, so when several plug-ins offer a renderer
									// factory, the last one enumerated overwrites the earlier
									// matches and wins.
									mActiveRenderFactory = pFactory;
								}
							}
						}
					}
				}
				return mActiveRenderFactory;
			}
		}

		#endregion IRendererFactory Members

		#region Statics

		/// <summary>
		/// Initialized during type initialization, so all registrations in the constructor are
		/// complete before code first reads Instance.
		/// </summary>
		public static Factory Instance = new Factory();

		#endregion

		#region Privates

		/// <summary>
		/// Assigned once in the constructor and exposed through the RegisteredTypes property.
		/// </summary>
		private RegisteredTypes mRegisteredTypes;

		/// <summary>
		/// Lazy cache behind ActiveRenderFactory; null means no renderer factory other than this
		/// one has been found yet.
		/// </summary>
		private IRendererFactory mActiveRenderFactory;

		#endregion Privates
	}
}
