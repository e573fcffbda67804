// Stand-in: namespaces of the drafting host's COM interop that the parts import but take no type from.
namespace AutoCADPrev { internal static class Namespace { } }
