/*
 * Keeps a running minimum and maximum over the UVs passed to Add; IsWithinUnit tests that box
 * against the 0..1 square, and ExtentLength gives its width and height.
 */
using Autodesk.Catalyst.Components.Core.Math;
using System;

namespace Autodesk.Catalyst.PlugIns.Translators.OBJ
{
    public class TextureBounds
    {
        public void Add(Vector2f vecData)
        {
            mVecMin.x = Math.Min(mVecMin.x, vecData.x);
            mVecMin.y = Math.Min(mVecMin.y, vecData.y);

            mVecMax.x = Math.Max(mVecMax.x, vecData.x);
            mVecMax.y = Math.Max(mVecMax.y, vecData.y);
        }

        public Vector2f ExtentLength
        {
            get
            {
                return new Vector2f(Math.Abs(mVecMax.x - mVecMin.x), Math.Abs(mVecMax.y - mVecMin.y));
            }
        }

        public bool IsWithinUnit()
        {
            return (mVecMin.x >= 0.0f && mVecMin.y >= 0.0f && mVecMax.x <= 1.0f && mVecMax.y <= 1.0f);
        }

        /// <summary>
        /// Both corners start at (0,0), so the box always contains the origin; UVs all within 2..3
        /// still give a minimum of 0.
        /// </summary>
        private Vector2f mVecMin = new Vector2f(0, 0);
        private Vector2f mVecMax = new Vector2f(0, 0);
    }
}
