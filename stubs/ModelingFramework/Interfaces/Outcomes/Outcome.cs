// Stand-in for the modelling framework: a result of an operation that the application reports to the user.
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public abstract class Outcome
    {
        protected Outcome(string message, bool isError)
        {
            Message = message;
            IsError = isError;
        }

        public string Message { get; private set; }

        public bool IsError { get; private set; }

        public override string ToString()
        {
            return Message;
        }
    }
}
