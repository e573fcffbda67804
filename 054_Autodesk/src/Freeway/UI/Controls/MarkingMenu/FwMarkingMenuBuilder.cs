using Autodesk.Catalyst.Components.OverlayControls.MarkingMenu;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu;

namespace Autodesk.Freeway.UI.Controls.MarkingMenu
{
	class FwMarkingMenuBuilder : MarkingMenuBuilder
	{
		public FwMarkingMenuBuilder(Catalyst.Components.Framework.Objects.Application application, string structConfig)
			: base(application, structConfig)
		{
		}

		/// <summary>
		/// User defined function to build MarkingMenu
		/// </summary>
		/// <param name="application">Application object</param>
		/// <param name="id">id of the marking menu</param>
		/// <param name="menuItr">Marking menu iterator</param>
		protected override CircularMarkingMenu CreateMarkingMenu(Catalyst.Components.Framework.Objects.Application application, string id,
			MarkingMenuIterator menuItr)
		{
			// Only the exact, case-sensitive type "Command" produces a command menu.
			if (menuItr.CurrentType() == "Command")
			{
				return new FwCmdMarkingMenu(application, menuItr.CurrentName(), menuItr);
			}

			// Any other type, including an unrecognised, mis-cased or null one, falls back to a
			// circular menu, so a typo in the configuration silently changes the menu kind rather
			// than failing.
			return new FwCircularMarkingMenu(application, menuItr.CurrentName(), menuItr);
		}
	}
}
