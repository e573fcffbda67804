// Stand-in for the modeller's kernel modelling interface: the kinds of boolean between bodies.
namespace Autodesk.Catalyst.Freeway.Components.UCModelingInterface
{
    public enum BooleanEnum
    {
        FWY_BOOL_UNION,
        FWY_BOOL_SUBTRACT,
        FWY_BOOL_INTERSECTION,
        // The feature requests' options (027).
        kBooleanNewSolid,
        kBooleanJoin,
        kBooleanCut,
        kBooleanIntersect,
        kBooleanNoMerge,
        kBooleanMerge,
        // The stitch request's options (035).
        eNONE,
        eUNITE,
        eSUBTRACT_BODY1,
        eSUBTRACT_BODY2,
        eINTERSECT,
        eSUBTRACT_SHORTER,
    }
}
