using System.Resources;

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>
    /// The UI strings of this assembly (ResxResource.resx); each constant is the name of a string.
    /// </summary>
    internal static class ResxResource
    {
        public const string CUSTOMIZATION_SYNC_UPLOADING_TITLE          = "CUSTOMIZATION_SYNC_UPLOADING_TITLE";
        public const string CUSTOMIZATION_SYNC_UPLOADING_MESSAGE        = "CUSTOMIZATION_SYNC_UPLOADING_MESSAGE";
        public const string CUSTOMIZATION_SYNC_UPLOAD_FINISH_TITLE      = "CUSTOMIZATION_SYNC_UPLOAD_FINISH_TITLE";
        public const string CUSTOMIZATION_SYNC_UPLOAD_FINISH_MESSAGE    = "CUSTOMIZATION_SYNC_UPLOAD_FINISH_MESSAGE";
        public const string CUSTOMIZATION_SYNC_DOWNLOADING_TITLE        = "CUSTOMIZATION_SYNC_DOWNLOADING_TITLE";
        public const string CUSTOMIZATION_SYNC_DOWNLOADING_MESSAGE      = "CUSTOMIZATION_SYNC_DOWNLOADING_MESSAGE";
        public const string CUSTOMIZATION_SYNC_SETTINGS_READY_TITLE     = "CUSTOMIZATION_SYNC_SETTINGS_READY_TITLE";
        public const string CUSTOMIZATION_SYNC_SETTINGS_READY_ACTION1   = "CUSTOMIZATION_SYNC_SETTINGS_READY_ACTION1";
        public const string CUSTOMIZATION_SYNC_SETTINGS_READY_ACTION2   = "CUSTOMIZATION_SYNC_SETTINGS_READY_ACTION2";
        public const string CUSTOMIZATION_SYNC_ERROR_TITLE              = "CUSTOMIZATION_SYNC_ERROR_TITLE";
        public const string CUSTOMIZATION_SYNC_ERROR_MESSAGE            = "CUSTOMIZATION_SYNC_ERROR_MESSAGE";
        public const string CUSTOMIZATION_SYNC_OUTOFSYNC_ERROR_TITLE    = "CUSTOMIZATION_SYNC_OUTOFSYNC_ERROR_TITLE";
        public const string CUSTOMIZATION_SYNC_OUTOFSYNC_ERROR          = "CUSTOMIZATION_SYNC_OUTOFSYNC_ERROR";
        public const string CUSTOMIZATION_SYNC_OUTOFSYNC_TRY_AGAIN      = "CUSTOMIZATION_SYNC_OUTOFSYNC_TRY_AGAIN";

        private static readonly ResourceManager mResourceManager = new ResourceManager("Autodesk.AutoCAD.Windows.ResxResource", typeof(ResxResource).Assembly);

        public static string GetString(string name)
        {
            return mResourceManager.GetString(name);
        }
    }
}
