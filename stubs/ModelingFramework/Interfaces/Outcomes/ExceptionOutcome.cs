// Stand-in for the modelling framework: the outcome reported for an exception an operation ran into.
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class ExceptionOutcome : Outcome
    {
        public ExceptionOutcome(System.Exception exception)
            : base(exception.Message, true)
        {
            Exception = exception;
        }

        public System.Exception Exception { get; private set; }
    }
}
