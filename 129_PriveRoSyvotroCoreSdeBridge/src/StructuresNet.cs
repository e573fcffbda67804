using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;
using System.Data;
using System.Drawing;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    //=================================================================================================
    // .NET Wrappers
    //=================================================================================================

    //- Trying to use ATInitData structure instead of the next class...
    public class ATInitDataCpp
    {
        /// <summary>
        /// The constructor never sets fieldID, StringLength or IsArray, so they stay 0, 0 and
        /// false.
        /// </summary>
        public int fieldID;                  // holds the number of the field
        public System.Type ColumnType;       // Type of the column
        public String ColumnName;            //A string to display in the column header.
        public SystemNet.GroupEnum ColumnGroup;//Set this property to specifies the general type of the data contained in the column 
        public bool ColumnIsEnabledInQuery; // Set to true to make it possible to use the Column in a query.
        public bool ReadOnly;                // Set to true to make the column read-only; set to false to make the column readable or writable
        public int StringLength;
        public bool IsArray;
        public ATInitDataCpp(Type newColumnType, string newColumnName, PriveRo.Syvotro.Core.SdeBridge.SystemNet.GroupEnum newColumnGroup,
            [MarshalAs(UnmanagedType.U1)] bool columnIsEnabledInQuery, [MarshalAs(UnmanagedType.U1)] bool readOnly)
        {
            ColumnType = newColumnType;
            ColumnName = newColumnName;
            ColumnGroup = newColumnGroup;
            ColumnIsEnabledInQuery = columnIsEnabledInQuery;
            ReadOnly = readOnly;
        }
    }

    // This structure is completely duplicates INIT_DATA structure known from native code.
    // Managed wrapper is oriented to privide transparent cross-native/managed code data
    // exchange.
    //
    // Normally managed wraper replaces raw C-like buffer (allocated and filled using simple
    // malloc()/allocbuf copy) providing much richier API in farther versions of copy utilities.
    [DataContract, Serializable]
    public struct ATInitData
    {
        public enum ColumnGroupsEnum
        {
            // common groups of columns
            Unknown = 0,
            /// <summary>
            /// The groups are bit flags and may be combined with |. Spatial (0x2) sits below
            /// SpatialCoordinates (0x4) in value even though it is listed after it.
            /// </summary>
            ID = 0x00000001, //A flag in the Group property indicating that the column refers to an object ID
            SpatialCoordinates = 0x00000004,//A flag in the Group property indicating that the column contains spatial coordinates;
            Spatial = 0x00000002,//A flag in the Group property indicating that the column represents spatial data
            SpatialSemantic = 0x00000008, //A flag in the Group property indicating that the column represents spatial semantic data
            Semantic = 0x00000010,//A flag in the Group property indicating that the column contains semantic data
            Style = 0x00000020,//A flag in the Group property indicating that the column contains style data
            /// <summary>
            /// All sets the low eight bits, which covers more bits than the six named groups use.
            /// </summary>
            All = 0x000000ff
        }


        // Type column = null; initialized using - unless columnTypeName is used for XmlSerialized instantiations.

        Type columnType;

        // Used for XmlSerialized instantiations.
        // Converts columnType into string and back transparently.
        [DataMember]
        String columnTypeName;

        /// <summary>
        /// Only [DataMember] fields are serialized. columnType is not, so after deserialization
        /// only columnTypeName holds the type.
        /// </summary>
        [DataMember]
        public String ColumnName;                    //A string to display in the column header.
        [DataMember]
        public ColumnGroupsEnum ColumnGroup;         //Set this property to specifies the general type of the data contained in the column 
        [DataMember]
        public bool ColumnIsEnabledInQuery;          // Set to true to make it possible to use the Column in a query.
        [DataMember]
        public bool ReadOnly;                        // Set to true to make the column read-only; set to false to make the column readable or writable
        [DataMember]
        public int StringLength;
        [DataMember]
        public bool IsArray;
        [DataMember]
        public int ColumnID;

        // Intended for constructing objects of given structure from C-code
        public ATInitData(int columnID, Type columnType, string columnName, ColumnGroupsEnum columnGroup, 
            [MarshalAs(UnmanagedType.U1)] bool columnIsEnabledInQuery, [MarshalAs(UnmanagedType.U1)] bool readOnly, int StringLength, [MarshalAs(UnmanagedType.U1)] bool IsArray)
        {
          // The type name is kept in step with columnType so that it survives serialization. A
          // null type stores String.Empty.
          this.columnType = columnType;
          if (this.columnType != null)
              this.columnTypeName = this.columnType.AssemblyQualifiedName;
          else this.columnTypeName = String.Empty;
            
          this.ColumnID = columnID;
          this.ColumnName = columnName;
          this.ColumnGroup = columnGroup;
          this.ColumnIsEnabledInQuery = columnIsEnabledInQuery;
          this.ReadOnly = readOnly;
          this.StringLength = StringLength;
          this.IsArray = IsArray;
         
        }
        public ATInitData(int columnID, Type columnType, string columnName, ColumnGroupsEnum columnGroup,
            [MarshalAs(UnmanagedType.U1)] bool columnIsEnabledInQuery, [MarshalAs(UnmanagedType.U1)] bool readOnly)
        {
            this.columnType = columnType;
            if (this.columnType != null) 
                this.columnTypeName = this.columnType.AssemblyQualifiedName;
            else this.columnTypeName = String.Empty;

            this.ColumnID = columnID;
            this.ColumnName = columnName;
            this.ColumnGroup = columnGroup;
            this.ColumnIsEnabledInQuery = columnIsEnabledInQuery;
            this.ReadOnly = readOnly;
            // This shorter overload fixes StringLength at 0 and IsArray at false.
            this.StringLength = 0;
            this.IsArray = false;
        }
        public System.Type ColumnType
        {
            get
            {
                // The Type is resolved lazily from its assembly-qualified name after
                // deserialization. On a default(ATInitData) the name is null, and
                // Type.GetType(null) throws ArgumentNullException. Because this is a struct, the
                // cached value is written only to the copy the getter runs on, so an element read
                // from a List is resolved again on each access.
                if (columnType == null)
                    columnType = System.Type.GetType(columnTypeName);
                return columnType;
            }
            set
            {
                // A null value is ignored, so the previous type and name are kept.
                if (value != null)
                {
                    columnType = value;
                    columnTypeName = columnType.AssemblyQualifiedName;
                }
            }
        }
    }; //public struct ATInitData


    [DataContract, Serializable]
    public class ACLayerTableStructure
    {
        /// <summary>
        /// DataContract deserialization does not run the constructor, so these lists are whatever
        /// the stream contains.
        /// </summary>
        [DataMember]
        public List<ATInitData> InitData;           // init data obtained from Structure
        [DataMember]
        public String Name;                         //Name of the Table in repository; this name might differ from
        // alias specified for a map to be included into the table.
        // Also table can be created from several shapefiles transparently...

        [DataMember]
        public List<ACTSIDNet> ChildrenNet;
        [DataMember]
        public bool AddSemanticFields;		//Flag indicating whether add semantic fields into datatable or not.
        [DataMember]
        public bool QueryEnabled;			//Flag indicating whether this map table participates in query or not.
        [DataMember]
        public SystemNet.ObjectsNetEnum MapTableType;	//Map table type == Map type;

        /// <summary>
        /// Starts at 0 with SD_NON, meaning no sort direction is set.
        /// </summary>
        [DataMember]
        public int SortedColumnNumber;
        [DataMember]
        public SystemNet.SortDirection SortingDirection;

        // Should appear now, with SDE9115 design update.
        //  Pointer to unmanaged FDL instance.
        
        public IntPtr FieldDescriptionListUnmanaged;// this field contains the pointer to unmanaged field description list object

        public ACLayerTableStructure()
        {
            InitData = new List<ATInitData>();
            Name = String.Empty;
            ChildrenNet = new List<ACTSIDNet>();

            AddSemanticFields = false;			//Flag indicating whether add semantic fields into datatable or not.
            QueryEnabled = false;				//Flag indicating whether this map table participates in query or not.
            MapTableType = SystemNet.ObjectsNetEnum.Unmapped;	//Map table type == Map type;

            SortedColumnNumber = 0;
            SortingDirection = SystemNet.SortDirection.SD_NON;

            // This is not a [DataMember], so it is never serialized. After deserialization it is
            // IntPtr.Zero.
            FieldDescriptionListUnmanaged = IntPtr.Zero; // this field contains the pointer to unmanaged field description list object
        }
    };

    // storage parameter description

    [DataContract]
    public class StorageParameter
    {
        [DataMember]
        public string Name;
        /// <summary>
        /// DataContractSerializer can write a runtime type here only if that type is known to the
        /// serializer.
        /// </summary>
        [DataMember]
        public object Value;
        [DataMember]
        public Boolean Editable;

        public StorageParameter(String name, Object value, [MarshalAs(UnmanagedType.U1)] bool editable)
        {
            Name = name;
            Value = value;
            Editable = editable;
        }
    };

    //-----------------------------------------------------------------

    // We intentionally avoid using XmlSerialized due to presense 
    // of System.Type/TOriginalPathname into structure...
    [DataContract]
    public class StorageTypeDescription
    {
        public enum FieldTypeEnum
        {
            Coords = 0,
            Z = 1,
            Semantic = 2
        }

        /// <summary>
        /// Holds the numeric storage-type value as an Int32 rather than as one of the enums.
        /// </summary>
        [DataMember]
        public Int32 StorageType; //Describes storage type

        [DataMember]
        public FieldTypeEnum FieldType;

        [DataMember]
        public string Name;

        [DataMember]
        public Boolean Pack;

        // list of parmeters
        [DataMember]
        public List<StorageParameter> Params;

        public StorageTypeDescription(Int32 storageType, FieldTypeEnum fieldType, String name, [MarshalAs(UnmanagedType.U1)] bool pack)
        {
            StorageType = storageType;
            FieldType = fieldType;
            Name = name;
            Pack = pack;
            // Always starts as an empty list, so Params is never null after construction.
            Params = new List<StorageParameter>();
        }
    };

    // This class encapsulates all data needed  to be
    // transferred to a custom viewer.
    [DataContract]
    public class TableRowsData
    {
        /// <summary>
        /// Stays null until the caller assigns a table.
        /// </summary>
        [DataMember]
        public DataTable TableRows;

        // cell's content should carry the indexes
        // of items in this Bitmaps collection to be
        // painted into datalist cell...
        [DataMember]
        public List<Bitmap[]> Bitmaps;

        public TableRowsData()
        {
            TableRows = null;
            Bitmaps = new List<Bitmap[]>();
        }
    };

}
