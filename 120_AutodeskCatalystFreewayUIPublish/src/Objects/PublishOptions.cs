/*
 * Base options passed to Publisher.Publish; it carries only a language string, which starts empty,
 * and subclasses add their own settings.
 */
namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects
{
    public class PublishOptions
    {
        public string CurrentLanguage
        {
            get
            {
                return mCurrentLanguage;
            }
            set
            {
                mCurrentLanguage = value;
            }
        }

        private string mCurrentLanguage = string.Empty;
    }
}
