// Stand-in for the host modeller's utilities server: locale of the host and starting a host instance.
namespace RxInventorUtilitiesInterop
{
    public class Utilities
    {
        // The host runs in US English.
        public string CurrentLocaleName { get { return "en-US"; } }

        // The stand-in host runs only inside the program that creates it, never as a process of its own.
        public bool IsInventorRunning { get { return false; } }

        // Starts a new host instance; "LT=..." asks for the LT edition.
        public object CreateApplication(string Arguments)
        {
            Inventor.Application application = new Inventor.Application();
            if (Arguments != null && Arguments.StartsWith("LT="))
            {
                application.SoftwareVersion.ProductEdition = Inventor.ProductEditionEnum.kLTEdition;
            }
            return application;
        }
    }
}
