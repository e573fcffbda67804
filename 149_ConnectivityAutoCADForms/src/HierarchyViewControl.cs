using System;
using System.Collections;
using System.Windows.Forms;
using Connectivity.Explorer.Document.Objects;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// Owner of the hierarchy tree and list views: holds the model they show and the image list
	/// their icons come from, and tells them when models change.
	/// </summary>
	public class HierarchyViewControl : UserControl
	{
		public delegate void ModelChangedHandlder(IEnumerator models, EventArgs e);

		public event ModelChangedHandlder ModelChanged;

		public IModel Model { get; set; }

		public ImageList ImageList { get; set; }

		/// <summary>
		/// Model icons come first in the image list, node icons after them.
		/// </summary>
		public static int GetImageIndex(ModelType type)
		{
			return (int)type;
		}

		public static int GetImageIndex(NodeType type)
		{
			return Enum.GetValues(typeof(ModelType)).Length + (int)type;
		}
	}
}
