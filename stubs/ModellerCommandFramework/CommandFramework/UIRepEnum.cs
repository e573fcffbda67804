// Stand-in for the modeller's command layer: how an options state shows its options.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public enum UIRepEnum
    {
        Ribbon,
        kShowDropdown,
        kShowRadioButtons,
        PNT,
    }
}
