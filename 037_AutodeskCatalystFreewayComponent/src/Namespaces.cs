// The application's common plug-in transactions (an assembly of this product that no part holds):
// the transaction files import these namespaces without taking a type from them.
namespace Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common.Transactions { internal static class Namespace { } }
