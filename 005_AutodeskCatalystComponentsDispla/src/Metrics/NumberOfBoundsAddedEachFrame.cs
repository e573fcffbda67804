/*
 * Keeps one per-frame accumulating performance counter, created on first use, whose name and
 * description come from the resources and whose category is Category.Instance.
 */
using Autodesk.Catalyst.Components.Display.Shaders;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
	internal class NumberOfBoundsAddedEachFrame : PerformanceCounterFrameAccumulator
	{
		private static NumberOfBoundsAddedEachFrame _kInstance;

		public static NumberOfBoundsAddedEachFrame Instance
		{
			get
			{
				if (null == _kInstance)
				{
					_kInstance = new NumberOfBoundsAddedEachFrame();
				}
				return _kInstance;
			}
		}

		/// <summary>
		/// The constructor is protected, so code outside subclasses gets the counter through
		/// Instance.
		/// </summary>
		protected NumberOfBoundsAddedEachFrame()
			: base(Category.Instance, Properties.Resources.NumberOfBoundsAddedEachFrameName, Properties.Resources.NumberOfBoundsAddedEachFrameDescription)
		{
		}
	}
}
