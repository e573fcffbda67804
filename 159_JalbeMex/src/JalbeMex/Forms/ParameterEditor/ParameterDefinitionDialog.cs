/*
 * Collects a new parameter's name, type, unit, comment, key and export flags and an optional value
 * list, and hands them to subscribers through events instead of creating anything itself. Apply
 * packs the fields into ParameterCreatingEventArgs and raises ParameterCreating. If a handler sets
 * Created, the name and comment are cleared so another parameter can be entered. The type combo
 * box decides which fields are active and raises ParameterTypeSelected. The name is checked on
 * every keystroke when a NameValidating handler exists. exportWasChecked and m_valueListEditDialog
 * carry state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JalbeMex.Forms.ParameterEditor
{
    [JalbeMex.Forms.Utility.PersistWindowState()]
    [System.CLSCompliant(false)]
    public partial class ParameterDefinitionDialog : CommonForm
    {
        #region Constants for defaults

        /// <summary>
        /// These must match the order of the items given to typeComboBox in InitializeComponent.
        /// ParameterType and typeComboBox_SelectedIndexChanged both map through them, so reordering
        /// the items means updating these values.
        /// </summary>
        const int numericIndex = 0;
        const int stringIndex = 1;
        const int booleanIndex = 2;

        #endregion

        /// <summary>
        /// Passed on to each ValueListEditDialog; stays null when the parameterless constructor is
        /// used.
        /// </summary>
        private IParameterInfo m_parameterInfo;

        /// <summary>
        /// Holds the export choice while a non-numeric type has the checkbox forced off, so
        /// selecting numeric again restores it; starts false.
        /// </summary>
        private bool exportWasChecked;

        public ParameterDefinitionDialog()
        {
            InitializeComponent();
        }

        public ParameterDefinitionDialog(IParameterInfo parameterInfo)
            : this()
        {
            this.m_parameterInfo = parameterInfo;
        }

        #region Parameter creation

        /// <summary>
        /// Performs base initialization required regardless of whether
        /// parameter creation was successful. This method is used
        /// to initialize certain UI elements when the dialog is loaded
        /// and when a new parameter is created.
        /// </summary>
        /// <param name="initializing">If true, this method is being
        /// called to initialize the UI controls for the first time.
        /// If false, this method is called to use the existing UI
        /// controls to create a new piece of data.</param>
        private void OnParameterCreated_(bool initializing)
        {
            this.nameTextBox.Text = string.Empty;
            this.nameTextBox.Focus();
            this.applyButton.Enabled = false;
            this.commentTextBox.Text = string.Empty;

            if (!initializing)
            {
                // After the first successful creation the cancel button takes closeButton's text
                // from resources; it still closes the dialog with Cancel.
                this.cancelButton.Text = this.closeButton.Text;

                // Re-applies the export and unit enabling for the type still selected and raises
                // ParameterTypeSelected again, because the cleared form is reused for the next
                // parameter.
                typeComboBox_SelectedIndexChanged(this.typeComboBox, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Base code that must be executed when a parameter is
        /// created successfully.
        /// </summary>
        private void OnParameterCreated()
        {
            this.OnParameterCreated_(false);
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Passes true so the type handler is not run here; setting SelectedIndex to 0 below
            // raises it when the index actually changes, for example from -1.
            this.OnParameterCreated_(true);

            this.typeComboBox.SelectedIndex = 0;
        }

        #region Parameter API

        /// <summary>
        /// Gets and sets the unit assigned to new parameters.
        /// </summary>
        public string Unit
        {
            get
            {
                return unitTextBox.Text;
            }
            set
            {
                unitTextBox.Text = value;
            }
        }

        /// <summary>
        /// Throws for SelectedIndex -1, so it must not be read before OnLoad has selected an item.
        /// </summary>
        private Type ParameterType
        {
            get
            {
                Type parameterType;
                switch (typeComboBox.SelectedIndex)
                {
                    case numericIndex: parameterType = typeof(double); break;
                    case booleanIndex: parameterType = typeof(bool); break;
                    case stringIndex: parameterType = typeof(string); break;
                    default:
                        throw new InvalidOperationException("Unknown equation style");
                }

                return parameterType;
            }
        }

        public event EventHandler<ParameterTypeSelectedEventArgs> ParameterTypeSelected;

        /// <summary>
        /// Responds to changes in the equation style.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = typeComboBox.SelectedIndex;

            this.defineListButton.Enabled = false;

            // Export is disabled for other than numeric parameters.
            if (index == numericIndex)
            {
                this.exportCheckBox.Enabled = true;
                this.exportCheckBox.Checked = this.exportWasChecked;

                this.unitTextBox.Enabled = this.unitLabel.Enabled = true;
            }
            else
            {
                // The state is saved only while the box is still enabled, so a string-to-boolean
                // switch does not overwrite it with the forced false. Example: numeric and
                // checked, then string saves true and unchecks, then boolean skips the save, then
                // numeric restores true.
                if (this.exportCheckBox.Enabled)
                {
                    // Remember the export checkbox state before disabling
                    // the check box.
                    this.exportWasChecked = this.exportCheckBox.Checked;
                }
                this.exportCheckBox.Checked = false;
                this.exportCheckBox.Enabled = false;

                this.unitTextBox.Enabled = this.unitLabel.Enabled = false;
            }

            ParameterTypeSelectedEventArgs eventArgs = new ParameterTypeSelectedEventArgs()
            {
                ParameterType = this.ParameterType,
            };

            if (this.ParameterTypeSelected != null)
            {
                this.ParameterTypeSelected(this, eventArgs);
            }
        }

        public event EventHandler UnitEnter;

        private void unitTextBox_Enter(object sender, EventArgs e)
        {
            if (this.UnitEnter != null)
            {
                this.UnitEnter(this, e);
            }
        }
        #endregion

        #region Multi-Value List Definition
        private ValueListEditDialog m_valueListEditDialog = null;

        /// <summary>
        /// Null until a list dialog has been accepted; after that it returns the values from the
        /// last accepted dialog.
        /// </summary>
        private IEnumerable<string> MultiValueListValues
        {
            get
            {
                if (m_valueListEditDialog == null)
                {
                    return null;
                }

                return m_valueListEditDialog.GetListValues();
            }
        }

        public event EventHandler<MultiValueListEditedEventArgs> MultiValueListEdited;
        private void defineListButton_Click(object sender, EventArgs e)
        {
            // Create dialog and show it modally. Let user define values.
            m_valueListEditDialog = new ValueListEditDialog(this.m_parameterInfo);
            // A cancelled dialog is disposed and the field is cleared, so MultiValueListValues
            // becomes null and any list accepted earlier is dropped too, because the field was
            // already replaced.
            if (m_valueListEditDialog.ShowDialog() == DialogResult.OK)
            {
                IEnumerable<string> values = m_valueListEditDialog.GetListValues();
                if (values != null)
                {
                    if (this.MultiValueListEdited != null)
                    {
                        MultiValueListEditedEventArgs eventArgs = new MultiValueListEditedEventArgs()
                        {
                            Values = values,
                        };

                        this.MultiValueListEdited(this, eventArgs);
                    }
                }
            }
            else
            {
                this.m_valueListEditDialog.Dispose();
                this.m_valueListEditDialog = null;
            }
        }
        #endregion

        #region Events
        public event EventHandler EquationRequested;

        public event EventHandler<ParameterCreatingEventArgs> ParameterCreating;

        private void applyButton_Click(object sender, EventArgs e)
        {
            // The EquationRequested delegate is captured when the args are built, so handlers
            // added later are not included in this call.
            ParameterCreatingEventArgs eventArgs =
                new ParameterCreatingEventArgs(this.EquationRequested)
                {
                    Name = nameTextBox.Text,
                    ParameterType = this.ParameterType,
                    MultiValueListValues = this.MultiValueListValues,
                    Unit = unitTextBox.Text,
                    Comment = commentTextBox.Text,
                    Key = keyCheckBox.Checked,
                };

            // Export is null for string and boolean types, which separates "not applicable" from
            // an unchecked false.
            if (exportCheckBox.Enabled)
            {
                eventArgs.Export = exportCheckBox.Checked;
            }
            else
            {
                eventArgs.Export = null;
            }

            // With no subscriber, nothing is created and the form is not reset.
            if (this.ParameterCreating != null)
            {
                this.ParameterCreating(this, eventArgs);

                if (eventArgs.Created)
                {
                    this.OnParameterCreated();
                }
            }
        }

        /// <summary>
        /// Raised to validate the parameter name; the sender is the name.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler NameValidating;

        private void nameTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string parameterName = this.nameTextBox.Text;
            // The Trim check rejects names made only of whitespace without asking NameValidating.
            if (string.IsNullOrEmpty(parameterName) ||
                string.IsNullOrEmpty(parameterName.Trim()))
            {
                e.Cancel = true;
            }

            if (!e.Cancel &&
                this.NameValidating != null)
            {
                // The subscriber gets the name string as sender and may set Cancel to reject it.
                this.NameValidating(parameterName, e);
            }

            // The Apply button's state mirrors the outcome, so Apply can only be clicked after a
            // name has passed validation.
            this.applyButton.Enabled = !e.Cancel;
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.NameValidating != null)
            {
                // A fresh CancelEventArgs means that keystroke checks only toggle Apply and never
                // block focus. Without a subscriber, Apply is enabled only by the Validating event
                // when focus leaves the box.
                this.nameTextBox_Validating(sender, new System.ComponentModel.CancelEventArgs());
            }
        }
        #endregion

        #region Equation Display API

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Turning off auto-validation before the base closing logic lets the dialog close even
            // while the name box holds an invalid name.
            base.AutoValidate = AutoValidate.Disable;

            base.OnClosing(e);

            // Set after base.OnClosing, so callers always see Cancel; created parameters reach
            // them through ParameterCreating instead.
            DialogResult = DialogResult.Cancel;
        }

        public Rectangle EquationControlBounds
        {
            get
            {
                // Bounds are relative to the equation box's parent, tableLayoutPanel1, not to the
                // form.
                return this.equationTextBox.Bounds;
            }
        }
        #endregion
    }
}
