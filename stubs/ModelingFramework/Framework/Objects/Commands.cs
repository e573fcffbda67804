// Stand-in for the modelling framework: commands keyed by their UniqueIdentifier.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Commands : Dictionary<string, Command>
    {
        public void Add(Command command)
        {
            Add(command.UniqueIdentifier, command);
        }
    }
}
