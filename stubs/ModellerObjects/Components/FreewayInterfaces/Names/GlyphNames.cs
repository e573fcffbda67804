// Stand-in for the modeller's interfaces: the ids of the modeller's glyphs.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names
{
    public static class GlyphNames
    {
        public const string ProfileGlyph = "ProfileGlyph";
        public const string SelectOtherDepression = "SelectOtherDepression";
        public const string SelectOtherProtrusion = "SelectOtherProtrusion";
        public const string PushPinGroundedGlyph = "PushPinGroundedGlyph";
        public const string NonAnchoredGlyph = "NonAnchoredGlyph";

        public const string LockedDimensionGlyph = "LockedDimensionGlyph";
        public const string UnlockedDimensionGlyph = "UnlockedDimensionGlyph";
        public const string SectionNormalFlipDirection = "SectionNormalFlipDirection";
        public const string SculptGridSelectionGlyph = "SculptGridSelectionGlyph";
        public const string SplitToolSelGlyphToolTip = "SplitToolSelGlyphToolTip";
    }
}
