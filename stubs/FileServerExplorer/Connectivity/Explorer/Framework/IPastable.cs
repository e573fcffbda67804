// Stand-in for the file server explorer's framework: an object on the explorer's clipboard.
namespace Connectivity.Explorer.Framework
{
    public interface IPastable
    {
    }
}
