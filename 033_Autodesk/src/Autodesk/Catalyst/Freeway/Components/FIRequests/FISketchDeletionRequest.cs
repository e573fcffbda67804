/*
 * Deletes the sketches queued through AddSketch from the document's component and records an undo
 * transaction for that deletion. Execute first builds a map from each sketch to a snapshot of its
 * bodies, reads the active sketch, and constructs FISketchDeletionTransaction with both before
 * anything is removed. It then deletes each sketch: it closes the sketch and clears the
 * active-sketch slot if the sketch is active, removes it from the component and from browser
 * favorites, and empties its bodies. UpdateUI redraws the document afterward.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests;

public class FISketchDeletionRequest : Autodesk.Catalyst.Freeway.Components.FIRequests.FIModificationRequest
{
	/// <summary>
	/// Queue of sketches to delete, in the order AddSketch received them; duplicates are not
	/// filtered here.
	/// </summary>
	private List<Sketch> m_SketchesList;

	public FISketchDeletionRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
		: base(gcDocument, gcComponent)
	{
		bool constructed = false;
		try
		{
			m_SketchesList = new List<Sketch>();
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				base.Dispose(true);
			}
		}
	}

	public void AddSketch(Sketch sketch)
	{
		m_SketchesList.Add(sketch);
	}

	public override void Execute(ref FreewayStatus status)
	{
		checked
		{
			// Collection the sketches are removed from; the undo transaction puts them back into
			// the same component's collection.
			Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketches sketches = GetFreewayComponent().Sketches;
			Dictionary<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch, List<Autodesk.Catalyst.Components.Body.Objects.Body>> dictionary = new Dictionary<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch, List<Autodesk.Catalyst.Components.Body.Objects.Body>>();
			// Read before the deletion loop, because that loop sets the active sketch to null when
			// it deletes it.
			Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch activeSketch = GetFreewayDocument().Sheet3D.Freeway3DCreationContext.ActiveSketch;
			int sketchIndex = 0;
			if (0 < m_SketchesList.Count)
			{
				while (true)
				{
					Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch item = m_SketchesList[sketchIndex];
					Autodesk.Catalyst.Components.Body.Objects.Bodies itemBodies = item.Bodies;
					// A separate list is kept because the deletion loop below empties the sketch's
					// own Bodies collection, and undo needs the bodies it had.
					List<Autodesk.Catalyst.Components.Body.Objects.Body> list = new List<Autodesk.Catalyst.Components.Body.Objects.Body>();
					int bodyCount = itemBodies.Count;
					int bodyIndex = 0;
					if (0 < bodyCount)
					{
						while (true)
						{
							// Each pass takes the body at the current index, so the list ends up
							// with every body of the sketch.
							Autodesk.Catalyst.Components.Body.Objects.Body body = itemBodies[bodyIndex];
							list.Add(body);
							bodyIndex++;
							if (bodyIndex > bodyCount - 1)
							{
								break;
							}
						}
					}
					// A sketch queued twice keeps only its first snapshot, so undo restores it
					// once.
					if (!dictionary.ContainsKey(item))
					{
						dictionary.Add(item, list);
					}
					sketchIndex++;
					if (sketchIndex >= m_SketchesList.Count)
					{
						break;
					}
				}
			}
			// Constructed while every sketch still holds its bodies and the active sketch is still
			// set, so the snapshot matches the state before deletion.
			new Autodesk.Catalyst.Freeway.Components.FIRequests.FISketchDeletionTransaction(GetFreewayDocument(), GetFreewayComponent(), dictionary, activeSketch, GetPreviewFlag());
			int deleteIndex = 0;
			if (0 < m_SketchesList.Count)
			{
				while (true)
				{
					Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch sketch = m_SketchesList[deleteIndex];
					// Reference comparison: only the sketch that is currently active is closed
					// before removal.
					if (sketch == activeSketch)
					{
						sketch.Close();
						GetFreewayDocument().Sheet3D.Freeway3DCreationContext.ActiveSketch = null;
					}
					sketches.Remove(sketch);
					Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument freewayDocument = GetFreewayDocument();
					// Removes the sketch from the browser's favorites through the handler's own
					// transaction method.
					Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(freewayDocument).BrowserEventHandler.RemoveDeletedObjectFromFavoritesAndCreateTransaction(sketch);
					Autodesk.Catalyst.Components.Body.Objects.Bodies bodies = sketch.Bodies;
					int bodyCount = bodies.Count;
					int bodyIndex = 0;
					if (0 < bodyCount)
					{
						while (true)
						{
							// Takes whatever body the collection reports as active on each pass,
							// repeating bodyCount times as counted before the loop started.
							Autodesk.Catalyst.Components.Body.Objects.Body body = bodies.ActiveBody();
							bodies.Remove(body);
							bodyIndex++;
							if (bodyIndex > bodyCount - 1)
							{
								break;
							}
						}
					}
					// Empties the collection of any bodies the removal loop did not take.
					bodies.Clear();
					deleteIndex++;
					if (deleteIndex >= m_SketchesList.Count)
					{
						break;
					}
				}
			}
		}
	}

	public override void UpdateUI(FreewayStatus status)
	{
		// Redraws the whole document so the removed sketches disappear from view.
		GetFreewayDocument().Draw();
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches forward the flag unchanged to the base class.
		if (disposing)
		{
			base.Dispose(true);
		}
		else
		{
			base.Dispose(false);
		}
	}
}
