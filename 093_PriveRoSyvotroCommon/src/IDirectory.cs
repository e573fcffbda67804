/*
 * Project entity that groups child project entities, acting as a folder.
 */
namespace PriveRo.Syvotro.Common
{
    public interface IDirectory : IProjectEntity
    {
        IProjectEntitiesCollection ProjectEntities { get; }
    }
}
