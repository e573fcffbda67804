// Stand-in for the host modeller's interop: how a button shows its text.
namespace Inventor
{
    public enum ButtonDisplayEnum
    {
        kDisplayTextInLearningMode = 1,
    }
}
