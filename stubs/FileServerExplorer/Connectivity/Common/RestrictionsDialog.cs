// Stand-in for the file server client's common library: the dialog listing why files cannot take part in a command.
namespace Connectivity.Common
{
    public class RestrictionsDialog
    {
        public class RestrictionReasonPair
        {
            public RestrictionReasonPair(string name, string reason)
            {
                Name = name;
                Reason = reason;
            }

            public string Name { get; private set; }
            public string Reason { get; private set; }
        }
    }
}
