/*
 * Base user control for choosing a publish method, a model/layout option from a combo box and an
 * apply-to-all flag. Every property except SelectedPublishMethod reads or writes the protected
 * combo box and check box fields directly. SelectedPublishMethod only stores its value here and is
 * virtual, so derived types can replace it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Connectivity.AutoCAD.Forms.Controls
{
    public class AbstractPublishOptionControl : UserControl
    {
        protected ComboBox m_abstractListCombo;
        protected CheckBox m_abstractApplyToAllCheckBox;
        protected bool m_isAceCheckIn;
        private System.ComponentModel.IContainer components;

        #region Enums

        /// <summary>
        /// Publish choices exchanged with the check-in dialog, which falls back from UseJobServer
        /// to LocallyCreateDwf when no job server is available.
        /// </summary>
        public enum PublishMethod {LocallyCreateDwf, UseJobServer, NoDwfPublish, DwfPublishDisabled}
        #endregion Enums

        #region Constructor

        public AbstractPublishOptionControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Properties

        public string ModelLayoutOptionString
        {
            get
            {
                return m_abstractListCombo.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Setting -1 clears the selection; any other value outside the item range makes the
        /// ComboBox throw.
        /// </summary>
        public int ModelLayoutOptionIndex
        {
            get
            {
                return m_abstractListCombo.SelectedIndex;
            }
            set
            {
                m_abstractListCombo.SelectedIndex = value;
            }
        }

        public virtual PublishMethod SelectedPublishMethod { get; set; }

        public virtual bool IsApplyToAll
        {
            get { return m_abstractApplyToAllCheckBox.Checked; }
            set { m_abstractApplyToAllCheckBox.Checked = value; }
        }

        public bool IsAceCheckIn
        {
            set
            {
                m_isAceCheckIn = value;
            }
        }

        /// <summary>
        /// Replaces the whole item list, which also clears the current selection.
        /// </summary>
        public ICollection<string> ListComboBoxItems
        {
            set
            {
                m_abstractListCombo.Items.Clear();
                m_abstractListCombo.Items.AddRange(value.ToArray());
            }
        }
        #endregion Properties

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbstractPublishOptionControl));
            this.SuspendLayout();
            // 
            // AbstractPublishOptionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AbstractPublishOptionControl";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
