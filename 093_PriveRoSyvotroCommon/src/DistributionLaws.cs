/*
 * Names the distribution shapes that can be chosen, including a custom one.
 */
namespace PriveRo.Syvotro.Common
{
    public enum DistributionLaws
    {
        Custom,
        LinearUp,
        LinearDown,
        Uniform,
        Normal,
        NormalInverse,
        Exponent,
        ExponentInverse
    }
}
