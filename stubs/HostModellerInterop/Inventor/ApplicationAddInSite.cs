// Stand-in for the host modeller's interop: the site the host hands an add-in on activation.
namespace Inventor
{
    public class ApplicationAddInSite
    {
        public ApplicationAddInSite(Application application)
        {
            Application = application;
        }

        public Application Application { get; private set; }
    }
}
