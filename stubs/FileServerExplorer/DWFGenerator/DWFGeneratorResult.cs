// Stand-in for the drafting host's view-file (DWF) publisher: the outcome of a publish.
namespace DWFGenerator
{
    public class DWFGeneratorResult
    {
        public DWFGeneratorResult(DWFGeneratorStatusEnum status)
        {
            Status = status;
        }

        public DWFGeneratorStatusEnum Status { get; private set; }
    }
}
