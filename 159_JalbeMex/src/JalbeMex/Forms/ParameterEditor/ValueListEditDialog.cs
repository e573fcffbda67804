using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JalbeMex.Forms.ParameterEditor
{
    /// <summary>
    /// Edits the values of a multi-value list, one value per line; blank lines are dropped.
    /// </summary>
    [CLSCompliant(false)]
    public class ValueListEditDialog : CommonForm
    {
        private IParameterInfo m_parameterInfo;
        private TextBox valuesTextBox = new TextBox();

        public ValueListEditDialog(IParameterInfo parameterInfo)
        {
            m_parameterInfo = parameterInfo;
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            valuesTextBox.Multiline = true;
            valuesTextBox.AcceptsReturn = true;
            valuesTextBox.ScrollBars = ScrollBars.Vertical;
            valuesTextBox.SetBounds(8, 8, 264, 200);
            valuesTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            okButton.SetBounds(116, 216, 75, 23);
            cancelButton.SetBounds(197, 216, 75, 23);
            Controls.AddRange(new Control[] { valuesTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(280, 247);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Text = "Value List";
        }

        /// <summary>
        /// The list as the lines stand now; null when it holds no value.
        /// </summary>
        public IEnumerable<string> GetListValues()
        {
            List<string> values = new List<string>();
            foreach (string line in valuesTextBox.Lines)
            {
                if (line.Trim().Length > 0)
                {
                    values.Add(line.Trim());
                }
            }
            return values.Count == 0 ? null : values;
        }
    }
}
