/*
 * A lazily created singleton performance category for body metrics, with its name and description
 * taken from resources.
 */
using Autodesk.Catalyst.Components.Core.Metrics;

using Properties = Autodesk.Catalyst.Components.Body.Properties;

namespace Autodesk.Catalyst.Components.Body.Metrics
{
	public class Category : PerformanceCategory
	{
		private static Category mInstance;
		public static Category Instance
		{
			get
			{
				if (null == mInstance)
				{
					mInstance = new Category();
				}

				return mInstance;
			}
		}

		public Category()
			: base(Properties.Resources.MetricsCategoryName
					, Properties.Resources.MetricsCategoryDescription
					)
		{
		}
		
		/// <summary>
		/// Registers the shared Instance of each of the two coalescing counters rather than new
		/// counter objects.
		/// </summary>
		public override void PopulateCounters()
		{
			Add(NumberOfPayloadsCoalesced.Instance);
			Add(NumberOfMeshesCoalesced.Instance);
		}
	}
}
