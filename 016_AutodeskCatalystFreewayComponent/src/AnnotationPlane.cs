/*
 * Browser node gadget for an annotation plane; its constructor passes the node to the base gadget
 * and assigns the annotation-plane image.
 */
using System.Windows;

using Autodesk.Catalyst.Components.Framework.Objects;

using FwProps = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
	public class AnnotationPlane : BrowserNodeGadget
	{
		#region "Constructors/Destructors"

		public AnnotationPlane(BrowserNode bn)
			: base(bn)
		{
            SetImages(null, PlugIn.Statics.AnnotationPlane); 
		}
		#endregion
	}
}
