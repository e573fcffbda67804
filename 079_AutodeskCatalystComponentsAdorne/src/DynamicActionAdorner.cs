using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
	/// <summary>
	/// A graphical adorner for temporarily visualizing dynamic actions.
	/// The intended usage for this adorner is to be added in a dynamic
	/// way and then have the last use instruct it to remove itself.
	/// Due to the lazy update nature of the display system, it is not
	/// safe to remove the adorner inline with the action but instead
	/// should be removed by a subsequently called command.  An alternative
	/// option is to remove the adorner from a subsequent redraw, but this
	/// will cause the graphic to be visualized once more which may not be
	/// the ultimate desired outcome.
	/// </summary>
	public class DynamicActionAdorner : GraphicalAdorner
	{
		private LongevityAttribute mLongevity;

		public DynamicActionAdorner(PathedObject po) : base(po)
		{
		}

		protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			// The longevity attribute is added after the base call, so when a shared group exists
			// it goes into the group after this path has been registered.
			base.OnBegin(adorners);

			if (null == mLongevity)
			{
				mLongevity = new LongevityAttribute(LongevityAttribute.Durations.Temporary);
			}
				
			AddAttribute(mLongevity);
		}

		/// <summary>
		/// The attribute is removed before the base call takes this path out of the group.
		/// </summary>
		protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			// Remove the attribute from the adorned object in this call
			// in order to remain consistent with the graphical adorners
			// mechanism of splitting this effort between the attribute
			// group and the adorned object
			if (null != mLongevity)
			{
				RemoveAttribute(mLongevity);
			}
			base.OnEnd(adorners);
		}
	}
}
