// Stand-in for the modeller's interfaces: a step of a command that shows the command marking menu.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public class SupportMMCmdEventArgs
    {
        public enum Context
        {
            Step1,
            Step2,
            Step3,
            Step4,
            Step5,
        }

        public Context mContext;
    }
}
