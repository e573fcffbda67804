/*
 * Defines three performance counter accumulators for storage, one each for handles loaded, zombies
 * and handles bound. Each one takes its name and description from the resources and registers
 * under Category.Instance. Each also hides the base Instance with its own static property, which
 * creates the single instance the first time it is read.
 */
namespace Autodesk.Catalyst.Components.Storage.Metrics {
	using Autodesk.Catalyst.Components.Core;
	using Autodesk.Catalyst.Components.Core.Metrics;
	using Autodesk.Catalyst.Components.Core.Utility;
	using Autodesk.Catalyst.Components.Storage.Properties;

	public class NumberOfHandlesLoaded : PerformanceCounterAccumulator {
	  private static NumberOfHandlesLoaded mInstance;
	  /// <summary>
	  /// The new modifier hides the base Instance, so code that reaches this property through the
	  /// base type gets the base member instead.
	  /// </summary>
	  public new static NumberOfHandlesLoaded Instance {
		  get {
			  if (null == mInstance) {
				  mInstance = new NumberOfHandlesLoaded();
			  }
			  return mInstance;
		  }
	  }

		public NumberOfHandlesLoaded()
			: base(Category.Instance, Resources.MetricsCounterNumberOfHandlesLoadedName, Resources.MetricsCounterNumberOfHandlesLoadedDescription) {
    }
	}

	public class NumberOfZombies : PerformanceCounterAccumulator {
	  private static NumberOfZombies mInstance;
	  public new static NumberOfZombies Instance {
		  get {
			  if (null == mInstance) {
				  mInstance = new NumberOfZombies();
			  }
			  return mInstance;
		  }
	  }

		public NumberOfZombies()
			: base(Category.Instance, Resources.MetricsCounterNumberOfZombiesName, Resources.MetricsCounterNumberOfZombiesDescription) {
    }
	}

	public class NumberOfHandlesBound : PerformanceCounterAccumulator {
	  private static NumberOfHandlesBound mInstance;
	  public new static NumberOfHandlesBound Instance {
		  get {
			  if (null == mInstance) {
				  mInstance = new NumberOfHandlesBound();
			  }
			  return mInstance;
		  }
	  }

		public NumberOfHandlesBound()
			: base(Category.Instance, Resources.MetricsCounterNumberOfHandlesBoundName, Resources.MetricsCounterNumberOfHandlesBoundDescription) {
	}
}
}
