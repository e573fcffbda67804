// Stand-in for the modelling framework: the type factories a plug-in hands to the host.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Types
{
    public class RegisteredTypeFactories : List<RegisteredTypeFactory>
    {
    }
}
