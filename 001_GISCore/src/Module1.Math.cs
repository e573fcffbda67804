// The engine's angle and tolerance constants that Module1's geometry helpers read.
internal partial class Module1
{
	internal const double Pi = System.Math.PI;

	internal const double TwoPi = 2.0 * Pi;

	internal const double HalfPi = Pi / 2.0;

	/// <summary>
	/// The C runtime's DBL_EPSILON: below it a plan determinant counts as zero.
	/// </summary>
	internal const double Epsilon = 2.2204460492503131e-16;
}
