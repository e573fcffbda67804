/*
 * Defines a tree node that groups body nodes: it shows an expander, a BodyGroup gadget and a
 * resource caption, ignores selection, and accepts only body nodes dropped inside.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Properties = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
	public class BrowserBodyGroupNode : BrowserNode
	{
		public BrowserBodyGroupNode( BrowserTree browser, PathedObject fwobject )
			: base( browser,fwobject )
		{
			Gadgets.AddFirst( new Expander( this ) );
			Gadgets.AddLast( new BodyGroup( this ) );
			Gadgets.AddLast( new Caption( this, Properties.Resources.BodiesGroupName) );
		}

		override public void SelectObject()
		{
			// Do Nothing
		}

		public override bool CanDropNodeInside( ref BrowserNode n )
		{
			// A null or non-body node fails this `is` test and is rejected.
			if ( n is BrowserBodyNode )
			{
				return true;
			}
			return false;
		}

        public override object Clone()
        {
            // Rebuilt through the constructor, so the copy gets fresh gadgets.
            BrowserBodyGroupNode groupNodeCopy = new BrowserBodyGroupNode(this.Browser, this.ModelObject);
            return groupNodeCopy;
        }
	}
}
