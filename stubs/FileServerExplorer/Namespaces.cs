// Stand-in: namespaces of the file server client that the handlers import but take no type from.
namespace Connectivity.Request.Common.Currency { internal static class Namespace { } }
namespace Connectivity.Request.Common.IO { internal static class Namespace { } }
namespace Connectivity.Request.Common.Services { internal static class Namespace { } }
namespace Connectivity.Request.Document.ApplicationFramework { internal static class Namespace { } }
namespace Connectivity.Request.Document.Service { internal static class Namespace { } }
namespace Connectivity.Request.Document.Currency.MappingCollections { internal static class Namespace { } }
namespace Connectivity.Request.Document.Currency.ReferenceTree { internal static class Namespace { } }
namespace Connectivity.Request.Runtime.Services { internal static class Namespace { } }
namespace Connectivity.Common.Windows { internal static class Namespace { } }
namespace Connectivity.Explorer.ControlLibrary { internal static class Namespace { } }
namespace Connectivity.Explorer.ComponentModel { internal static class Namespace { } }
namespace Connectivity.Explorer.Document.ViewModel { internal static class Namespace { } }
namespace Connectivity.Explorer.ExtensionHandler.Utilities { internal static class Namespace { } }
namespace Connectivity.Client.Interfaces { internal static class Namespace { } }
