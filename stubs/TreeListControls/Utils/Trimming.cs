// Stand-in for the tree-list/editor control suite: text trimming of an appearance.
namespace DevExpress.Utils
{
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
}
