/*
 * Base mesh geometry that stores vertex data as flat arrays: three floats per vertex for positions
 * and normals, two for texture coordinates, one Color per vertex, plus an optional index array and
 * a primitive count. Setters accept null, meaning the attribute is absent as reported by the Has
 * properties, but reject empty arrays, and every change calls InvalidateCache. The vertex
 * accessors first resolve an index through Indices when it is present, then read the flat arrays.
 * Save and Load handle the same fields in the same order after the base Geometry section.
 */
using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    public abstract class BaseMesh : Geometry, IBaseMesh
    {
        private int miPrimitiveCount;
        private float[] marrPositions;
        private Color[] marrColors;
        private float[] marrNormals;
        private float[] marrTexCoords;
        private int[] marrIndices;

        public BaseMesh(IStorageProvider provider) : base(provider) 
        {
        }

        public BaseMesh(IRegisteredTypeActivationContext context) : base(context) 
        {
        }

        /// <summary>
        /// Rebuilds the bounds on each call from the current positions and indices, using this
        /// object's storage provider.
        /// </summary>
        internal override void OnBounds()
        {
            this.mBounds = new Common.Bounds(_StorageProvider);
            this.mBounds.ComputeFromPointsAndIndices(marrPositions, marrIndices);
        }

        public override bool IsTransparent
        {
            // The mesh counts as transparent when any colour has alpha below 255. The scan stops
            // at the first such colour, and a mesh without colours is opaque.
            get {
                bool bRet = false;
                if (HasColors)
                {
                    Color[] color = Colors;
                    foreach (Color c in color)
                        if (c.A < 255)
                        {
                            bRet = true;
                            break;
                        }
                }
                return bRet;
            }
        }

        public int PrimitiveCount
        {
            get { return miPrimitiveCount; }
            set
            {
                // Zero or negative counts throw, so a count that has been set is at least 1;
                // before any set or load it is 0.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                miPrimitiveCount = value;
                InvalidateCache();
            }
        }

        public float[] Positions
        {
            get { return marrPositions; }
            set
            {
                // Null clears the attribute, while a zero-length array throws, so a stored array
                // is never empty; the same rule holds for every array property below.
                if ((null != value) && (0 == value.Length))
                {
                    throw new ArgumentException();
                }
                marrPositions = value;
                InvalidateCache();
            }
        }

        public Color[] Colors
        {
            get { return marrColors; }
            set
            {
                if ((null != value) && (0 == value.Length))
                {
                    throw new ArgumentException();
                }
                marrColors = value;
                InvalidateCache();
            }
        }

        public float[] Normals
        {
            get { return marrNormals; }
            set
            {
                if ((null != value) && (0 == value.Length))
                {
                    throw new ArgumentException();
                }
                marrNormals = value;
                InvalidateCache();
            }
        }

        public float[] TextureCoordinates
        {
            get { return marrTexCoords; }
            set
            {
                if ((null != value) && (0 == value.Length))
                {
                    throw new ArgumentException();
                }
                marrTexCoords = value;
                InvalidateCache();
            }
        }

        public int[] Indices
        {
            get { return marrIndices; }
            set
            {
                if ((null != value) && (0 == value.Length))
                {
                    throw new ArgumentException();
                }
                marrIndices = value;
                InvalidateCache();
            }
        }

        /// <summary>
        /// The base returns no buffer for any key; derived meshes can override this and the map and
        /// unmap pair below, which do nothing here.
        /// </summary>
        public virtual IVertexBufferData VertexBufferFor(object targetKey)
        {
            return null;
        }

        public virtual void MapVertexBuffer()
        {

        }

        public virtual void UnMapVertexBuffer()
        {

        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Geometry");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The order of these fields after the base section must match Load.
            context.CurrentStream.SaveInt32("Primitives", miPrimitiveCount);
            context.CurrentStream.SaveFloatArray("Positions", marrPositions);
            context.CurrentStream.SaveFloatArray("Normals", marrNormals);
            context.CurrentStream.SaveFloatArray("TextureCoordinates", marrTexCoords);
            context.CurrentStream.SaveColorArray("Colors", marrColors);
            context.CurrentStream.SaveInt32Array("Indices", marrIndices);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; for other versions every field keeps its current value.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Geometry");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadInt32("Primitives", out miPrimitiveCount);
                context.CurrentStream.LoadFloatArray("Positions", out marrPositions);
                context.CurrentStream.LoadFloatArray("Normals", out marrNormals);
                context.CurrentStream.LoadFloatArray("TextureCoordinates", out marrTexCoords);
                context.CurrentStream.LoadColorArray("Colors", out marrColors);
                context.CurrentStream.LoadInt32Array("Indices", out marrIndices);
            }
        }

        #region IMesh Members

        public bool HasPositions
        {
            get { return (null != marrPositions); }
        }

        public bool HasColors
        {
            get { return (null != marrColors); }
        }

        public bool HasNormals
        {
            get { return (null != marrNormals); }
        }

        public bool HasTextureCoordinates
        {
            get { return (null != marrTexCoords); }
        }

        public bool HasIndices
        {
            get { return (null != marrIndices); }
        }

        public int PositionCount
        {
            get
            {
                // Three floats per position, so 12 floats give 4 positions. Throws
                // NullReferenceException when Positions is null.
                return marrPositions.Length / 3;
            }
        }

        public Point3f GetVertex(int i)
        {
            // With indices, i counts index entries rather than vertices: if Indices is {2,0,1},
            // GetVertex(0) reads floats 6 to 8.
            if (marrIndices != null) i = marrIndices[i];
            return new Point3f(marrPositions[i * 3],marrPositions[i * 3 + 1],marrPositions[i * 3 + 2]);
        }

        public Vector3f GetVertexNormal(int i)
        {
            if (marrIndices != null) i = marrIndices[i];
            return new Vector3f(marrNormals[i * 3],marrNormals[i * 3 + 1],marrNormals[i * 3 + 2]);
        }

        public void GetVertex(int src, int dst, float[] arrPositions, Color[] arrColors, float[] arrNormals, float[] arrTexCoords)
        {
            int nSrc = src;
            // Copies vertex src, resolved through Indices when present, into slot dst of each
            // output array that is not null; null outputs are skipped.
            if (marrIndices != null) nSrc = marrIndices[src];
            if (arrPositions != null)
            {
                arrPositions[dst * 3] = marrPositions[nSrc * 3];
                arrPositions[dst * 3 + 1] = marrPositions[nSrc * 3 + 1];
                arrPositions[dst * 3 + 2] = marrPositions[nSrc * 3 + 2];
            }
            if (arrColors != null)
            {
                // Colours may be fewer than vertices: any vertex past the end takes the last
                // colour, so a one-colour array colours every vertex.
                if (nSrc >= marrColors.Length) arrColors[dst] = marrColors[marrColors.Length - 1];
                else arrColors[dst] = marrColors[nSrc];
            }
            if (arrNormals != null)
            {
                arrNormals[dst * 3] = marrNormals[nSrc * 3];
                arrNormals[dst * 3 + 1] = marrNormals[nSrc * 3 + 1];
                arrNormals[dst * 3 + 2] = marrNormals[nSrc * 3 + 2];
            }
            if (arrTexCoords != null)
            {
                // Texture coordinates use two floats per vertex, so slot dst starts at dst * 2.
                arrTexCoords[dst * 2] = marrTexCoords[nSrc * 2];
                arrTexCoords[dst * 2 + 1] = marrTexCoords[nSrc * 2 + 1];
            }
        }

        #endregion

        public int DecalTextureCoordinatesSetCount 
        { 
            // Always reports zero decal texture coordinate sets, and
            // GetDecalTextureCoordinateByIndex returns null for any index.
            get { return 0; } 
        }

        public float[] GetDecalTextureCoordinateByIndex(int index) 
        { 
            return null; 
        }
    }
}
