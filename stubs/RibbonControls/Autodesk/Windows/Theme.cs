// Stand-in for the ribbon library: a colour theme the ribbon controls are drawn with, known by its name.
namespace Autodesk.Windows
{
    public class Theme
    {
        public Theme(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
