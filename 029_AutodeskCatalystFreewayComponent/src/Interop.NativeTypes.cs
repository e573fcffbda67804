using System.Runtime.InteropServices;

// The ACIS entity this C++/CLI assembly's requests hand to the tagging layer by pointer (opaque;
// 036 declares the same size, internal to it).
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct ENTITY
{
    private long m_data;
}
