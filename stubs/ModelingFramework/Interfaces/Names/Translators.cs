// Stand-in for the modelling framework: the names of the translators the product ships, under which
// the application keeps them (the drawing translator is part 044's DWGTranslator).
namespace Autodesk.Catalyst.Components.Interfaces.Names
{
    public static class Translators
    {
        public static class RealDWG
        {
            public const string UniqueIdentifier = "DWG Translator";
        }
    }
}
