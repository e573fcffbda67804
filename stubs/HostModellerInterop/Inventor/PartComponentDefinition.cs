// Stand-in for the host modeller's interop: the definition of a part.
namespace Inventor
{
    public class PartComponentDefinition : ComponentDefinition
    {
        public bool IsiPartFactory { get { return false; } }
    }
}
