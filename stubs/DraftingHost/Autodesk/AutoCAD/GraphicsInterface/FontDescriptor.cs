// Stand-in for the drafting host's graphics interface: the font of a text style.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public struct FontDescriptor
    {
        public FontDescriptor(string typeFace, bool bold, bool italic, int characterSet, int pitchAndFamily)
        {
            TypeFace = typeFace;
            Bold = bold;
            Italic = italic;
            CharacterSet = characterSet;
            PitchAndFamily = pitchAndFamily;
        }

        public string TypeFace { get; private set; }
        public bool Bold { get; private set; }
        public bool Italic { get; private set; }
        public int CharacterSet { get; private set; }
        public int PitchAndFamily { get; private set; }
    }
}
