// Stand-in for the modeller's command layer: a choice among named options (a drop-down on the
// command's context page); choosing one tells the interactor.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class OptionsCommandState : FreewayCommandState
    {
        private readonly List<string> mOptions = new List<string>();
        private string mSelectedOption;

        public OptionsCommandState(Application application, FreewayCmdInteractor interactor, bool notify)
            : base(application, interactor)
        {
        }

        public IList<string> Options
        {
            get { return mOptions; }
        }

        public void AddCommandStateOption(string option)
        {
            mOptions.Add(option);
        }

        /// <summary>The chosen option; choosing one of the options tells the interactor.</summary>
        public string SelectedOption
        {
            get { return mSelectedOption; }
            set
            {
                if (!mOptions.Contains(value))
                    return;
                if (FirePreOptionChange)
                    Fire(new OptionCommandStateEventArgs(OptionCommandStateEventArgs.ContextArgs.E_PRE_OPTION));
                mSelectedOption = value;
                Fire(new OptionCommandStateEventArgs(OptionCommandStateEventArgs.ContextArgs.Enum_Selection));
            }
        }

        /// <summary>Whether the interactor is also told before an option is chosen.</summary>
        public bool FirePreOptionChange { get; set; }

        /// <summary>Removes every option and the choice.</summary>
        public void ClearCommandStateOptions()
        {
            mOptions.Clear();
            mSelectedOption = null;
            mDisabledOptions.Clear();
        }

        private readonly List<string> mDisabledOptions = new List<string>();

        /// <summary>Makes an option available or greys it out.</summary>
        public void EnableOption(string option, bool enable)
        {
            mDisabledOptions.Remove(option);
            if (!enable)
                mDisabledOptions.Add(option);
        }

        /// <summary>How the options show (drop-down, radio buttons, ribbon).</summary>
        public void SetUIType(UIRepEnum uiType)
        {
            UIType = uiType;
        }

        public UIRepEnum UIType { get; private set; }
    }
}
