// Native functions of the lost native half that the bridge names under their C++ class or namespace
// (GisCoreNative, SdeBridge, NativeModule, ...) and no file declares, typed from their callers. Those calls do not run here.
using System.Runtime.InteropServices;

namespace PriveRo.Syvotro.Core.Interop
{
    internal static unsafe partial class NativeModule
    {
        [DllImport(Module1.NativeModule)] internal static extern void ReleaseThemeClones(global::CppStd.ThemePointerVector* p0);
        [DllImport(Module1.NativeModule)] internal static extern void SetLayerId(global::PriveRo.Syvotro.Core.GISCore.BaseObject* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void SetMapDirectoryId(global::PriveRo.Syvotro.Core.GISCore.BaseObject* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void SetObjectId(global::PriveRo.Syvotro.Core.GISCore.BaseObject* p0, ulong p1);
        [DllImport(Module1.NativeModule)] internal static extern void SetStyleIndex(global::PriveRo.Syvotro.Core.GISCore.BaseObject* p0, int p1);
    }
}

namespace PriveRo.Syvotro.Core.SdeBridge
{
    internal static unsafe partial class GisCoreNative
    {
        [DllImport(Module1.NativeModule)] internal static extern uint BrushGetBGColor(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern int BrushGetBkMode(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern uint BrushGetForeColor(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern int BrushGetHatch(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern uint BrushGetPenColor(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern int BrushGetPenWidth(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern int BrushGetStyle(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern void BrushSetBGColor(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0, uint p1);
        [DllImport(Module1.NativeModule)] internal static extern void BrushSetBkMode(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void BrushSetForeColor(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0, uint p1);
        [DllImport(Module1.NativeModule)] internal static extern void BrushSetHatch(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void BrushSetPenColor(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0, uint p1);
        [DllImport(Module1.NativeModule)] internal static extern void BrushSetPenWidth(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void BrushSetStyle(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern int ClassifierGetClassCount(global::PriveRo.Syvotro.Core.GISCore.ACClassifier* p0);
        [DllImport(Module1.NativeModule)] internal static extern uint FontGetBGColor(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern int FontGetBkMode(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern uint FontGetColor(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern int FontGetEscapement(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern char* FontGetFaceName(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern int FontGetHeight(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern byte FontGetItalic(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern byte FontGetStrikeOut(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern byte FontGetUnderline(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern int FontGetWeight(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern int FontGetWidth(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetBGColor(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, uint p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetBkMode(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetColor(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, uint p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetEscapement(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetFaceName(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, char* p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetHeight(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetItalic(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, byte p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetStrikeOut(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, byte p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetUnderline(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, byte p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetWeight(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void FontSetWidth(global::PriveRo.Syvotro.Core.GISCore.ACFont* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void FreeMemory(void* p0);
        [DllImport(Module1.NativeModule)] internal static extern float GradientGetAzimuth(global::PriveRo.Syvotro.Core.GISCore.ACGradient* p0);
        [DllImport(Module1.NativeModule)] internal static extern float GradientGetInclination(global::PriveRo.Syvotro.Core.GISCore.ACGradient* p0);
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACBrush* NewBrush();
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACClassifier* NewClassifier(int p0);
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACFont* NewFont();
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACGradient* NewGradient(int p0);
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.Incremental* NewIncremental(int p0);
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACPen* NewPen();
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACSymbol* NewSymbol();
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* NewSymbolB();
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* NewTrenchProfile();
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* NewTunnelProfile();
        [DllImport(Module1.NativeModule)] internal static extern uint PenGetColor(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0);
        [DllImport(Module1.NativeModule)] internal static extern int PenGetStyle(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0);
        [DllImport(Module1.NativeModule)] internal static extern int PenGetWidth(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0);
        [DllImport(Module1.NativeModule)] internal static extern void PenSetColor(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0, uint p1);
        [DllImport(Module1.NativeModule)] internal static extern void PenSetStyle(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern void PenSetWidth(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0, int p1);
        [DllImport(Module1.NativeModule)] internal static extern int StyleGetType(global::PriveRo.Syvotro.Core.GISCore.ACStyle* p0);
        [DllImport(Module1.NativeModule)] internal static extern int SymbolBGetLetter(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* p0);
        [DllImport(Module1.NativeModule)] internal static extern int SymbolBGetLetterWidth(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* p0);
        [DllImport(Module1.NativeModule)] internal static extern void SymbolBSetLetter(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* p0, ushort p1);
        [DllImport(Module1.NativeModule)] internal static extern void SymbolBSetLetterWidth(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* p0, ushort p1);
        [DllImport(Module1.NativeModule)] internal static extern byte SymbolGetLetter(global::PriveRo.Syvotro.Core.GISCore.ACSymbol* p0);
        [DllImport(Module1.NativeModule)] internal static extern void SymbolSetLetter(global::PriveRo.Syvotro.Core.GISCore.ACSymbol* p0, byte p1);
        [DllImport(Module1.NativeModule)] internal static extern byte TrenchGetLetter(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float TrenchGetNetHeight(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float TrenchGetNetShift(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float TrenchGetNetWidth(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern void TrenchSetLetter(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0, ushort p1);
        [DllImport(Module1.NativeModule)] internal static extern void TrenchSetNetHeight(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0, float p1);
        [DllImport(Module1.NativeModule)] internal static extern void TrenchSetNetShift(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0, float p1);
        [DllImport(Module1.NativeModule)] internal static extern void TrenchSetNetWidth(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0, float p1);
        [DllImport(Module1.NativeModule)] internal static extern byte TunnelGetLetter(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float TunnelGetNetHeight(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float TunnelGetNetWidth(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern void TunnelSetLetter(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0, ushort p1);
        [DllImport(Module1.NativeModule)] internal static extern void TunnelSetNetHeight(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0, float p1);
        [DllImport(Module1.NativeModule)] internal static extern void TunnelSetNetWidth(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0, float p1);
    }
    internal static unsafe partial class SdeBridge
    {
        [DllImport(Module1.NativeModule)] internal static extern uint ACBrush_GetBackGround(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACBrush_GetBkMode(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern uint ACBrush_GetForeGround(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACBrush_GetHatch(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern uint ACBrush_GetPenColor(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACBrush_GetPenWidth(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACBrush_GetStyle(global::PriveRo.Syvotro.Core.GISCore.ACBrush* p0);
        [DllImport(Module1.NativeModule)] internal static extern uint ACPen_GetColor(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACPen_GetStyle(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACPen_GetWidth(global::PriveRo.Syvotro.Core.GISCore.ACPen* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACStyle_GetSize(global::PriveRo.Syvotro.Core.GISCore.ACStyle* p0);
        [DllImport(Module1.NativeModule)] internal static extern global::PriveRo.Syvotro.Core.SdeBridge.StyleNet.StylesEnum ACStyle_GetType(global::PriveRo.Syvotro.Core.GISCore.ACStyle* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACSymbolB_GetLetter(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACSymbolB_GetWidth(global::PriveRo.Syvotro.Core.GISCore.ACSymbolB* p0);
        [DllImport(Module1.NativeModule)] internal static extern byte ACSymbol_GetLetter(global::PriveRo.Syvotro.Core.GISCore.ACSymbol* p0);
        [DllImport(Module1.NativeModule)] internal static extern float ACTrenchProfile_GetHeight(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACTrenchProfile_GetLetter(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float ACTrenchProfile_GetShift(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float ACTrenchProfile_GetWidth(global::PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float ACTunnelProfile_GetHeight(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern int ACTunnelProfile_GetLetter(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0);
        [DllImport(Module1.NativeModule)] internal static extern float ACTunnelProfile_GetWidth(global::PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* p0);
    }
    internal static unsafe partial class TypeDataSource
    {
        internal static unsafe partial class ModuleDataModel
        {
            [DllImport(Module1.NativeModule)] internal static extern void ST_DelMapItems(global::CppStd.UniqueValuesMap* p0);
        }
    }
}

namespace PriveRo.Syvotro.Core.SpatialAPI
{
    internal static unsafe partial class DBIndexSemantic
    {
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsSupportSpatialType(int p0);
    }
    internal static unsafe partial class DBIndexSpatial
    {
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsSupportSpatialType(int p0);
    }
    internal static unsafe partial class DBIndexTopology
    {
        [DllImport(Module1.NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsSupportSpatialType(int p0);
    }
}
