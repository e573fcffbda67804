/*
 * Abstract factory whose Create returns an ACSdeNet built from a given one; subclasses decide how.
 */
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.GISCore;
using Gdiplus;
using PriveRo.Syvotro.Core.Sde;

namespace PriveRo.Syvotro.Core.SdeBridge
{
	public abstract class SDENetCreator
	{
		public abstract ACSdeNet Create(ACSdeNet sde);

		public SDENetCreator()
		{
		}
	}
}
