/*
 * Presents one DWF checkbox as a three-state PublishMethod, with an apply-to-all checkbox and a
 * publish-option combo that follow it. The constructor hands its own checkbox and combo to the
 * base fields m_abstractApplyToAllCheckBox and m_abstractListCombo, hooks the DWF checkbox, and
 * starts at NoDwfPublish. The setter and the checkbox handler keep the same rules. Apply-to-all is
 * enabled only while DWF is checked, and when m_isAceCheckIn is set it is disabled and mirrors the
 * DWF box. The combo is enabled only while DWF is checked.
 */
using System;
using System.Windows.Forms;

namespace Connectivity.AutoCAD.Forms.Controls
{
    /// <summary>
    /// This control is used in the publishing task.
    /// </summary>
    public partial class PublishOptionControlWithoutJobServer : AbstractPublishOptionControl
    {

        public PublishOptionControlWithoutJobServer()
        {
            InitializeComponent();
            m_abstractApplyToAllCheckBox = m_applyToAllCheckbox;
            m_abstractListCombo = m_PublishOptionListCombo;
            m_CreateDWFCheckbox.CheckedChanged += new EventHandler(CreateDwfCheckbox_CheckedChanged);
            // Going through the setter rather than only unchecking the box applies the enable
            // rules to apply-to-all and the combo from the start.
            SelectedPublishMethod = PublishMethod.NoDwfPublish;
        }

        private void CreateDwfCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isAceCheckIn)
            {
                m_applyToAllCheckbox.Enabled = false;
                m_applyToAllCheckbox.Checked = m_CreateDWFCheckbox.Checked;
            }
            else
            {
                // Outside ACE check-in, unchecking DWF also clears apply-to-all, so it can never
                // stay checked while disabled.
                m_applyToAllCheckbox.Enabled = m_CreateDWFCheckbox.Checked;
                if (!m_CreateDWFCheckbox.Checked)
                {
                    m_applyToAllCheckbox.Checked = false;
                }
            }
            EnableListCombo();
        }

        public override PublishMethod SelectedPublishMethod
        {
            get
            {
                // Checked is tested before Enabled, so a checked box always reads
                // LocallyCreateDwf; an unchecked box reads NoDwfPublish when enabled and
                // DwfPublishDisabled when not.
                if (m_CreateDWFCheckbox.Checked)
                {
                    return PublishMethod.LocallyCreateDwf;
                }
                else if (m_CreateDWFCheckbox.Enabled)
                {
                    return PublishMethod.NoDwfPublish;
                }
                return PublishMethod.DwfPublishDisabled;
            }
            set
            {
                bool shouldEnableDwfCheckbox = value != PublishMethod.DwfPublishDisabled;
                m_CreateDWFCheckbox.Enabled = shouldEnableDwfCheckbox;
                if (value == PublishMethod.LocallyCreateDwf)
                {
                    m_CreateDWFCheckbox.Checked = true;
                }
                else if (value == PublishMethod.NoDwfPublish)
                {
                    m_CreateDWFCheckbox.Checked = false;
                }
                else if (value == PublishMethod.DwfPublishDisabled)
                {
                    m_CreateDWFCheckbox.Checked = false;
                }
                else
                {
                    // Any value other than the three handled above throws.
                    throw new ArgumentException();
                }
                // These rules are repeated here because setting Checked to the value it already
                // has raises no CheckedChanged, so the handler would not run.
                m_applyToAllCheckbox.Enabled = m_CreateDWFCheckbox.Checked;
                if (m_isAceCheckIn)
                {
                    m_applyToAllCheckbox.Enabled = false;
                    m_applyToAllCheckbox.Checked = m_CreateDWFCheckbox.Checked;
                }
                EnableListCombo();
            }
        }

        public override bool IsApplyToAll
        {
            set
            {
                // During ACE check-in the passed value is ignored and apply-to-all copies the DWF
                // checkbox.
                if (m_isAceCheckIn)
                {
                    m_applyToAllCheckbox.Checked = m_CreateDWFCheckbox.Checked;
                    return;
                }
                m_applyToAllCheckbox.Checked = value;

            }
        }

        private void EnableListCombo()
        {
            m_PublishOptionListCombo.Enabled = m_CreateDWFCheckbox.Checked;
        }
    }
}
