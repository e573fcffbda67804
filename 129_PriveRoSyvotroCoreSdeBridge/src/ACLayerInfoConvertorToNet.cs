/*
 * Data-contract types that carry layer information in serializable form: the edit state of a
 * layer, objects with nested sub-objects and fields, map directories, field descriptions, and
 * LayerState bit flags. Only members marked DataMember take part in data-contract serialization.
 * Constructors set sentinel ids and empty lists, so a fresh instance serializes with lists present
 * rather than null.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using PriveRo.Syvotro.Core.GISCore;
using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;


namespace PriveRo.Syvotro.Core.SdeBridge
{
    public class ACInfoEnums
    {
        /// <summary>
        /// The values are powers of two and combine as flags; Visible together with Selectable is
        /// 5.
        /// </summary>
        public enum LayerState
        {
            Visible = 1,
            Editable = 2,
            Selectable = 4
        }
    }

    [DataContract]
    public class EditLayerInfo
    {
        [DataMember]
        public UInt32 LayerID;

        [DataMember]
        public bool IsCurrentlyEditable;
    }

    [DataContract]
    public class ACObjectInfoNet
    {
        public ACObjectInfoNet()
        {
            // The maximum values are the unset state that a new object starts in, until real ids
            // are assigned.
            ObjectId = UInt64.MaxValue;
            SubObjectId = UInt32.MaxValue;
            Fields = new List<ACFieldDescriptionNet>();
            Objects = new List<ACObjectInfoNet>();
        }

        [DataMember]
        public UInt64 ObjectId;

        [DataMember]
        public UInt32 SubObjectId;

        [DataMember]
        public List<ACFieldDescriptionNet> Fields;

        [DataMember]
        public List<ACObjectInfoNet> Objects;

        /// <summary>
        /// Only suppresses finalization of this instance; the Fields and Objects lists are left as
        /// they are.
        /// </summary>
        public void ReleaseResources()
        {
            GC.SuppressFinalize(this);
        }
    }

    [DataContract]
    public class ACMapDirectoryInfoNet
    {
        public ACMapDirectoryInfoNet()
        {
            // primaryID is not set here and starts at 0, and MapDirectoryName starts null.
            MapDirectoryId = -1;
            MapDirectoryType = ObjectsNetEnum.NullObject;
            Fields = new List<ACFieldDescriptionNet>();
            Objects = new List<ACObjectInfoNet>();
        }

        [DataMember]
        public int MapDirectoryId;

        [DataMember]
        public int primaryID;

        [DataMember]
        public ObjectsNetEnum MapDirectoryType;

        [DataMember]
        public string MapDirectoryName;

        [DataMember]
        public List<ACFieldDescriptionNet> Fields;

        [DataMember]
        public List<ACObjectInfoNet> Objects;

        public void ReleaseResources()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// A field of an object or map directory in the layer information.
    /// </summary>
    [DataContract]
    public class ACFieldDescriptionNet
    {
    }

    /// <summary>
    /// One layer of the layer information list.
    /// </summary>
    [DataContract]
    public class ACLayerInfoNet
    {
    }

    [DataContract]
    public class ACLayerInfoNetList
    {
        [DataMember]
        public List<ACLayerInfoNet> layers;
    }

    public class ACLayerInfoConvertorToNet
    {
        #region Methods
        #endregion
    }

    [DataContract]
    public class FieldDescriptionInfo
    {
        /// <summary>
        /// Stores the arguments as given; NoData is typed object, so it can hold a no-data value of
        /// any field type.
        /// </summary>
        public FieldDescriptionInfo(int index, string name, SystemNet.TypesEnum type, object noData)
        {
            this.Index = index;
            this.Name = name;
            this.Type = type;
            this.NoData = noData;
        }

        public FieldDescriptionInfo()
        {
            // The parameterless form gives index -1 and TUnknown, with an empty name and a null
            // NoData.
            Index = -1;
            Name = string.Empty;
            Type = SystemNet.TypesEnum.TUnknown;
            NoData = null;
        }

        [DataMember]
        public int Index;

        [DataMember]
        public string Name;

        [DataMember]
        public SystemNet.TypesEnum Type;

        [DataMember]
        public object NoData;

        public void ReleaseResources()
        {
            GC.SuppressFinalize(this);
        }
    }
}
