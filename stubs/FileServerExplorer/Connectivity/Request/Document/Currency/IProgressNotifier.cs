// Stand-in for the file server client's request framework: progress and cancel of a long operation.
namespace Connectivity.Request.Document.Currency
{
    public interface IProgressNotifier
    {
        bool CancellationPending { get; }
        string Status { get; set; }
        int NumFiles { get; set; }
        void IncrementProgress();
    }
}
