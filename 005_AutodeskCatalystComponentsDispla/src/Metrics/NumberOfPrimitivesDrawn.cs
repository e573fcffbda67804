/*
 * Defines a performance counter value for the number of primitives drawn, with its name and
 * description from resources and its place in the shared category, plus one lazily created shared
 * instance.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Display.Properties;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
	public class NumberOfPrimitivesDrawn : PerformanceCounterValue
	{
		private static NumberOfPrimitivesDrawn mInstance;

		public static NumberOfPrimitivesDrawn Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new NumberOfPrimitivesDrawn();
				}

				return mInstance;
			}
		}

		public NumberOfPrimitivesDrawn()
			: base(Category.Instance, Resources.MetricsCounterNumberOfPrimitivesDrawnName, Resources.MetricsCounterNumberOfPrimitivesDrawnDescription)
		{
		}
	}
}
