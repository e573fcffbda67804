/*
 * Declares AttrFilterOperation, with IFO_AND as 0 and IFO_OR as 1, plus two classes without
 * members.
 */
namespace PriveRo.Syvotro.Core.GISCore
{
    public enum AttrFilterOperation
    {
        IFO_AND = 0,
        IFO_OR = 1
    }

    public unsafe class AttrFilter
    {
    }

    public unsafe class OPStack
    {    
    }
}
