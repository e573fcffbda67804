#region Namespace Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// The base class for all tree objects.
	/// </summary>
	public abstract class Node : INotifyPropertyChanged, IDataErrorInfo
	{

		#region Update Methods

		/// <summary>
		/// Override to load child nodes.
		/// </summary>
		public virtual void LoadChildren()
		{
		}

		/// <summary>
		/// Override to update the node.
		/// </summary>
		public virtual void Update()
		{
		}

		#endregion

		#region INotifyPropertyChanged

		/// <summary>
		/// Occurs when a property is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="name">The property name that changed.</param>
		protected void RaisePropertyChanged(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion

		#region IDataErrorInfo

		/// <summary>
		/// Gets an error message indicating what is wrong with this object.
		/// </summary>
		public string Error
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the error message for the property with the given name.
		/// </summary>
		public string this[string name]
		{
			// Reading this indexer has a side effect. For "Name" it rewrites ValidInput, so a
			// binding that validates also changes the node's state.
			get
			{
				string result = null;
				// Check that name is unique.
				if (name == "Name")
				{
					if (this.Parent != null)
					{
						// Only siblings still marked valid are collected. When two siblings share
						// a name, the one validated second is the one flagged.
						List<string> nameList = new List<string>();
						foreach (Node child in this.Parent.Children)
						{
							if (child != this)
							{
								if (child.ValidInput == true && child.Name != null)
								{
									// Names are trimmed and lower-cased before comparing, so "
									// Box" and "box" both become "box" and count as duplicates.
									nameList.Add(child.Name.Trim().ToLower());
								}
							}
						}

						if (this.Name != null && nameList.Contains(this.Name.Trim().ToLower()))
						{
							this.ValidInput = false;
						}
						else
						{
							this.ValidInput = true;
						}
					}

					// Any earlier flag also lands here, including one set by an override of
					// ValidInput.
					if (this.Name == null || this.Name == string.Empty || this.ValidInput == false)
					{
						this.ValidInput = false;
						result = "Name cannot be empty or duplicate.";
					}
				}

				return result;
			}
		}
		/// <summary>
		/// The node's name.
		/// </summary>
		public virtual string Name
		{
			// The base properties return fixed defaults and discard writes. A subclass must
			// override Name, Parent, Children and ValidInput for the name check to mean anything.
			get { return string.Empty; }
			set { }
		}

		public virtual Image ActiveThumbnail
		{
			get { return null; }
			set { }
		}

		public virtual List<Image> Thumbnails
		{
			get { return null; }
			set {}
		}

		public virtual string Description
		{
			get { return string.Empty; }
			set { }
		}

		public virtual Icon Icon
		{
			get { return null; }
			set { }
		}

		public virtual Nodes Children
		{
			get { return null; }
		}

		public virtual Node Parent
		{
			get { return null; }
			set { }
		}

		public virtual bool ValidInput
		{
			// The base always reports true, so without an override a duplicate flag never sticks.
			get { return true; }
			set { }
		}
		#endregion
	}
}
