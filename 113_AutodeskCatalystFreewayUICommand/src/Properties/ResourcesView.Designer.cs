namespace Autodesk.Catalyst.Freeway.UI.Commands.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcesView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.UI.Commands.Properties.ResourcesView", typeof(ResourcesView).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibrate.
        /// </summary>
        internal static string CanvasCalibrate {
            get {
                return ResourceManager.GetString("CanvasCalibrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EditInAliasSurfacingSketch.
        /// </summary>
        internal static string CanvasEditInAliasSketch {
            get {
                return ResourceManager.GetString("CanvasEditInAliasSketch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide Canvas Background.
        /// </summary>
        internal static string CanvasHideBackGround {
            get {
                return ResourceManager.GetString("CanvasHideBackGround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transparence.
        /// </summary>
        internal static string CanvasTransparence {
            get {
                return ResourceManager.GetString("CanvasTransparence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Canvas.
        /// </summary>
        internal static string EditCanvas {
            get {
                return ResourceManager.GetString("EditCanvas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Canvas.
        /// </summary>
        internal static string NewCanvas {
            get {
                return ResourceManager.GetString("NewCanvas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Place Canvas.
        /// </summary>
        internal static string PlaceCanvas {
            get {
                return ResourceManager.GetString("PlaceCanvas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adaptive.
        /// </summary>
        internal static string RibbonControlAdaptivePerformance {
            get {
                return ResourceManager.GetString("RibbonControlAdaptivePerformance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate.
        /// </summary>
        internal static string RibbonControlAlternateZoom {
            get {
                return ResourceManager.GetString("RibbonControlAlternateZoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ambient Occlusion.
        /// </summary>
        internal static string RibbonControlAmbientOcclusion {
            get {
                return ResourceManager.GetString("RibbonControlAmbientOcclusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antialiasing.
        /// </summary>
        internal static string RibbonControlAntialiasing {
            get {
                return ResourceManager.GetString("RibbonControlAntialiasing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background.
        /// </summary>
        internal static string RibbonControlBackground {
            get {
                return ResourceManager.GetString("RibbonControlBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Effects.
        /// </summary>
        internal static string RibbonControlEffects {
            get {
                return ResourceManager.GetString("RibbonControlEffects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor Reflection.
        /// </summary>
        internal static string RibbonControlFloorReflection {
            get {
                return ResourceManager.GetString("RibbonControlFloorReflection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Search....
        /// </summary>
        internal static string RibbonControlGalleryItemDefaultText {
            get {
                return ResourceManager.GetString("RibbonControlGalleryItemDefaultText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom Selected.
        /// </summary>
        internal static string RibbonControlLookSelected {
            get {
                return ResourceManager.GetString("RibbonControlLookSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Constrained Orbit.
        /// </summary>
        internal static string RibbonControlModifyConstrainedOrbit {
            get {
                return ResourceManager.GetString("RibbonControlModifyConstrainedOrbit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid.
        /// </summary>
        internal static string RibbonControlModifyGrid {
            get {
                return ResourceManager.GetString("RibbonControlModifyGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orbit.
        /// </summary>
        internal static string RibbonControlModifyOrbit {
            get {
                return ResourceManager.GetString("RibbonControlModifyOrbit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orthographic.
        /// </summary>
        internal static string RibbonControlModifyOrthographic {
            get {
                return ResourceManager.GetString("RibbonControlModifyOrthographic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perspective.
        /// </summary>
        internal static string RibbonControlModifyPerspective {
            get {
                return ResourceManager.GetString("RibbonControlModifyPerspective", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perspective on Non-Axonometric Faces.
        /// </summary>
        internal static string RibbonControlModifyPerspectiveOrthoFaces {
            get {
                return ResourceManager.GetString("RibbonControlModifyPerspectiveOrthoFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Realistic.
        /// </summary>
        internal static string RibbonControlModifyRealistic {
            get {
                return ResourceManager.GetString("RibbonControlModifyRealistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material rendering of model..
        /// </summary>
        internal static string RibbonControlModifyRealisticSubText {
            get {
                return ResourceManager.GetString("RibbonControlModifyRealisticSubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded.
        /// </summary>
        internal static string RibbonControlModifyShaded {
            get {
                return ResourceManager.GetString("RibbonControlModifyShaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded with only solid rendering..
        /// </summary>
        internal static string RibbonControlModifyShadedSubText {
            get {
                return ResourceManager.GetString("RibbonControlModifyShadedSubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded With Edges.
        /// </summary>
        internal static string RibbonControlModifyShadedWithEdges {
            get {
                return ResourceManager.GetString("RibbonControlModifyShadedWithEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded with only solid rendering and edges..
        /// </summary>
        internal static string RibbonControlModifyShadedWithEdgesSubText {
            get {
                return ResourceManager.GetString("RibbonControlModifyShadedWithEdgesSubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom.
        /// </summary>
        internal static string RibbonControlModifyZoom {
            get {
                return ResourceManager.GetString("RibbonControlModifyZoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom Fit.
        /// </summary>
        internal static string RibbonControlModifyZoomFit {
            get {
                return ResourceManager.GetString("RibbonControlModifyZoomFit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom and Pan.
        /// </summary>
        internal static string RibbonControlModifyZoomPan {
            get {
                return ResourceManager.GetString("RibbonControlModifyZoomPan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom Window.
        /// </summary>
        internal static string RibbonControlModifyZoomWindow {
            get {
                return ResourceManager.GetString("RibbonControlModifyZoomWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Protein Materials.
        /// </summary>
        internal static string RibbonControlProteinMaterials {
            get {
                return ResourceManager.GetString("RibbonControlProteinMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shadow.
        /// </summary>
        internal static string RibbonControlShadow {
            get {
                return ResourceManager.GetString("RibbonControlShadow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Silhouette.
        /// </summary>
        internal static string RibbonControlSilhouette {
            get {
                return ResourceManager.GetString("RibbonControlSilhouette", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slice Graphics.
        /// </summary>
        internal static string RibbonControlSliceGraphics {
            get {
                return ResourceManager.GetString("RibbonControlSliceGraphics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminate.
        /// </summary>
        internal static string RibbonControlTerminateViewing {
            get {
                return ResourceManager.GetString("RibbonControlTerminateViewing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get Browser.
        /// </summary>
        internal static string RibbonControlToggleBrowser {
            get {
                return ResourceManager.GetString("RibbonControlToggleBrowser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show NavBar.
        /// </summary>
        internal static string RibbonControlToggleNavBar {
            get {
                return ResourceManager.GetString("RibbonControlToggleNavBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Motion.
        /// </summary>
        internal static string RibbonControlToggleShowMotion {
            get {
                return ResourceManager.GetString("RibbonControlToggleShowMotion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Snap Bar.
        /// </summary>
        internal static string RibbonControlToggleSnapBar {
            get {
                return ResourceManager.GetString("RibbonControlToggleSnapBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Steering Wheels.
        /// </summary>
        internal static string RibbonControlToggleSteeringWheel {
            get {
                return ResourceManager.GetString("RibbonControlToggleSteeringWheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Transparency.
        /// </summary>
        internal static string RibbonControlToggleTransparency {
            get {
                return ResourceManager.GetString("RibbonControlToggleTransparency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault.
        /// </summary>
        internal static string RibbonControlToggleVault {
            get {
                return ResourceManager.GetString("RibbonControlToggleVault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show ViewCube.
        /// </summary>
        internal static string RibbonControlToggleViewCube {
            get {
                return ResourceManager.GetString("RibbonControlToggleViewCube", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Theme.
        /// </summary>
        internal static string RibbonControlUserInterface {
            get {
                return ResourceManager.GetString("RibbonControlUserInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireframe.
        /// </summary>
        internal static string RibbonControlWireframe {
            get {
                return ResourceManager.GetString("RibbonControlWireframe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireframe with visible and hidden edges..
        /// </summary>
        internal static string RibbonControlWireframeHiddenEdges {
            get {
                return ResourceManager.GetString("RibbonControlWireframeHiddenEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireframe with all model edges..
        /// </summary>
        internal static string RibbonControlWireframeHiddenEdgesSubText {
            get {
                return ResourceManager.GetString("RibbonControlWireframeHiddenEdgesSubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded With Visible Edges.
        /// </summary>
        internal static string RibbonControlWireframeSubText {
            get {
                return ResourceManager.GetString("RibbonControlWireframeSubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded with only solid rendering and visible edges..
        /// </summary>
        internal static string RibbonControlWireframeVisibleEdges {
            get {
                return ResourceManager.GetString("RibbonControlWireframeVisibleEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireframe with visible model edges..
        /// </summary>
        internal static string RibbonControlWireframeVisibleEdgesSubText {
            get {
                return ResourceManager.GetString("RibbonControlWireframeVisibleEdgesSubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zebra Analysis.
        /// </summary>
        internal static string RibbonControlZebraAnalysis {
            get {
                return ResourceManager.GetString("RibbonControlZebraAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom Selected.
        /// </summary>
        internal static string RibbonControlZoomSelected {
            get {
                return ResourceManager.GetString("RibbonControlZoomSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appearance.
        /// </summary>
        internal static string RibbonGroupAppearance {
            get {
                return ResourceManager.GetString("RibbonGroupAppearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Navigate.
        /// </summary>
        internal static string RibbonGroupNavigate {
            get {
                return ResourceManager.GetString("RibbonGroupNavigate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Navigation Tools.
        /// </summary>
        internal static string RibbonGroupNavTools {
            get {
                return ResourceManager.GetString("RibbonGroupNavTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials.
        /// </summary>
        internal static string RibbonPageMaterials {
            get {
                return ResourceManager.GetString("RibbonPageMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Physical Properties.
        /// </summary>
        internal static string RibbonPagePhysicalProperties {
            get {
                return ResourceManager.GetString("RibbonPagePhysicalProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        internal static string RibbonPageView {
            get {
                return ResourceManager.GetString("RibbonPageView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vantage Backgrounds .
        /// </summary>
        internal static string UpdatCanvas {
            get {
                return ResourceManager.GetString("UpdatCanvas", resourceCulture);
            }
        }
    }
}
