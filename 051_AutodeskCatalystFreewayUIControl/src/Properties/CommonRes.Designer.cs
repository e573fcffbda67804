namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class CommonRes {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommonRes() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties.CommonRes", typeof(CommonRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string IDS_CHAMFER {
            get {
                return ResourceManager.GetString("IDS_CHAMFER", resourceCulture);
            }
        }

        public static string IDS_CIRCULAR_PATTERN {
            get {
                return ResourceManager.GetString("IDS_CIRCULAR_PATTERN", resourceCulture);
            }
        }

        public static string IDS_DRAFT {
            get {
                return ResourceManager.GetString("IDS_DRAFT", resourceCulture);
            }
        }

        public static string IDS_EXTRUDE {
            get {
                return ResourceManager.GetString("IDS_EXTRUDE", resourceCulture);
            }
        }

        public static string IDS_FEATURE_TYPE {
            get {
                return ResourceManager.GetString("IDS_FEATURE_TYPE", resourceCulture);
            }
        }

        public static string IDS_FILLET {
            get {
                return ResourceManager.GetString("IDS_FILLET", resourceCulture);
            }
        }
        
        public static string IDS_HOLE {
            get {
                return ResourceManager.GetString("IDS_HOLE", resourceCulture);
            }
        }

        public static string IDS_Label_Action {
            get {
                return ResourceManager.GetString("IDS_Label_Action", resourceCulture);
            }
        }
        
        public static string IDS_Label_Action_CreateFavorite {
            get {
                return ResourceManager.GetString("IDS_Label_Action_CreateFavorite", resourceCulture);
            }
        }
        
        public static string IDS_Label_Action_Delete {
            get {
                return ResourceManager.GetString("IDS_Label_Action_Delete", resourceCulture);
            }
        }
        
        public static string IDS_Label_Action_Preview {
            get {
                return ResourceManager.GetString("IDS_Label_Action_Preview", resourceCulture);
            }
        }
        
        public static string IDS_Label_Action_Select {
            get {
                return ResourceManager.GetString("IDS_Label_Action_Select", resourceCulture);
            }
        }
        
        public static string IDS_Label_AND {
            get {
                return ResourceManager.GetString("IDS_Label_AND", resourceCulture);
            }
        }
        
        public static string IDS_Label_Concave {
            get {
                return ResourceManager.GetString("IDS_Label_Concave", resourceCulture);
            }
        }
        
        public static string IDS_Label_Convex {
            get {
                return ResourceManager.GetString("IDS_Label_Convex", resourceCulture);
            }
        }
        
        public static string IDS_Label_FindFaces {
            get {
                return ResourceManager.GetString("IDS_Label_FindFaces", resourceCulture);
            }
        }
        
        public static string IDS_Label_Keyword {
            get {
                return ResourceManager.GetString("IDS_Label_Keyword", resourceCulture);
            }
        }
        
        public static string IDS_Label_LowerLimit {
            get {
                return ResourceManager.GetString("IDS_Label_LowerLimit", resourceCulture);
            }
        }
        
        public static string IDS_Label_New {
            get {
                return ResourceManager.GetString("IDS_Label_New", resourceCulture);
            }
        }
        
        public static string IDS_Label_OR {
            get {
                return ResourceManager.GetString("IDS_Label_OR", resourceCulture);
            }
        }
        
        public static string IDS_Label_UpperLimit {
            get {
                return ResourceManager.GetString("IDS_Label_UpperLimit", resourceCulture);
            }
        }
        
        public static string IDS_LOFT {
            get {
                return ResourceManager.GetString("IDS_LOFT", resourceCulture);
            }
        }
        
        public static string IDS_MIRROR_PATTERN {
            get {
                return ResourceManager.GetString("IDS_MIRROR_PATTERN", resourceCulture);
            }
        }

        public static string IDS_RECTANGULAR_PATTERN {
            get {
                return ResourceManager.GetString("IDS_RECTANGULAR_PATTERN", resourceCulture);
            }
        }

        public static string IDS_REVOLVE {
            get {
                return ResourceManager.GetString("IDS_REVOLVE", resourceCulture);
            }
        }

        public static string IDS_SHELL {
            get {
                return ResourceManager.GetString("IDS_SHELL", resourceCulture);
            }
        }

        public static string IDS_SWEEP {
            get {
                return ResourceManager.GetString("IDS_SWEEP", resourceCulture);
            }
        }

        public static string IDS_Tag_CB_Depth {
            get {
                return ResourceManager.GetString("IDS_Tag_CB_Depth", resourceCulture);
            }
        }
        
        public static string IDS_Tag_CB_Dia {
            get {
                return ResourceManager.GetString("IDS_Tag_CB_Dia", resourceCulture);
            }
        }
        
        public static string IDS_Tag_Chamfer_LeftOffset {
            get {
                return ResourceManager.GetString("IDS_Tag_Chamfer_LeftOffset", resourceCulture);
            }
        }
        
        public static string IDS_Tag_CS_Angle {
            get {
                return ResourceManager.GetString("IDS_Tag_CS_Angle", resourceCulture);
            }
        }
        
        public static string IDS_Tag_CS_Dia {
            get {
                return ResourceManager.GetString("IDS_Tag_CS_Dia", resourceCulture);
            }
        }
        
        public static string IDS_Tag_Extrude_Dist {
            get {
                return ResourceManager.GetString("IDS_Tag_Extrude_Dist", resourceCulture);
            }
        }
        
        public static string IDS_Tag_Fillet_Rad {
            get {
                return ResourceManager.GetString("IDS_Tag_Fillet_Rad", resourceCulture);
            }
        }
        
        public static string IDS_Tag_Hole_Depth {
            get {
                return ResourceManager.GetString("IDS_Tag_Hole_Depth", resourceCulture);
            }
        }
        
        public static string IDS_Tag_Hole_Dia {
            get {
                return ResourceManager.GetString("IDS_Tag_Hole_Dia", resourceCulture);
            }
        }
        
        public static string IDS_Tag_Hole_Type {
            get {
                return ResourceManager.GetString("IDS_Tag_Hole_Type", resourceCulture);
            }
        }
        
        public static string IDS_Tag_Revolve_Angle {
            get {
                return ResourceManager.GetString("IDS_Tag_Revolve_Angle", resourceCulture);
            }
        }
        
        public static string STR_Reset_Locales {
            get {
                return ResourceManager.GetString("STR_Reset_Locales", resourceCulture);
            }
        }
        
        public static string STR_Set_Locale_Error {
            get {
                return ResourceManager.GetString("STR_Set_Locale_Error", resourceCulture);
            }
        }
        
        public static string STR_Set_Locale_Success {
            get {
                return ResourceManager.GetString("STR_Set_Locale_Success", resourceCulture);
            }
        }
        
        public static string STR_Set_Locale_Tip {
            get {
                return ResourceManager.GetString("STR_Set_Locale_Tip", resourceCulture);
            }
        }
        
        public static string STR_Set_Locale_Title {
            get {
                return ResourceManager.GetString("STR_Set_Locale_Title", resourceCulture);
            }
        }
    }
}
