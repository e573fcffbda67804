// Stand-in for the modeller's object model: a drawing sheet's paper size, known by its name.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayPageSize
    {
        public FreewayPageSize(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
