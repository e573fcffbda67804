// Stand-in for the modeller's object model: the kernel's kind of a body.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum FreewayASMBodyType
    {
        kAcisASMSolidBody,
        kAcisSheetBody,
        kAcisWireBody,
        Solid = kAcisASMSolidBody,
    }
}
