/*
 * Shared named values for thumbnail, tooltip and tab layout, an interval for the drag-and-drop
 * check, and the string names of window menu and application commands.
 */
namespace JalbeMex.InvAIRLookContent
{
    public sealed class Consts
    {
        public const int THUMBNAIL_BORDERTHICKNESS = 3;
        public const int THUMBNAIL_WIDTH = 178;
        public const int THUMBNAIL_HEIGHT = 136;
        public const int THUMBNAIL_ABOVE_TAB = 5;
        public const int THUMBNAIL_DELAY = 7000;

        /// <summary>
        /// The single and double tooltip heights differ by 12 (20 against 32).
        /// </summary>
        public const int TOOLTIP_HEIGHT_SINGLE = 20;
        public const int TOOLTIP_HEIGHT_DOUBLE = 32;
        public const int TOOLTIP_WIDTH_MAX = 450;
        public const int TOOLTIP_ABOVE_THUMBNAIL = 5;

        public const int TAB_HEIGHT = 17;
        public const int POLYLINE_CORNERRADIUS = 4;

        public const int INTERVAL_TEST_DRAGDROP = 500;

        /// <summary>
        /// The window menu entries use a "menu" prefix, while save and properties use application
        /// command names.
        /// </summary>
        public const string CMIN_CLOSE = "menuClose";
        public const string CMIN_MINIMIZE = "menuMinimize";
        public const string CMIN_MAXIMIZE = "menuMaximize";
        public const string CMIN_RESTORE = "menuRestore";
        public const string CMIN_SAVE = "AppFileSaveCmd";
        public const string CMIN_PROPERTY = "AppiPropertiesWrapperCmd";
    }
}
