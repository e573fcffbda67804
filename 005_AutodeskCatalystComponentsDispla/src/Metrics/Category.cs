/*
 * Groups the display's performance counters under one metrics category, whose name and description
 * are read from the resource strings.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Display.Properties;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
	public class Category : PerformanceCategory
	{
		private static Category mInstance;
		/// <summary>
		/// Created on first read and reused afterwards. The public constructor still allows other,
		/// separate instances.
		/// </summary>
		public static Category Instance
		{
			get
			{
				if (Category.mInstance == null)
				{
					Category.mInstance = new Category();
				}
				return Category.mInstance;
			}
		}
		public Category() : base(Resources.MetricsCategoryName, Resources.MetricsCategoryDescription)
		{
		}
		/// <summary>
		/// Registers sixteen counters, each through its own shared Instance, in this fixed order.
		/// </summary>
		public override void PopulateCounters()
		{
			base.Add(FramesPerSecond.Instance);
			base.Add(NumberOfDraws.Instance);
			base.Add(NumberOfItemsVisited.Instance);
			base.Add(NumberOfPrimitivesDrawn.Instance);
			base.Add(NumberOfTextureCacheHits.Instance);
			base.Add(NumberOfTextureCacheMisses.Instance);
			base.Add(NumberOfInstancesInTree.Instance);
			base.Add(NumberOfNodesInMemory.Instance);
			base.Add(NumberOfNodesInWorld.Instance);
			base.Add(TimeToBuildDisplayList.Instance);
			base.Add(TimeToRender.Instance);
			base.Add(TimeToPick.Instance);
			base.Add(TimeToRenderLongtermWorld.Instance);
			base.Add(NumberOfBoundsEvaluated.Instance);
			base.Add(NumberOfAttributesEvaluated.Instance);
			base.Add(NumberOfBoundsAddedEachFrame.Instance);
		}
	}
}
