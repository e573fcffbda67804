// Namespace the part imports without taking a type from it by that import (the component commands').
// Declared here, not in the shared stand-ins, where it could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands { }
