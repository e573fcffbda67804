using System;
using System.Windows.Input;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Checkable entries a combo shows below its list; the host names them when the list opens and
    /// is told which one the user picks.
    /// </summary>
    public class InvFlowRibbonMenuItemCheckList : ICommand
    {
        private string mCheckListId;
        private string mCheckImage;

        public InvFlowRibbonMenuItemCheckList(string checkListId, string checkImage)
        {
            mCheckListId = checkListId;
            mCheckImage = checkImage;
        }

        /// <summary>
        /// Adds one checkable entry for each name the host gives; the host's selected entry is
        /// checked.
        /// </summary>
        public void BuildCheckList(ref RibbonCommandItemCollection items, InvFlowRibbonComboBox combo)
        {
            string[] itemNames = new string[0];
            string[] itemIds = new string[0];
            int nSelectedItem = -1;
            InvFlowRibbonUtil.MessageDispatcher.OnOpenRibbonMenuItemCheckList(mCheckListId, ref itemNames, ref itemIds, ref nSelectedItem);

            for (int i = 0; i < itemNames.Length; i++)
            {
                InvFlowRibbonCommandItem item = new InvFlowRibbonCommandItem();
                item.Id = itemIds[i];
                item.Name = itemNames[i];
                item.Text = itemNames[i];
                item.IsCheckable = true;
                item.IsChecked = i == nSelectedItem;
                if (!string.IsNullOrEmpty(mCheckImage))
                {
                    InvControls.SetImageId(item, mCheckImage);
                    item.Image = InvFlowRibbonUtil.Image(item, false);
                }
                item.CommandHandler = this;
                items.Add(item);
            }
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return parameter is RibbonItem;
        }

        public void Execute(object parameter)
        {
            RibbonItem item = parameter as RibbonItem;
            if (item != null)
                InvFlowRibbonUtil.MessageDispatcher.RibbonMenuItemCheckListSelectionChanged(mCheckListId, item.Name, item.Id);
        }
    }
}
