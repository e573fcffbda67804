/*
 * Abstract root of the managed object model: it holds the identifiers every object carries (layer,
 * map directory, object id, type, style index) plus a Semantic attribute list, and the KnownType
 * list lets DataContract serialization carry any listed subclass through a base-typed member.
 * Subclasses set objectType in their constructors, because the base starts it at NullObject and
 * exposes it read-only. GetUnmanagedObject asks the subclass for a native object through
 * GetUnmanagedObjectPtr and, when one comes back, stamps the managed identifiers onto it before
 * returning it.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using PriveRo.Syvotro.Core.Interop;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс BaseObjectNet — базовый класс для иерархии типов объектов в объектной модели данных .Net.
    /// </summary>
    [KnownType(typeof(PolyLineNet))]
    [KnownType(typeof(PointZAttrNet))]
    [KnownType(typeof(PointLASNet))]
    [KnownType(typeof(MultiPointZNet))]
    [KnownType(typeof(MultiPointZANet))]
    [KnownType(typeof(LineNet))]
    [KnownType(typeof(LineZNet))]
    [KnownType(typeof(PolyLineZNet))]
    [KnownType(typeof(PolyLineZANet))]
    [KnownType(typeof(RegionNet))]
    [KnownType(typeof(SemanticArrayNet))]
    [DataContract]
    [KnownType(typeof(MultiPointNet))]
    [KnownType(typeof(Object2DNet))]
    [KnownType(typeof(Object3DNet))]
    [KnownType(typeof(PointNet))]
    [KnownType(typeof(PointZNet))]
    [KnownType(typeof(PointZANet))]
    public abstract class BaseObjectNet
    {
        /// <summary>
        /// DataContract
        /// </summary>
        [DataMember]
        protected UInt32 layerId;

        /// <summary>
        /// DataContract
        /// </summary>
        [DataMember]
        protected UInt32 mapDirectoryId;

        /// <summary>
        /// DataContract
        /// </summary>
        [DataMember]
        protected UInt64 objectId;

        /// <summary>
        /// DataContract
        /// </summary>
        [DataMember]
        protected SystemNet.ObjectsNetEnum objectType;

        /// <summary>
        /// DataContract
        /// </summary>
        [DataMember]
        protected Int32 styleIndex;

        /// <summary>
        /// Атрибуты объекта — коллекция значений значимых атрибутов.
        /// DataContract
        /// </summary>
        [DataMember]
        public ArrayList Semantic;

        public UInt64 LayerId
        {
            get
            {
                return layerId;
            }
            set
            {
                // The setter takes UInt64 but the field is UInt32; in the default unchecked
                // context a value such as 4294967296 keeps only its low 32 bits and is stored as
                // 0.
                layerId = (UInt32)value;
            }
        }

        public UInt64 MapDirectoryId
        {
            get
            {
                return mapDirectoryId;
            }
            set
            {
                // Same narrowing as LayerId: only the low 32 bits of the value are stored.
                mapDirectoryId = (UInt32)value;
            }
        }

        public UInt64 ObjectId
        {
            get
            {
                return objectId;
            }
            set { objectId = value; }
        }

        /// <summary>
        /// Read-only; the value is whatever the most derived constructor wrote, for example LineNet
        /// replacing MultiPoint with Line.
        /// </summary>
        public SystemNet.ObjectsNetEnum ObjectType
        {
            get
            {
                return objectType;
            }
        }

        public Int32 StyleIndex
        {
            get
            {
                return styleIndex;
            }
        }

        /// <summary>
        /// Starts with type NullObject and a null Semantic list; derived constructors replace the
        /// type and may create the list.
        /// </summary>
        public BaseObjectNet(UInt32 layerId, UInt32 mapDirectoryId, UInt64 objectId, Int32 styleIndex)
        {
            this.layerId = layerId;
            this.mapDirectoryId = mapDirectoryId;
            this.objectId = objectId;
            objectType = SystemNet.ObjectsNetEnum.NullObject;
            this.styleIndex = styleIndex;
            Semantic = null;
        }

        /// <summary>
        /// Subclasses return a native object or null; null means no native counterpart, and
        /// GetUnmanagedObject then passes the null through untouched.
        /// </summary>
        protected abstract unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetUnmanagedObjectPtr();

        public unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetUnmanagedObject()
        {
            PriveRo.Syvotro.Core.GISCore.BaseObject* baseObject = GetUnmanagedObjectPtr();
            // Only a non-null native object gets the identifiers copied; the Int32 casts turn a
            // stored value above 2147483647 into a negative number on the native side.
            if (null != baseObject)
            {
                NativeModule.SetLayerId(baseObject, (Int32)layerId);
                NativeModule.SetMapDirectoryId(baseObject, (Int32)mapDirectoryId);
                NativeModule.SetObjectId(baseObject, objectId);
                NativeModule.SetStyleIndex(baseObject, styleIndex);
            }
            return baseObject;
        }
    }
}
