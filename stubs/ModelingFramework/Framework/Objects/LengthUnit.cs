// Stand-in for the modelling framework: the length units a document can be shown in.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public enum LengthUnit
    {
        LengthUnit_Undefined,
        LengthUnit_Mm,
        LengthUnit_Cm,
        LengthUnit_M,
        LengthUnit_In,
        LengthUnit_Ft,

        // the same units as other parts spell them
        Undefined = LengthUnit_Undefined,
        MilliMeter = LengthUnit_Mm,
        Millimeter = LengthUnit_Mm,
        CentiMeter = LengthUnit_Cm,
        Meter = LengthUnit_M,
        Inch = LengthUnit_In,
        Foot = LengthUnit_Ft,

        // the unit the model keeps its lengths in
        InternalUnit = LengthUnit_Cm,
        Default = InternalUnit
    }
}
