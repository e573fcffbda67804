// Stand-in for the host modeller's interop: the host's help viewer (no help files here: the request is printed).
namespace Inventor
{
    public class HelpManager
    {
        public void DisplayHelpTopic(string HelpFileName, string TopicName)
        {
            System.Console.WriteLine("help: {0} {1}", HelpFileName, TopicName);
        }
    }
}
