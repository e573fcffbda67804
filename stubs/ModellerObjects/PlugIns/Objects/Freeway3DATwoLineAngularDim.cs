// Stand-in for the modeller's object model: a 3-D annotation angle between two lines.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DATwoLineAngularDim : Freeway3DADimension
    {
        /// <summary>Where the dimension's text was when its edit began.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d TextPositionBeforeEditing { get; set; }

        /// <summary>Works out where the angle's text goes on the plane (the kernel measures the lines; nothing here).</summary>
        public void CaculateAngleTextUV()
        {
        }
    }
}
