// Members of the opaque native types that the bridge calls or reads and no file declares, typed from their callers.
// A method forwards to the native member function of the lost native half, with the object as its first argument;
// those calls do not run here. Fields are the ones the callers read and write; their native offsets are not known.
using System.Runtime.InteropServices;

public unsafe partial struct ATClassifierDesc
{
    public double Value;
    public byte Red;
    public byte Green;
    public byte Blue;
    public byte Alpha;
    public bool IsVisible;
    public char* Text;
    public void SetText(char* p0) { fixed (ATClassifierDesc* self = &this) SetText(self, p0); }
    [DllImport(Module1.NativeModule)] private static extern void SetText(ATClassifierDesc* self, char* p0);
}
public unsafe partial struct ATInflectionDesc
{
    public float Value;
    public byte Red;
    public byte Green;
    public byte Blue;
    public char* Text;
    public void SetText(char* p0) { fixed (ATInflectionDesc* self = &this) SetText(self, p0); }
    [DllImport(Module1.NativeModule)] private static extern void SetText(ATInflectionDesc* self, char* p0);
}
internal unsafe partial struct ColorCycleGradientTheme
{
    internal int ColorCycles;
}
internal unsafe partial struct DBIndices
{
    internal bool ExistIndexFile(int p0) { fixed (DBIndices* self = &this) return ExistIndexFile(self, p0); }
    [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool ExistIndexFile(DBIndices* self, int p0);
    internal global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* GetDBIndexBase(int p0) { fixed (DBIndices* self = &this) return GetDBIndexBase(self, p0); }
    [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* GetDBIndexBase(DBIndices* self, int p0);
    internal bool RemoveIndexFile(int p0, bool p1) { fixed (DBIndices* self = &this) return RemoveIndexFile(self, p0, p1); }
    [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool RemoveIndexFile(DBIndices* self, int p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    internal bool RenameTempIndexFile(int p0) { fixed (DBIndices* self = &this) return RenameTempIndexFile(self, p0); }
    [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool RenameTempIndexFile(DBIndices* self, int p0);
}
public unsafe partial struct IncrementalDesc
{
    public float ValueMin;
    public float ValueMax;
    public byte RedMin;
    public byte GreenMin;
    public byte BlueMin;
    public byte AlphaMin;
    public byte RedMax;
    public byte GreenMax;
    public byte BlueMax;
    public byte AlphaMax;
    public bool IsVisible;
    public char* Text;
    public void SetText(char* p0) { fixed (IncrementalDesc* self = &this) SetText(self, p0); }
    [DllImport(Module1.NativeModule)] private static extern void SetText(IncrementalDesc* self, char* p0);
}

namespace ATL
{
    public unsafe partial struct NativeDescription
    {
        public global::ATL.NativeDescription* Create() { fixed (global::ATL.NativeDescription* self = &this) return Create(self); }
        [DllImport(Module1.NativeModule)] private static extern global::ATL.NativeDescription* Create(global::ATL.NativeDescription* self);
    }
    internal unsafe partial struct TaskDescriptionChars
    {
        internal char* CString() { fixed (global::ATL.TaskDescriptionChars* self = &this) return CString(self); }
        [DllImport(Module1.NativeModule)] private static extern char* CString(global::ATL.TaskDescriptionChars* self);
        internal char* GetString() { fixed (global::ATL.TaskDescriptionChars* self = &this) return GetString(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetString(global::ATL.TaskDescriptionChars* self);
    }
}

namespace CppStd
{
    public unsafe partial struct NativeFenceSetList
    {
        public global::PriveRo.Syvotro.Core.GISCore.FenceSet* at(int p0) { fixed (global::CppStd.NativeFenceSetList* self = &this) return at(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.FenceSet* at(global::CppStd.NativeFenceSetList* self, int p0);
        public int size() { fixed (global::CppStd.NativeFenceSetList* self = &this) return size(self); }
        [DllImport(Module1.NativeModule)] private static extern int size(global::CppStd.NativeFenceSetList* self);
    }
    public unsafe partial struct TagIdList
    {
        public ulong Size() { fixed (global::CppStd.TagIdList* self = &this) return Size(self); }
        [DllImport(Module1.NativeModule)] private static extern ulong Size(global::CppStd.TagIdList* self);
        public _GUID this[ulong p0] { get { fixed (global::CppStd.TagIdList* self = &this) return get_Item(self, p0); } }
        [DllImport(Module1.NativeModule)] private static extern _GUID get_Item(global::CppStd.TagIdList* self, ulong p0);
    }
}

namespace Gdiplus
{
    public unsafe partial struct Bitmap
    {
        public void Delete() { fixed (global::Gdiplus.Bitmap* self = &this) Delete(self); }
        [DllImport(Module1.NativeModule)] private static extern void Delete(global::Gdiplus.Bitmap* self);
    }
}

namespace PriveRo.Syvotro.Core.GISCore
{
    public unsafe partial struct ACBrush
    {
        public uint m_color;
        public uint get_color() { fixed (global::PriveRo.Syvotro.Core.GISCore.ACBrush* self = &this) return get_color(self); }
        [DllImport(Module1.NativeModule)] private static extern uint get_color(global::PriveRo.Syvotro.Core.GISCore.ACBrush* self);
        public void set_color(uint p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACBrush* self = &this) set_color(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void set_color(global::PriveRo.Syvotro.Core.GISCore.ACBrush* self, uint p0);
    }
    public unsafe partial struct ACClassifier
    {
        public ATClassifierDesc* NoDataDesc;
        public int ClassCount;
        public ATClassifierDesc** Classes;
        public void SetClassCount(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACClassifier* self = &this) SetClassCount(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetClassCount(global::PriveRo.Syvotro.Core.GISCore.ACClassifier* self, int p0);
    }
    public unsafe partial struct ACGradient
    {
        public ATInflectionDesc* NoDataDesc;
        public byte* Interpolation;
        public byte* Interpretation;
        public int InflectionCount;
        public ATInflectionDesc** Inflections;
        public void SetInflectionCount(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACGradient* self = &this) SetInflectionCount(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetInflectionCount(global::PriveRo.Syvotro.Core.GISCore.ACGradient* self, int p0);
    }
    public unsafe partial struct ACObjectCollection
    {
        public int GetFirstObjectCategory() { fixed (global::PriveRo.Syvotro.Core.GISCore.ACObjectCollection* self = &this) return GetFirstObjectCategory(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetFirstObjectCategory(global::PriveRo.Syvotro.Core.GISCore.ACObjectCollection* self);
    }
    public unsafe partial struct ACStyle
    {
        public char* Caption;
        public char* Comment1;
        public char* Comment2;
        public void SetCaption(char* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACStyle* self = &this) SetCaption(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetCaption(global::PriveRo.Syvotro.Core.GISCore.ACStyle* self, char* p0);
        public void SetComment1(char* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACStyle* self = &this) SetComment1(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetComment1(global::PriveRo.Syvotro.Core.GISCore.ACStyle* self, char* p0);
        public void SetComment2(char* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACStyle* self = &this) SetComment2(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetComment2(global::PriveRo.Syvotro.Core.GISCore.ACStyle* self, char* p0);
    }
    public unsafe partial struct ACStyleList
    {
        public uint CountStyles() { fixed (global::PriveRo.Syvotro.Core.GISCore.ACStyleList* self = &this) return CountStyles(self); }
        [DllImport(Module1.NativeModule)] private static extern uint CountStyles(global::PriveRo.Syvotro.Core.GISCore.ACStyleList* self);
        public int GetCount() { fixed (global::PriveRo.Syvotro.Core.GISCore.ACStyleList* self = &this) return GetCount(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetCount(global::PriveRo.Syvotro.Core.GISCore.ACStyleList* self);
        public global::PriveRo.Syvotro.Core.GISCore.ACStyle* GetStyle(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACStyleList* self = &this) return GetStyle(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.ACStyle* GetStyle(global::PriveRo.Syvotro.Core.GISCore.ACStyleList* self, int p0);
    }
    public unsafe partial struct ACSymbolB
    {
        public global::PriveRo.Syvotro.Core.GISCore.ACBrush Contour;
        public ref global::PriveRo.Syvotro.Core.GISCore.ACBrush get_bcBrush() { fixed (global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self = &this) return ref *get_bcBrush(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.ACBrush* get_bcBrush(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self);
        public ref global::PriveRo.Syvotro.Core.GISCore.ACBrush get_brshFore() { fixed (global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self = &this) return ref *get_brshFore(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.ACBrush* get_brshFore(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self);
        public uint get_clrPen() { fixed (global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self = &this) return get_clrPen(self); }
        [DllImport(Module1.NativeModule)] private static extern uint get_clrPen(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self);
        public int get_style() { fixed (global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self = &this) return get_style(self); }
        [DllImport(Module1.NativeModule)] private static extern int get_style(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self);
        public void set_clrPen(uint p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self = &this) set_clrPen(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void set_clrPen(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self, uint p0);
        public void set_style(ushort p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self = &this) set_style(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void set_style(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* self, ushort p0);
    }
    public unsafe partial struct ATBox
    {
        public bool innerLocator(global::PriveRo.Syvotro.Core.GISCore.LocatorZ* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.ATBox* self = &this) return innerLocator(self, p0); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool innerLocator(global::PriveRo.Syvotro.Core.GISCore.ATBox* self, global::PriveRo.Syvotro.Core.GISCore.LocatorZ* p0);
    }
    public unsafe partial struct ATID
    {
        public uint LayerID;
        public uint MapID;
        public ulong ObjectID;
        public uint SubObjectID;
    }
    public unsafe partial struct ATTSID
    {
        public int layer;
        public int mapDir;
        public int objectTable;
        public int subObjectTable;
    }
    public unsafe partial struct ATTSRecord
    {
        public int layerR;
        public int mapR;
        public long objectR;
        public int subObjectR;
        public int subSubObjectR;
    }
    public unsafe partial struct FenceInfo
    {
        public double OriginX;
        public double OriginY;
        public double OriginZ;
        public float NormalX;
        public float NormalY;
        public float NormalZ;
    }
    public unsafe partial struct FenceSet
    {
        public global::PriveRo.Syvotro.Core.GISCore.FenceInfo* GetFence(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.FenceSet* self = &this) return GetFence(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.FenceInfo* GetFence(global::PriveRo.Syvotro.Core.GISCore.FenceSet* self, int p0);
        public int GetFencesCount() { fixed (global::PriveRo.Syvotro.Core.GISCore.FenceSet* self = &this) return GetFencesCount(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetFencesCount(global::PriveRo.Syvotro.Core.GISCore.FenceSet* self);
        public char* GetName() { fixed (global::PriveRo.Syvotro.Core.GISCore.FenceSet* self = &this) return GetName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetName(global::PriveRo.Syvotro.Core.GISCore.FenceSet* self);
        public bool IsPrimary() { fixed (global::PriveRo.Syvotro.Core.GISCore.FenceSet* self = &this) return IsPrimary(self); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsPrimary(global::PriveRo.Syvotro.Core.GISCore.FenceSet* self);
    }
    public unsafe partial struct GeoCoorSys
    {
        public int GetCoorSysType() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetCoorSysType(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetCoorSysType(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public int GetDatumId() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetDatumId(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetDatumId(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public char* GetDatumName() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetDatumName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetDatumName(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public void GetDatumShift(double* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) GetDatumShift(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void GetDatumShift(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, double* p0);
        public double GetEquatorialRadius() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetEquatorialRadius(self); }
        [DllImport(Module1.NativeModule)] private static extern double GetEquatorialRadius(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public char* GetName() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetName(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public double GetPrimeMeridian() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetPrimeMeridian(self); }
        [DllImport(Module1.NativeModule)] private static extern double GetPrimeMeridian(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public char* GetPrimeMeridianName() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetPrimeMeridianName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetPrimeMeridianName(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public double GetReverseFlattening() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetReverseFlattening(self); }
        [DllImport(Module1.NativeModule)] private static extern double GetReverseFlattening(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public char* GetSpheroidName() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetSpheroidName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetSpheroidName(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public int GetSpheroidType() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetSpheroidType(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetSpheroidType(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public int GetSyvotroCode() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetSyvotroCode(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetSyvotroCode(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public double GetUnitAngle() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetUnitAngle(self); }
        [DllImport(Module1.NativeModule)] private static extern double GetUnitAngle(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public char* GetUnitAngleName() { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) return GetUnitAngleName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetUnitAngleName(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self);
        public void SetCoorSysType(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetCoorSysType(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetCoorSysType(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, int p0);
        public void SetDatumId(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetDatumId(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetDatumId(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, int p0);
        public void SetDatumName(char* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetDatumName(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetDatumName(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, char* p0);
        public void SetDatumShift(double* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetDatumShift(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetDatumShift(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, double* p0);
        public void SetName(char* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetName(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetName(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, char* p0);
        public void SetPrimeMeridian(char* p0, double p1) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetPrimeMeridian(self, p0, p1); }
        [DllImport(Module1.NativeModule)] private static extern void SetPrimeMeridian(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, char* p0, double p1);
        public void SetSpheroid(int p0, double p1, double p2) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetSpheroid(self, p0, p1, p2); }
        [DllImport(Module1.NativeModule)] private static extern void SetSpheroid(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, int p0, double p1, double p2);
        public void SetSpheroidName(char* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetSpheroidName(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetSpheroidName(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, char* p0);
        public void SetSyvotroCode(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetSyvotroCode(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetSyvotroCode(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, int p0);
        public void SetUnitAngle(char* p0, double p1) { fixed (global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self = &this) SetUnitAngle(self, p0, p1); }
        [DllImport(Module1.NativeModule)] private static extern void SetUnitAngle(global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* self, char* p0, double p1);
    }
    public unsafe partial struct Incremental
    {
        public IncrementalDesc* noDataDesc;
        public char* caption;
        public char* comment1;
        public char* comment2;
        public int countOfInflections;
        public IncrementalDesc** inflections;
        public void SetCountOfInflections(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.Incremental* self = &this) SetCountOfInflections(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetCountOfInflections(global::PriveRo.Syvotro.Core.GISCore.Incremental* self, int p0);
    }
    internal unsafe partial struct Locator
    {
        internal bool innerCircle(global::PriveRo.Syvotro.Core.GISCore.Locator* p0, double p1) { fixed (global::PriveRo.Syvotro.Core.GISCore.Locator* self = &this) return innerCircle(self, p0, p1); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool innerCircle(global::PriveRo.Syvotro.Core.GISCore.Locator* self, global::PriveRo.Syvotro.Core.GISCore.Locator* p0, double p1);
        internal bool innerGA2DArea(global::PriveRo.Syvotro.Core.GISCore.LocatorArray* p0, global::PriveRo.Syvotro.Core.GISCore.Box2D* p1) { fixed (global::PriveRo.Syvotro.Core.GISCore.Locator* self = &this) return innerGA2DArea(self, p0, p1); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool innerGA2DArea(global::PriveRo.Syvotro.Core.GISCore.Locator* self, global::PriveRo.Syvotro.Core.GISCore.LocatorArray* p0, global::PriveRo.Syvotro.Core.GISCore.Box2D* p1);
    }
    public unsafe partial struct LocatorZ
    {
        public bool InnerSphere(global::PriveRo.Syvotro.Core.GISCore.LocatorZ* p0, double p1) { fixed (global::PriveRo.Syvotro.Core.GISCore.LocatorZ* self = &this) return InnerSphere(self, p0, p1); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool InnerSphere(global::PriveRo.Syvotro.Core.GISCore.LocatorZ* self, global::PriveRo.Syvotro.Core.GISCore.LocatorZ* p0, double p1);
    }
    public unsafe partial struct LocatorZArray
    {
        public int Count() { fixed (global::PriveRo.Syvotro.Core.GISCore.LocatorZArray* self = &this) return Count(self); }
        [DllImport(Module1.NativeModule)] private static extern int Count(global::PriveRo.Syvotro.Core.GISCore.LocatorZArray* self);
        public bool Get(int p0, double* p1, double* p2, double* p3) { fixed (global::PriveRo.Syvotro.Core.GISCore.LocatorZArray* self = &this) return Get(self, p0, p1, p2, p3); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool Get(global::PriveRo.Syvotro.Core.GISCore.LocatorZArray* self, int p0, double* p1, double* p2, double* p3);
    }
    public unsafe partial struct ObjectsWhereabouts
    {
        public int layer;
    }
    public unsafe partial struct PrjCoorSys
    {
        public void AddProjParameter(double p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) AddProjParameter(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void AddProjParameter(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self, double p0);
        public int GetGeoCoorSysIndex() { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetGeoCoorSysIndex(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetGeoCoorSysIndex(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self);
        public char* GetName() { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetName(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self);
        public double GetProjParameter(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetProjParameter(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern double GetProjParameter(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self, int p0);
        public char* GetProjParameterName(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetProjParameterName(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern char* GetProjParameterName(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self, int p0);
        public int GetProjParametersCount() { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetProjParametersCount(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetProjParametersCount(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self);
        public int GetProjType() { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetProjType(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetProjType(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self);
        public char* GetProjTypeName() { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetProjTypeName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetProjTypeName(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self);
        public int GetSyvotroCode() { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetSyvotroCode(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetSyvotroCode(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self);
        public double GetUnit() { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetUnit(self); }
        [DllImport(Module1.NativeModule)] private static extern double GetUnit(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self);
        public char* GetUnitName() { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) return GetUnitName(self); }
        [DllImport(Module1.NativeModule)] private static extern char* GetUnitName(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self);
        public void SetGeoCoorSysIndex(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) SetGeoCoorSysIndex(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetGeoCoorSysIndex(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self, int p0);
        public void SetName(char* p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) SetName(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetName(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self, char* p0);
        public void SetProjType(int p0, char* p1) { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) SetProjType(self, p0, p1); }
        [DllImport(Module1.NativeModule)] private static extern void SetProjType(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self, int p0, char* p1);
        public void SetSyvotroCode(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) SetSyvotroCode(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern void SetSyvotroCode(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self, int p0);
        public void SetUnit(char* p0, double p1) { fixed (global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self = &this) SetUnit(self, p0, p1); }
        [DllImport(Module1.NativeModule)] private static extern void SetUnit(global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* self, char* p0, double p1);
    }
    public unsafe partial struct Query
    {
        public global::Gdiplus.Bitmap* GetAttributeValue(int p0, int p1) { fixed (global::PriveRo.Syvotro.Core.GISCore.Query* self = &this) return GetAttributeValue(self, p0, p1); }
        [DllImport(Module1.NativeModule)] private static extern global::Gdiplus.Bitmap* GetAttributeValue(global::PriveRo.Syvotro.Core.GISCore.Query* self, int p0, int p1);
        public bool HasAttribute(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.Query* self = &this) return HasAttribute(self, p0); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool HasAttribute(global::PriveRo.Syvotro.Core.GISCore.Query* self, int p0);
        public void SetAttribute(int p0, long p1, uint p2) { fixed (global::PriveRo.Syvotro.Core.GISCore.Query* self = &this) SetAttribute(self, p0, p1, p2); }
        [DllImport(Module1.NativeModule)] private static extern void SetAttribute(global::PriveRo.Syvotro.Core.GISCore.Query* self, int p0, long p1, uint p2);
    }
    public unsafe partial struct TransparentGradient
    {
        public global::PriveRo.Syvotro.Common.DistributionLaws GetDistributionLaw() { fixed (global::PriveRo.Syvotro.Core.GISCore.TransparentGradient* self = &this) return GetDistributionLaw(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Common.DistributionLaws GetDistributionLaw(global::PriveRo.Syvotro.Core.GISCore.TransparentGradient* self);
        public int GetHistogramSize() { fixed (global::PriveRo.Syvotro.Core.GISCore.TransparentGradient* self = &this) return GetHistogramSize(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetHistogramSize(global::PriveRo.Syvotro.Core.GISCore.TransparentGradient* self);
        public byte GetHistogramValue(int p0) { fixed (global::PriveRo.Syvotro.Core.GISCore.TransparentGradient* self = &this) return GetHistogramValue(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern byte GetHistogramValue(global::PriveRo.Syvotro.Core.GISCore.TransparentGradient* self, int p0);
        public byte GetUniformLawParameter() { fixed (global::PriveRo.Syvotro.Core.GISCore.TransparentGradient* self = &this) return GetUniformLawParameter(self); }
        [DllImport(Module1.NativeModule)] private static extern byte GetUniformLawParameter(global::PriveRo.Syvotro.Core.GISCore.TransparentGradient* self);
    }
}

namespace PriveRo.Syvotro.Core.Sde
{
    public unsafe partial struct ACFeatureLayer
    {
        public global::PriveRo.Syvotro.Core.SpatialAPI.Masking* GetMaskingAPI() { fixed (global::PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self = &this) return GetMaskingAPI(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.SpatialAPI.Masking* GetMaskingAPI(global::PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self);
    }
    internal unsafe partial struct ACGridLayer
    {
        internal uint GetFrameHeight(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self = &this) return GetFrameHeight(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern uint GetFrameHeight(global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int p0);
        internal uint GetFrameWidth(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self = &this) return GetFrameWidth(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern uint GetFrameWidth(global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int p0);
        internal global::PriveRo.Syvotro.Core.GISCore.ACStyle* GetStyle(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self = &this) return GetStyle(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.ACStyle* GetStyle(global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int p0);
        internal uint GetTileHeight(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self = &this) return GetTileHeight(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern uint GetTileHeight(global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int p0);
        internal uint GetTileWidth(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self = &this) return GetTileWidth(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern uint GetTileWidth(global::PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int p0);
    }
    public unsafe partial struct ACLayer
    {
        public ulong CountObjects() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return CountObjects(self); }
        [DllImport(Module1.NativeModule)] private static extern ulong CountObjects(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public int GetClass() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetClass(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetClass(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* GetCoordinateDescriptor() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetCoordinateDescriptor(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.GeoCoorSys* GetCoordinateDescriptor(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public uint GetCountLevels(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetCountLevels(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern uint GetCountLevels(global::PriveRo.Syvotro.Core.Sde.ACLayer* self, int p0);
        public global::PriveRo.Syvotro.Core.SdeBridge.SystemNet.ObjectsNetEnum GetGeometryType(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetGeometryType(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.SdeBridge.SystemNet.ObjectsNetEnum GetGeometryType(global::PriveRo.Syvotro.Core.Sde.ACLayer* self, int p0);
        public global::PriveRo.Syvotro.Core.Sde.ACLayerInfo* GetInfo() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetInfo(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.Sde.ACLayerInfo* GetInfo(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public global::PriveRo.Syvotro.Core.GISCore.ACStyleList* GetLayerStyle() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetLayerStyle(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.ACStyleList* GetLayerStyle(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public int GetLevelNum() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetLevelNum(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetLevelNum(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public global::PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* GetMapDirectory(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetMapDirectory(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* GetMapDirectory(global::PriveRo.Syvotro.Core.Sde.ACLayer* self, int p0);
        public global::PriveRo.Syvotro.Core.SpatialAPI.Masking* GetMaskingAPI() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetMaskingAPI(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.SpatialAPI.Masking* GetMaskingAPI(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public ObjectsTypeEnum GetObjectsType() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetObjectsType(self); }
        [DllImport(Module1.NativeModule)] private static extern ObjectsTypeEnum GetObjectsType(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* GetProjectionDescriptor() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetProjectionDescriptor(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.PrjCoorSys* GetProjectionDescriptor(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public global::PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* GetSpatialAPI() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetSpatialAPI(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* GetSpatialAPI(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public global::PriveRo.Syvotro.Core.GISCore.ACStyleList* GetStyles() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) return GetStyles(self); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.ACStyleList* GetStyles(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
        public void SetInfoModified() { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayer* self = &this) SetInfoModified(self); }
        [DllImport(Module1.NativeModule)] private static extern void SetInfoModified(global::PriveRo.Syvotro.Core.Sde.ACLayer* self);
    }
    public unsafe partial struct ACLayerInfo
    {
        public global::Gdiplus.Bitmap* GetPreview(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayerInfo* self = &this) return GetPreview(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::Gdiplus.Bitmap* GetPreview(global::PriveRo.Syvotro.Core.Sde.ACLayerInfo* self, int p0);
        public bool PreparePreview(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayerInfo* self = &this) return PreparePreview(self, p0); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool PreparePreview(global::PriveRo.Syvotro.Core.Sde.ACLayerInfo* self, int p0);
        public bool SetPreview(global::Gdiplus.Bitmap* p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACLayerInfo* self = &this) return SetPreview(self, p0); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool SetPreview(global::PriveRo.Syvotro.Core.Sde.ACLayerInfo* self, global::Gdiplus.Bitmap* p0);
    }
    internal unsafe partial struct ACSde
    {
        internal void Clear() { fixed (global::PriveRo.Syvotro.Core.Sde.ACSde* self = &this) Clear(self); }
        [DllImport(Module1.NativeModule)] private static extern void Clear(global::PriveRo.Syvotro.Core.Sde.ACSde* self);
        internal global::PriveRo.Syvotro.Core.Sde.ACLayer* GetLayer(int p0) { fixed (global::PriveRo.Syvotro.Core.Sde.ACSde* self = &this) return GetLayer(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.Sde.ACLayer* GetLayer(global::PriveRo.Syvotro.Core.Sde.ACSde* self, int p0);
    }
}

namespace PriveRo.Syvotro.Core.SpatialAPI
{
    internal unsafe partial struct DBIndexBase
    {
        internal ulong GetActualFileSize() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self = &this) return GetActualFileSize(self); }
        [DllImport(Module1.NativeModule)] private static extern ulong GetActualFileSize(global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self);
        internal ulong GetNumberOfFirstDeletedBytes() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self = &this) return GetNumberOfFirstDeletedBytes(self); }
        [DllImport(Module1.NativeModule)] private static extern ulong GetNumberOfFirstDeletedBytes(global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self);
        internal double GetProgress() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self = &this) return GetProgress(self); }
        [DllImport(Module1.NativeModule)] private static extern double GetProgress(global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self);
        internal ulong GetSizeEnsured() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self = &this) return GetSizeEnsured(self); }
        [DllImport(Module1.NativeModule)] private static extern ulong GetSizeEnsured(global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self);
        internal void TerminateBuilding() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self = &this) TerminateBuilding(self); }
        [DllImport(Module1.NativeModule)] private static extern void TerminateBuilding(global::PriveRo.Syvotro.Core.SpatialAPI.DBIndexBase* self);
    }
    internal unsafe partial struct DBSemanticIndex
    {
        internal bool IsCorrectIndexFile(int p0, int p1) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex* self = &this) return IsCorrectIndexFile(self, p0, p1); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsCorrectIndexFile(global::PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex* self, int p0, int p1);
    }
    internal unsafe partial struct DBSpatialIndex
    {
        internal bool IsCorrectIndexFile(int p0) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.DBSpatialIndex* self = &this) return IsCorrectIndexFile(self, p0); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsCorrectIndexFile(global::PriveRo.Syvotro.Core.SpatialAPI.DBSpatialIndex* self, int p0);
    }
    public unsafe partial struct FeatureMap
    {
        public uint ID() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self = &this) return ID(self); }
        [DllImport(Module1.NativeModule)] private static extern uint ID(global::PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* self);
    }
    public unsafe partial struct MapDirectory
    {
        public ulong boxesN;
        public bool IsValidPyramid() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* self = &this) return IsValidPyramid(self); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsValidPyramid(global::PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* self);
    }
    public unsafe partial struct Masking
    {
        public bool IsExistFeature(uint p0) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self = &this) return IsExistFeature(self, p0); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsExistFeature(global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self, uint p0);
        public bool IsExistFeature(uint p0, _GUID p1) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self = &this) return IsExistFeature(self, p0, p1); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsExistFeature(global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self, uint p0, _GUID p1);
        public bool IsExistTag(_GUID p0) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self = &this) return IsExistTag(self, p0); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsExistTag(global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self, _GUID p0);
        public bool IsMasked(_GUID p0, ulong p1) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self = &this) return IsMasked(self, p0, p1); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsMasked(global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self, _GUID p0, ulong p1);
        public bool IsMasked(uint p0, ulong p1) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self = &this) return IsMasked(self, p0, p1); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsMasked(global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self, uint p0, ulong p1);
        public bool IsValidService() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self = &this) return IsValidService(self); }
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool IsValidService(global::PriveRo.Syvotro.Core.SpatialAPI.Masking* self);
    }
    public unsafe partial struct PointZAttrBlock
    {
        public double innerMax() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* self = &this) return innerMax(self); }
        [DllImport(Module1.NativeModule)] private static extern double innerMax(global::PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* self);
        public double innerMin() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* self = &this) return innerMin(self); }
        [DllImport(Module1.NativeModule)] private static extern double innerMin(global::PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* self);
    }
    public unsafe partial struct PointZAttrIndex
    {
        public ulong ID;
        public global::PriveRo.Syvotro.Core.GISCore.LocatorZ* pPosition;
        public void* pRings;
    }
    public unsafe partial struct SYVOTROSpatialAPI
    {
        public global::PriveRo.Syvotro.Core.GISCore.ACStyle* GetStyle(int p0, bool p1) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* self = &this) return GetStyle(self, p0, p1); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.ACStyle* GetStyle(global::PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* self, int p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    }
    internal unsafe partial struct SpatialAPI
    {
        internal DBIndices* GetDBIndices() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* self = &this) return GetDBIndices(self); }
        [DllImport(Module1.NativeModule)] private static extern DBIndices* GetDBIndices(global::PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* self);
        internal char* Name() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* self = &this) return Name(self); }
        [DllImport(Module1.NativeModule)] private static extern char* Name(global::PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* self);
    }
    public unsafe partial struct Theme
    {
        public int GetMapDirectoryId() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self = &this) return GetMapDirectoryId(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetMapDirectoryId(global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self);
        public global::PriveRo.Syvotro.Core.GISCore.ACStyle* GetStyle(int p0) { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self = &this) return GetStyle(self, p0); }
        [DllImport(Module1.NativeModule)] private static extern global::PriveRo.Syvotro.Core.GISCore.ACStyle* GetStyle(global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self, int p0);
        public int GetStylesCount() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self = &this) return GetStylesCount(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetStylesCount(global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self);
        public int GetThematicField() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self = &this) return GetThematicField(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetThematicField(global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self);
        public int GetThemeType() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self = &this) return GetThemeType(self); }
        [DllImport(Module1.NativeModule)] private static extern int GetThemeType(global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self);
        public void ReleaseInflectionsAndStyles() { fixed (global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self = &this) ReleaseInflectionsAndStyles(self); }
        [DllImport(Module1.NativeModule)] private static extern void ReleaseInflectionsAndStyles(global::PriveRo.Syvotro.Core.SpatialAPI.Theme* self);
    }
    public unsafe partial struct UnitAttribute
    {
        public long code;
        public char* name;
        public double value;
        public long type;
    }
}

