using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Windows;
using JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// A command the customize dialog lists: the ribbon item it stands for, the filter groups it is
    /// found under, where it comes from, how it shows on the user's panel, and a tooltip naming the
    /// places it appears.
    /// </summary>
    public class InvCommand : INotifyPropertyChanged
    {
        private const string s_separatorText = "----";

        private RibbonItem mCommandItem;
        private InvFlowRibbonItemHostBase mOriginalItemHost;
        private List<string> mCommandGroups = new List<string>();
        private List<string> mToolTipLines = new List<string>();
        private bool mShowLargeButton;
        private bool mShowText;

        public InvCommand(RibbonItem item, string strFilter, InvFlowRibbonItemHostBase host)
        {
            mCommandItem = item;
            mOriginalItemHost = host;
            if (strFilter != null)
                mCommandGroups.Add(strFilter);
            mShowLargeButton = item.Size == RibbonItemSize.Large;
            mShowText = item.ShowText;
        }

        /// <summary>
        /// Every call gives a new separator entry.
        /// </summary>
        public static InvCommand CreateSeparator()
        {
            return new InvCommand(new RibbonSeparator(), null, null);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public RibbonItem CommandItem
        {
            get { return mCommandItem; }
        }

        public InvFlowRibbonItemHostBase OriginalItemHost
        {
            get { return mOriginalItemHost; }
        }

        public List<string> CommandGroups
        {
            get { return mCommandGroups; }
        }

        /// <summary>
        /// Separators, panel breaks and row breaks all count as separators.
        /// </summary>
        public bool IsSeparator
        {
            get { return InvFlowRibbonUtil.IsSeparator(mCommandItem); }
        }

        public bool NotSeparator
        {
            get { return !IsSeparator; }
        }

        /// <summary>
        /// The item's text, else its name, else its id.
        /// </summary>
        public string DisplayText
        {
            get
            {
                if (IsSeparator)
                    return s_separatorText;
                if (!string.IsNullOrEmpty(mCommandItem.Text))
                    return mCommandItem.Text;
                if (!string.IsNullOrEmpty(mCommandItem.Name))
                    return mCommandItem.Name;
                return mCommandItem.Id;
            }
        }

        public bool ShowLargeButton
        {
            get { return mShowLargeButton; }
            set
            {
                if (mShowLargeButton == value)
                    return;
                mShowLargeButton = value;
                NotifyPropertyChanged("ShowLargeButton");
            }
        }

        public bool ShowText
        {
            get { return mShowText; }
            set
            {
                if (mShowText == value)
                    return;
                mShowText = value;
                NotifyPropertyChanged("ShowText");
            }
        }

        /// <summary>
        /// The command's text, then one line for each place it was found.
        /// </summary>
        public string ToolTip
        {
            get { return string.Join("\n", mToolTipLines); }
        }

        /// <summary>
        /// A command found outside the ribbon's panels shows its text alone.
        /// </summary>
        public void AddToolTip(string strFilter, string strDisplayText)
        {
            AddToolTipLine(strDisplayText, null);
        }

        /// <summary>
        /// A command found in a panel adds "filter: panel title"; a place already named is not added
        /// again.
        /// </summary>
        public void AddToolTip(string strFilter, string strPanelTitle, string strDisplayText)
        {
            AddToolTipLine(strDisplayText, strFilter + ": " + strPanelTitle);
        }

        private void AddToolTipLine(string strDisplayText, string strPlace)
        {
            if (mToolTipLines.Count == 0)
                mToolTipLines.Add(strDisplayText);
            if (strPlace != null && !mToolTipLines.Contains(strPlace))
                mToolTipLines.Add(strPlace);
            NotifyPropertyChanged("ToolTip");
        }

        /// <summary>
        /// Two entries are the same command when neither is a separator and their items have the
        /// same id; a separator equals only itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            InvCommand other = obj as InvCommand;
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return NotSeparator && other.NotSeparator && mCommandItem.Id == other.mCommandItem.Id;
        }

        public override int GetHashCode()
        {
            return IsSeparator || mCommandItem.Id == null ? base.GetHashCode() : mCommandItem.Id.GetHashCode();
        }

        private void NotifyPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
