/*
 * List button that sets its style to the split-button style and adds two stored list-display
 * settings, one for the list's style and one for its image size. Subclasses such as the checklist
 * button overwrite ButtonStyle after this constructor runs.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlSplitButton : RibbonControlListButton
    {
        /// <summary>
        /// Both hold their enum's zero value until set.
        /// </summary>
        private RibbonSplitButtonListStyle mListStyle;
        private RibbonImageSize mListImageSize;

        public RibbonControlSplitButton(string id) :
            base(id)
        {
            this.ButtonStyle = RibbonListButtonStyle.SplitButton;
        }

        public RibbonSplitButtonListStyle ListStyle
        {
            get
            {
                return mListStyle;
            }
            set
            {
                mListStyle = value;
            }
        }

        public RibbonImageSize ListImageSize
        {
            get
            {
                return mListImageSize;
            }
            set
            {
                mListImageSize = value;
            }
        }
    }
}
