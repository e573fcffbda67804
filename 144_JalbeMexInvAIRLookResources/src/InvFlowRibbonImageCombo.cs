namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Combo whose entries share the image the host supplies; its tooltip title may carry the name
    /// of the current entry.
    /// </summary>
    public class InvFlowRibbonImageCombo : InvFlowRibbonComboBox
    {
        private bool m_updateTooltipFromCurrentName;

        public bool UpdateTooltipFromCurrentName
        {
            get { return m_updateTooltipFromCurrentName; }
            set
            {
                if (m_updateTooltipFromCurrentName == value)
                    return;
                m_updateTooltipFromCurrentName = value;
                NotifyPropertyChanged("UpdateTooltipFromCurrentName");
            }
        }
    }
}
