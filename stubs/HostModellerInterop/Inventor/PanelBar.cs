// Stand-in for the host modeller's interop: an environment's panel bar.
namespace Inventor
{
    public class PanelBar
    {
        public CommandBarList CommandBarList { get; } = new CommandBarList();
    }
}
