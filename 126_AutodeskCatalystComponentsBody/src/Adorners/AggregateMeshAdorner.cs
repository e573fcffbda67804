using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Adorners.Adorners;

namespace Autodesk.Catalyst.Components.Body.Adorners
{
	/// <summary>
	/// AggregateMeshAdorner provides an example of an aggregate adorner which caon be used
	/// on a per-body basis.  The Adorner here draws faces and edges of the body in the
	/// specificed style, however, the features merited can easily be extended and added upon.
	/// <para>
	/// To begin with, you may wish to distinguish whether or not the body is interior or a face.
	/// Based upon the body type, you can fully customize the rendering of the adornment.  As an
	/// important note:  adorners must provide high-performance and should therefore be as minimal
	/// in nature as possible.  
	/// </para>
	/// </summary>
	internal class AggregateMeshAdorner : AggregateAdorner
	{
		#region Private Data Attributes
		private MeshAdornerStyles mMeshStyle;
		#endregion

		#region Private Static Utility Methods
		/// <summary>
		/// Any style other than Selection or SelectionPreview maps to Highlight.
		/// </summary>
		private static HighlightAdornerStyles MapToHighlightStyle(MeshAdornerStyles style)
		{
			// Default to Highlight to avoid a compile error.  Should never be used.
			HighlightAdornerStyles result = HighlightAdornerStyles.None;

			// Choose the appropriate highlight rendering style for the specified MeshAdornerStyle
			switch (style)
			{
				case MeshAdornerStyles.Selection:
					result = HighlightAdornerStyles.Selection;
					break;
				case MeshAdornerStyles.SelectionPreview:
					result = HighlightAdornerStyles.SelectionPreview;
					break;
			}

			return result;
		}
		#endregion

		#region Protected Adorner Base Class Overrides
		protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			// The nested adorners are built only on the first Begin, and only for meshes, so
			// repeated Begins do not add duplicates.
			if (((NestedAdorners.Count == 0)) && (AdornedObject.Object is Mesh))
			{
				// Create the nested highlight adorner...
				HighlightAdornerStyles style = MapToHighlightStyle(mMeshStyle);

				HighlightAdorner highlightAdorner = new HighlightAdorner(AdornedObject, style);

				Add(highlightAdorner);

				Face faceAdorned = AdornedObject.Object as Face;
				if (faceAdorned != null)
				{
					// Create a highlight adorner for each edge associated with the face...
					FaceEdges edges = faceAdorned.Body.EdgesFor(faceAdorned, false);
					if ((null != edges) && (edges.Count > 0))
					{
						// Create a mesh payload for the edges with the face mesh as the parent...
						PathedObject edgesPath = new PathedObject(AdornedObject);
						// Two levels are popped so that the edges path starts above the face and
						// its collection, taking the body as its base.
						edgesPath.Pop();
						edgesPath.Pop();

						// Draw the lines representing the face boundaries
						foreach (Entity eEntity in edges)
						{
							Edge eEdge = eEntity as Edge;
							if (eEdge != null)
							{
                                PathedObject edgePath = new PathedObject(edgesPath);

                                //Push the body's edges and then the edge onto the end of the path to represent the edge
                                //remember that iterating through the collection doesn't allow you to modify the collection
                                edgePath.Push(eEdge.Payload.Body.Edges);
                                edgePath.Push(eEdge);

                                // This cast expects the MeshAdornerStyles values to line up with
                                // the LineAdornerStyles values.
                                LineAdorner lineAdorner = new LineAdorner(edgePath, (LineAdornerStyles)mMeshStyle);

                                Add(lineAdorner);
                            }
						}
					}
				}
			}

			// The base Begin runs after the nested adorners are added, so it sees them.
			base.OnBegin(adorners);
		}

		protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			base.OnEnd(adorners);
		}
		#endregion

		#region Public Constructors

		/// <summary>
		/// Constructs the body adorner object with the adorned object (the mesh being highlighted) and
		/// the style (e.g. selection, preview, etc).
		/// </summary>
		/// <param name="adornedObject">The untyped object being adorned</param>
		/// <param name="style">The style to be used</param>
		public AggregateMeshAdorner(PathedObject adornedObject, MeshAdornerStyles style) :
			base(adornedObject)
		{
			mMeshStyle = style;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the style of the adornment being rendered
		/// </summary>
		public MeshAdornerStyles MeshStyle
		{
			get
			{
				return mMeshStyle;
			}
		}

		#endregion
	}
}
