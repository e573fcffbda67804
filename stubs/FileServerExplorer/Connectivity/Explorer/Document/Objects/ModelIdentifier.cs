// Stand-in for the file server explorer: the identity of a model, the vault file it shows.
namespace Connectivity.Explorer.Document.Objects
{
    public struct ModelIdentifier
    {
        public ulong File;
    }
}
