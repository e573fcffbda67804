/*
 * Defines data-transfer types passed between managed code and a native GIS core: label positions,
 * table and record ids, attribute units, fence sets, boxes, points, point arrays and regular
 * grids. Several copy their state from native pointers in unsafe constructors or Set methods. Most
 * carry DataContract attributes, with KnownType lists so that a member typed as a base class can
 * carry a derived instance through serialization. Table ids mark a missing level with -1, and
 * record ids fill their levels in order, with each setter clearing the deeper levels. Grid values
 * live row-major in flat arrays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// The KnownType entry lets a member declared as LabelPositionNet carry a LabelPosition3DNet
    /// through the DataContract serializer.
    /// </summary>
    [DataContract]
    [KnownType(typeof(LabelPosition3DNet))]
    public class LabelPositionNet
    {
        [DataMember]
        public float X;
        [DataMember]
        public float Y;        
        [DataMember]
        public float Alpha;
        [DataMember]
        public string LabelTxt;

        /// <summary>
        /// LabelTxt starts as an empty string rather than null, so reading its Length on a new
        /// label does not throw.
        /// </summary>
        public LabelPositionNet()
        {
            X = 0;
            Y = 0;
            Alpha = 0;
            LabelTxt = string.Empty;
        }
    }

    /// <summary>
    /// Adds a 64-bit object id to a serialized label; it is 0 until assigned.
    /// </summary>
    [DataContract]
    public class LabelPosition3DNet : LabelPositionNet
    {
        [DataMember]
        public long ObjectID;

        public LabelPosition3DNet()
            : base()
        {
            ObjectID = 0;
        }
    }

    /// <summary>
    /// Not marked for serialization, unlike the label types above. It holds double coordinates with
    /// a Z, a size and a visibility flag. Its ObjectID is an int, while LabelPosition3DNet uses a
    /// long, so moving an id from there to here narrows it.
    /// </summary>
    public class DrawLabelPositionNet
    {
        public double X;
        public double Y;
        public double Z;

        public float Alpha;

        public string LabelTxt;

        public bool Visible;

        public int Width;
        public int Height;
        public int ObjectID;

        /// <summary>
        /// A new instance starts hidden (Visible false), with zero size and the origin as its
        /// position.
        /// </summary>
        public DrawLabelPositionNet()
        {
            X = 0;
            Y = 0;
            Z = 0;

            Alpha = 0;

            LabelTxt = string.Empty;

            Visible = false;

            Width = 0;
            Height = 0;

            ObjectID = 0;
        }
    }


    /// <summary>
    /// A plain holder with no serialization attributes; the empty constructor sets nothing, so the
    /// numbers start at 0 and Caption at null.
    /// </summary>
    public class ACTableDesc
    {
        public int ID; // Технологический идентификатор таблицы.
        public string Caption; // Имя таблицы. Имеет ограничения.
        public int Type; // Тип таблицы (Ассоц., табл. карты).
        public int SemanticFieldsAmount; // Колличество семантических полей в таблице
        public int RecordsAmount; // Количество записей (не подобьектов) в таблице.
        public ACTableDesc()
        {
        }
    }
    /// <summary>
    /// Stores four table levels. -1 at a level means that level is not given. The private fields
    /// are DataMembers, so the DataContract serializer writes them even though only methods expose
    /// them.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ACTSIDNet
    {
        [DataMember]
        private int layer; // Индекс слоя карты (в цакой-то карте, её), -1 указывает на то что идешь запрашивать слои.
        [DataMember]
        private int mapDir; // Индекс (ID) таблицы подпослоя, если указан -1 запрашивают подепослои.
        [DataMember]
        private int objectTable; // Указывается если запрашиваешь объекты, или атрибуты.
        [DataMember]
        private int subObjectTable; // Указывается если запрашиваешь подобъекты или атрибуты подобъектов.

        /// <summary>
        /// Copies the levels as given; nothing checks that deeper levels are -1 when a shallower
        /// one is.
        /// </summary>
        public ACTSIDNet(int layer, int mapDir, int objectTable, int subObjectTable)
        {
            this.layer = layer;
            this.mapDir = mapDir;
            this.objectTable = objectTable;
            this.subObjectTable = subObjectTable;
        }
        /// <summary>
        /// Every level starts at -1, the unset marker that ACTSRecordNet.SetRecord reads.
        /// </summary>
        public ACTSIDNet()
        {
            layer = -1;
            mapDir = -1;
            objectTable = -1;
            subObjectTable = -1;
        }

        /// <summary>
        /// SetLayer and SetSublayer each change one level and leave the deeper levels as they were.
        /// </summary>
        public void SetLayer(int id)
        {
            layer = id;
        }
        public void SetSublayer(int id)
        {
            mapDir = id;
        }
        /// <summary>
        /// These two getters return the raw int, so an unset level reads as -1.
        /// </summary>
        public int GetLayerID() { return layer; }
        public int GetSublayer() { return mapDir; }
        /// <summary>
        /// These two getters cast to uint, so an unset -1 reads as uint.MaxValue (4294967295).
        /// SetRecord tests for exactly that value.
        /// </summary>
        public uint GetSubSublayer() { return (uint)objectTable; }
        public uint GetVerticesID() { return (uint)subObjectTable; }    

        /// <summary>
        /// Copies the four levels of a native table id.
        /// </summary>
        public unsafe void SetTSID(Syvotro.Core.GISCore.ATTSID* id)
        {
            layer = id->layer;
            mapDir = id->mapDir;
            objectTable = id->objectTable;
            subObjectTable = id->subObjectTable;
        }
    }

    [Serializable]
    [DataContract]
    public partial class ACTSIDNetEqualityComparer : System.Collections.Generic.IEqualityComparer<ACTSIDNet>
    {
        /// <summary>
        /// Both arguments are dereferenced, so neither may be null. Comparing the uint-cast levels
        /// gives the same result as comparing the ints, because the cast maps each int to a
        /// distinct uint.
        /// </summary>
        public virtual bool Equals(ACTSIDNet fisrt, ACTSIDNet second)
        {
            if ((fisrt.GetLayerID() == second.GetLayerID()) &&
                (fisrt.GetSublayer() == second.GetSublayer()) &&
                (fisrt.GetSubSublayer() == second.GetSubSublayer()) &&
                (fisrt.GetVerticesID() == second.GetVerticesID()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Built from the same four levels that Equals compares, so equal ids hash alike.
        /// </summary>
        public virtual int GetHashCode(ACTSIDNet id)
        {
            // Each level is shifted into its own byte: levels 1, 2, 3, 4 give 1 ^ 512 ^ 196608 ^
            // 67108864 = 67305985 (0x04030201). Values above 255, and -1 (which sets every bit),
            // spill into the neighbouring bytes. Different ids can then share a hash, and Equals
            // tells them apart.
            return id.GetLayerID() ^ (id.GetSublayer() << 8) ^ ((int)id.GetSubSublayer() << 16) ^ ((int)id.GetVerticesID() << 24);
        }
    }

    /// <summary>
    /// Points to one record along the chain layer, map, object, subobject, sub-subobject. -1 marks
    /// an unset level. The sort field and direction are separate from that chain.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ACTSRecordNet
    {
        [DataMember]
        private int layerR;
        [DataMember]
        private int mapR;
        [DataMember]
        private long objectR;
        [DataMember]
        private int subObjectR;
        [DataMember]
        private int subSubObjectR;
        [DataMember]
        public int SortField;
        [DataMember]
        public SystemNet.SortDirection SortDirection;

        /// <summary>
        /// Every level and the sort field start at -1, and there is no sort direction.
        /// </summary>
        public ACTSRecordNet()
        {
            layerR = -1;
            mapR = -1;
            objectR = -1;
            subObjectR = -1;
            subSubObjectR = -1;
            SortField = -1;
            SortDirection = SystemNet.SortDirection.SD_NON;
        }

        /// <summary>
        /// Stores the record at the first level the id leaves unset. For an id (2, 5, -1, -1), the
        /// layer and sublayer are set and GetSubSublayer returns uint.MaxValue, so objectR receives
        /// the record. A fully set id writes subSubObjectR. Unlike the Set*Record methods, this one
        /// neither checks the parent levels nor clears the deeper ones.
        /// </summary>
        public void SetRecord(ACTSIDNet id, ulong record)
        {
            if (id.GetLayerID() < 0)
            {
                    layerR = (int)record;
            }
            else
                if (id.GetSublayer() < 0)
                {
                        mapR = (int)record;
                }
                else
                    if (id.GetSubSublayer() == uint.MaxValue)
                    {
                            objectR = (long)record;
                    }
                    else
                        if (id.GetVerticesID() == uint.MaxValue)
                        {
                                subObjectR = (int)record;
                        }
                        else
                        {
                                subSubObjectR = (int)record;
                        }
        }
        /// <summary>
        /// Starts a new path: sets the layer and clears every deeper level. It accepts any value,
        /// including a negative one.
        /// </summary>
        public void SetLayerRecord(int record)
        {
            layerR = record;
            mapR = -1;
            objectR = -1;
            subObjectR = -1;
            subSubObjectR = -1;
        }
        /// <summary>
        /// Levels must be filled in order. If the layer is unset, the call is ignored: on a fresh
        /// record, SetMapRecord(3) leaves mapR at -1. Otherwise it sets the map and clears the
        /// levels below it.
        /// </summary>
        public void SetMapRecord(int record)
        {
            if (layerR < 0)
            {
                return;
            }
            mapR = record;
            objectR = -1;
            subObjectR = -1;
            subSubObjectR = -1;
        }
        /// <summary>
        /// Needs both the layer and the map. The ulong record is stored as a long, and the
        /// subobject levels are cleared.
        /// </summary>
        public void SetObjectRecord(ulong record)
        {
            if ((layerR < 0) || (mapR < 0))
            {
                return;
            }
            objectR = (long)record;
            subObjectR = -1;
            subSubObjectR = -1;
        }
        /// <summary>
        /// Needs the object level to differ from -1, as well as the layer and map. The uint record
        /// is stored as an int, and the sub-subobject is cleared.
        /// </summary>
        public void SetSubObjectRecord(uint record)
        {
            if ((layerR < 0) || (mapR < 0) || (objectR == -1))
            {
                return;
            }
            subObjectR = (int)record;
            subSubObjectR = -1;
        }
        /// <summary>
        /// The deepest level is accepted only when all four levels above it are set.
        /// </summary>
        public void SetSubSubObjectRecord(uint record)
        {
            if ((layerR < 0) || (mapR < 0) || (objectR == -1) || (subObjectR == -1))
            {
                return;
            }
            subSubObjectR = (int)record;
        }

        public int GetLayerRecord()
        {
            return layerR;
        }
        public int GetMapRecord()
        {
            return mapR;
        }
        /// <summary>
        /// An unset object level (-1) reads back as ulong.MaxValue. The two getters below likewise
        /// return uint.MaxValue for an unset level.
        /// </summary>
        public ulong GetObjectRecord()
        {
            return (ulong)objectR;
        }
        public uint GetSubObjectRecord()
        {
            return (uint)subObjectR;
        }
        public uint GetSubSubObjectRecord()
        {
            return (uint)subSubObjectR;
        }

        /// <summary>
        /// Copies the levels of a native record id; the sort settings are left as they are.
        /// </summary>
        public unsafe void SetTSRecord(Syvotro.Core.GISCore.ATTSRecord* record)
        {
            layerR = record->layerR;
            mapR = record->mapR;
            objectR = record->objectR;
            subObjectR = record->subObjectR;
            subSubObjectR = record->subSubObjectR;
        }
    }

    /// <summary>
    /// Holds a native pointer that GetObjectsWhereabouts hands out unchanged. SetLayer writes
    /// through that pointer, so it must point at a live native struct.
    /// </summary>
    public unsafe class ObjectsWhereaboutsNet
    {
        private Syvotro.Core.GISCore.ObjectsWhereabouts* ow;

        public unsafe Syvotro.Core.GISCore.ObjectsWhereabouts* GetObjectsWhereabouts()
        {
            return ow;
        }

        public unsafe void SetLayer(int layer)
        {
            ow->layer = layer;
        }
    }

    /// <summary>
    /// A named value with a code and a type; it is copied from a native unit and can be turned back
    /// into a new one.
    /// </summary>
    [DataContract]
    public class UnitAttributeNet
    {
        [DataMember]
        public long code;
        [DataMember]
        public string name;
        [DataMember]
        public double value;
        [DataMember]
        public long type;

        public UnitAttributeNet()
        {
        }

        /// <summary>
        /// A copy of a native unit; a null unit leaves every field at its default.
        /// </summary>
        public unsafe UnitAttributeNet(Syvotro.Core.SpatialAPI.UnitAttribute* unit)
        {
            // new string(char*) reads the native name up to its first null character.
            if (unit != null)
            {
                code = unit->code;
                name = new string(unit->name);
                value = unit->value;
                type = unit->type;
            }
        }

        /// <summary>
        /// A new native unit made from this one; the caller deletes it.
        /// </summary>
        public unsafe Syvotro.Core.SpatialAPI.UnitAttribute* GetUnitAttribute()
        {
            // fixed pins the managed string so its characters keep their address during the native
            // call. The pointer is valid only inside the block. A null name (as after the empty
            // constructor) gives a null pointer.
            fixed (char* text = name)
            {
                return Module1.NewUnitAttribute(code, text, value, type);
            }
        }

        /// <summary>
        /// Returns null for a unit built with the empty constructor.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// The size starts at 0, and the four check values start at -1 until they are set.
    /// </summary>
    public class LegendInfoNet
    {
        public int Width;
        public int Height;
        public int CheckX;
        public int CheckY;
        public int CheckHeight;
        public int CheckCount;

        public LegendInfoNet()
        {
            Width = 0;
            Height = 0;
            CheckX = -1;
            CheckY = -1;
            CheckHeight = -1;
            CheckCount = -1;
        }
    }

    /// <summary>
    /// ID and NativeArcID start at -1, and the scale range at 0 to 0.
    /// </summary>
    public class Graph3DJaggeInfo
    {
        public int ID;
        public double ScaleStart;
        public double ScaleEnd;
        public int NativeArcID;

        public Graph3DJaggeInfo()
        {
            ID = -1;
            ScaleStart = 0;
            ScaleEnd = 0;
            NativeArcID = -1;
        }
    }

    /// <summary>
    /// Describes a typed array: its element type, its item count, an optional rows-by-columns
    /// shape, and the item size used for strings.
    /// </summary>
    [DataContract]
    public class SemanticArrayHeaderNet
    {
        [DataMember]
        public SystemNet.TypesEnum Type;
        [DataMember]
        public uint NumberItems;
        [DataMember]
        public uint CountColumns;
        [DataMember]
        public uint CountRows;
        [DataMember]
        public ushort SizeOfItem;

        public enum TagArrayDefs : int
        {
            TagArray_TopStep = 0x00010000 + 0x10,
        }

        public SemanticArrayHeaderNet()
        {
            Type = SystemNet.TypesEnum.TUnknown;
            NumberItems = 0;
            CountColumns = 0;
            CountRows = 0;
            SizeOfItem = 0;
        }

        /// <summary>
        /// Multiplies the item count by the item size. For example, 10 string items with SizeOfItem
        /// 32 give 320. The product is a uint, so it wraps past uint.MaxValue unless the build
        /// checks arithmetic.
        /// </summary>
        public uint GetSize()
        {
            return NumberItems * GetSizeOfItem();
        }

        /// <summary>
        /// Only TString uses the stored SizeOfItem. Every other type takes its size from
        /// UtilityNet.SizeOfType, and the field is ignored.
        /// </summary>
        public uint GetSizeOfItem()
        {
            return (Type == SystemNet.TypesEnum.TString) ? SizeOfItem : UtilityNet.SizeOfType(Type);
        }

        /// <summary>
        /// The array is linear when either dimension is zero. 0 columns by 5 rows gives true, and 3
        /// by 4 gives false. A default header, with both dimensions zero, counts as linear.
        /// </summary>
        public bool IsLinearArray()
        {
            return ((CountColumns == 0) || (CountRows == 0));            
        }
    }

    /// <summary>
    /// One fence plane: a double-precision origin and a single-precision normal.
    /// </summary>
    [DataContract]
    public class FenceInfoNet
    {
        [DataMember]
        public double OriginX;
        [DataMember]
        public double OriginY;
        [DataMember]
        public double OriginZ;
        [DataMember]
        public float NormalX;
        [DataMember]
        public float NormalY;
        [DataMember]
        public float NormalZ;

        public FenceInfoNet(double xo, double yo, double zo,
            float xn, float yn, float zn)
        {
            OriginX = xo;
            OriginY = yo;
            OriginZ = zo;
            NormalX = xn;
            NormalY = yn;
            NormalZ = zn;
        }
        
    }

    [DataContract]
    public class FenceSetNet
    {
        [DataMember]
        public string FenceSetName;
        [DataMember]
        public bool IsPrimary;
        [DataMember]
        public List<FenceInfoNet> FencesArray;

        /// <summary>
        /// The fence list starts empty; fences are added to FencesArray afterwards.
        /// </summary>
        public FenceSetNet(string fenceSetName, bool isPrimary)
        {
            FenceSetName = fenceSetName;
            IsPrimary = isPrimary;
            FencesArray = new List<FenceInfoNet>();
        }

        /// <summary>
        /// A copy of a native fence set with each of its fences in order.
        /// </summary>
        public unsafe FenceSetNet(Syvotro.Core.GISCore.FenceSet* fenceSet)
        {
            // The name is read up to its first null character. The fence count is read again on
            // each loop pass, and fences are copied in index order.
            FenceSetName = new string(fenceSet->GetName());
            IsPrimary = fenceSet->IsPrimary();
            FencesArray = new List<FenceInfoNet>();
            for (int i = 0; i < fenceSet->GetFencesCount(); i++)
            {
                Syvotro.Core.GISCore.FenceInfo* fence = fenceSet->GetFence(i);
                FencesArray.Add(new FenceInfoNet(fence->OriginX, fence->OriginY, fence->OriginZ,
                    fence->NormalX, fence->NormalY, fence->NormalZ));
            }
        }                
    }

    [DataContract]
    public class FenceSetListNet
    {
        [DataMember]
        public List<FenceSetNet> FenceSetArray;

        /// <summary>
        /// Builds one FenceSetNet for each element of the native list, in index order. The pointer
        /// must not be null.
        /// </summary>
        public unsafe FenceSetListNet(CppStd.NativeFenceSetList* fenceSetListPtr)
        {
            FenceSetArray = new List<FenceSetNet>();
            for (int i = 0; i < fenceSetListPtr->size(); i++)
            {
                FenceSetArray.Add(new FenceSetNet(fenceSetListPtr->at(i)));
            }
        }

        /// <summary>
        /// An empty list, for use when no native list is at hand.
        /// </summary>
        public FenceSetListNet()
        {
            FenceSetArray = new List<FenceSetNet>();
        }

        /// <summary>
        /// Returns the index of the first set whose name matches exactly, with an ordinal,
        /// case-sensitive comparison. With duplicate names the lowest index wins. An empty name, or
        /// no match, gives -1. A null name throws at name.Length. Example: for sets "A" and "B",
        /// FindFenceSet("B") returns 1.
        /// </summary>
        public int FindFenceSet(string name)
        {
            int res = -1;
            if (name.Length > 0)
            {
                for (int i = 0; i < FenceSetArray.Count; i++)
                {
                    if (name.Equals(FenceSetArray[i].FenceSetName))
                    {
                        res = i;
                        break;
                    }
                }
            }
            return res;
        }
    }


    [DataContract]
    public class TagMapNet
    {
        [DataMember]
        public ushort Tag;
        [DataMember]
        public ushort Type;
        [DataMember]
        public uint Size;

        public TagMapNet()
        {
            Tag = 0;
            Type = 0;
            Size = 0;
        }
    }
    /// <summary>
    /// Identifies an item by layer, map, object and subobject, together with the table it belongs
    /// to.
    /// </summary>
    [DataContract]
    public class ATIDNet
    {
        [DataMember]
        public int LayerID;
        [DataMember]
        public int MapID;
        [DataMember]
        public ulong ObjectID;
        [DataMember]
        public uint SubObjectID;
        [DataMember]
        public SystemNet.TableType Table;

        /// <summary>
        /// Unset levels are -1 for the int fields and the maximum value for the unsigned ones.
        /// Table is not assigned here, so it keeps the zero value of its enum.
        /// </summary>
        public ATIDNet()
        {
            LayerID = -1;
            MapID = -1;
            ObjectID = UInt64.MaxValue;
            SubObjectID = UInt32.MaxValue;
        }

        /// <summary>
        /// A copy of a native id in the given table; a null id gives the unset values of the
        /// default constructor.
        /// </summary>
        public unsafe ATIDNet(Syvotro.Core.GISCore.ATID* id, SystemNet.TableType table)
            : this()
        {
            // Table is stored even when id is null. The native layer and map ids are cast to int.
            Table = table;
            if (id != null)
            {
                LayerID = (int)id->LayerID;
                MapID = (int)id->MapID;
                ObjectID = id->ObjectID;
                SubObjectID = id->SubObjectID;
            }
        }
    }

    /// <summary>
    /// Describes an attribute by name, type, maximum string length and default value. The length is
    /// 255 unless the string constructor supplies one.
    /// </summary>
    public class AttributeDescriptionInfo
    {
        public string Name;
        public SystemNet.TypesEnum Type;
        public ushort MaxStringLength;
        public object DefaultValue;
        /// <summary>
        /// Passing a length selects TString as the type.
        /// </summary>
        public AttributeDescriptionInfo(string name, ushort maxStringLength)
        {
            this.Name = name;
            this.Type = SystemNet.TypesEnum.TString;
            this.MaxStringLength = maxStringLength;
            this.DefaultValue = null;
        }
        public AttributeDescriptionInfo(string name, SystemNet.TypesEnum type)
        {
            this.Name = name;
            this.Type = type;
            this.MaxStringLength = 255;
            this.DefaultValue = null;
        }
        public AttributeDescriptionInfo()
        {
            this.Name = string.Empty;
            this.Type = SystemNet.TypesEnum.TUnknown;
            this.MaxStringLength = 255;
            this.DefaultValue = null;
        }        
    }

    /// <summary>
    /// A named List of attribute descriptions with no members of its own.
    /// </summary>
    public class AttributeDescriptionInfoList : System.Collections.Generic.List<AttributeDescriptionInfo>
    {
    }

    /// <summary>
    /// Adds a double height to the planar locator; the constructors that omit z set it to 0.
    /// </summary>
    [DataContract]
    public class LocatorZNet : LocatorNet
    {
        [DataMember]
        public double z;

        public LocatorZNet(double x, double y, double z)
            : base(x, y)
        {
            this.z = z;
        }

        public LocatorZNet(double x, double y)
            : base(x, y)
        {
            this.z = 0;
        }

        /// <summary>
        /// Runs the base parameterless constructor, which zeroes x and y.
        /// </summary>
        public LocatorZNet()
        {
            this.z = 0;
        }
    }

    /// <summary>
    /// Keeps double x and y but stores the height and the attribute as floats. The two-argument
    /// constructor leaves Attribute at its default of 0.
    /// </summary>
    [DataContract]
    public class LocatorZANet : LocatorNet
    {
        [DataMember]
        public float z;
        [DataMember]
        public float Attribute;

        public LocatorZANet(double x, double y, float z, float a)
            : base(x, y)
        {
            this.z = z;
            this.Attribute = a;
        }

        public LocatorZANet(double x, double y)
            : base(x, y)
        {
            this.z = 0;
        }

        public LocatorZANet()
        {
            this.z = 0;
        }
    }

    /// <summary>
    /// Wraps a native locator array without copying it. Get and Count treat a null array as empty.
    /// </summary>
    public class LocatorZArrayNet
    {
        private bool m_initArray;
        private unsafe Syvotro.Core.GISCore.LocatorZArray* m_locators;

        public unsafe LocatorZArrayNet(Syvotro.Core.GISCore.LocatorZArray *arr, bool flagInit)
        {
            m_initArray = flagInit;
            m_locators = arr;            
        }

        public unsafe LocatorZArrayNet()
        {
            m_initArray = false;
            m_locators = null;
        }

        /// <summary>
        /// Returns false when no array is held or the native Get fails. Otherwise the native Get
        /// writes the coordinates through the caller's pointers.
        /// </summary>
        public unsafe bool Get(int index, double *x, double *y, double *z)
        {
            if (m_locators != null && m_locators->Get(index, x, y, z))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the raw native pointer, which is null after the parameterless constructor.
        /// </summary>
        public unsafe Syvotro.Core.GISCore.LocatorZArray* Locators()
        {
            return m_locators;
        }

        public unsafe int Count()
        {
            if (m_locators != null)
                return m_locators->Count();
            else
                return 0;
        }

        /// <summary>
        /// Frees nothing; it only asks the runtime to skip finalization of this object.
        /// </summary>
        public void Release()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The KnownType entry lets a Box2DNet member carry a Box3DNet through DataContract
    /// serialization.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Box3DNet))]
    public class Box2DNet
    {
        [DataMember]
        public double left;
        [DataMember]
        public double top;
        [DataMember]
        public double right;
        [DataMember]
        public double bottom;

        /// <summary>
        /// The parameters come in the order left, bottom, right, top, which is not the field order.
        /// Box2DNet(0, 10, 100, 50) gives bottom 10 and top 50.
        /// </summary>
        public Box2DNet(double left, double bottom, double right, double top)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public Box2DNet()
        {
            left = 0;
            top = 0;
            right = 0;
            bottom = 0;
        }
    }

    [Serializable]
    [DataContract]
    public class Box3DNet : Box2DNet
    {
        [DataMember]
        public double zMin;
        [DataMember]
        public double zMax;

        /// <summary>
        /// Takes the same left, bottom, right, top order as the base, followed by the z range; the
        /// four-argument form sets the z range to 0.
        /// </summary>
        public Box3DNet(double left, double bottom, double right, double top, double zMin, double zMax)
            : base(left, bottom, right, top)
        {
            this.zMin = zMin;
            this.zMax = zMax;
        }

        public Box3DNet(double left, double bottom, double right, double top)
            : base(left, bottom, right, top)
        {
            this.zMin = 0;
            this.zMax = 0;
        }

        public Box3DNet()            
        {
            this.zMin = 0;
            this.zMax = 0;
        }
    }

    /// <summary>
    /// Single-precision point. It has no parameterless constructor; the DataContract serializer
    /// creates objects without calling constructors, so it can still read one.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PointS3DNet))]
    [KnownType(typeof(Point3DANet))]
    [KnownType(typeof(PointS2DNet))]
    [KnownType(typeof(Point3DNet))]
    public class Point2DNet
    {
        [DataMember]
        public float x;
        [DataMember]
        public float y;

        public Point2DNet(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// StyleIndex is -1 when the constructor is not given one.
    /// </summary>
    [DataContract]
    public class PointS2DNet : Point2DNet
    {
        [DataMember]
        public short StyleIndex;

        public PointS2DNet(float x, float y, short styleIndex)
            : base(x, y)
        {
            this.StyleIndex = styleIndex;
        }

        public PointS2DNet(float x, float y)
            : base(x, y)
        {
            this.StyleIndex = -1;
        }
    }

    /// <summary>
    /// Adds a float attribute; only the full four-value constructor exists.
    /// </summary>
    [DataContract]
    public class Point3DANet : Point3DNet
    {
        [DataMember]
        public float attribute;

        public Point3DANet(float x, float y, float z, float a)
            : base(x, y, z)
        {
            this.attribute = a;
        }
    }
    /// <summary>
    /// Adds a style index to a 3D point; it is -1 when none is passed.
    /// </summary>
    [DataContract]
    public class PointS3DNet : Point3DNet
    {
        [DataMember]
        public short StyleIndex;

        public PointS3DNet(float x, float y, float z, short styleIndex)
            : base(x, y, z)
        {
            this.StyleIndex = styleIndex;
        }

        public PointS3DNet(float x, float y, float z)
            : base(x, y, z)
        {
            this.StyleIndex = -1;
        }
    }

    /// <summary>
    /// The abstract root of the drawable objects. The KnownType list lets a member typed as
    /// BaseObjectForDraw carry each listed subclass through the DataContract serializer. A subclass
    /// missing from the list makes the serializer throw when it meets one there.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PointArrayNet))]
    [KnownType(typeof(PointArray3SINet))]
    [KnownType(typeof(PointArrayS3SDNet))]
    [KnownType(typeof(BaseRegularNet))]
    [KnownType(typeof(ByteRegularNet))]
    [KnownType(typeof(Int32RegularNet))]
    [KnownType(typeof(Grid3DRegularNet))]
    [KnownType(typeof(FenceNet))]
    [KnownType(typeof(PolyFenceNet))]
    [KnownType(typeof(ArcArraySNet))]
    [KnownType(typeof(PointArraySNet))]
    [KnownType(typeof(FacetArraySNet))]
    [KnownType(typeof(PointArraySINet))]
    [KnownType(typeof(PointArrayS1SDNet))]
    [KnownType(typeof(PointArrayS2SDNet))]
    [KnownType(typeof(FloatRegularNet))]
    public abstract class BaseObjectForDraw
    {
        public BaseObjectForDraw()
        {
        }
    }

    /// <summary>
    /// A point array with one style; StyleIndex is -1 when none is given.
    /// </summary>
    [DataContract]
    public class PointArraySNet : PointArrayNet
    {
        [DataMember]
        public short StyleIndex;

        public PointArraySNet(short styleIndex)
            : base()
        {
            StyleIndex = styleIndex;
        }
        public PointArraySNet()
            : base()
        {
            StyleIndex = -1;
        }
    }

    [DataContract]
    public class PointArrayS1SDNet : PointArraySNet
    {
        [DataMember]
        public double Semantic;

        /// <summary>
        /// The int style index is cast to short. Out of range it wraps unless the build checks
        /// arithmetic: 40000 becomes -25536.
        /// </summary>
        public PointArrayS1SDNet(int styleIndex, double semantic)
            : base((short)styleIndex)
        {
            Semantic = semantic;
        }
        public PointArrayS1SDNet()
            : base()
        {
            Semantic = 0;
        }
    }

    [DataContract]
    public class PointArrayS2SDNet : PointArraySNet
    {
        [DataMember]
        public double Height;
        [DataMember]
        public double Width;

        public PointArrayS2SDNet(int styleIndex, double height, double width)
            : base((short)styleIndex)
        {
            Height = height;
            Width = width;
        }
        /// <summary>
        /// Height and Width default to 1, not 0.
        /// </summary>
        public PointArrayS2SDNet()
            : base()
        {
            Height = 1;
            Width = 1;
        }
    }

    /// <summary>
    /// Adds a semantic value on top of the height and width of PointArrayS2SDNet.
    /// </summary>
    [DataContract]
    public class PointArrayS3SDNet : PointArrayS2SDNet
    {
        [DataMember]
        public double Semantic;

        public PointArrayS3SDNet(int styleIndex, double height, double width, double semantic)
            : base(styleIndex, height, width)
        {
            Semantic = semantic;
        }
        public PointArrayS3SDNet()
            : base()
        {
            Semantic = 0;
        }
    }

    [DataContract]
    public class PointArraySINet : PointArraySNet
    {
        [DataMember]
        public long Index;

        /// <summary>
        /// The int index is widened into the long Index; the default constructor sets it to -1.
        /// </summary>
        public PointArraySINet(short styleIndex, int index)
            : base(styleIndex)
        {
            Index = index;
        }
        public PointArraySINet()
            : base()
        {
            Index = -1;
        }
    }

    /// <summary>
    /// Adds parent, first and last style indices, each -1 by default.
    /// </summary>
    [DataContract]
    public class PointArray3SINet : PointArraySINet
    {
        [DataMember]
        public short ParentStyleIndex;
        [DataMember]
        public short FirstStyleIndex;
        [DataMember]
        public short LastStyleIndex;

        public PointArray3SINet(short styleIndex, short parentStyleIndex, short firstStyleIndex, short lastStyleIndex, int index)
            : base(styleIndex, index)
        {
            ParentStyleIndex = parentStyleIndex;
            FirstStyleIndex = firstStyleIndex;
            LastStyleIndex = lastStyleIndex;
        }

        public PointArray3SINet()
            : base()
        {
            ParentStyleIndex = -1;
            FirstStyleIndex = -1;
            LastStyleIndex = -1;
        }
    }

    [DataContract]
    public class ArcArraySNet : PointArraySNet
    {
        [DataMember]
        public List<PointArrayNet> Arcs;
        
        public ArcArraySNet(short styleIndex)
            : base(styleIndex)
        {
            Arcs = new List<PointArrayNet>();
            // Replaces the list that the PointArrayNet constructor made with null. Code that reads
            // Points must allow for null here and take the points from Arcs.
            this.Points = null;
        }
        public ArcArraySNet()
            : base()
        {
            Arcs = new List<PointArrayNet>();
            this.Points = null;
        }
    }

    /// <summary>
    /// Facets starts empty; each entry is an int array held by reference.
    /// </summary>
    [DataContract]
    public class FacetArraySNet : PointArraySNet
    {
        [DataMember]
        public List<int[]> Facets;

        public FacetArraySNet(short styleIndex)
            : base(styleIndex)
        {
            Facets = new List<int[]>();
        }
        public FacetArraySNet()
            : base()
        {
            Facets = new List<int[]>();
        }
    }

    /// <summary>
    /// The grid header shared by the regular-grid subclasses. This constructor sets regularNetType
    /// to NullObject, and each subclass constructor then overwrites it with its own kind and
    /// allocates its own matrix.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ByteRegularNet))]
    [KnownType(typeof(Int32RegularNet))]
    [KnownType(typeof(Grid3DRegularNet))]
    [KnownType(typeof(FloatRegularNet))]
    public abstract class BaseRegularNet : BaseObjectForDraw
    {
        /// <summary>
        /// A protected field marked DataMember, so it is serialized even though RegularNetType
        /// exposes it read-only.
        /// </summary>
        [DataMember]
        protected SystemNet.ObjectsNetEnum regularNetType;

        [DataMember]
        public int RowsNumber;
        [DataMember]
        public int ColumnsNumber;
        [DataMember]
        public short StyleIndex;
        [DataMember]
        public float CellSizeRow;
        [DataMember]
        public float CellSizeColumn;
        [DataMember]
        public Box2DNet Extent;

        public SystemNet.ObjectsNetEnum RegularNetType
        {
            get { return regularNetType; }
        }

        public BaseRegularNet(int rowsNumber, int columnsNumber, short styleIndex,
            float cellSizeRow, float cellSizeColumn, Box2DNet extent)
        {
            RowsNumber = rowsNumber;
            ColumnsNumber = columnsNumber;
            StyleIndex = styleIndex;
            CellSizeRow = cellSizeRow;
            CellSizeColumn = cellSizeColumn;
            Extent = extent;
            regularNetType = SystemNet.ObjectsNetEnum.NullObject;
        }

        public BaseRegularNet()
        {
            RowsNumber = 0;
            ColumnsNumber = 0;
            StyleIndex = -1;
            CellSizeRow = 0;
            CellSizeColumn = 0;
            // The default extent is a zero box, not null.
            Extent = new Box2DNet();
            regularNetType = SystemNet.ObjectsNetEnum.NullObject;
        }
    }

    [DataContract]
    public class FloatRegularNet : BaseRegularNet
    {
        [DataMember]
        public float[] Matrix;
        [DataMember]
        public float NoDataValue;

        public FloatRegularNet(int rowsNumber, int columnsNumber, short styleIndex,
            float cellSizeRow, float cellSizeColumn, Box2DNet extent, float noDataValue) 
            : base (rowsNumber, columnsNumber, styleIndex, cellSizeRow, cellSizeColumn, extent)
        {
            // Values are stored row-major in rows×columns cells. A negative product makes the
            // array allocation throw OverflowException.
            Matrix = new float[rowsNumber*columnsNumber];
            NoDataValue = noDataValue;
            regularNetType = SystemNet.ObjectsNetEnum.AttributeFloat;
        }

        public FloatRegularNet()
            : base()
        {
            Matrix = null;
            // Matrix stays null here, so SetValue and GetValue need a matrix assigned first. The
            // no-data value defaults to -10000.
            NoDataValue = -10000;
            regularNetType = SystemNet.ObjectsNetEnum.AttributeFloat;
        }

        public void SetValue(int row, int col, float val)
        {
            // Row-major index: in a grid with 4 columns, cell (2, 1) is element 9. A column past
            // the row end lands in the next row, since (0, 4) maps to element 4, the same as (1,
            // 0). Only an index beyond the array throws.
            Matrix[row * this.ColumnsNumber + col] = val;
        }

        public float GetValue(int row, int col)
        {
            return Matrix[row * this.ColumnsNumber + col];
        }
    }

    [DataContract]
    public class ByteRegularNet : BaseRegularNet
    {
        [DataMember]
        public byte[] Matrix;
        [DataMember]
        public byte NoDataValue;

        /// <summary>
        /// The caller chooses the grid kind; the overload below fixes it to SemanticByte.
        /// </summary>
        public ByteRegularNet(int rowsNumber, int columnsNumber, short styleIndex,
            float cellSizeRow, float cellSizeColumn, Box2DNet extent, byte noDataValue, SystemNet.ObjectsNetEnum byteRegularNetType) 
            : base (rowsNumber, columnsNumber, styleIndex, cellSizeRow, cellSizeColumn, extent)
        {
            Matrix = new byte[rowsNumber * columnsNumber];
            NoDataValue = noDataValue;
            this.regularNetType = byteRegularNetType;
        }

        /// <summary>
        /// The same as the constructor above, but always of kind SemanticByte.
        /// </summary>
        public ByteRegularNet(int rowsNumber, int columnsNumber, short styleIndex,
            float cellSizeRow, float cellSizeColumn, Box2DNet extent, byte noDataValue)
            : base(rowsNumber, columnsNumber, styleIndex, cellSizeRow, cellSizeColumn, extent)
        {
            Matrix = new byte[rowsNumber * columnsNumber];
            NoDataValue = noDataValue;
            this.regularNetType = SystemNet.ObjectsNetEnum.SemanticByte;
        }

        public ByteRegularNet() 
            : base ()
        {
            Matrix = null;
            // No matrix is allocated, and the no-data value defaults to 255.
            NoDataValue = 255;
            this.regularNetType = SystemNet.ObjectsNetEnum.SemanticByte;
        }

        public void SetValue(int row, int col, byte val)
        {
            // Uses the same row-major index as FloatRegularNet, so with 4 columns cell (2, 1) is
            // element 9.
            Matrix[row * this.ColumnsNumber + col] = val;
        }

        public byte GetValue(int row, int col)
        {
            return Matrix[row * this.ColumnsNumber + col];
        }
    }    
}
