// Stand-in for the modeller's object model: ModelSheet3D.Freeway3DCreationContext. The document's
// 3-D sheet is the framework's ModelSheet3D here (the model layer sits below this one), so the
// member is added from here, one context per sheet.
using System.Runtime.CompilerServices;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class FreewaySheet3DCreationContexts
    {
        private static readonly ConditionalWeakTable<ModelSheet3D, Freeway3DCreationContext> sContexts = new ConditionalWeakTable<ModelSheet3D, Freeway3DCreationContext>();

        extension(ModelSheet3D sheet)
        {
            public Freeway3DCreationContext Freeway3DCreationContext
            {
                get { return sContexts.GetValue(sheet, s => new Freeway3DCreationContext(s)); }
            }
        }
    }
}
