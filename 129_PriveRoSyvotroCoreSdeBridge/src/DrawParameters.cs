/*
 * Carries the settings of one draw request across the serialization boundary: view extent and cell
 * size, coordinate system and projection, 3D, cursor, fence and section geometry, bitmap sizes,
 * labelling, selection, masking and vertex limits. Two native pointers sit alongside but are not
 * data members, so they never cross the wire. The object owns the cloned theme vector in
 * MapThemesClones and frees it through NativeModule on the first call to Dispose or
 * FinalizeResources.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PriveRo.Syvotro.Common;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class DrawParameters : IDisposable
    {
        [DataMember]
        public Box3DNet Extent;

        [DataMember]
        public Double CellSize;

        [DataMember]
        public SystemNet.Normal Normal;

        [DataMember]
        public Double NormalValue;

        [DataMember]
        public CoorSys ViewCoorSys;

        [DataMember]
        public Projection ViewProjection;

        [DataMember]
        public bool For3D;

        [DataMember]
        public String Theme;
        [DataMember]
        public bool MultiGridAsGrid3D;

        [DataMember]
        public bool For3DCursor;

        [DataMember]
        public bool ForFence;

        [DataMember]
        public Int32 BitmapWidth;

        [DataMember]
        public Int32 BitmapHeight;

        [DataMember]
        public Int32 TextureDepth;

        [DataMember]
        public float XCursorPosition;

        [DataMember]
        public float YCursorPosition;

        [DataMember]
        public float ZCursorPosition;

        [DataMember]
        public Boolean[] LegendList;

        /// <summary>
        /// The wire names are xO, yO, zO (and xN, yN, zN below), not the field names, so renaming
        /// these fields leaves the contract intact while changing the Name strings does not.
        /// </summary>
        [DataMember(Name = "xO")]
        public float OriginX;

        [DataMember(Name = "yO")]
        public float OriginY;

        [DataMember(Name = "zO")]
        public float OriginZ;

        [DataMember(Name = "xN")]
        public float NormalX;

        [DataMember(Name = "yN")]
        public float NormalY;

        [DataMember(Name = "zN")]
        public float NormalZ;

        [DataMember]
        public float XAxisX;

        [DataMember]
        public float YAxisX;

        [DataMember]
        public float ZAxisX;

        [DataMember]
        public Double ScaleMetric;

        [DataMember]
        public LabelingParameters LabelingParameters;

        [DataMember]
        public Boolean DrawLabels;

        [DataMember]
        public BaseStyleNet ViewStyle;
        [DataMember]
        public List<ATIDNet> SelectedObjects;

        [DataMember]
        public System.Drawing.Color NoDataColor;

        [DataMember]
        public ulong MaxCountVertices;

        [DataMember]
        public bool ThrowLargeDataException;

        [DataMember]
        public SystemNet.MaskingType Masking;

        [DataMember]
        public Guid MaskingTagID;

        /// <summary>
        /// Not a data member: the native theme clones stay in this process and are released by
        /// Dispose.
        /// </summary>
        public unsafe CppStd.ThemePointerVector* MapThemesClones;

        /// <summary>
        /// Also not serialized, and Dispose does not release it.
        /// </summary>
        public unsafe PriveRo.Syvotro.Core.Sde.BoreholeLayer* CompositeBoreholeLayer;

        private Boolean isDisposed = false;

        public unsafe DrawParameters()
        {
            Extent = null;
            CellSize = 0;
            Normal = SystemNet.Normal.Normal_Non;
            NormalValue = 0;
            ViewCoorSys = null;
            ViewProjection = null;
            For3D = false;
            Theme = string.Empty;
            MultiGridAsGrid3D = false;
            For3DCursor = false;
            ForFence = false;
            BitmapWidth = 0;
            BitmapHeight = 0;
            TextureDepth = 0;
            XCursorPosition = 0;
            YCursorPosition = 0;
            ZCursorPosition = 0;
            LegendList = null;
            OriginX = 0;
            OriginY = 0;
            OriginZ = 0;
            NormalX = 0;
            NormalY = 0;
            NormalZ = 0;
            XAxisX = 0;
            YAxisX = 0;
            ZAxisX = 0;
            ScaleMetric = 0;
            LabelingParameters = null;
            DrawLabels = false;
            ViewStyle = null;
            SelectedObjects = null;
            // Alpha 0, so no-data cells come out as fully transparent white.
            NoDataColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            MaxCountVertices = 0;
            // Defaults to throwing on large data; DataContractSerializer does not run this
            // constructor, so a deserialized instance gets false here and null for Theme unless
            // the payload carries them.
            ThrowLargeDataException = true;
            Masking = SystemNet.MaskingType.MT_Non;
            MaskingTagID = System.Guid.Empty;
            MapThemesClones = null;
            CompositeBoreholeLayer = null;
            isDisposed = false;
        }

        public virtual void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// The disposing flag is not consulted: both the Dispose path and the FinalizeResources
        /// path release the theme clones, the isDisposed guard limits the release to one call, and
        /// nulling the pointer keeps a stale address out of later reads.
        /// </summary>
        protected virtual unsafe void Dispose(Boolean disposing)
        {
            if (!this.isDisposed)
            {
                PriveRo.Syvotro.Core.Interop.NativeModule.ReleaseThemeClones(MapThemesClones);
                MapThemesClones = null;
            }
            this.isDisposed = true;
        }

        public void FinalizeResources()
        {
            // Ends with the same one-time release as Dispose; calling both is harmless because of
            // the isDisposed guard.
            GC.SuppressFinalize(this);
            this.Dispose(false);
        }
    }

}
