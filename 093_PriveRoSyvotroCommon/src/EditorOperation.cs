/*
 * Kinds of edit an editor can perform on an object.
 */
namespace PriveRo.Syvotro.Common
{
    public enum EditorOperation
    {
        Create,
        Delete,
        Move,
        Edit
    }
}
