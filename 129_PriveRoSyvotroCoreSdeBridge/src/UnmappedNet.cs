/*
 * Object with attributes but no geometry: it reports type Unmapped and returns no native object,
 * so GetUnmanagedObject hands back null without touching NativeModule.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class UnmappedNet : BaseObjectNet
    {
        protected override unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetUnmanagedObjectPtr()
        {
            return null;
        }

        /// <summary>
        /// UnmappedNet — конструктор для представления объектов без геометрии
        /// </summary>
        public UnmappedNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex)
            : base(layerId, mapDirectoryId, objectId, styleIndex)
        {
            // Unlike the base default, Semantic starts as an empty list, so attributes can be
            // added at once.
            Semantic = new ArrayList();
            objectType = SystemNet.ObjectsNetEnum.Unmapped;
        }
    }
}
