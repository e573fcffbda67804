/*
 * WPF toggle button that carries an ItemText string and, on every click, passes that text to the
 * host through the dispatcher's layer-combo visibility call.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace JalbeMex.InvAIRLookResources
{
    public class InvLayerComboToggleButton
    : ToggleButton
    {
        public InvLayerComboToggleButton()
        {
            this.Click += new RoutedEventHandler(InvLayerComboToggleButton_Click);
        }

        /// <summary>
        /// Wraps ItemTextProperty, which defaults to an empty string and triggers a new measure and
        /// arrange pass when it changes.
        /// </summary>
        public string ItemText
        {
            get
            {
                return (string)GetValue(ItemTextProperty);
            }

            set
            {
                SetValue(ItemTextProperty, value);
            }
        }

        // Using a DependencyProperty as the backing store for ItemText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ItemTextProperty =
            DependencyProperty.Register("ItemText", typeof(string), typeof(InvLayerComboToggleButton),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsMeasure |
            FrameworkPropertyMetadataOptions.AffectsArrange));

        private void InvLayerComboToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // The direct cast relies on the handler being attached only by this type's
            // constructor.
            InvLayerComboToggleButton button = (InvLayerComboToggleButton)sender;
            InvFlowRibbonUtil.MessageDispatcher.LayerComboVisiblityChanged(button.ItemText);
            // Leaving Handled false lets the click keep routing to other handlers.
            e.Handled = false;
        }
    }
}
