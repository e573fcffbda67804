// Stand-in for the modeller's status texts (its FreewayStatusCodes resources): each text is its
// name, as no resource file came with them; the file-in-use refusal a user reads is in words.
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties
{
    public static class FreewayStatusCodes
    {
        public static string FWY_ERROR_FILE_SHARING_VIOLATION
        {
            get { return "The file is open in another program and cannot be saved. Close it there and try again."; }
        }

        public static string FWY_ERROR_FILE_SAVE_FAILED
        {
            get { return "FWY_ERROR_FILE_SAVE_FAILED"; }
        }

        public static string FWY_ERROR_SOLVER_INCONSISTENT_CONSTRAINTS
        {
            get { return "FWY_ERROR_SOLVER_INCONSISTENT_CONSTRAINTS"; }
        }

        public static string FWY_INFO_FILE_OPEN_NEWER_VERSION_ENQUIRY
        {
            get { return "FWY_INFO_FILE_OPEN_NEWER_VERSION_ENQUIRY"; }
        }

        public static string FWY_INFO_FILE_NO_OPEN_NEWER_VERSION
        {
            get { return "FWY_INFO_FILE_NO_OPEN_NEWER_VERSION"; }
        }

        public static string FWY_INFO_NO_3D_DATA
        {
            get { return "FWY_INFO_NO_3D_DATA"; }
        }

        public static string FWY_ERROR_DELETE_COMPONENT_FAILED
        {
            get { return "FWY_ERROR_DELETE_COMPONENT_FAILED"; }
        }

        public static string FWY_ERROR_CLONE_FAIL
        {
            get { return "FWY_ERROR_CLONE_FAIL"; }
        }

        public static string FWY_ERROR_FAILED_APPLY_MASSPROPERTY
        {
            get { return "FWY_ERROR_FAILED_APPLY_MASSPROPERTY"; }
        }

        public static string FWY_ERROR_NO_OBJ_TO_PASTE
        {
            get { return "FWY_ERROR_NO_OBJ_TO_PASTE"; }
        }

        public static string FWY_ERROR_NO_OBJ_TO_PASTE_FAV
        {
            get { return "FWY_ERROR_NO_OBJ_TO_PASTE_FAV"; }
        }

        public static string FWY_ERROR_SEL_OBJ_COPY
        {
            get { return "FWY_ERROR_SEL_OBJ_COPY"; }
        }

        public static string FWY_ERROR_SEL_OBJ_CUT
        {
            get { return "FWY_ERROR_SEL_OBJ_CUT"; }
        }

        public static string FWY_ERROR_SKETCH_GEOM_OVERCONSTRAINED
        {
            get { return "FWY_ERROR_SKETCH_GEOM_OVERCONSTRAINED"; }
        }

        public static string FWY_ERROR_WRONG_PASTE
        {
            get { return "FWY_ERROR_WRONG_PASTE"; }
        }

        public static string FWY_ERROR_WRONG_PASTE_SOURCE
        {
            get { return "FWY_ERROR_WRONG_PASTE_SOURCE"; }
        }

        public static string FWY_ERROR_EDIT_EDGE_GENERIC
        {
            get { return "FWY_ERROR_EDIT_EDGE_GENERIC"; }
        }

        public static string FWY_INFO_OK
        {
            get { return "FWY_INFO_OK"; }
        }

        public static string FWY_ERROR_SOLVER_FACE_NOT_HANDLED
        {
            get { return "FWY_ERROR_SOLVER_FACE_NOT_HANDLED"; }
        }

        public static string FWY_ERROR_SOLVER_FACE_NOT_FOUND
        {
            get { return "FWY_ERROR_SOLVER_FACE_NOT_FOUND"; }
        }

        public static string FWY_ERROR_TAG_INVALID_SEARCH_CRITERIA
        {
            get { return "FWY_ERROR_TAG_INVALID_SEARCH_CRITERIA"; }
        }

        public static string FWY_ERROR_TAG_NON_SUPP_ENTITY
        {
            get { return "FWY_ERROR_TAG_NON_SUPP_ENTITY"; }
        }

        public static string FWY_ERROR_DWG_UNKONWN_FAILURE
        {
            get { return "FWY_ERROR_DWG_UNKONWN_FAILURE"; }
        }

        public static string FWY_ERROR_DIM_EDIT_FAILED
        {
            get { return "FWY_ERROR_DIM_EDIT_FAILED"; }
        }

        public static string FWY_ERROR_SURF_TRIM_NO_BLANK
        {
            get { return "FWY_ERROR_SURF_TRIM_NO_BLANK"; }
        }

        public static string FWY_ERROR_SKETCH_SOLVE_FAILED_GENERIC
        {
            get { return "FWY_ERROR_SKETCH_SOLVE_FAILED_GENERIC"; }
        }

        public static string FWY_ERROR_DWF_UNKNOWN_FAILURE
        {
            get { return "FWY_ERROR_DWF_UNKNOWN_FAILURE"; }
        }

        public static string FWY_ERROR_TRANSLATOR_UNKNOWN_FAILURE
        {
            get { return "FWY_ERROR_TRANSLATOR_UNKNOWN_FAILURE"; }
        }
    }
}
