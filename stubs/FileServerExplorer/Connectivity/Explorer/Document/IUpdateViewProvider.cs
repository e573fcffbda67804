// Stand-in for the file server explorer's document framework: gives the gatherer of an update view.
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public interface IUpdateViewProvider
    {
        FileRelationshipGatherer GetFileRelationshipGatherer(FileVersion fv);
    }
}
