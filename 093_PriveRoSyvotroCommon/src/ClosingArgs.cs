/*
 * Lets a project-closing handler veto the close and give a reason.
 */
namespace PriveRo.Syvotro.Common
{
    public class ClosingArgs
    {
        public ClosingArgs()
        {
            this.CanClose = true;
        }

        public bool CanClose { get; set; }
        public string Reason { get; set; }
    }
}
