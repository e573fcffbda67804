// Stand-in for the modeller's request framework: a request that keeps no document of its own.
namespace Autodesk.Catalyst.Freeway.Components.FreewayFramework
{
    public class BasicRequest : Request
    {
        public BasicRequest()
        {
        }

        public BasicRequest(bool preview)
            : base(preview)
        {
        }
    }
}
