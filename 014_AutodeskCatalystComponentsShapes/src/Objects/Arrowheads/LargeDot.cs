/*
 * Declares a large-dot arrowhead kind that takes its shape building from Dot and adds its own
 * name, bitmaps, arrowhead flags and fixed identifier, reached through one lazily made instance.
 */
using System;

using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Shapes.Properties;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
	public class LargeDot : Dot
	{
		public LargeDot()
		{
			Name = Resource.LargeDotArrowName;
			SmallBitmap = Statics.LargeDot;
			LargeBitmap = Statics.LargeDot;
		}

		/// <summary>
		/// Made on the first read and that same object returned afterwards; it is typed as Shape,
		/// so callers need a cast to reach LargeDot members.
		/// </summary>
		public static Shape Instance
		{
			get
			{
				if (gInstance == null)
				{
					gInstance = new LargeDot();
				}
				return gInstance;
			}
		}
		public static Guid gUniqueIdentifier = new Guid("{266DD3E0-E2E1-4AEB-88CE-3B879B0AC325}");

		public override bool IsArrowHead
		{
			get { return true; }
		}

		public override bool IsLeader
		{
			get { return false; }
		}

		public override bool IsShape
		{
			get { return false; }
		}

		public override Guid UniqueIdentifier
		{
			get { return gUniqueIdentifier; }
		}

		static private LargeDot gInstance = null;
	}
}
