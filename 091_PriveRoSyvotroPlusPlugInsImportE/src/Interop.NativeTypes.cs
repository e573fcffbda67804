// Opaque native types of the lost native half that the importer uses and no file declares.
// Each is a value type of the smallest size its uses allow: the importer only holds pointers to them.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLAStoPoint;

[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TaskDescriptionHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TaskCharBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LasCoorParams { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LasCoorParamsBlock { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MpStringBlock { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttrMinMaxBlock { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CacheBlock { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TimeBlock { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Histogram { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointLAS2PointZAttrParameters { }
