// Stand-in for the host modeller's interop: a sketch text box.
namespace Inventor
{
    public class TextBox
    {
        public string FormattedText { get; set; }
    }
}
