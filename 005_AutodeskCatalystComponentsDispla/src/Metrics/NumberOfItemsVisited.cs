using Autodesk.Catalyst.Components.Display.Properties;

namespace Autodesk.Catalyst.Components.Display.Metrics
{

	/// <summary>
	/// NumberOfItemsVisited - the number of primitives processed in the traversal per frame
	/// </summary>
	public class NumberOfItemsVisited : PerformanceCounterFrameAccumulator
	{
		/// <summary>
		/// Created on first access through Instance and reused after that.
		/// </summary>
		static NumberOfItemsVisited mInstance;
		public  static NumberOfItemsVisited Instance 
		{ 
			get
			{
				if(mInstance == null) mInstance = new NumberOfItemsVisited();

				return mInstance;
			}
		}

		/// <summary>
		/// Registers the counter under the shared metrics category with its localized name and
		/// description.
		/// </summary>
		public NumberOfItemsVisited() : base(
			Category.Instance,
			Resources.MetricsCounterNumberOfItemsVisitedName,
			Resources.MetricsCounterNumberOfItemsVisitedDescription)
		{
		}
	}
}
