using System.Windows;
using System.Windows.Documents;

namespace JalbeMex.InvAIRLookContent
{
    // Represents a run that can have a data bound Text property.
    //
    // The default Run class does not expose its Text property as a dependency
    // property. Therefore it cannot be used in a data bound control like a
    // HyperlinkButton inside a balloon template.
    //
    // This class is a Run with a public dependency property equivalent
    // to its non public Text property inherited from FrameworkContentElement.
    //
    // It is only public because the balloon template is defined in XAML.
    // It should not be exposed in other code.
    //
    public class BindableRun : Run
    {
        // The dependency property itself.
        public static readonly DependencyProperty BoundTextProperty =
            DependencyProperty.Register("BoundText", typeof(string),
                typeof(BindableRun),
                    new PropertyMetadata(
                        new PropertyChangedCallback(BindableRun.onBoundTextChanged)));

        // Listen for changes to the dependency property,
        // and pass them along as changes to the Text property.
        private static void onBoundTextChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Run)d).Text = (string)e.NewValue;
        }

        // Property wrapper for the dependency property.
        public string BoundText
        {
            get { return (string)GetValue(BoundTextProperty); }
            set { SetValue(BoundTextProperty, value); }
        }
    }
}
