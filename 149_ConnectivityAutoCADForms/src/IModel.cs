using System.Collections;
using Connectivity.Explorer.Document.Objects;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// A node of the file hierarchy that the tree and list views show. The add-in hands the
	/// models in through HierarchyViewControl.Model.
	/// </summary>
	public interface IModel
	{
		ModelIdentifier Identifier { get; }
		ModelType Type { get; }
		IModel Parent { get; }
		IEnumerator ChildrenIterator { get; }
		bool Checked { get; }
		bool Enabled { get; }
		bool HasCheckbox { get; }
		string FileName { get; }
		string WorkingFolder { get; }
		string DisplayName { get; }
	}
}
