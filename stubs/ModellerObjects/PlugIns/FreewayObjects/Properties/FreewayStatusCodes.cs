// Stand-in for the modeller's status texts (its FreewayStatusCodes resources): no resource file came
// with them, so each is the plain text its callers report (message boxes, error glyphs).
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
            get { return "The file could not be saved."; }
        }

        public static string FWY_ERROR_SOLVER_INCONSISTENT_CONSTRAINTS
        {
            get { return "The constraints are inconsistent and cannot be solved."; }
        }

        public static string FWY_INFO_FILE_OPEN_NEWER_VERSION_ENQUIRY
        {
            get { return "This file was saved by a newer version of the application. Data it does not know may be lost. Do you want to open it anyway?"; }
        }

        public static string FWY_INFO_FILE_NO_OPEN_NEWER_VERSION
        {
            get { return "This file was saved by a newer version of the application and cannot be opened."; }
        }

        public static string FWY_INFO_NO_3D_DATA
        {
            get { return "The file holds no 3D data."; }
        }

        public static string FWY_ERROR_DELETE_COMPONENT_FAILED
        {
            get { return "The component could not be deleted."; }
        }

        public static string FWY_ERROR_CLONE_FAIL
        {
            get { return "The selection could not be copied."; }
        }

        public static string FWY_ERROR_FAILED_APPLY_MASSPROPERTY
        {
            get { return "The physical properties could not be applied."; }
        }

        public static string FWY_ERROR_NO_OBJ_TO_PASTE
        {
            get { return "There is nothing to paste."; }
        }

        public static string FWY_ERROR_NO_OBJ_TO_PASTE_FAV
        {
            get { return "There is nothing to paste into the favorites."; }
        }

        public static string FWY_ERROR_SEL_OBJ_COPY
        {
            get { return "Select the objects to copy."; }
        }

        public static string FWY_ERROR_SEL_OBJ_CUT
        {
            get { return "Select the objects to cut."; }
        }

        public static string FWY_ERROR_SKETCH_GEOM_OVERCONSTRAINED
        {
            get { return "The sketch would be over-constrained."; }
        }

        public static string FWY_ERROR_WRONG_PASTE
        {
            get { return "The clipboard contents cannot be pasted here."; }
        }

        public static string FWY_ERROR_WRONG_PASTE_SOURCE
        {
            get { return "The clipboard holds objects that cannot be pasted into the favorites."; }
        }

        public static string FWY_ERROR_EDIT_EDGE_GENERIC
        {
            get { return "The edge could not be edited."; }
        }

        public static string FWY_INFO_OK
        {
            get { return "OK"; }
        }

        public static string FWY_ERROR_SOLVER_FACE_NOT_HANDLED
        {
            get { return "A face of this type cannot be moved by the solver."; }
        }

        public static string FWY_ERROR_SOLVER_FACE_NOT_FOUND
        {
            get { return "A face to solve was not found."; }
        }

        public static string FWY_ERROR_TAG_INVALID_SEARCH_CRITERIA
        {
            get { return "Enter a tag name or value to search for."; }
        }

        public static string FWY_ERROR_TAG_NON_SUPP_ENTITY
        {
            get { return "Tags cannot be added to the selected object."; }
        }

        public static string FWY_ERROR_DWG_UNKONWN_FAILURE
        {
            get { return "The drawing could not be updated."; }
        }

        public static string FWY_ERROR_DIM_EDIT_FAILED
        {
            get { return "The dimension could not be edited."; }
        }

        public static string FWY_ERROR_SURF_TRIM_NO_BLANK
        {
            get { return "The surface could not be trimmed."; }
        }

        public static string FWY_ERROR_SKETCH_SOLVE_FAILED_GENERIC
        {
            get { return "The sketch could not be solved."; }
        }

        public static string FWY_ERROR_DWF_UNKNOWN_FAILURE
        {
            get { return "The DWF file could not be written."; }
        }

        public static string FWY_ERROR_TRANSLATOR_UNKNOWN_FAILURE
        {
            get { return "The file could not be translated."; }
        }
    }
}
