/*
 * A storage migrator that adds a QualificationAttribute built with 8 to the cached scene nodes of
 * a loaded Body's coalesced line lists and edges.
 */
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Framework;

using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Body.Migrators
{
	public class EdgeFlagMigrator : Migrator
	{
		public static EdgeFlagMigrator Instance = new EdgeFlagMigrator();

		public EdgeFlagMigrator() { }

		/// <summary>
		/// Acts only when the display node's graphics cache is a scene Node. A missing or different
		/// cache is skipped silently.
		/// </summary>
		void Migrate(IDisplayNode displayNode)
		{
			Node node = displayNode.GraphicsCache as Node;
			if (null != node)
			{
				QualificationAttribute Qualifications = null;
				Qualifications = new QualificationAttribute( 8 );
				node.Attributes.Add(Qualifications);
			}
		}

		public override void Migrate(IStorageObject storageObject)
		{
			// Any stored object that is not a Body is ignored.
			Objects.Body body = storageObject as Objects.Body;
			if (null == body)
				return;

			Migrate(body.CoalescedLineLists);
			Migrate(body.Edges);
		}
	}
}
