/*
 * Declares three delegates: two map an int to a double or a float, and one takes a
 * SpatialTreeObject pointer.
 */
namespace PriveRo.Syvotro.Core.GISCore
{
    public delegate double ADFunction(int i);

    public delegate float ADFunctionFlt(int i);

    public unsafe delegate void TreeObjEnum(SpatialTreeObject* obj);

}
