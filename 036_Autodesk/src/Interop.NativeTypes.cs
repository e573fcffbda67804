// Native types of the lost native half that FITag uses and no file declares.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// A name tag as the name manager keeps it: the (primary, secondary) pair that TagIdType copies.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, MiscellaneousBits(64)]
public struct NameTagData
{
    private int m_primary;
    private int m_secondary;

    public NameTagData(int primary, int secondary)
    {
        m_primary = primary;
        m_secondary = secondary;
    }
    public int Primary()
    {
        return m_primary;
    }
    public int Secondary()
    {
        return m_secondary;
    }
    public void Set(int primary, int secondary)
    {
        m_primary = primary;
        m_secondary = secondary;
    }
}

/// <summary>
/// Opaque modeller history stream, handled only through pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, MiscellaneousBits(64)]
public struct HISTORY_STREAM
{
    private long m_data;
}
