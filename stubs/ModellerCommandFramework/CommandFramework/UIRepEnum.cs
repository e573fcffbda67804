// Stand-in for the modeller's command layer: how an options state shows its options.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public enum UIRepEnum
    {
        Ribbon,
        kShowDropdown,
        kShowRadioButtons,
        PNT,
        TEXTGLYPH,
        kUIRepRibbon = Ribbon,
        eDropDownGlyphUI = kShowDropdown,
        DropDownControl = kShowDropdown,
        kContextPageAndFlyout = Ribbon,
    }
}
