/*
 * Conversion options: target coordinate system and projection, null until set, and for imports a
 * pyramid flag that defaults to true.
 */
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
	public abstract class ConvertParameters
	{
		public CoorSys CoorSys;
		public Projection Projection;

		public ConvertParameters()
		{
			this.CoorSys = null;
			this.Projection = null;
		}
	}


	public abstract class ImportParameters : ConvertParameters
	{
		public bool BuildPyramid;

		public ImportParameters()
		{
			BuildPyramid = true;
		}
	}
}
