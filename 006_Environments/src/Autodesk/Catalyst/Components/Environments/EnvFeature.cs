namespace Autodesk.Catalyst.Components.Environments
{
    using System.Globalization;
    using System.IO;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Interfaces.Environments;

    /// <summary>
    /// A shape of an environment's world (ground, backdrop) with its texture. LoadGeom reads the
    /// shape's vertices ("v x y z" lines) and keeps their bounding box in minPnt and maxPnt.
    /// </summary>
    public class EnvFeature : IEnvFeature
    {
        public EnvFeature(string texturePath, EnvMapType textureType, string shapePath, bool isSurrounding)
        {
            mTexture = new EnvMap(texturePath, textureType);
            mShapePath = shapePath;
            mIsSurrounding = isSurrounding;
        }

        /// <summary>
        /// False when the shape file is missing or holds no vertex; the bounds are then unchanged.
        /// </summary>
        public bool LoadGeom()
        {
            if (!File.Exists(mShapePath))
            {
                return false;
            }

            bool found = false;
            foreach (string line in File.ReadAllLines(mShapePath))
            {
                string[] parts = line.Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 4 || parts[0] != "v")
                {
                    continue;
                }

                Point3f p = new Point3f(
                    float.Parse(parts[1], CultureInfo.InvariantCulture),
                    float.Parse(parts[2], CultureInfo.InvariantCulture),
                    float.Parse(parts[3], CultureInfo.InvariantCulture));
                if (!found)
                {
                    minPnt = p;
                    maxPnt = p;
                    found = true;
                }
                minPnt = new Point3f(System.Math.Min(minPnt.x, p.x), System.Math.Min(minPnt.y, p.y), System.Math.Min(minPnt.z, p.z));
                maxPnt = new Point3f(System.Math.Max(maxPnt.x, p.x), System.Math.Max(maxPnt.y, p.y), System.Math.Max(maxPnt.z, p.z));
            }

            return found;
        }

        private EnvMap mTexture;
        private string mShapePath;
        private bool mIsSurrounding;

        public Point3f minPnt;
        public Point3f maxPnt;
    }
}
