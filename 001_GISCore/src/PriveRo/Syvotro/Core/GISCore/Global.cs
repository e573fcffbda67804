/*
 * Declares the public unsafe class Global, which has no members in its body.
 */
namespace PriveRo.Syvotro.Core.GISCore
{
    public unsafe class Global
    {
    }
}
