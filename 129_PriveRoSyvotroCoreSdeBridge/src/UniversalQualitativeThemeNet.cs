/*
 * Wraps a qualitative theme that also owns a native map of unique values, which it must free.
 * Dispose, ReleaseResources and ReleaseThemeInflectionsAndStyles all free that map through
 * ST_DelMapItems and null the pointer, so these paths free the map at most once. Only the
 * disposing path and a direct call to the override also release the base inflections and styles.
 * TranslateToNet adds the other-values style to the base translation.
 */
using System;
using System.Xml.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class UniversalQualitativeThemeNet : ThemeNet, IDisposable
    {
        private bool disposed = false;

        [DataMember]
        public byte OtherValuesDepictionMethod;
        [DataMember]
        public SystemNet.TypesEnum DataType;
        [DataMember]
        public SemanticManager semanticManager;
        [DataMember]
        public BaseStyleNet OtherValuesStyleNet;
        [DataMember]
        public SystemNet.TableType ThemeTableType;

        /// <summary>
        /// Native style pointer that TranslateToNet turns into OtherValuesStyleNet when it is
        /// non-zero.
        /// </summary>
        public IntPtr OtherValuesStyle;
        public unsafe CppStd.UniqueValuesMap* uniqueValues;

        public class ThemeSettingLoadingException : Exception
        {
            public ThemeSettingLoadingException(string message, Exception innerException)
                : base(message, innerException) { }
            public ThemeSettingLoadingException(string message)
                : base(message) { }
            public ThemeSettingLoadingException() { }
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing true, the base inflections and styles are also released through the
        /// override; with false, only the native map is freed. Once disposed is set, later calls do
        /// nothing.
        /// </summary>
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.ReleaseThemeInflectionsAndStyles();
                }

                if (uniqueValues != null)
                {
                    TypeDataSource.ModuleDataModel.ST_DelMapItems(uniqueValues);
                    this.uniqueValues = (CppStd.UniqueValuesMap*)null;
                }
            }
            this.disposed = true;
        }

        public override unsafe void ReleaseThemeInflectionsAndStyles()
        {
            base.ReleaseThemeInflectionsAndStyles();
            if (uniqueValues != null)
            {
                TypeDataSource.ModuleDataModel.ST_DelMapItems(uniqueValues);
                this.uniqueValues = (CppStd.UniqueValuesMap*)null;
            }
            // The override sets disposed as well, so a later Dispose skips its body.
            this.disposed = true;
        }
        #region TranslateToNet
        public override void TranslateToNet()
        {
            base.TranslateToNet();
            if (IntPtr.Zero != this.OtherValuesStyle)
            {
                this.OtherValuesStyleNet = BaseStyleNet.GetBaseStyleNet(this.OtherValuesStyle);
            }
        }
        #endregion TranslateToNet

        /// <summary>
        /// Suppresses finalization first, then frees only the native map.
        /// </summary>
        public void ReleaseResources()
        {
            GC.SuppressFinalize(this);
            Dispose(false);
        }
    }
}
