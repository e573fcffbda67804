namespace Autodesk.Catalyst.Freeway.UI.Commands.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcesDummy {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesDummy() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.UI.Commands.Properties.ResourcesDummy", typeof(ResourcesDummy).Assembly);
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
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlActivateObject {
            get {
                return ResourceManager.GetString("RibbonControlActivateObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlAssemblySuppressConstraint {
            get {
                return ResourceManager.GetString("RibbonControlAssemblySuppressConstraint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit AssyEditConstraint..
        /// </summary>
        internal static string RibbonControlAssyEditConstraint {
            get {
                return ResourceManager.GetString("RibbonControlAssyEditConstraint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlChamferEdit {
            get {
                return ResourceManager.GetString("RibbonControlChamferEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2Pt Circle.
        /// </summary>
        internal static string RibbonControlCircle2Pt {
            get {
                return ResourceManager.GetString("RibbonControlCircle2Pt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3Pt Circle.
        /// </summary>
        internal static string RibbonControlCircle3Pt {
            get {
                return ResourceManager.GetString("RibbonControlCircle3Pt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlCircle3Tan {
            get {
                return ResourceManager.GetString("RibbonControlCircle3Tan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlCircleTanTanRad {
            get {
                return ResourceManager.GetString("RibbonControlCircleTanTanRad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit CircularPattern..
        /// </summary>
        internal static string RibbonControlCircularPatternEdit {
            get {
                return ResourceManager.GetString("RibbonControlCircularPatternEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlComponentSaveAs {
            get {
                return ResourceManager.GetString("RibbonControlComponentSaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        internal static string RibbonControlCopyComponent {
            get {
                return ResourceManager.GetString("RibbonControlCopyComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        internal static string RibbonControlCutComponent {
            get {
                return ResourceManager.GetString("RibbonControlCutComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dissolve.
        /// </summary>
        internal static string RibbonControlDisolveFeature {
            get {
                return ResourceManager.GetString("RibbonControlDisolveFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dissolve.
        /// </summary>
        internal static string RibbonControlDissolveFeatures {
            get {
                return ResourceManager.GetString("RibbonControlDissolveFeatures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To EXTRUDE.
        /// </summary>
        internal static string RibbonControlFeatureToExtrude {
            get {
                return ResourceManager.GetString("RibbonControlFeatureToExtrude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To HOLE.
        /// </summary>
        internal static string RibbonControlFeatureToHole {
            get {
                return ResourceManager.GetString("RibbonControlFeatureToHole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To REVOLVE.
        /// </summary>
        internal static string RibbonControlFeatureToRevolve {
            get {
                return ResourceManager.GetString("RibbonControlFeatureToRevolve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Fillet..
        /// </summary>
        internal static string RibbonControlFilletEdit {
            get {
                return ResourceManager.GetString("RibbonControlFilletEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ground.
        /// </summary>
        internal static string RibbonControlGroundComponent {
            get {
                return ResourceManager.GetString("RibbonControlGroundComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Hole..
        /// </summary>
        internal static string RibbonControlHoleEdit {
            get {
                return ResourceManager.GetString("RibbonControlHoleEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HomeView.
        /// </summary>
        internal static string RibbonControlHomeView {
            get {
                return ResourceManager.GetString("RibbonControlHomeView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate.
        /// </summary>
        internal static string RibbonControlInsertComponent {
            get {
                return ResourceManager.GetString("RibbonControlInsertComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Isolate.
        /// </summary>
        internal static string RibbonControlIsolateComponent {
            get {
                return ResourceManager.GetString("RibbonControlIsolateComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Independent.
        /// </summary>
        internal static string RibbonControlMakeIndependentComponent {
            get {
                return ResourceManager.GetString("RibbonControlMakeIndependentComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MoveToGroup.
        /// </summary>
        internal static string RibbonControlMoveToGroup {
            get {
                return ResourceManager.GetString("RibbonControlMoveToGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        internal static string RibbonControlNewComponent {
            get {
                return ResourceManager.GetString("RibbonControlNewComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Favorite Folder.
        /// </summary>
        internal static string RibbonControlNewFavoriteFolder {
            get {
                return ResourceManager.GetString("RibbonControlNewFavoriteFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlNewSketch {
            get {
                return ResourceManager.GetString("RibbonControlNewSketch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        internal static string RibbonControlPasteComponent {
            get {
                return ResourceManager.GetString("RibbonControlPasteComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste New..
        /// </summary>
        internal static string RibbonControlPasteNewComponent {
            get {
                return ResourceManager.GetString("RibbonControlPasteNewComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit PathPattern..
        /// </summary>
        internal static string RibbonControlPathPatternEdit {
            get {
                return ResourceManager.GetString("RibbonControlPathPatternEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit RectangularPattern..
        /// </summary>
        internal static string RibbonControlRectangularPatternEdit {
            get {
                return ResourceManager.GetString("RibbonControlRectangularPatternEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove From Favorite.
        /// </summary>
        internal static string RibbonControlRemoveFromFavorites {
            get {
                return ResourceManager.GetString("RibbonControlRemoveFromFavorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlRenameObject {
            get {
                return ResourceManager.GetString("RibbonControlRenameObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string RibbonControlSearchUserTags {
            get {
                return ResourceManager.GetString("RibbonControlSearchUserTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Sketch ..
        /// </summary>
        internal static string RibbonControlSketchEdit {
            get {
                return ResourceManager.GetString("RibbonControlSketchEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suppress/Resume.
        /// </summary>
        internal static string RibbonControlSuppressPO {
            get {
                return ResourceManager.GetString("RibbonControlSuppressPO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        internal static string RibbonControlUndo {
            get {
                return ResourceManager.GetString("RibbonControlUndo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnIsolate.
        /// </summary>
        internal static string RibbonControlUnIsolateComponent {
            get {
                return ResourceManager.GetString("RibbonControlUnIsolateComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mesh Selection.
        /// </summary>
        internal static string RibbonPageCategoryFormat {
            get {
                return ResourceManager.GetString("RibbonPageCategoryFormat", resourceCulture);
            }
        }
    }
}
