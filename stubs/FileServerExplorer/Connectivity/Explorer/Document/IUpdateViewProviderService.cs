// Stand-in for the file server explorer's document framework: the service that holds the update view provider.
namespace Connectivity.Explorer.Document
{
    public interface IUpdateViewProviderService
    {
        IUpdateViewProvider Provider { get; }
    }
}
