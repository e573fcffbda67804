// Stand-in for the modeller's object model: the paper sizes a drawing sheet can take, by name.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class FreewayPageSizeType
    {
        public static FreewayPageSize FromName(string name)
        {
            return new FreewayPageSize(name);
        }
    }
}
