/*
 * Declares the public unsafe class AFile, whose body has no members.
 */
using System.Runtime.CompilerServices;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Core.GISCore
{
    public unsafe class AFile
    {
    }
}
