// Stand-in for the host modeller's interop: one placement of a component in an assembly.
namespace Inventor
{
    public class ComponentOccurrence
    {
        internal ComponentOccurrence(ComponentDefinition definition)
        {
            Definition = definition;
        }

        public ComponentDefinition Definition { get; private set; }
    }
}
