// Stand-in for the file server client's request framework: a message of a restriction.
namespace Connectivity.Request.Document.Currency
{
    public class RequestStringInformation
    {
    }
}
