/*
 * Draws a dashed line along a 3D axis by adding its own scene nodes under the adorned object's
 * group node while the adorner is active. OnBegin resolves that node and builds one group per loop
 * pass through CreateLine. It records each group in mOurNodes, and OnEnd removes exactly those
 * from the same parent. The axis is read when OnBegin runs, so setting Axis afterwards does not
 * move a line already shown.
 */
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
	public class AxisAdorner : GraphicalAdorner
	{
		#region Construction, Initialization and Destruction
		public AxisAdorner(PathedObject adornedObject, Line3d axis)
			: base(adornedObject)
		{
			mAxis = axis;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Builds a two-point segment only 0.001 long from the axis point along its direction. The
		/// appearance's start and end extensions of size / 2 give it visible length: with size 512,
		/// each end gets 256. The Instance and the appearance attribute share one new Group, which
		/// is what the caller adds to the scene.
		/// </summary>
		private Group CreateLine(int size, Color color)
		{
			Lines line = new Lines(mParentNode._StorageProvider, Interfaces.Display.LineFormat.t_Lines);
			Point3d start = Axis.pointOnLine;
			Point3d end = start + Axis.direction * 0.001;
			float[] positions = new float[] { (float)start.x, (float)start.y, (float)start.z,
											  (float)end.x, (float)end.y, (float)end.z };
			Color[] colors = new Color[] { color, color };
			int[] indices = new int[] { 0, 1 };

			line.PrimitiveCount = 1;
			line.Positions = positions;
			line.Indices = indices;
			line.Colors = colors;

			Display.Common.LineAppearance appearance = new Display.Common.LineAppearance(mParentNode._StorageProvider);
			appearance.ExtensionStart = size / 2;
			appearance.ExtensionEnd = size / 2;
			appearance.Style = Display.Common.LineAppearance.LineStyle.Dashed;
			appearance.Weight = 2.0f;
			LineAppearanceAttribute attribute = new LineAppearanceAttribute(appearance);
			Instance instance = new Instance(line);
			Group groupNode = new Group(mParentNode._StorageProvider);
			groupNode.AddNode(instance);
			groupNode.Attributes.Add(attribute);

			return groupNode;
		}	

		#region Overrides
		protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			NodePath path = null;
			// The cast yields null both when no node is found and when the node is not a Group;
			// either way nothing is added and OnEnd later skips removal.
			mParentNode = GetNodeAndPathForAdornedObject(out path) as Group;
			if (null == mParentNode)
			{
				return;
			}

			float size = 512;
			uint times = 1;		
			mOurNodes = new List<Node>();

			for (int t = 0; t < times; ++t)
			{
				// With times 1 the one pass has t = 0, so currentSize = 512 - 512 / 1 * 0 = 512,
				// and the line is red; colours alternate red and white by t.
				int currentSize = (int)(size - size / ((times * 2) - 1)
					* (t * 2));
				Group lineGrp = CreateLine(currentSize, (t % 2 == 0) ? Color.Red : Color.White);
				mOurNodes.Add(lineGrp);
				mParentNode.AddNode(lineGrp);
			}
		}

	   protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			if (null != mParentNode)
			{
				foreach (Node node in mOurNodes)
				{
					mParentNode.RemoveNode(node);
				}

				mOurNodes = null;

			}
		}
		#endregion
		#endregion

		#region Properties
		public Color Color
		{
			get
			{ return mColor; }
			set
			{ mColor = value; }
		}

		public Line3d Axis
		{
			get
			{ return mAxis; }
			set
			{ mAxis = value; }
		}
		#endregion

		#region Fields
		private Line3d mAxis;
		private Group mParentNode;
		private List<Node> mOurNodes;
		private Color mColor = Color.Red;
		#endregion
	}
}
