using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties
{
    /// <summary>
    /// Strongly typed access to the localized strings of the work geometry commands
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class WorkGeometryCommandsRes
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal WorkGeometryCommandsRes()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties.WorkGeometryCommandsRes",
                        typeof(WorkGeometryCommandsRes).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Lookup(string key)
        {
            return ResourceManager.GetString(key, resourceCulture);
        }

        internal static string ANGFACE_WP_PROMPT_IDS { get { return Lookup("ANGFACE_WP_PROMPT_IDS"); } }
        internal static string CENTERPT_WP_PROMPT_IDS { get { return Lookup("CENTERPT_WP_PROMPT_IDS"); } }
        internal static string CYLFACE_WA_IDS { get { return Lookup("CYLFACE_WA_IDS"); } }
        internal static string CYLFACE_WA_PROMPT_IDS { get { return Lookup("CYLFACE_WA_PROMPT_IDS"); } }
        internal static string CYLFACE_WP_PROMPT_IDS { get { return Lookup("CYLFACE_WP_PROMPT_IDS"); } }
        internal static string CYLINDRICAL_FACE_WP_IDS { get { return Lookup("CYLINDRICAL_FACE_WP_IDS"); } }
        internal static string DRAGTO_OFFSETWP_IDS { get { return Lookup("DRAGTO_OFFSETWP_IDS"); } }
        internal static string EDGE_AXIS_PROMPT_IDS { get { return Lookup("EDGE_AXIS_PROMPT_IDS"); } }
        internal static string FACEAXIS_WPT_IDS { get { return Lookup("FACEAXIS_WPT_IDS"); } }
        internal static string IDS_ANG_PLANE_ANGLE_VALUE_CONTROL_TEXT { get { return Lookup("IDS_ANG_PLANE_ANGLE_VALUE_CONTROL_TEXT"); } }
        internal static string IDS_OFFSETFACE_OFFSET_CONTROL_TEXT { get { return Lookup("IDS_OFFSETFACE_OFFSET_CONTROL_TEXT"); } }
        internal static string IDS_OFFSETFACE_OFFSET_RIBBON_NAME { get { return Lookup("IDS_OFFSETFACE_OFFSET_RIBBON_NAME"); } }
        internal static string IDS_WORKAXIS_CONTEXTPAGE_NAME { get { return Lookup("IDS_WORKAXIS_CONTEXTPAGE_NAME"); } }
        internal static string IDS_WORKPLANE_CONTEXTPAGE_NAME { get { return Lookup("IDS_WORKPLANE_CONTEXTPAGE_NAME"); } }
        internal static string IDS_WORKPOINT_CONTEXTPAGE_NAME { get { return Lookup("IDS_WORKPOINT_CONTEXTPAGE_NAME"); } }
        internal static string NORMFACE_WA_IDS { get { return Lookup("NORMFACE_WA_IDS"); } }
        internal static string NORMFACE_WA_PROMPT_IDS { get { return Lookup("NORMFACE_WA_PROMPT_IDS"); } }
        internal static string NORMPOINT_WA_PROMPT_IDS { get { return Lookup("NORMPOINT_WA_PROMPT_IDS"); } }
        internal static string OFFSET_FACE_WP_IDS { get { return Lookup("OFFSET_FACE_WP_IDS"); } }
        internal static string OFFSET_WP_PROMPT_IDS { get { return Lookup("OFFSET_WP_PROMPT_IDS"); } }
        internal static string ON_PATH_WP_IDS { get { return Lookup("ON_PATH_WP_IDS"); } }
        internal static string ON_PATH_WP_PROMPT_IDS { get { return Lookup("ON_PATH_WP_PROMPT_IDS"); } }
        internal static string POINTAXIS_WP_IDS { get { return Lookup("POINTAXIS_WP_IDS"); } }
        internal static string THREEPL_WPT_PROMPT_IDS { get { return Lookup("THREEPL_WPT_PROMPT_IDS"); } }
        internal static string THREEPT_WP_IDS { get { return Lookup("THREEPT_WP_IDS"); } }
        internal static string THREEPT_WP_PROMPT_IDS { get { return Lookup("THREEPT_WP_PROMPT_IDS"); } }
        internal static string TWOAXIS_WP_IDS { get { return Lookup("TWOAXIS_WP_IDS"); } }
        internal static string TWOAXIS_WP_PROMPT_IDS { get { return Lookup("TWOAXIS_WP_PROMPT_IDS"); } }
        internal static string TWOEDGES_WPT_PROMPT_IDS { get { return Lookup("TWOEDGES_WPT_PROMPT_IDS"); } }
        internal static string TWOPLANE_WA_IDS { get { return Lookup("TWOPLANE_WA_IDS"); } }
        internal static string TWOPLANE_WA_PROMPT_IDS { get { return Lookup("TWOPLANE_WA_PROMPT_IDS"); } }
        internal static string TWOPT_WA_IDS { get { return Lookup("TWOPT_WA_IDS"); } }
        internal static string TWOPT_WA_PROMPT_IDS { get { return Lookup("TWOPT_WA_PROMPT_IDS"); } }
        internal static string TWOPT_WP_IDS { get { return Lookup("TWOPT_WP_IDS"); } }
        internal static string TWOPT_WP_PROMPT_IDS { get { return Lookup("TWOPT_WP_PROMPT_IDS"); } }
    }
}
