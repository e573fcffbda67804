/*
 * Wraps a native profile builder made for one sketch and plane, and owns the raw pointer to it.
 * The constructor stores the sketch, fills a shared static color list once, and builds the native
 * object from the plane's point and normal. UpdateProfileBodies passes the call to native code
 * while that pointer is set. Dispose and the finalizer both destruct and free the native object,
 * then null the pointer. A static helper deletes the native bodies behind a list of bodies and
 * then empties the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Materials = Autodesk.Catalyst.Components.Framework.Objects.DocumentMaterials;

namespace Autodesk.Catalyst.Freeway.Components.FISketchUtil
{
    public class FIProfileBuilder : IDisposable
    {
        /// <summary>
        /// Static, so every builder shares one list; InitColorWheel fills it only the first time
        /// any builder is constructed.
        /// </summary>
        private static readonly List<Color> s_colorWheel = new List<Color>();
        private static bool s_bColorWheelInitialized;

        private Sketch m_gcSketch;
        /// <summary>
        /// Set by the constructor and reset to null on release; UpdateProfileBodies checks it
        /// before use.
        /// </summary>
        private unsafe ProfileBuilder* m_pProfileBuilder;

        ~FIProfileBuilder()
        {
            Dispose(false);
        }

        /// <summary>
        /// Destructs, then frees the native builder. Nulling the field afterwards makes a repeated
        /// call do nothing, so a second Dispose does not free the memory twice.
        /// </summary>
        private unsafe void ReleaseProfileBuilder()
        {
            ProfileBuilder* builder = m_pProfileBuilder;
            if (builder != null)
            {
                NativeInterop.DestructProfileBuilder(builder);
                NativeInterop.Delete(builder);
            }
            m_pProfileBuilder = null;
        }

        private unsafe void FinalizeProfileBuilder()
        {
            ProfileBuilder* builder = m_pProfileBuilder;
            if (builder != null)
            {
                NativeInterop.DestructProfileBuilder(builder);
                NativeInterop.Delete(builder);
            }
            m_pProfileBuilder = null;
        }

        /// <summary>
        /// Does nothing for a null or empty list. A body without Freeway provider information, or
        /// whose tag yields no native body, is skipped, but the whole list is still cleared.
        /// </summary>
        public static unsafe void DeleteBodies(List<Body> gcBodies)
        {
            if (null != gcBodies && gcBodies.Count > 0)
            {
                foreach (Body body in gcBodies)
                {
                    FreewayProviderInformationForBody info =
                        ((Body)(FreewayBody)(object)body).ProviderInformation as FreewayProviderInformationForBody;
                    if (null != info)
                    {
                        BODY* pBody = (BODY*)FITagUtil.FIGetBodyFromTag(info.mBodyID);
                        if (pBody != null)
                        {
                            NativeInterop.DeleteEntity(pBody);
                        }
                    }
                }
                gcBodies.Clear();
            }
        }

        private void InitColorWheel()
        {
            if (!s_bColorWheelInitialized)
            {
                s_colorWheel.Add(Color.Indigo);
                s_colorWheel.Add(Color.Goldenrod);
                s_colorWheel.Add(Color.Brown);
                s_colorWheel.Add(Color.Salmon);
                s_colorWheel.Add(Color.Orange);
                s_colorWheel.Add(Color.BlueViolet);
                s_colorWheel.Add(Color.ForestGreen);
                s_colorWheel.Add(Color.Peru);
                s_colorWheel.Add(Color.DarkOliveGreen);
                s_colorWheel.Add(Color.Orchid);
            }
            // The flag is set after the first fill, so later constructions skip the adds and the
            // list keeps its ten colors.
            s_bColorWheelInitialized = true;
        }

        private Color GetColor()
        {
            return Color.Orange;
        }

        /// <summary>
        /// Gives a translucent look: diffuse and ambient both take the given color, opacity is 0.3,
        /// emissive is black, specular is white and glossiness is 20. Returns null when there is no
        /// materials collection.
        /// </summary>
        private Material GetMaterial(Materials materials, Color color)
        {
            if (null != materials)
            {
                Material material = new Material(materials);
                material.DiffuseColor = color;
                material.AmbientColor = color;
                material.Opacity = 0.3;
                material.EmissiveColor = Color.Black;
                material.Glossiness = 20d;
                material.SpecularColor = Color.White;
                return material;
            }
            return null;
        }

        /// <summary>
        /// True when called from Dispose and false from the finalizer; both paths free the native
        /// builder the same way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProfileBuilder();
            }
            else
            {
                FinalizeProfileBuilder();
            }
        }

        /// <summary>A builder of the profiles the sketch's curves close in the plane (native builder).</summary>
        public unsafe FIProfileBuilder(Sketch gcSketch, Autodesk.Catalyst.Components.Core.Math.Plane plane)
        {
            m_gcSketch = gcSketch;
            InitColorWheel();
            // The native call takes six doubles, in this order: the point on the plane as x, y, z,
            // then the normal as x, y, z.
            m_pProfileBuilder = NativeInterop.ConstructProfileBuilder(plane.pointOnPlane.x, plane.pointOnPlane.y, plane.pointOnPlane.z,
                                                                      plane.normal.x, plane.normal.y, plane.normal.z);
        }

        /// <summary>Rebuilds the sketch's profile bodies (native).</summary>
        public unsafe void UpdateProfileBodies(ref FreewayStatus status)
        {
            // After disposal the pointer is null, so the call does nothing.
            if (m_pProfileBuilder != null)
            {
                NativeInterop.UpdateProfileBodies(m_pProfileBuilder);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The native builder is already freed, so the finalizer has no work left.
            GC.SuppressFinalize(this);
        }
    }
}
